/*
 * Builds permission queries on the power tables for tenant 1 and runs them through the shared
 * SQLite connection. List methods return DataTables; saves return an empty string or a message.
 * Filters come from dictionaries and pass through SqlText or SqlNum before being joined into SQL.
 * List_Role and List_User pair each power under a parent with its Have flag, the Save methods
 * upsert one grant, and UserPowerAllList reports which user and roles grant each power.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;

using yUtil;
using yPub;
using peltaNor;

namespace branoNo
{
    public class SysPower
    {
		public static DataTable List(Dictionary<string, string> p)
		{
			string sql = string.Format("select * from sys_power where TID=1");
			// Each filter applies only when its key is present and non-empty.
			if (p.ContainsKey("PID") && p["PID"] != "")
			{
				sql += " and PID='" + SqlText(p["PID"]) + "'";
			}
			if (p.ContainsKey("Str") && p["Str"] != "")
			{
				// Str matches an equal PID or a substring of ID or FullName. A non-numeric Str is
				// quoted by SqlNum, so abc gives PID='abc'.
				sql += " and (PID=" + SqlNum(p["Str"]) + " or ID like '%" + SqlText(p["Str"]) + "%' or FullName like '%" + SqlText(p["Str"]) + "%')";
			}
			sql += "  order by ID";
			DataTable dt = yPub.Pub.Lite.GetDataTable(sql);
			return dt;
		}
		public static DataTable RolePowerList(Dictionary<string, string> p)
		{

			// Returns only the powers the role holds with Have=1. The left join to sys_role
			// attaches the role's name as Obj, and the constant Have column is always 1. RoleID is
			// required because the dictionary is indexed directly.
			string sql = "select a.*, b.Name Obj, 1 Have from sys_power a " +
				"	            left join sys_role b on b.tid=1 and b.ID=" + SqlNum(p["RoleID"]) +
				"	            where a.TID=1 " +
				"	            and a.ID in(select PowerID from sys_role_power where TID=1 and RoleID=" + SqlNum(p["RoleID"]) + " and Have=1) ";
			if (p.ContainsKey("PID") && p["PID"] != "")
			{
				sql += " and a.pid=" + SqlNum(p["PID"]);
			}
			if (p.ContainsKey("IDStart") && p["IDStart"] != "")
			{
				sql += " and a.id like '" + SqlText(p["IDStart"]) + "%'";
			}
			sql += " order by a.ID";
			DataTable dt = yPub.Pub.Lite.GetDataTable(sql);
			return dt;
		}
		public static DataTable UserPowerList(Dictionary<string, string> p)
		{
			return null;
		}
		public static DataTable UserPowerAllList(Dictionary<string, string> p)
		{
			// Starts from every power matching the filters with an empty Obj, then fills Obj with
			// the names of whatever grants it.
			string sql = "select a.*, '' Obj, 1 Have from sys_power a " +
				"                where a.TID =1 ";
			if (p.ContainsKey("PID") && p["PID"] != "")
			{
				sql += " and a.PID=" + SqlNum(p["PID"]);
			}
			if (p.ContainsKey("IDStart") && p["IDStart"] != "")
			{
				sql += " and a.ID like '" + SqlText(p["IDStart"]) + "%'";
			}
			sql += " order by a.ID";
			DataTable dt = yPub.Pub.Lite.GetDataTable(sql);

			sql = "select PowerID ID,b.Name Obj from sys_user_power a left join sys_user b on a.UserID=b.ID and a.tid=b.tid\r\n" +
				"	            where a.TID=1 and a.UserID=" + SqlNum(p["UserID"]) + " and a.Have=1";
			DataTable dt2 = yPub.Pub.Lite.GetDataTable(sql);

			// For direct user grants, each matching PowerID appends the user's name to Obj, with a
			// comma before every name after the first.
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				for (int j = 0; j < dt2.Rows.Count; j++)
				{
					if (dt.Rows[i]["ID"].ToString() == dt2.Rows[j]["ID"].ToString())
				{
						if (dt.Rows[i]["Obj"].ToString() != "")
						{
							dt.Rows[i]["Obj"] = dt.Rows[i]["Obj"].ToString() + ",";
						}
						dt.Rows[i]["Obj"] = dt.Rows[i]["Obj"].ToString() + dt2.Rows[j]["Obj"].ToString();
					}
				}
			}
			// Role grants count only for role memberships with FStatus 100. Each role name is
			// appended the same way, so Obj can read U,R1,R2.
			sql = "select a.PowerID ID,d.Name Obj from sys_role_power a inner join\r\n" +
				"	            (select b.RoleID,c.Name from sys_role_user b left join sys_role c on b.RoleID=c.ID and b.tid=c.tid\r\n" +
				"		            where b.TID=1 and b.FStatus=100 and b.UserID=" + SqlNum(p["UserID"]) + ") d\r\n" +
				"                on a.RoleID=d.RoleID\r\n" +
				"	            where a.TID=1 and a.Have=1";
			dt2 = yPub.Pub.Lite.GetDataTable(sql);

			for (int i = 0; i < dt.Rows.Count; i++)
			{
				for (int j = 0; j < dt2.Rows.Count; j++)
				{
					if (dt.Rows[i]["ID"].ToString() == dt2.Rows[j]["ID"].ToString())
					{
						if (dt.Rows[i]["Obj"].ToString() != "")
						{
							dt.Rows[i]["Obj"] = dt.Rows[i]["Obj"].ToString() + ",";
						}
						dt.Rows[i]["Obj"] = dt.Rows[i]["Obj"].ToString() + dt2.Rows[j]["Obj"].ToString();
					}
				}
			}
			// Powers that no user or role grant reached still have an empty Obj and are deleted
			// from the result.
			for (int i=0;i< dt.Rows.Count;i++)
            {
				if (dt.Rows[i]["Obj"].ToString() == "")
				{
					dt.Rows[i].Delete();
				}
			}

			return dt;
		}

		public static DataTable List_Role(Dictionary<string, string> p)
		{
			// ifnull turns a missing grant into Have 0, so every power under the parent is listed;
			// the PID and RoleID keys are required.
			string sql = "select a.*,ifnull(b.Have,0) Have from sys_power a " +
				"	            left join sys_role_power b on a.ID=b.PowerID and b.TID=1 and b.RoleID=" + SqlNum(p["RoleID"]) + " " +
				"	            where a.TID=1 and a.PID='" + SqlText(p["PID"]) + "'";
			DataTable dt = yPub.Pub.Lite.GetDataTable(sql);
			return dt;
		}
		public static DataTable List_User(Dictionary<string, string> p)
		{
			string sql = "select a.*,ifnull(b.Have,0) Have from sys_power a " +
				"	            left join sys_user_power b on a.ID=b.PowerID and b.TID=1 and b.UserID=" + SqlNum(p["UserID"]) + " " +
				"	            where a.TID=1 and a.PID='" + SqlText(p["PID"]) + "'";
			DataTable dt = yPub.Pub.Lite.GetDataTable(sql);
			return dt;
		}

		public static string Save_Role(Dictionary<string, object> p)
		{
			string sql = "select * from sys_role_power where tid=1 and RoleID=" + SqlNum(p["RoleID"]) + " and PowerID='" + SqlText(p["PowerID"]) + "'";
			DataRow dr = yPub.Pub.Lite.GetDataRow(sql);
			if (dr == null)
			{
				sql = "insert into sys_role_power(TID,ID,RoleID,PowerID,Have,UpdateUserID,UpdateAt)";
				// The new ID is one past the highest ID for tenant 1, or 1 when there are no rows;
				// with a max of 7 the row gets 8.
				sql += " select 1,ifnull(max(ID)+1,1)," + SqlNum(p["RoleID"]) + ",'" + SqlText(p["PowerID"]) + "'," + SqlNum(p["Have"]);
				sql += "," + yPub.Pub.FUserID + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' from sys_role_power where tid=1";
			}
			else
			{
				sql = "update sys_role_power set Have=" + SqlNum(p["Have"]) + ",UpdateUserID=" + yPub.Pub.FUserID;
				sql += ",UpdateAt='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where TID=1 and ID=" + dr["ID"] + "";
			}
			int cnt = yPub.Pub.Lite.Update(sql);
			if (cnt > 0)
			{
				return "";
			}
			else
			{
				return "保存授权失败";
			}
		}
		public static string Save_User(Dictionary<string, object> p)
		{
			string sql = "select * from sys_user_power where tid=1 and UserID=" + SqlNum(p["UserID"]) + " and PowerID='" + SqlText(p["PowerID"]) + "'";
			DataRow dr = yPub.Pub.Lite.GetDataRow(sql);
			if (dr == null)
			{
				sql = "insert into sys_user_power(TID,ID,UserID,PowerID,Have,UpdateUserID,UpdateAt)";
				sql += " select 1,ifnull(max(ID)+1,1)," + SqlNum(p["UserID"]) + ",'" + SqlText(p["PowerID"]) + "'," + SqlNum(p["Have"]);
				sql += "," + yPub.Pub.FUserID + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' from sys_user_power where tid=1";
			}
			else
			{
				sql = "update sys_user_power set Have=" + SqlNum(p["Have"]) + ",UpdateUserID=" + yPub.Pub.FUserID;
				sql += ",UpdateAt='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where TID=1 and ID=" + dr["ID"] + "";
			}
			int cnt = yPub.Pub.Lite.Update(sql);
			if (cnt > 0)
			{
				return "";
			}
			else
			{
				return "保存授权失败";
			}
		}

		private static string SqlText(object value)
		{
			// Doubles single quotes so the value stays inside a SQL string literal; null becomes
			// empty.
			return Convert.ToString(value).Replace("'", "''");
		}

		private static string SqlNum(object value)
		{
			// Booleans become 1 or 0, and text that parses as a long is returned unchanged.
			// Anything else is quoted as text, so 12 stays 12 and x1 becomes 'x1'.
			if (value is bool)
			{
				return (bool)value ? "1" : "0";
			}
			string s = Convert.ToString(value);
			long n;
			if (long.TryParse(s, out n))
			{
				return s;
			}
			return "'" + SqlText(s) + "'";
		}
	}
}
