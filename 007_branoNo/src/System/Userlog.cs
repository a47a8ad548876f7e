/*
 * Reads and writes operation logs. List filters the local sys_userlog table, Add uploads a log
 * entry to the server, and the two WriteLog methods insert the current user's action plus machine
 * details into one of two local databases.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using peltaNor;
using yPub;
using yUtil;

namespace branoNo.System
{
	/// <summary>
	/// 操作日志
	/// </summary>
	public class Userlog
	{
		/// <summary>
		/// 操作日志
		/// </summary>
		/// <param name="p"></param>
		/// <returns></returns>
		public static DataTable List(Dictionary<string, string> p)
		{
			string sql = "select * from sys_userlog where tid=1";
			// Each filter is applied only when its key exists and is not empty, so an empty p
			// lists every row.
			if (p.ContainsKey("start") && p["start"] != "")
			{
				sql += " and CreateAt>='" + SqlText.Str(p["start"]) + "'";
			}
			if (p.ContainsKey("end") && p["end"] != "")
			{
				// Appending the end of day makes an end value given as a bare day cover the whole
				// day.
				sql += " and CreateAt<='" + SqlText.Str(p["end"]) + " 23:59:59'";
			}
			if (p.ContainsKey("UserName") && p["UserName"] != "")
			{
				sql += " and UserName='" + SqlText.Str(p["UserName"]) + "'";
			}
			if (p.ContainsKey("FFunction") && p["FFunction"] != "")
			{
				// Function and description use contains matching between % signs, while the other
				// text filters need an exact match.
				sql += " and FFunction like'%" + SqlText.Str(p["FFunction"]) + "%'";
			}
			if (p.ContainsKey("Description") && p["Description"] != "")
			{
				sql += " and Description like'%" + SqlText.Str(p["Description"]) + "%'";
			}
			if (p.ContainsKey("Computer") && p["Computer"] != "")
			{
				sql += " and Computer='" + SqlText.Str(p["Computer"]) + "'";
			}
			if (p.ContainsKey("IP") && p["IP"] != "")
			{
				sql += " and IP='" + SqlText.Str(p["IP"]) + "'";
			}
			if (p.ContainsKey("Disk") && p["Disk"] != "")
			{
				sql += " and Disk='" + SqlText.Str(p["Disk"]) + "'";
			}
			sql += " order by ID ";
			// An empty or "0" size means no limit. Rows are ordered by ascending ID, so a limit
			// keeps the earliest entries.
			if (p.ContainsKey("size") && p["size"] != "" && p["size"] != "0")
			{
				// A non-numeric size becomes limit 0,0 and returns no rows.
				sql += " limit 0," + SqlText.Num(p["size"]);
			}
			DataTable tb = Pub.Lite.GetDataTable(sql);
			return tb;
		}


		/// <summary>
		/// 上传用户日志
		/// </summary>
		/// <returns></returns>
		public static string Add(Dictionary<string, object> p)
		{
			string url = "/system/userlog/add";
			// Code "0" gives an empty string for success, otherwise the server's msg.
			Dictionary<string, object> dict = Http.HttpPostDict(url, p);
			if (dict["code"].ToString() == "0")
			{
				return "";
			}
			else
			{
				return dict["msg"].ToString();
			}
		}


		/// <summary>
		/// 写本地日志
		/// </summary>
		/// <param name="strFunction"></param>
		/// <param name="strDescription"></param>
		/// <returns></returns>
		public static int WriteLog(string strFunction, string strDescription)
		{
			// Returns the number of inserted rows. The user name, function and description are
			// quote-escaped by SqlText.Str.
			string sql = @"insert into sys_userlog(CreateAt,UserID,UserName,FFunction,Description,Computer,IP,Disk) values('";
			sql += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'," + Pub.FUserID + ",'" + SqlText.Str(Pub.FUserName) + @"','";
			sql += SqlText.Str(strFunction) + "','" + SqlText.Str(strDescription) + "','";
			sql += Pub.MachineCode_HostName + "','" + Pub.MachineCode_IP + "','" + Pub.MachineCode + "')";
			int icount = Pub.Lite.Update(sql);
			return icount;
		}

		public static int WriteLog_Set(string strFunction, string strDescription)
		{
			string sql = @"insert into sys_userlog(CreateAt,UserID,UserName,FFunction,Description,Computer,IP,Disk) values('";
			sql += DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'," + Pub.FUserID + ",'" + SqlText.Str(Pub.FUserName) + @"','";
			sql += SqlText.Str(strFunction) + "','" + SqlText.Str(strDescription) + "','";
			sql += Pub.MachineCode_HostName + "','" + Pub.MachineCode_IP + "','" + Pub.MachineCode + "')";
			// Writes the same row as WriteLog, but into Pub.LiteSet instead of Pub.Lite.
			int icount = Pub.LiteSet.Update(sql);
			return icount;
		}
	}
}
