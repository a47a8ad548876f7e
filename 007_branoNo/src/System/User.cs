/*
 * Handles user accounts: listing users with status names, listing the roles a user has or lacks,
 * adding and editing users, and setting or checking passwords. Most methods build SQL text and run
 * it through Pub.Lite. AvailableList instead fetches a table over HTTP, and ModifyKey uses
 * Pub.LiteSet when Pub.TID is 0. Values are passed through SqlText.Str or SqlText.Num before being
 * concatenated into SQL, and passwords are stored as Md5.MD5 hashes. The string-returning password
 * methods return an empty string on success and a Chinese message on failure.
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
	public class User
	{
		public static DataTable UserList(Dictionary<string, string> p)
		{
			// The blank StatusName column gives StatusEnum.TableSetStatusName a column to fill in.
			// The p argument is not used.
			string sql = "select *,'' StatusName from sys_user ";
			DataTable tb = Pub.Lite.GetDataTable(sql);
			tb = StatusEnum.TableSetStatusName(tb);
			return tb;
		}

		/// <summary>
		/// 获取所有的用户列表
		/// </summary>
		/// <returns></returns>
		public static DataTable AvailableList(Dictionary<string, string> p)
		{
			DataTable tb;
			tb = Http.HttpGetTableParams("/system/user/availableList", p);
			return tb;
		}


		/// <summary>
		/// 已授权
		/// </summary>
		/// <returns></returns>
		public static DataTable HasJoinList(string ID)
		{
			// Selects roles for Pub.TID whose ID appears among this user's active (FStatus=100)
			// links in sys_role_user. NoJoinList runs the same subquery with "not in".
			string sql = "select * from sys_role where TID =" + Pub.TID + " and FStatus=100 and ID in\r\n                    (select RoleID from sys_role_user where FStatus=100 and TID=1 and UserID=" + SqlText.Num(ID) + ")";
			DataTable tb = Pub.Lite.GetDataTable(sql);
			return tb;
		}

		/// <summary>
		/// 未授权
		/// </summary>
		/// <param name="ID"></param>
		/// <returns></returns>
		public static DataTable NoJoinList(string ID)
		{
			string sql = "select * from sys_role where TID =" + Pub.TID + " and FStatus=100 and ID not in\r\n            (select RoleID from sys_role_user where FStatus=100 and TID=1 and UserID=" + SqlText.Num(ID) + ")";
			DataTable tb = Pub.Lite.GetDataTable(sql);
			return tb;
		}



		public static Dictionary<string, object> TenantList(string UserName, string UserKey, string MachineCode)
		{
			return null;
		}


		public static R Add(Dictionary<string, object> p)
		{
			string Date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			string sql = "insert into sys_user(TID,Name,Description,Phone,Email,Pwd,EmpID,FStatus,CreateUserID,CreateAt,UpdateUserID,UpdateAt,AuditUserID,AuditAt)";
			// A new user gets the hash of a fixed initial password, EmpID 0, and empty Phone and
			// Email. Pub.FUserID is written as creator, updater and auditor, all with the one Date
			// value.
			sql += " values(1,'" + SqlText.Str(p["Name"]) + "','" + SqlText.Str(p["Description"]) + "','','','" + Md5.MD5("123456") + "',0," + SqlText.Num(p["FStatus"]);
			sql += "," + Pub.FUserID + ",'" + Date + "'," + Pub.FUserID + ",'" + Date + "'," + Pub.FUserID + ",'" + Date + "')";
			int icount = Pub.Lite.Update(sql);
			if (icount > 0)
			{
				// The new row is found by Name rather than by a generated ID, then converted with
				// ToDict to become the success payload.
				sql = "select * from sys_user where Name='" + SqlText.Str(p["Name"]) + "'";
				DataRow newRow = Pub.Lite.GetDataRow(sql);
				Dictionary<string, object> dic = newRow.ToDict();
				return R.Success(dic);
			}
			else
			{
				return R.Fail("保存失败");
			}
		}



		public static R Edit(Dictionary<string, object> p)
		{
			// An ID of "" or "0" is rejected before any query runs. A missing "ID" key throws from
			// the dictionary indexer instead.
			if (p["ID"].ToString() == "" || p["ID"].ToString() == "0")
			{
				return R.Fail("提交的参数不正确");
			}
			else
			{
				string sql = "select * from sys_user where ID=" + SqlText.Num(p["ID"]);
				DataRow oldrow = Pub.Lite.GetDataRow(sql);
				sql = "update sys_user set Name='" + SqlText.Str(p["Name"]) + "',Description='" + SqlText.Str(p["Description"]) + "',FStatus=" + SqlText.Num(p["FStatus"]) + " where ID=" + SqlText.Num(p["ID"]);
				int icount = Pub.Lite.Update(sql);
				if (icount > 0)
				{
					// The row is read again after the update so the result holds the values as
					// stored.
					sql = "select * from sys_user where ID=" + SqlText.Num(p["ID"]);
					oldrow = Pub.Lite.GetDataRow(sql);
					Dictionary<string, object> dic = oldrow.ToDict();
					return R.Success(dic);
				}
				else
				{
					return R.Fail("保存失败");
				}
			}
		}


		public static string ResetKey(int UserID, string Key)
		{
			// Success ("") depends only on the update touching at least one row with tid 1 and
			// this ID.
			string md5Key = Md5.MD5(Key);
			string sql = "update sys_user set Pwd='" + md5Key + "' where tid=1 and ID=" + UserID;
			int icount = Pub.Lite.Update(sql);
			if (icount > 0)
			{
				return "";
			}
			else
			{
				return "重置用户密码失败";
			}
		}

		public static string ModifyKey(int UserID, string Oldkey, string Key)
		{
			string sql = "";

			//API用户不是租户用户
			if (Pub.TID == 0)
			{
				// API users are kept in sys_actmgr_user on Pub.LiteSet, while tenant users use
				// sys_user on Pub.Lite. Both branches compare the MD5 of Oldkey with the stored
				// Pwd before writing the MD5 of Key.
				sql = "select * from sys_actmgr_user where ID=" + UserID;
				DataRow row = Pub.LiteSet.GetDataRow(sql);
				//对旧密码进行验证
				string oldpwd = Md5.MD5(Oldkey);
				if (oldpwd != row["Pwd"].ToString())
				{
					return "旧密码不正确";
				}
				else
				{
					string md5Key = Md5.MD5(Key);
					sql = "update sys_actmgr_user set Pwd='" + md5Key + "' where ID=" + UserID;
					int icount = Pub.LiteSet.Update(sql);
					if (icount == 0)
					{
						return "重复操作或者密码未改变";
					}
					return "";
				}
			}
			else
			{
				sql = "select * from sys_user where TID=1 and ID=" + UserID;
				DataRow row = Pub.Lite.GetDataRow(sql);
				//对旧密码进行验证
				string oldpwd = Md5.MD5(Oldkey);
				if (oldpwd != row["Pwd"].ToString())
				{
					return "旧密码不正确";
				}
				else
				{
					string md5Key = Md5.MD5(Key);
					sql = "update sys_user set Pwd='" + md5Key + "' where TID=1 and ID=" + UserID;
					int icount = Pub.Lite.Update(sql);
					if (icount == 0)
					{
						return "重复操作或者密码未改变";
					}
					return "";
				}
			}
		}

		public static string Logout()
		{
			// Matches the success value of ResetKey and ModifyKey.
			return "";
		}
	}
}
