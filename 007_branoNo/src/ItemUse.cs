/*
 * Guards deletion by finding references to a record elsewhere. CheckUse reads the configured
 * source-to-destination links from the ItemUse table and counts referencing rows in each
 * destination. Delete runs that check, refuses audited rows, and then deletes. Both return an
 * empty string on success and a message otherwise.
 */
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using System.Data.SQLite;

using yUtil;
using yPub;

using peltaNor;
using peltaNor.Basic;
using evriNo;

namespace branoNo
{
	public class ItemUse
	{
		public static string CheckUse(string SrcTable, string SrcField, int TID, int ID, int ItemTypeID)
        {
			List<peltaNor.Basic.ItemUse> list = evriNo.Ado.List<peltaNor.Basic.ItemUse>("TID="+TID+" and SrcTable='"+ SrcTable + "' and SrcField='"+ SrcField + "'", "");
			foreach (var item in list)
			{
				// Each link names a destination table and field. One matching row under the same
				// TID is enough to block, and the Note of the first hit is reported.
				string sql = "select count(1) from " + item.DestTable + " where TID="+ TID + " and " + item.DestField + "="+ ID;
				int cnt = yPub.Pub.Lite.GetInt(sql);
				if (cnt > 0) {
					return "资料已经使用: "+item.Note;
				}
			}
			// A positive ItemTypeID also checks item detail rows; zero or less skips this check.
			if (ItemTypeID > 0)
			{
				string sql = "select count(1) from bas_itemdetailmx where TID=" + TID + " and ItemTypeID="+ ItemTypeID + " and ItemID=" + ID;
				int cnt = yPub.Pub.Lite.GetInt(sql);
				if (cnt > 0)
				{
					return "资料已经使用: 核算项目明细资料";
				}
			}

			return "";
		}
		public static string Delete(string table, int ID, int ItemTypeID) {
			string use = CheckUse(table, "ID", yPub.Pub.TID, ID, ItemTypeID);
			if (use != "")
			{
				return use;
			}

			string sql = "select FStatus from "+ table + " where TID =" + yPub.Pub.TID + " and ID =" + ID;
			int FStatus = yPub.Pub.Lite.GetInt(sql);
			// FStatus 100 is the audited state that Status.SubmitAudit sets.
			if (FStatus == 100) {
				return "已经审核不能删除";
			}
			sql = "delete from " + table + " where TID =" + yPub.Pub.TID + " and ID=" + ID;
			int cnt = yPub.Pub.Lite.Update(sql);
			if (cnt > 0)
			{
				return "";
			}
			else {
				return "删除失败";
			}
		}
	}
}
