/*
 * Finds a row's id by exact name. When table is empty, the table name is taken from
 * bas_itemtype.FTable by typeid, and the name is quoted as an identifier.
 */
using System;
using peltaNor.Basic;
using evriNo.Basic;
using yPub;
namespace branoNo.Basic
{
	public class ItemQuery
    {
        public static UInt32 GetIDByName(UInt32 typeid, string table, string name)
        {
			string sql = "";
			if (table == "")
			{
				sql = "select FTable from bas_itemtype where ID=" + typeid.ToString();
				table = Pub.Lite.GetStr(sql);
			}
			sql = "select id from \""+ SqlValue.Name(table) + "\" where name='" + SqlValue.Str(name) + "'";
			UInt32 id = Pub.Lite.GetUInt(sql);
			return id;
		}
	}
}
