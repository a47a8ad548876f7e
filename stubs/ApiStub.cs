// ApiStub: stand-in for the product's own API server, answering only the paths the jobs call.
// The real server is not in this repository. This one listens on http://127.0.0.1:<port>/ (port from
// ApiBaseUrl in the [System] section of the xSet.INI next to the exe) and works on the registry database
// evdadorLite.db next to the exe: sys_actmgr_user and sys_tenant (data/registry.sql) and its own tables
// (data/api.sql). Answers are {"code":0,"msg":"...","data":...}; code -1 is a refusal.
// Every request is recorded: the Machine header in sys_computer, the Token header in sys_online.
// It answers nothing for the licence server: /evdador/license/... and unknown paths get 404 and code -1.
// Start:  cd out && mono ApiStub.exe
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ApiStub
{
	public class Program
	{
		static string dbFile;

		public static void Main(string[] args)
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			dbFile = Path.Combine(dir, "evdadorLite.db");
			int port = IniPort(Path.Combine(dir, "xSet.INI"));
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Console.WriteLine("ApiStub: http://127.0.0.1:" + port + "/ on " + dbFile);
			while (true)
			{
				HttpListenerContext ctx = listener.GetContext();
				try
				{
					Handle(ctx);
				}
				catch (Exception ex)
				{
					Console.WriteLine(ctx.Request.HttpMethod + " " + ctx.Request.Url.PathAndQuery + " -> " + ex.Message);
				}
			}
		}

		/// <summary>
		/// [System] ApiBaseUrl=http://127.0.0.1:18080 → 18080
		/// </summary>
		static int IniPort(string iniFile)
		{
			string section = "";
			if (File.Exists(iniFile))
			{
				foreach (string raw in File.ReadAllLines(iniFile))
				{
					string line = raw.Trim();
					if (line.StartsWith("[")) section = line.Trim('[', ']');
					else if (section.Equals("System", StringComparison.OrdinalIgnoreCase) && line.StartsWith("ApiBaseUrl", StringComparison.OrdinalIgnoreCase) && line.Contains("="))
						return new Uri(line.Substring(line.IndexOf('=') + 1).Trim()).Port;
				}
			}
			return 18080;
		}

		static void Handle(HttpListenerContext ctx)
		{
			int status = 200;
			JObject answer;
			string method = ctx.Request.HttpMethod.ToUpperInvariant();
			string path = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath);
			try
			{
				string body;
				using (StreamReader sr = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
				{
					body = sr.ReadToEnd();
				}
				if (!File.Exists(dbFile)) throw new Exception("找不到数据库：" + dbFile);
				using (SQLiteConnection db = new SQLiteConnection("Data Source=" + dbFile))
				{
					db.Open();
					Seen(db, ctx.Request);
					answer = Route(db, method, path, ctx.Request.QueryString, ctx.Request.Headers, body);
				}
				if (answer == null)
				{
					status = 404;
					answer = Fail(path.StartsWith("/evdador/license", StringComparison.OrdinalIgnoreCase) ? "本机没有许可服务器：" + path : "未知的接口：" + method + " " + path);
				}
			}
			catch (Exception ex)
			{
				status = 500;
				answer = Fail(ex.Message);
			}
			Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + method + " " + ctx.Request.Url.PathAndQuery + " -> " + status + " " + answer["code"]);
			byte[] bytes = Encoding.UTF8.GetBytes(answer.ToString(Formatting.None));
			ctx.Response.StatusCode = status;
			ctx.Response.ContentType = "application/json;charset=utf-8";
			ctx.Response.ContentLength64 = bytes.Length;
			ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
			ctx.Response.OutputStream.Close();
		}

		/// <summary>
		/// 记录请求来自的计算机（Machine）和在线令牌（Token、UserName）
		/// </summary>
		static void Seen(SQLiteConnection db, HttpListenerRequest req)
		{
			string now = Now();
			string ip = req.RemoteEndPoint.Address.ToString();
			string user = Uri.UnescapeDataString(req.Headers["UserName"] ?? "");
			string machine = Uri.UnescapeDataString(req.Headers["Machine"] ?? "");
			string token = req.Headers["Token"] ?? "";
			if (machine != "")
			{
				Exec(db, "insert into sys_computer(Name,Description,FStatus,CreateAt) select @m,'',100,@now where not exists(select 1 from sys_computer where Name=@m)", "@m", machine, "@now", now);
				Exec(db, "update sys_computer set IP=@ip,LastUser=@u,LastAt=@now where Name=@m", "@ip", ip, "@u", user, "@now", now, "@m", machine);
			}
			if (token != "")
			{
				Exec(db, "insert or ignore into sys_online(Token,LoginAt) values(@t,@now)", "@t", token, "@now", now);
				Exec(db, "update sys_online set UserName=@u,Machine=@m,IP=@ip,LastAt=@now where Token=@t", "@u", user, "@m", machine, "@ip", ip, "@now", now, "@t", token);
			}
		}

		/// <summary>
		/// 按方法和路径应答；未知路径为 null
		/// </summary>
		static JObject Route(SQLiteConnection db, string method, string path, NameValueCollection query, NameValueCollection headers, string body)
		{
			string p = path.ToLowerInvariant().TrimEnd('/');
			string last = path.Substring(path.LastIndexOf('/') + 1);
			JToken json = body.Trim() == "" ? new JObject() : JToken.Parse(body);

			// 常用菜单：按用户（和账套 TID）保存，按 FIndex 顺序返回
			if (method == "GET" && p.StartsWith("/system/menuoften/listbyuserid/"))
				return Ok(Rows(db, "select ID,TID,UserID,FIndex,Menu from sys_menuoften where UserID=@u and TID=@tid order by FIndex,ID", "@u", Int(last), "@tid", Tid(null, query, headers)));
			if (method == "DELETE" && p.StartsWith("/system/menuoften/deletebyuserid/"))
				return Ok(Exec(db, "delete from sys_menuoften where UserID=@u and TID=@tid", "@u", Int(last), "@tid", Tid(null, query, headers)), "删除成功");
			if (method == "POST" && p == "/system/menuoften/adds")
			{
				if (!(json is JArray)) return Fail("请求体应为常用菜单数组！");
				int n = 0;
				using (SQLiteTransaction tr = db.BeginTransaction())
				{
					foreach (JObject row in json.Children<JObject>())
					{
						if (((string)row["Menu"] ?? "") == "") continue;
						n += Exec(db, "insert into sys_menuoften(TID,UserID,FIndex,Menu) values(@tid,@u,@i,@menu)", "@tid", Tid(row, query, headers), "@u", Int(row["UserID"]), "@i", Int(row["FIndex"]), "@menu", (string)row["Menu"]);
					}
					tr.Commit();
				}
				return Ok(n, "保存成功");
			}

			// 在线用户：请求带来的令牌
			if (method == "GET" && p == "/system/actmgr/onlineuserlist")
				return Ok(Rows(db, "select Token,UserName,Machine,IP,LoginAt,LastAt from sys_online order by LastAt desc"));
			if (method == "PUT" && p == "/system/actmgr/offline")
				return Exec(db, "delete from sys_online where Token=@t", "@t", (string)json["Token"] ?? "") > 0 ? Ok(null, "已离线") : Fail("该令牌不在线！");

			// 账套管理用户 sys_actmgr_user，密码为 UTF-8 文本的 MD5（小写十六进制）
			if (method == "GET" && p == "/system/user/availablelist")
				return Ok(Rows(db, "select * from sys_actmgr_user order by ID"));
			if (method == "POST" && p == "/system/actmgr/useradd")
				return UserSave(db, (JObject)json, true);
			if (method == "POST" && p == "/system/actmgr/useredit")
				return UserSave(db, (JObject)json, false);
			if (method == "PUT" && p == "/system/actmgr/userresetkey")
			{
				string key = (string)json["Key"] ?? "";
				if (key == "") return Fail("密码不能为空！");
				return Exec(db, "update sys_actmgr_user set Pwd=@pwd where ID=@id", "@pwd", Md5(key), "@id", Int(json["UserID"])) > 0 ? Ok(null, "密码已重置") : Fail("用户不存在！");
			}

			// 计算机：请求的 Machine 头记录下来的机器
			if (method == "GET" && p == "/system/computer/list")
				return Ok(Rows(db, "select ID,Name,Description,IP,LastUser,FStatus,case when FStatus<0 then '禁用' else '正常' end StatusName,CreateAt,LastAt from sys_computer order by ID"));
			if (method == "PUT" && p == "/system/computer/edit")
				return Exec(db, "update sys_computer set Description=@d where ID=@id", "@d", (string)json["Description"] ?? "", "@id", Int(json["ID"])) > 0 ? Ok(null, "保存成功") : Fail("计算机不存在！");
			if (method == "PUT" && (p == "/system/computer/disable" || p == "/system/computer/enable"))
			{
				bool disable = p.EndsWith("disable");
				string sql = "update sys_computer set FStatus=-FStatus where ID=@id and FStatus" + (disable ? ">0" : "<0");
				return Exec(db, sql, "@id", Int(json["ID"])) > 0 ? Ok(null, "") : Fail(disable ? "计算机禁用失败！" : "计算机启用失败！");
			}

			// 账套用户：账套（参数 TID 为 sys_tenant.AID，即账套管理列表首列）与 sys_actmgr_user 的关系，未设过为正常
			if (method == "GET" && p == "/system/tenantuser/list")
				return Ok(Rows(db, "select @aid TID,u.ID UserID,u.Name,ifnull(tu.FStatus,100) FStatus,case when tu.FStatus<0 then '禁用' else '正常' end StatusName from sys_actmgr_user u left join sys_tenantuser tu on tu.UserID=u.ID and tu.AID=@aid order by u.ID", "@aid", Int(query["TID"])));
			if (method == "GET" && p == "/system/tenantuser/list_user")
				return Ok(Rows(db, "select t.AID TID,t.Name,@u UserID,ifnull(tu.FStatus,100) FStatus,case when tu.FStatus<0 then '禁用' else '正常' end StatusName from sys_tenant t left join sys_tenantuser tu on tu.AID=t.AID and tu.UserID=@u order by t.AID", "@u", Int(query["UserID"])));
			if (method == "PUT" && (p == "/system/tenantuser/disable" || p == "/system/tenantuser/enable"))
			{
				bool disable = p.EndsWith("disable");
				int aid = Int(json["TID"]), uid = Int(json["UserID"]);
				if (Rows(db, "select 1 from sys_tenant where AID=@aid", "@aid", aid).Count == 0) return Fail("账套不存在！");
				if (Rows(db, "select 1 from sys_actmgr_user where ID=@u", "@u", uid).Count == 0) return Fail("用户不存在！");
				Exec(db, "insert into sys_tenantuser(AID,UserID,FStatus,UpdateAt) select @aid,@u,100,@now where not exists(select 1 from sys_tenantuser where AID=@aid and UserID=@u)", "@aid", aid, "@u", uid, "@now", Now());
				string sql = "update sys_tenantuser set FStatus=-FStatus,UpdateAt=@now where AID=@aid and UserID=@u and FStatus" + (disable ? ">0" : "<0");
				return Exec(db, sql, "@now", Now(), "@aid", aid, "@u", uid) > 0 ? Ok(null, "") : Fail(disable ? "账套用户禁用失败！" : "账套用户启用失败！");
			}
			return null;
		}

		/// <summary>
		/// 增加或修改账套管理用户：Name、Description、Phone、Email、FStatus（表里有的列），Key 为密码（增加时缺省 123456）
		/// </summary>
		static JObject UserSave(SQLiteConnection db, JObject u, bool add)
		{
			HashSet<string> cols = new HashSet<string>(Rows(db, "pragma table_info(sys_actmgr_user)").Select(c => (string)c["name"]), StringComparer.OrdinalIgnoreCase);
			int id = add ? 0 : Int(u["ID"]);
			string name = ((string)u["Name"] ?? "").Trim();
			if (!add && Rows(db, "select 1 from sys_actmgr_user where ID=@id", "@id", id).Count == 0) return Fail("用户不存在！");
			if (add && name == "") return Fail("用户名不能为空！");
			if (name != "" && Rows(db, "select 1 from sys_actmgr_user where Name=@n and ID<>@id", "@n", name, "@id", id).Count > 0) return Fail("用户名已存在：" + name);

			var values = new Dictionary<string, object>();
			if (name != "") values["Name"] = name;
			foreach (string c in new[] { "Description", "Phone", "Email", "FStatus" })
				if (u[c] != null && cols.Contains(c)) values[c] = ((JValue)u[c]).Value;
			string key = (string)u["Key"] ?? (string)u["Pwd"] ?? "";
			if (add || key != "") values["Pwd"] = Md5(key != "" ? key : "123456");
			if (values.Count == 0) return Fail("没有要保存的内容！");
			if (cols.Contains("UpdateAt")) values["UpdateAt"] = Now();
			if (add)
			{
				if (cols.Contains("FStatus") && !values.ContainsKey("FStatus")) values["FStatus"] = 100;
				if (cols.Contains("CreateAt")) values["CreateAt"] = Now();
			}
			var args = values.SelectMany(kv => new object[] { "@" + kv.Key, kv.Value }).ToList();
			if (add)
			{
				Exec(db, "insert into sys_actmgr_user(" + string.Join(",", values.Keys) + ") values(" + string.Join(",", values.Keys.Select(k => "@" + k)) + ")", args.ToArray());
				id = Convert.ToInt32(Rows(db, "select last_insert_rowid() ID")[0]["ID"]);
			}
			else
			{
				args.AddRange(new object[] { "@ID", id });
				Exec(db, "update sys_actmgr_user set " + string.Join(",", values.Keys.Select(k => k + "=@" + k)) + " where ID=@ID", args.ToArray());
			}
			return Ok(Rows(db, "select * from sys_actmgr_user where ID=@id", "@id", id)[0], "保存成功");
		}

		#region 帮助

		/// <summary>
		/// 账套 TID：行里的 TID，请求头或查询参数 TID，缺省 1
		/// </summary>
		static int Tid(JObject row, NameValueCollection query, NameValueCollection headers)
		{
			if (row != null && row["TID"] != null) return Int(row["TID"]);
			return Int(headers["TID"] ?? query["TID"] ?? "1");
		}

		static int Int(object v)
		{
			int i;
			return int.TryParse(Convert.ToString(v is JValue ? ((JValue)v).Value : v), out i) ? i : 0;
		}

		static string Now()
		{
			return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
		}

		static string Md5(string text)
		{
			using (MD5 md5 = MD5.Create())
			{
				return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
			}
		}

		static JObject Ok(object data, string msg = "成功")
		{
			return new JObject { ["code"] = 0, ["msg"] = msg, ["data"] = data == null ? JValue.CreateNull() : JToken.FromObject(data) };
		}

		static JObject Fail(string msg)
		{
			return new JObject { ["code"] = -1, ["msg"] = msg, ["data"] = JValue.CreateNull() };
		}

		/// <summary>
		/// args 为参数名、值交替
		/// </summary>
		static SQLiteCommand Command(SQLiteConnection db, string sql, object[] args)
		{
			SQLiteCommand cmd = new SQLiteCommand(sql, db);
			for (int i = 0; i + 1 < args.Length; i += 2)
				cmd.Parameters.AddWithValue((string)args[i], args[i + 1] ?? DBNull.Value);
			return cmd;
		}

		static int Exec(SQLiteConnection db, string sql, params object[] args)
		{
			using (SQLiteCommand cmd = Command(db, sql, args))
			{
				return cmd.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// 查询结果为平面对象数组（不含密码列 Pwd）
		/// </summary>
		static JArray Rows(SQLiteConnection db, string sql, params object[] args)
		{
			JArray rows = new JArray();
			using (SQLiteCommand cmd = Command(db, sql, args))
			using (SQLiteDataReader r = cmd.ExecuteReader())
			{
				while (r.Read())
				{
					JObject row = new JObject();
					for (int i = 0; i < r.FieldCount; i++)
					{
						if (r.GetName(i).Equals("Pwd", StringComparison.OrdinalIgnoreCase)) continue;
						row[r.GetName(i)] = r.IsDBNull(i) ? JValue.CreateNull() : JToken.FromObject(r.GetValue(i));
					}
					rows.Add(row);
				}
			}
			return rows;
		}

		#endregion
	}
}
