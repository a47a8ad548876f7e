/*
 * Moves a row's FStatus between states for whatever table is passed in, reading the current value
 * first and then updating by TID and ID. SubmitAudit allows 1 to 8 and sets 100, UnAudit requires
 * 100 and sets 3, and Enable and Disable flip the sign. A toggled row therefore keeps its
 * magnitude: 5 becomes -5 and back. Each method returns an empty string when a row was updated,
 * else a message.
 */
using System;
using System.Linq;

using System.Windows.Forms;
using System.Data.SQLite;

using yUtil;
using yPub;
using peltaNor;

namespace branoNo
{
	public class Status
	{
		public static string SubmitAudit(string table, int id)
		{
			string sql = "select FStatus from " + table + " where TID=" + yPub.Pub.TID + " and ID=" + id;
			int status = yPub.Pub.Lite.GetInt(sql);
			if (status < 1 || status>8)
            {
				return "状态不正确，提交失败！";
			}

			// bas_item is updated without the audit user and time columns; other tables record the
			// current user and local time.
			sql = "update " + table + " set FStatus=100,AuditUserID=" + yPub.Pub.FUserID + ",AuditAt='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where TID=" + yPub.Pub.TID + " and ID=" + id;
			if (table== "bas_item") {
				sql = "update bas_item set FStatus=100 where TID=" + yPub.Pub.TID + " and ID=" + id;
			}
			int cnt = yPub.Pub.Lite.Update(sql);
			if (cnt > 0)
			{
				return "";
			}
            else
            {
				return "审核失败！";
			}
		}
		public static string UnAudit(string table, int id)
		{
			string sql = "select FStatus from " + table + " where TID=" + yPub.Pub.TID + " and ID=" + id;
			int status = yPub.Pub.Lite.GetInt(sql);
			if (status != 100)
			{
				return "状态不正确，反审失败！";
			}

			// The audit user is reset to 0 and the audit time to the minimum date string.
			sql = "update " + table + " set FStatus=3,AuditUserID=0,AuditAt='0001-01-01' where TID=" + yPub.Pub.TID + " and ID=" + id;
			if (table == "bas_item")
			{
				sql = "update bas_item set FStatus=3 where TID=" + yPub.Pub.TID + " and ID=" + id;
			}
			int cnt = yPub.Pub.Lite.Update(sql);
			if (cnt > 0)
			{
				return "";
			}
			else
			{
				return "反审失败！";
			}
		}

		public static string Enable(string table, int id)
		{
			string sql = "select FStatus from " + table + " where TID=" + yPub.Pub.TID + " and ID=" + id;
			int status = yPub.Pub.Lite.GetInt(sql);
			// Only a negative status counts as disabled; zero is refused by both Enable and
			// Disable.
			if (status >=0)
			{
				return "状态不正确，启用失败！";
			}

			sql = "update " + table + " set FStatus=-FStatus where TID=" + yPub.Pub.TID + " and ID=" + id;
			int cnt = yPub.Pub.Lite.Update(sql);
			if (cnt > 0)
			{
				return "";
			}
			else
			{
				return "启用失败！";
			}

		}

		public static string Disable(string table, int id)
		{
			string sql = "select FStatus from " + table + " where TID=" + yPub.Pub.TID + " and ID=" + id;
			int status = yPub.Pub.Lite.GetInt(sql);
			if (status <=0)
			{
				return "状态不正确，禁用失败！";
			}

			sql = "update " + table + " set FStatus=-FStatus where TID=" + yPub.Pub.TID + " and ID=" + id;
			int cnt = yPub.Pub.Lite.Update(sql);
			if (cnt > 0)
			{
				return "";
			}
			else
			{
				return "禁用失败！";
			}

		}
	}
}
