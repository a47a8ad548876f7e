/*
 * Works with generic basic-data items in bas_item and, for lookups, with any table named in
 * bas_itemtype.FTable. Single-item reads and writes go through evriNo.Ado and Pub.Lite. ItemQuery
 * and the three-argument Get find the table name from a type ID when none is given, wrap it with
 * QuoteIdentifier, and add filters from their arguments. Edit keeps TypeID, TID, PID, Detail and
 * FStatus from the stored row and refreshes description codes after a successful update. Delete
 * refuses items that are audited or in use.
 */
using System;
using System.Collections.Generic;
using System.Data;

using yUtil;
using peltaNor.Basic;
using System.Linq;
using yPub;

using System.Windows.Forms;
using evriNo;

namespace branoNo.Basic
{
    public class Item
    {
        public static peltaNor.Basic.Item Get(int ID)
        {
            // When the returned item has ID 0, FStatus is set to 1 so that a blank item starts at
            // the status Add assigns.
            var szsql = "select * from bas_item where ID=" + ID;
            var item = evriNo.Ado.Item<peltaNor.Basic.Item>(szsql);
            if (item.ID == 0)
            {
                item.FStatus = 1;
            }
            return item;
        }
        /// <summary>
        /// 新增基础资料
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string Add(peltaNor.Basic.Item item)
        {

            var iRow = 0;
            // If the caller gives no ID, the next one is max(ID)+1 across the whole table, or 1
            // when the table is empty, because ifnull replaces the null that max returns on no
            // rows. For example, a largest ID of 41 gives 42.
            if (item.ID == 0)
            {
                var szm = "select ifnull(max(ID)+1,1) from bas_item";
                item.ID = Pub.Lite.GetInt(szm);
            }
            // TID, PID, Detail and FStatus are fixed to these values whatever the caller set;
            // TypeID and the other fields come from the caller.
            item.TID = 1;
            item.PID = 0;
            item.Detail = 1;
            item.FStatus = 1;
            iRow = evriNo.Ado.Insert<peltaNor.Basic.Item>(item);
            if (iRow > 0)
                return "";
            else
                return "新增失败！";
        }
        /// <summary>
        /// 修改基础资料
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string Edit(peltaNor.Basic.Item item)
        {
            var szsql = "select * from bas_item where ID=" + item.ID;
            // The stored row supplies TypeID, TID, PID, Detail and FStatus, so an edit can change
            // none of them; only the remaining fields take the caller's values.
            var oldItem = evriNo.Ado.Item<peltaNor.Basic.Item>(szsql);
            item.TypeID = oldItem.TypeID;
            item.TID = oldItem.TID;
            item.PID = oldItem.PID;
            item.Detail = oldItem.Detail;
            item.FStatus = oldItem.FStatus;
            var iRow = evriNo.Ado.Update<peltaNor.Basic.Item>(item);
            if (iRow > 0)
            {
                // Called only after an update that affected a row, using the stored TypeID.
                ItemDetail.UpdateDescriptionCode(item.TypeID,item.ID);
                return "";
            }
            else
                return "修改失败！";
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="typeid"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string Delete(int typeid,int id)
        {
            var szsql = "";
            // The row is read within Pub.TID for the FStatus check, where 100 blocks the delete.
            // typeid is passed on to CheckUse, and any non-empty result stops the delete.
            peltaNor.Basic.Item item = evriNo.Ado.Item<peltaNor.Basic.Item>("select * from bas_item where TID=" + Pub.TID.ToString() + " and ID=" + id);
            if (item.FStatus == 100) return "已经审核不能删除";
            var sz1 = ItemUse.CheckUse("bas_item", "ID", Pub.TID, id, typeid); if (sz1 != "") return sz1;
            szsql = "delete from bas_item where TID=" + Pub.TID.ToString() + " and ID = " + id.ToString();
            var iRow = Pub.Lite.Update(szsql);
            if (iRow < 1) return "删除失败";
            return "";
        }
        /// <summary>
        /// 获得基础资料
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static DataTable ItemList(Dictionary<string, string> p)
        {
            DataTable ret;
            var sjk = Pub.SjkLjfs;
            
            // Sends p unchanged to the list endpoint and returns the table built from the reply.
            ret = yUtil.Http.HttpGetTableParams("/basic/item/list", p);

            return ret;
        }
        /// <summary>
        /// 基础资料查询
        /// </summary>
        /// <param name="p">提交参数，TypeID/FTable表二者必有一个,代码或名称或关键字也是非必需的</param>
        /// <returns></returns>
        public static DataTable ItemQuery(Dictionary<string, string> p)
        {
            var szsql = "";
            // With no usable "table" key, the table name is looked up by TypeID and written back
            // into p, so the caller's dictionary is modified. In that case p must contain TypeID
            // as numeric text.
            if (!p.ContainsKey("table") || p["table"] == "")
            {
                szsql = "select FTable from bas_itemtype where ID=" + Convert.ToInt32(p["TypeID"]);
                p["table"] = Pub.Lite.GetStr(szsql);
            }
            // An empty table name, for instance when no type matches, shows a message box and
            // returns null, so callers must handle a null table.
            if (p["table"] == "")
            {
                MessageBox.Show("基础资料类型错误","error");
                return null;
            }
            // The name is quoted as a single identifier. "where 1=1" lets every optional filter
            // start with "and".
            szsql = "select * from " + QuoteIdentifier(p["table"]) + " t1 where 1=1";
            if (p.ContainsKey("Code") && p["Code"] != "")
            {
                // Code matches exactly, with single quotes doubled.
                szsql += " and t1.Code='" + p["Code"].Replace("'", "''") + "'";
            }
            if (p.ContainsKey("where") && p["where"] != "")
            {
                var szwhere = p["where"].Replace("'", "''");
                // The search term is matched as a substring of Code, Name or MnemonicCode; for
                // example, "ab" matches a Name of "xaby".
                szsql += " and (t1.Code like '%" + szwhere + "%' or t1.Name like '%" + szwhere + "%' or t1.MnemonicCode like '%" + szwhere + "%')";
            }
            // bas_item rows carry a TypeID, so only rows of the requested type are kept. This
            // branch needs TypeID in p even when "table" was supplied.
            if (p["table"] == "bas_item")
            {
                szsql += " and t1.TypeID=" + Convert.ToInt32(p["TypeID"]);
            }

            if (p.ContainsKey("Detail") && p["Detail"] != "")
            {
                szsql += " and t1.Detail=" + Convert.ToInt32(p["Detail"]);
            }
            // The key is the lowercase "id" and is converted to a number before being added to the
            // SQL.
            if (p.ContainsKey("id") && p["id"] != "")
            {
                szsql += " and t1.id=" + Convert.ToInt32(p["id"]);
            }
            szsql += " order by t1.Code";
            DataTable tb = Pub.Lite.GetDataTable(szsql);
            return tb;
        }
        /// <summary>
        /// 获得基础数据
        /// </summary>
        /// <param name="TypeID"></param>
        /// <param name="ID"></param>
        /// <param name="FTable"></param>
        /// <returns></returns>
        public static Dictionary<string, object> Get(string TypeID,string ID,string FTable)
        {
            string szsql;
            // An empty FTable is resolved from TypeID, as in ItemQuery. The row with the given ID
            // is then read and turned into a dictionary by yDataTable.ToDict.
            if (FTable == "")
            {
                szsql = "select FTable from bas_itemtype where ID=" + Convert.ToInt32(TypeID);
                FTable = Pub.Lite.GetStr(szsql);
            }
            szsql = "select * from " + QuoteIdentifier(FTable) + " where ID=" + Convert.ToInt32(ID);
            DataRow dr = Pub.Lite.GetDataRow(szsql);
            var p = yDataTable.ToDict(dr);
            return p;
        }
        /// <summary>
        /// 基础数据是否使用过
        /// </summary>
        /// <param name="FTable"></param>
        /// <param name="TypeID"></param>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static string ItemHasUse(string FTable,string TypeID,string ID)
        {
            // Both TypeID and ID must be numeric text; they are converted and passed to
            // ItemUse.CheckUse for the current TID.
            return ItemUse.CheckUse(FTable, "ID", Pub.TID, Convert.ToInt32(ID), Convert.ToInt32(TypeID));
        }
        private static string QuoteIdentifier(string name)
        {
            // Wraps the name in double quotes and doubles any inner double quote; null is treated
            // as empty. For example, bas_item becomes "bas_item" and a"b becomes "a""b".
            return "\"" + (name ?? "").Replace("\"", "\"\"") + "\"";
        }
    }
}
