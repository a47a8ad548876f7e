/*
 * Manages tenants (account sets), the product license and tenant settings through three channels:
 * server calls through the Http helpers, SQL on the settings database Pub.LiteSet, and SQL on the
 * tenant database Pub.Lite. Rows in sys_tenant move through FStatus values. Add creates a row with
 * 1 unless told otherwise, and ActIni copies initial.db into a new data file, seeds its period
 * parameters and sets 100. Disable and Enable flip the sign, and Delete removes only negative
 * rows. LicenseSave and Demo share one check: the license fields are DES-encrypted and compared
 * with the stored VerificationCode. Param, Perioddate and Listformat query whatever file Pub.Lite
 * currently points at, and ActIni reassigns it. Most methods signal success with an empty string
 * and failure with a message.
 */
namespace branoNo.System
{
	using global::System;
	using global::System.Data;
	using global::System.Data.SQLite;
	using global::System.IO;
	using global::System.Collections.Generic;

	using evriNo;
	using peltaNor;
	using peltaNor.System;
	using yPub;
	using yUtil;
	using Pub = yPub.Pub;

	/// <summary>
	/// 账套管理
	/// </summary>
	public class ActMgr
	{
		/// <summary>
		/// 获取机器码
		/// </summary>
		/// <returns></returns>
		public static string GetMachineCode()
		{
			// The machine code comes from the server endpoint; nothing is computed locally.
			string r = Http.HttpGetStr("/system/actmgr/getMachineCode");
			return r;
		}

		/// <summary>
		/// 获取产品许可
		/// </summary>
		public static DataRow LicenseGet()
		{
			// Only the first row is used; LicenseSave updates every row of this table, since its
			// update has no where clause.
			string Sql = "select * from sys_license";
			DataRow r = Pub.LiteSet.GetDataRow(Sql);
			return r;
		}

		/// <summary>
		/// 远程检查License
		/// </summary>
		public static Dictionary<string, object> LicenseRemoteQuery(Dictionary<string, string> p)
		{
			string url;

			// The absolute URL is built from Pub.LicenseBaseUrl, so this query goes to that host
			// and not to the relative-path server used by the other Http calls.
			url = Pub.LicenseBaseUrl + "/evdador/license/query";
			string req = Http.HttpGetStrParams(url, p);
			// The whole response body is parsed as a JSON object, and callers read its keys.
			var rtn = Json.FromJSON<Dictionary<string, object>>(req);
			return rtn;
		}

		/// <summary>
		/// 获取在线用户列表
		/// </summary>
		public static DataTable OnLineUserList()
		{
			DataTable d = Http.HttpGetTable("/system/actmgr/onLineUserList");
			return d;
		}

		/// <summary>
		/// 将在线用户转为离线
		/// </summary>
		public static Dictionary<string, object> OffLine(string token)
		{
			// The server reads the token under the key "Token".
			var p = new Dictionary<string, object>();
			p["Token"] = token;
			Dictionary<string, object> d = Http.HttpPutDict("/system/actmgr/offline", p);
			return d;
		}

		/// <summary>
		/// 逐笔保存License
		/// </summary>
		public static string LicenseSave(Dictionary<string, object> p)
		{
			// The four fields are joined with underscores. For example, code A1, product Pro,
			// customer X and phone 123 give "A1_Pro_X_123". A null phone adds an empty last part
			// ("A1_Pro_X_"). Demo rebuilds the same text from the stored row, so both joins must
			// stay identical.
			string vc = p["LicenseCode"].ToString() + "_" + p["Product"].ToString() + "_" + p["Customer"].ToString() + "_" + p["Phone"]?.ToString();
			string s = DES.EncryptString(vc, "CHANGEME");
			// On a mismatch nothing is written and the English message is returned.
			if (s != p["VerificationCode"].ToString())
			{
				return "VerificationCode is error !";
			}
			// Single quotes are doubled in each value so that apostrophes stay inside the SQL
			// literals.
			string Sql = "update sys_license set LicenseCode='" + p["LicenseCode"].ToString().Replace("'", "''") + "',Product='" + p["Product"].ToString().Replace("'", "''") + "',";
			Sql += "Customer='" + p["Customer"].ToString().Replace("'", "''") + "',Phone='" + p["Phone"].ToString().Replace("'", "''") + "',VerificationCode='" + p["VerificationCode"].ToString().Replace("'", "''") + "'";
			// The affected-row count is not checked; an empty string is returned once the
			// statement runs.
			Pub.LiteSet.Update(Sql);
			return "";
		}

		/// <summary>
		/// 获取本机可用账套列表
		/// </summary>
		public static Tenant[] TenantListAvaiable(Dictionary<string, string> p)
		{
			// The case maps 100 to 已审核 and anything else to 创建. The FStatus=100 filter added next
			// keeps only approved rows, so StatusName here is always 已审核. The left join keeps
			// tenants whose creator row is missing, and Convert.ToString turns that null name into
			// "".
			string Sql = "select t1.*,t2.Name CreateUserName,case t1.FStatus when 100 then '已审核' else '创建' end as StatusName from sys_tenant t1 left join sys_actmgr_user t2 on t1.CreateUserID=t2.ID";
			Sql += " where t1.FStatus=100";
			// The optional userid is appended unquoted, so it must be numeric text; a null p lists
			// all approved tenants.
			if (p != null && p.ContainsKey("userid")) Sql = Sql + " and CreateUserID=" + p["userid"];

			DataTable d1 = Pub.LiteSet.GetDataTable(Sql);
			// The array is sized to the row count, so an empty result gives an empty array.
			Tenant[] TenantArr = new Tenant[d1.Rows.Count];
			for (int i = 0; i < d1.Rows.Count; i++)
			{
				TenantArr[i] = new Tenant();
				TenantArr[i].AID = Convert.ToInt32(d1.Rows[i]["AID"]);
				TenantArr[i].TID = Convert.ToInt32(d1.Rows[i]["TID"]);
				TenantArr[i].Name = Convert.ToString(d1.Rows[i]["Name"]);
				TenantArr[i].StartYear = Convert.ToInt32(d1.Rows[i]["StartYear"]);
				TenantArr[i].StartPeriod = Convert.ToInt32(d1.Rows[i]["StartPeriod"]);
				TenantArr[i].StatusName = Convert.ToString(d1.Rows[i]["StatusName"]);
				TenantArr[i].CreateUserName = Convert.ToString(d1.Rows[i]["CreateUserName"]);
			}
			return TenantArr;
		}

		/// <summary>
		/// 获取账套列表
		/// </summary>
		public static Tenant[] TenantList(Dictionary<string, string> p)
		{
			// Three states are shown: 100 is 已审核, 1 is 创建, and anything else is 禁用. For example,
			// -100 (set by Disable) shows as 禁用.
			string Sql = "select t1.*,t2.Name CreateUserName,case t1.FStatus when 100 then '已审核' when 1 then '创建' else '禁用' end as StatusName from sys_tenant t1 left join sys_actmgr_user t2 on t1.CreateUserID=t2.ID";
			// There is no status filter here, so the user filter opens the where clause itself.
			if (p != null && p.ContainsKey("userid")) Sql = Sql + " where CreateUserID=" + p["userid"];
			DataTable d1 = Pub.LiteSet.GetDataTable(Sql);
			Tenant[] TenantArr = new Tenant[d1.Rows.Count];
			for (int i = 0; i < d1.Rows.Count; i++)
			{
				TenantArr[i] = new Tenant();
				TenantArr[i].AID = Convert.ToInt32(d1.Rows[i]["AID"]);
				TenantArr[i].TID = Convert.ToInt32(d1.Rows[i]["TID"]);
				TenantArr[i].Name = Convert.ToString(d1.Rows[i]["Name"]);
				TenantArr[i].StartYear = Convert.ToInt32(d1.Rows[i]["StartYear"]);
				TenantArr[i].StartPeriod = Convert.ToInt32(d1.Rows[i]["StartPeriod"]);
				TenantArr[i].StatusName = Convert.ToString(d1.Rows[i]["StatusName"]);
				TenantArr[i].CreateUserName = Convert.ToString(d1.Rows[i]["CreateUserName"]);
				// Timestamps, backup data and the raw FStatus are copied only in this variant.
				TenantArr[i].CreateAt = Convert.ToString(d1.Rows[i]["CreateAt"]);
				TenantArr[i].UpdateAt = Convert.ToString(d1.Rows[i]["UpdateAt"]);
				TenantArr[i].BackupAt = Convert.ToString(d1.Rows[i]["BackupAt"]);
				TenantArr[i].BackupFile = Convert.ToString(d1.Rows[i]["BackupFile"]);
				TenantArr[i].FStatus = Convert.ToInt32(d1.Rows[i]["FStatus"]);
			}
			return TenantArr;
		}

		/// <summary>
		/// 获取账套
		/// </summary>
		public static Tenant TenantGet(string tid)
		{
			Dictionary<string, string> d1 = new Dictionary<string, string>();
			d1["TID"] = tid;
			string url = "/system/actmgr/get";
			// The tenant is read from the server by TID, not from the local sys_tenant table, and
			// the returned string is parsed as a Tenant.
			string req = Http.HttpGetDataStrParams(url, d1);
			Tenant tenant = Json.FromJSON<Tenant>(req);
			return tenant;
		}

		/// <summary>
		/// 增加账套
		/// </summary>
		public static R Add(Dictionary<string, object> p)
		{
			// Demo mode stops the add before any SQL runs.
			if (Pub.Demo) return R.Fail("演示状态不能增加账套!");
			int fstatus = 1;
			// The status defaults to 1; a caller can pass another value, such as 100.
			if (p.ContainsKey("FStatus")) fstatus = Convert.ToInt32(p["FStatus"]);

			string Sql = "insert into sys_tenant(AID,Name,StartYear,StartPeriod,FStatus,CreateUserID,CreateAt,UpdateAt)";
			// The insert-select computes the next AID inside the same statement. Existing AIDs 1,
			// 2 and 5 give 6, and an empty table gives ifnull(null,1)=1. StartYear and StartPeriod
			// are inserted unquoted, so they must be numeric text.
			Sql += " select ifnull(max(AID)+1,1),'" + p["Name"]?.ToString().Replace("'", "''") + "'," + p["StartYear"]?.ToString() + "," + p["StartPeriod"]?.ToString() + "," + fstatus.ToString() + "," + Pub.FUserID.ToString();
			// CreateAt and UpdateAt get the same local time, in yyyy-MM-dd HH:mm:ss text.
			Sql += ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'";
			Sql += " from sys_tenant";

			int r = Pub.LiteSet.Update(Sql);
			if (r > 0)
			{
				// The new AID is read back by Name. With duplicate names several rows match, and
				// GetStr's choice decides which AID is returned.
				Sql = "select AID from sys_tenant where Name='" + p["Name"]?.ToString().Replace("'", "''") + "'";
				string aid = Pub.LiteSet.GetStr(Sql);
				return R.Success(aid);
			}
			else
			{
				return R.Fail("增加账套失败!");
			}
		}

		/// <summary>
		/// 修改账套
		/// </summary>
		public static string Edit(Dictionary<string, object> p)
		{
			if (Pub.Demo) return "演示状态不能修改账套!";

			// The current row is loaded first so that an unchanged submission can be refused
			// without writing.
			string Sql = "select * from sys_tenant where AID=" + p["AID"]?.ToString();
			DataRow r = Pub.LiteSet.GetDataRow(Sql);
			// Values are compared as strings: a stored StartPeriod of 1 equals a submitted "1", so
			// no update is made.
			if (r["Name"].ToString() == p["Name"].ToString() && r["StartYear"].ToString() == p["StartYear"].ToString() && r["StartPeriod"].ToString() == p["StartPeriod"].ToString())
			{
				return "账套信息未改变,无需保存";
			}

			// Year and period are written as quoted text, and UpdateAt is refreshed.
			Sql = "update sys_tenant set Name='" + p["Name"]?.ToString().Replace("'", "''") + "',StartYear='" + p["StartYear"]?.ToString().Replace("'", "''") + "',StartPeriod='" + p["StartPeriod"]?.ToString().Replace("'", "''") + "',UpdateAt='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where AID=" + p["AID"]?.ToString();
			int t = Pub.LiteSet.Update(Sql);
			if (t > 0)
			{
				return "";
			}
			else
			{
				return "修改账套信息失败！";
			}
		}

		/// <summary>
		/// 禁用账套
		/// </summary>
		public static string Disable(string ID)
		{
			// Negating the status keeps the old value recoverable: 100 becomes -100 and 1 becomes
			// -1. The FStatus>0 guard makes a second call match no row and return the failure
			// text.
			string Sql = "update sys_tenant set FStatus=-FStatus,UpdateAt='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where FStatus>0 and AID=" + ID;
			int r = Pub.LiteSet.Update(Sql);
			if (r > 0)
			{
				return "";
			}
			else
			{
				return "账套禁用失败！";
			}
		}

		/// <summary>
		/// 启用账套
		/// </summary>
		public static string Enable(string ID)
		{
			// This is the reverse of Disable: -100 becomes 100 again. A tenant that is already
			// enabled matches no row.
			string Sql = "update sys_tenant set FStatus=-FStatus,UpdateAt='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where FStatus<0 and AID=" + ID;
			int r = Pub.LiteSet.Update(Sql);
			if (r > 0)
			{
				return "";
			}
			else
			{
				return "账套启用失败！";
			}
		}

		/// <summary>
		/// 删除账套
		/// </summary>
		public static string Delete(string ID)
		{
			// Only disabled (negative) tenants match, so an active tenant must be disabled first.
			// Only the sys_tenant row is removed; the data file is not touched.
			string Sql = "delete from sys_tenant where FStatus<0 and AID=" + ID;
			int r = Pub.LiteSet.Update(Sql);
			if (r > 0)
			{
				return "";
			}
			else
			{
				return "账套删除失败！";
			}
		}

		/// <summary>
		/// 账套批量备份
		/// </summary>
		public static string BackupAt()
		{
			// The batch backup is requested from the server with no body. A "code" of "0" means
			// success; otherwise the server's msg is returned.
			Dictionary<string, object> d = Http.HttpPutDict("/system/actmgr/backupAt", null);
			if (d["code"].ToString() == "0")
				return "";
			else
				return d["msg"].ToString();
		}

		/// <summary>
		/// 获取账套
		/// </summary>
		public static DataRow Get(string AID)
		{
			// AID is appended unquoted, so it must be numeric text.
			string Sql = "select * from sys_tenant where AID=" + AID;
			DataRow r = Pub.LiteSet.GetDataRow(Sql);
			return r;
		}
		/// <summary>
		/// 账套初始化
		/// </summary>
		public static string ActIni(Dictionary<string, object> p)
		{
			try
			{
				// Tenant data files live in a data folder under the application base directory.
				string datapath = AppDomain.CurrentDomain.BaseDirectory + "data\\";
				string fn = p["Name"].ToString();
				// A name without a dot gets .db: "Shop" becomes "Shop.db", while "Shop.v2" is used
				// as is.
				if (fn.IndexOf(".") == -1) fn += ".db";
				FileInfo fi = new FileInfo(datapath + "initial.db");
				// The template is copied without overwrite, so an existing file raises an
				// exception. The catch below then returns its message, and no parameters or status
				// are changed.
				fi.CopyTo(datapath + fn, false);

				// Pub.Lite is reassigned to the new file, so every later Param, Listformat and
				// Perioddate call in this process queries this tenant.
				Pub.Lite = new SQLite("Data Source=data/" + fn);
				// Both the start and current year are set to StartYear, and the next statement
				// does the same for the period. The new tenant therefore opens at its starting
				// period. Values are unquoted numbers.
				string Sql = "update sys_param set Value=" + p["StartYear"]?.ToString() + " where TID=" + p["TID"]?.ToString() + " and Fkey in('StartYear','CurrentYear')";
				Pub.Lite.Update(Sql);
				Sql = "update sys_param set Value=" + p["StartPeriod"]?.ToString() + " where TID=" + p["TID"]?.ToString() + " and Fkey in('StartPeriod','CurrentPeriod')";
				Pub.Lite.Update(Sql);

				// The status becomes 100 only after the parameters are written. If an earlier step
				// throws, the status stays as it was and the copied file remains.
				Sql = "update sys_tenant set FStatus=100 where AID=" + p["AID"]?.ToString();
				Pub.LiteSet.Update(Sql);

				return "";
			}
			catch (Exception ex)
			{
				// Any exception is turned into the returned message instead of propagating.
				return ex.Message;
			}
		}

		/// <summary>
		/// 账套备份
		/// </summary>
		public static string TenantBackup(Dictionary<string, object> p)
		{
			try
			{
				string datapath = AppDomain.CurrentDomain.BaseDirectory + "data\\";
				string bakpath = AppDomain.CurrentDomain.BaseDirectory + "data.bak\\";
				string fn = p["Name"].ToString();
				// The backup name is built before .db is appended. Name "Shop" gives
				// "Shop_yyyyMMdd_HHmmss.bak", copied from data\Shop.db.
				string bk = fn + DateTime.Now.ToString("_yyyyMMdd_HHmmss") + ".bak";
				if (fn.IndexOf(".") == -1) fn += ".db";
				FileInfo fi = new FileInfo(datapath + fn);
				// There is no overwrite, and the data.bak folder must already exist; otherwise the
				// copy throws and the message is returned.
				fi.CopyTo(bakpath + bk, false);

				// The time and file name are recorded so the row later carries the BackupFile that
				// TenantRestore needs.
				string Sql = "update sys_tenant set BackupAt='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',BackupFile='" + bk.Replace("'", "''") + "' where AID=" + p["AID"]?.ToString();
				Pub.LiteSet.Update(Sql);

				return "";
			}
			catch (Exception ex)
			{
				return ex.Message;
			}
		}

		/// <summary>
		/// 账套还原
		/// </summary>
		public static string TenantRestore(Dictionary<string, object> p)
		{
			try
			{
				string datapath = AppDomain.CurrentDomain.BaseDirectory + "data\\";
				string bakpath = AppDomain.CurrentDomain.BaseDirectory + "data.bak\\";
				string fn = p["Name"].ToString();
				string bk = p["BackupFile"].ToString();
				if (fn.IndexOf(".") == -1) fn += ".db";
				FileInfo fi = new FileInfo(bakpath + bk);
				// The live data file is overwritten with the backup. sys_tenant is not updated,
				// and Pub.Lite is not reopened.
				fi.CopyTo(datapath + fn, true);

				return "";
			}
			catch (Exception ex)
			{
				return ex.Message;
			}
		}

		/// <summary>
		/// 用户退出
		/// </summary>
		public static string Logout()
		{
			// Logout does no local work and always reports success.
			return "";
		}

		/// <summary>
		/// 管理端增加<账套管理>用户
		/// </summary>
		public static Dictionary<string, object> UserAdd(Dictionary<string, object> p)
		{
			// The caller's dictionary is posted unchanged, and the server's reply dictionary is
			// returned for the caller to inspect.
			Dictionary<string, object> d = Http.HttpPostDict("/system/actmgr/useradd", p);
			return d;
		}
		/// <summary>
		/// 管理端修改<账套管理>用户
		/// </summary>
		public static Dictionary<string, object> UserEdit(Dictionary<string, object> p)
		{
			Dictionary<string, object> d;
			// The reply is returned as is, with no check of code or msg.
			d = Http.HttpPostDict("/system/actmgr/useredit", p);
			return d;
		}

		/// <summary>
		/// 管理端重设<账套管理>用户密码
		/// </summary>
		public static string UserResetKey(int UserID, string Key)
		{
			string url = "/system/actmgr/userresetkey";
			Dictionary<string, object> p = new Dictionary<string, object>();
			p["UserID"] = UserID;
			p["Key"] = Key;
			Dictionary<string, object> d = Http.HttpPutDict(url, p);
			// A "code" of "0" means success; otherwise the server's msg is returned.
			if (d["code"].ToString() == "0")
				return "";
			else
				return d["msg"].ToString();
		}

		/// <summary>
		/// 管理端修改<账套管理>用户密码
		/// </summary>
		public static string UserModifyKey(int UserID, string Oldkey, string Key)
		{
			// Identical old and new passwords are refused before any database access.
			if (Oldkey == Key) return "新密码和旧密码相同，不需要修改！";
			string Sql = "select * from sys_actmgr_user where ID = " + UserID.ToString();
			DataRow r = Pub.LiteSet.GetDataRow(Sql);
			if (r == null)
			{
				return "用户不正确!";
			}

			// The stored Pwd holds the Md5.MD5 hash, so the old password is hashed before
			// comparison.
			string pwd = Md5.MD5(Oldkey);
			if (r["Pwd"].ToString() != pwd)
			{
				return "旧密码不正确!";
			}

			pwd = Md5.MD5(Key);
			// Only the hash of the new password is stored.
			Sql = "update sys_actmgr_user set Pwd='" + pwd + "' where ID=" + UserID.ToString();
			int t = Pub.LiteSet.Update(Sql);
			if (t > 0) return "";
			return "密码修改失败！";
		}

		/// <summary>
		/// 获取账套产品版本
		/// </summary>
		public static string Product()
		{
			string Sql = "select Product from sys_license";
			return Pub.LiteSet.GetStr(Sql);
		}

		/// <summary>
		/// 获取账套产品版本
		/// </summary>
		public static string TenantProduct()
		{
			// The SjkLjfs value "API" selects the server lookup; any other value reads the local
			// license row.
			if (Pub.SjkLjfs == "API")
			{
				string r = Http.HttpGetStr("/system/actmgr/tenantProduct");
				return r;
			}
			return Product();
		}
		/// <summary>
		/// 演示账套判断
		/// </summary>
		public static bool Demo()
		{
			string Sql = "select * from sys_license";
			DataRow r = Pub.LiteSet.GetDataRow(Sql);
			string vc = r["LicenseCode"].ToString() + "_" + r["Product"].ToString() + "_" + r["Customer"].ToString() + "_" + r["Phone"]?.ToString();
			// This is the same encrypted check as in LicenseSave. Any stored field that no longer
			// matches VerificationCode puts the program in demo mode.
			string s = DES.EncryptString(vc, "CHANGEME");
			if (s != r["VerificationCode"].ToString())
			{
				return true;
			}
			return false;
		}
	}

	/// <summary>
	/// 自定义列表格式设定
	/// </summary>
	public class Listformat
	{
		/// <summary>
		/// 列表格式
		/// </summary>
		public static DataTable List(Dictionary<string, string> p)
		{
			// The tenant is fixed at 1. Each filter is added only when its key is present and is
			// bound as a parameter; p must not be null.
			string Sql = "select * from sys_listformat where tid=1";
			List<SQLiteParameter> par = new List<SQLiteParameter>();
			if (p.ContainsKey("UserID"))
			{
				Sql = Sql + " and UserID=@UserID";
				par.Add(new SQLiteParameter("@UserID", DbType.String) { Value = p["UserID"] });
			}
			if (p.ContainsKey("FormName"))
			{
				Sql = Sql + " and FormName=@FormName";
				par.Add(new SQLiteParameter("@FormName", DbType.String) { Value = p["FormName"] });
			}
			if (p.ContainsKey("ColName"))
			{
				Sql = Sql + " and ColName=@ColName";
				par.Add(new SQLiteParameter("@ColName", DbType.String) { Value = p["ColName"] });
			}
			if (p.ContainsKey("ColMerge"))
			{
				Sql = Sql + " and ColMerge=@ColMerge";
				par.Add(new SQLiteParameter("@ColMerge", DbType.String) { Value = p["ColMerge"] });
			}

			// Rows come back ordered by FIndex.
			Sql += " order by FIndex";
			DataTable d = Pub.Lite.GetDataTable(Sql, par.ToArray());
			return d;
		}
		/// <summary>
		/// 增加
		/// </summary>
		public static string Add(peltaNor.System.Listformat item)
		{
			// Ado.Insert writes the item, and a positive count means success.
			int r = Ado.Insert<peltaNor.System.Listformat>(item);
			if (r > 0)
			{
				return "";
			}
			else
			{
				return "新增失败！";
			}
		}
		/// <summary>
		/// 返还默认
		/// </summary>
		public static string Delete(string frmname)
		{
			// Only UserID 0 rows for the form are removed. The row count is ignored, so "" is
			// always returned.
			string Sql = "delete from sys_listformat where UserID=0 and FormName='" + frmname?.Replace("'", "''") + "'";
			Pub.Lite.Update(Sql);
			return "";
		}
	}

	/// <summary>
	/// 系统参数
	/// </summary>
	public class Param
	{
		/// <summary>
		/// 获取账套选择模式
		/// </summary>
		public static string TenantSelectMode()
		{
			// The mode is the constant "select".
			return "select";
		}

		/// <summary>
		/// 列出系统参数
		/// </summary>
		public static Dictionary<string, object> List()
		{
			// The result is grouped as {FType: {FKey: value}}. For example, a row (Jxc,
			// CurrentYear, int, "5") becomes result["Jxc"]["CurrentYear"]=5.
			string Sql = "select * from sys_param where tid=" + Pub.TID.ToString();
			DataTable d = Pub.Lite.GetDataTable(Sql);
			Dictionary<string, object> rMain = new Dictionary<string, object>();
			foreach (DataRow dr in d.Rows)
			{
				object value;
				if (dr["FFormat"].ToString() == "bool")
				{
					// A bool is true only for the exact text "true"; anything else, including
					// "True", gives false.
					if (dr["Value"].ToString() == "true")
						value = true;
					else
						value = false;
				}
				else if (dr["FFormat"].ToString() == "int")
				{
					// Non-numeric text under the int format makes Convert.ToInt32 throw.
					value = Convert.ToInt32(dr["Value"].ToString());
				}
				else
				{
					value = dr["Value"].ToString();
				}

				Dictionary<string, object> rSub = new Dictionary<string, object>();
				if (rMain.ContainsKey(dr["FType"].ToString()))
					rSub = (Dictionary<string, object>)rMain[dr["FType"].ToString()];
				rSub[dr["FKey"].ToString()] = value;
				rMain[dr["FType"].ToString()] = rSub;
			}
			return rMain;
		}
		/// <summary>
		/// 根据类型获得系统参数
		/// </summary>
		public static Dictionary<string, object> ListValueByType(string ftype)
		{
			// There is no TID filter, and values stay strings. If several tenants share a key, the
			// last row read wins.
			string Sql = "select FKey,Value from sys_param where FType=@ftype";
			SQLiteParameter[] par = new SQLiteParameter[1] {
					new SQLiteParameter("@ftype", DbType.String){ Value=ftype }
				};
			DataTable d = Pub.Lite.GetDataTable(Sql, par);
			Dictionary<string, object> r = new Dictionary<string, object>();
			foreach (DataRow dr in d.Rows)
			{
				r[dr["FKey"].ToString()] = dr["Value"].ToString();
			}
			return r;
		}

		/// <summary>
		/// 获取参数Value
		/// </summary>
		public static string Get(string FType, string FKey)
		{
			// The lookup is delegated to evriNo.System.Param.GetValue.
			return evriNo.System.Param.GetValue(FType, FKey);
		}

		/// <summary>
		/// 修改参数Value
		/// </summary>
		public static string Edit(string FType, string FKey, string Value)
		{
			// The update matches by FType and FKey only, so every tenant's row with that pair is
			// changed.
			string Sql = "update sys_param set Value='" + Value?.Replace("'", "''") + "' where FType='" + FType?.Replace("'", "''") + "' and FKey='" + FKey?.Replace("'", "''") + "'";
			int r = Pub.Lite.Update(Sql);
			if (r > 0)
			{
				return "";
			}
			else
			{
				return "数据库更新失败！";
			}
		}

		/// <summary>
		/// 当前进销存会计期间
		/// </summary>
		public static Dictionary<string, object> JxcCurrentPeriodStatus()
		{
			// The subqueries read the current Jxc year and period from sys_param and pick that
			// period's row.
			string Sql = @"select * from sys_perioddate where tid=@tid and Year=
			(select Value from sys_param where tid=@tid and FType='Jxc' and FKey='CurrentYear')
			 and Period=(select Value from sys_param where tid=@tid and FType='Jxc' and FKey='CurrentPeriod')";
			SQLiteParameter[] par = new SQLiteParameter[1] {
					new SQLiteParameter("@tid", DbType.Int64,8){ Value=1 }
				};
			DataRow r = Pub.Lite.GetDataRow(Sql, par);
			return peltaNor.System.Perioddate.ToDict(r);
		}

		/// <summary>
		/// 当前年会计期间
		/// </summary>
		public static peltaNor.System.Perioddate[] JxcCurrentYearStatus()
		{
			// All periods of the current Jxc year are returned.
			string Sql = @"select * from sys_perioddate where tid=@tid and Year=
			    (select Value from sys_param where tid=@tid and FType='Jxc' and FKey='CurrentYear')";
			SQLiteParameter[] par = new SQLiteParameter[1] {
					new SQLiteParameter("@tid", DbType.Int64,8){ Value=1 }
				};
			DataTable d = Pub.Lite.GetDataTable(Sql, par);
			return peltaNor.System.Perioddate.FromDataTable(d);
		}
	}

	/// <summary>
	/// 会计期间状态
	/// </summary>
	public class Perioddate
	{
		/// <summary>
		/// 参数data
		/// </summary>
		public static Dictionary<string, object> Get(string year, string period)
		{
			// Year and period are bound as strings, with no TID filter.
			string Sql = "select * from sys_perioddate where Year=@year and Period=@period";
			SQLiteParameter[] par = new SQLiteParameter[2] {
					new SQLiteParameter("@year", DbType.String){ Value=year },
					new SQLiteParameter("@period", DbType.String){ Value=period }
				};
			DataRow r = Pub.Lite.GetDataRow(Sql, par);
			Dictionary<string, object> d = yUtil.yDataTable.ToDict(r);
			return d;
		}

		/// <summary>
		/// 开始日期
		/// </summary>
		public static string GetStartDate(string year, string period)
		{
			Dictionary<string, object> r = Get(year, period);
			// The value is read from the StartDate key of the dictionary returned by Get.
			return r["StartDate"].ToString();
		}

		/// <summary>
		/// 结束日期
		/// </summary>
		public static string GetEndDate(string year, string period)
		{
			Dictionary<string, object> r = Get(year, period);
			return r["EndDate"].ToString();
		}

		/// <summary>
		/// 当前会计期间
		/// </summary>
		public static Dictionary<string, object> GetCurrentFinance()
		{
			// This works like JxcCurrentPeriodStatus but uses the Finance parameters, with TID
			// written as a literal 1.
			string Sql = @"select * from sys_perioddate where TID=1 and Year=
			(select Value from sys_param where TID=1 and FType='Finance' and FKey='CurrentYear')
			 and Period=(select Value from sys_param where TID=1 and FType='Finance' and FKey='CurrentPeriod')";
			DataRow r = Pub.Lite.GetDataRow(Sql);
			return yUtil.yDataTable.ToDict(r);
		}

		/// <summary>
		/// 当前会计期间开始日期
		/// </summary>
		public static string GetCurrentFinanceStartDate()
		{
			// Each call reruns the query; the current period is not cached.
			var r = GetCurrentFinance();
			return r["StartDate"].ToString();
		}

		/// <summary>
		/// 当前会计期间结束日期
		/// </summary>
		public static string GetCurrentFinanceEndDate()
		{
			var r = GetCurrentFinance();
			return r["EndDate"].ToString();
		}
	}
}
