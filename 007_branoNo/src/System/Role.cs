/*
 * Manages roles and role membership in the local database through Pub.Lite, always under TID 1.
 * Membership rows are soft-toggled between FStatus 100 and -100 and are never deleted, so Join
 * reuses an existing link and NoJoin only deactivates it. Roles get new IDs from max(ID)+1. Del
 * refuses the preset role and any role that still has active members.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using peltaNor;
using yPub;
using yUtil;

namespace branoNo.System
{
	public class Role
	{
		public static DataTable List()
		{
			// The empty StatusName column gives StatusEnum.TableSetStatusName a column to work on.
			string sql = @"select *,'' StatusName from sys_role where TID=1 order by Name";
			DataTable tb = Pub.Lite.GetDataTable(sql);
			tb = StatusEnum.TableSetStatusName(tb);
			return tb;
		}


		public static DataTable HasJoinList(string ID)
		{
			// Only links with FStatus 100 count as members. A non-numeric ID becomes 0 through
			// SqlText.Num.
			string sql = @"select * from sys_user where TID=1 and ID in(select UserID from sys_role_user where TID=1 and FStatus=100 and RoleID=" + SqlText.Num(ID) + ")";
			DataTable tb = Pub.Lite.GetDataTable(sql);
			return tb;
		}


		public static DataTable NoJoinList(string ID)
		{
			// The complement of HasJoinList. It also includes users whose link was set to -100.
			string sql = @"select * from sys_user where TID=1 and ID not in(select UserID from sys_role_user where TID=1 and FStatus=100 and RoleID=" + SqlText.Num(ID) + ")";
			DataTable tb = Pub.Lite.GetDataTable(sql);
			return tb;
		}


		public static string Join(Dictionary<string, object> p)
		{
			string sql = "select * from sys_role_user where tid=1 and RoleID=" + SqlText.Num(p["RoleID"]) + " and UserID=" + SqlText.Num(p["UserID"]);
			DataRow dr = Pub.Lite.GetDataRow(sql);
			// A link row in any status is reused, so no duplicate pair of RoleID and UserID is
			// created.
			if (dr == null)
			{
				// The aggregate select always yields one row. If the table is empty, ifnull gives
				// ID 1. If the largest ID is 7, the new ID is 8.
				sql = @"insert into sys_role_user(ID,TID,RoleID,UserID,FStatus,UpdateUserID,UpdateAt)
                select ifnull(max(ID)+1,1),1," + SqlText.Num(p["RoleID"]) + ","
                + SqlText.Num(p["UserID"]) + ",100," + Pub.FUserID + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + @"' from sys_role_user where tid=1";
			}
			else
			{
				// Reactivates a link that NoJoin set to -100.
				sql = "update sys_role_user set FStatus=100,UpdateUserID=" + Pub.FUserID + ",UpdateAt='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'";
				sql += " where tid=1 and RoleID=" + SqlText.Num(p["RoleID"]) + " and UserID=" + SqlText.Num(p["UserID"]);
			}
			int icount = Pub.Lite.Update(sql);
			if (icount > 0)
			{
				return "";
			}
			else
			{
				return "添加失败！";
			}
		}


		public static string NoJoin(Dictionary<string, object> p)
		{
			// Soft removal: the row stays, so a later Join updates it. If no link exists, no row
			// changes and the failure message is returned.
			string sql = "update sys_role_user set FStatus=-100,UpdateUserID=" + Pub.FUserID + ",UpdateAt='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'";
			sql += " where tid=1 and RoleID=" + SqlText.Num(p["RoleID"]) + " and UserID=" + SqlText.Num(p["UserID"]);
			int icount = Pub.Lite.Update(sql);
			if (icount > 0)
			{
				return "";
			}
			else
			{
				return "删除失败！";
			}
		}
		public static R Add(Dictionary<string, object> p)
		{
			string sql = @"insert into sys_role(ID,TID,Name,Description,FStatus,CreateUserID,CreateAt,UpdateUserID,UpdateAt,AuditUserID,AuditAt)";
			// The ID follows the same max+1 rule as links. SqlText.Str doubles quotes, so O'Neil
			// is written as O''Neil.
			sql += " select ifnull(max(ID)+1,1),1,'" + SqlText.Str(p["Name"]) + "','" + SqlText.Str(p["Description"]) + "',100," + Pub.FUserID + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',";
			sql += Pub.FUserID + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'," + Pub.FUserID + ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + @"' from sys_role where tid=1";

			int icount = Pub.Lite.Update(sql);
			if (icount > 0)
			{
				// The new row is read back by Name with the highest ID, because the insert returns
				// only a count and names can repeat.
				DataRow newRow = Pub.Lite.GetDataRow("select * from sys_role where TID=1 and Name='" + SqlText.Str(p["Name"]) + "' order by ID desc limit 1");
				return R.Success(newRow.ToDict());
			}
			else
			{
				return R.Fail("新增角色失败");
			}
		}

		public static string Edit(Dictionary<string, object> p)
		{
			string sql = "update sys_role set Name='" + SqlText.Str(p["Name"]) + "',Description='" + SqlText.Str(p["Description"]);
			sql += "',UpdateUserID=" + Pub.FUserID + ",UpdateAt='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			sql += "',AuditUserID=" + Pub.FUserID + ",AuditAt='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			sql += "' where ID=" + SqlText.Num(p["ID"]);
			int icount = Pub.Lite.Update(sql);
			if (icount > 0)
			{
				return "";
			}
			else
			{
				return "修改角色失败";
			}
		}
		public static string Del(ulong TID, int ID)
		{
			// Role ID 1 can never be deleted.
			if (ID == 1)
			{
				return "系统预置角色，不能删除！";
			}
			// Only active members block deletion, so links set to -100 do not count.
			string sql = "select count(1) from sys_role_user where FStatus=100 and TID=1 and RoleID=" + ID;
			int iHas = Pub.Lite.GetInt(sql);
			if (iHas > 0)
			{
				return "该角色下有用户,不能删除!";
			}
			// Unlike membership, the role row itself is removed outright.
			sql = "delete from sys_role where TID=1 and ID=" + ID;
			iHas = Pub.Lite.Update(sql);
			if (iHas > 0)
			{
				return "";
			}
			else
			{
				return "角色删除失败！";
			}
		}
	}
}
