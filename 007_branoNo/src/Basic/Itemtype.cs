/*
 * Adds, edits, deletes and reads rows of bas_itemtype. Types added here get IDs above 10000 and
 * always point at the bas_item table. Delete refuses IDs below 10000 and types that still have
 * rows in bas_item. The write methods return "" on success and a message otherwise. GetTable uses
 * an HTTP endpoint, and the other reads query the local database.
 */
using System.Data;
using System.Linq;
using System.Collections.Generic;
using peltaNor;
using peltaNor.Basic;
using yUtil;
using yPub;

namespace branoNo.Basic
{
    /// <summary>
    /// 核算项目种类字典
    /// </summary>
    public class Itemtype
    {
        /// <summary>
        /// 保存的时候直接保存FTable,并且IsAccItem默认为1
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string Add(peltaNor.Basic.Itemtype item)
        {
            // An ID of 0 means one is assigned. The first added type gets 10001, and later ones
            // get the maximum above 10000 plus one, so existing IDs 10001 and 10003 give 10004.
            if (item.ID == 0)
            {
                string sql = "select ifnull(max(ID)+1,10001) from bas_itemtype where ID>10000";
                item.ID = yPub.Pub.Lite.GetInt(sql);
            }
            // Every added type stores its items in bas_item, which is the table Delete counts
            // before removing a type.
            item.FTable = "bas_item";
            item.IsAccItem = 1;
            int result = evriNo.Ado.Insert(item);
            if (result > 0)
            {
                return "";
            }
            else
            {
                return "新增失败!";
            }
        }

        public static string Edit(peltaNor.Basic.Itemtype item)
        {
            int result = evriNo.Ado.Update<peltaNor.Basic.Itemtype>(item);
            if (result > 0)
            {
                return "";
            }
            else
            {
                return "修改失败!";
            }
        }

        public static string Delete(int ID)
        {
            // Types with IDs below 10000 are never deleted here.
            if (ID < 10000)
            {
                return "系统内置核算项目不能删除!";
            }
            // Deletion is refused while any bas_item row still refers to this type.
            string sql = "select count(1) from bas_item where TypeID=" + ID;
            int itemcount = yPub.Pub.Lite.GetInt(sql);
            if (itemcount > 0)
            {
                return "核算项目有明细,不能删除!";
            }
            sql = "delete from bas_itemtype where ID=" + ID;
            int result = yPub.Pub.Lite.Update(sql);
            if (result > 0)
            {
                return "";
            }
            else
            {
                return "删除失败!";
            }
        }

        public static DataTable GetTable(Dictionary<string, string> p)
        {
            DataTable dt;
            string ljfs = Pub.SjkLjfs;
            // The parameters are passed to the HTTP endpoint as given, and its table is returned
            // directly.
            dt = Http.HttpGetTableParams("/basic/itemtype/gets", p);
            return dt;
        }

        /// <summary>
        /// 查找所有的核算项目种类
        /// </summary>
        /// <returns></returns>
        public static DataTable ListAccItem()
        {
            string sql = "select * from bas_itemtype where IsAccItem=1";
            DataTable dt = yPub.Pub.Lite.GetDataTable(sql);
            return dt;
        }
        /// <summary>
        /// 查询核算项目种类资料
        /// </summary>
        /// <returns></returns>
        public static DataRow Get(string ItemTypeID)
        {
            long id;
            // TryParse leaves id at 0 for non-numeric input, so such input queries id=0.
            long.TryParse(ItemTypeID, out id);
            string sql = "select * from bas_itemtype where id=" + id;
            DataRow dr = yPub.Pub.Lite.GetDataRow(sql);
            return dr;
        }
        public static peltaNor.Basic.Itemtype Get(int ItemTypeID)
        {
            string sql = "select * from bas_itemtype where id=" + ItemTypeID;
            // Maps the row onto the type through evriNo.Ado.Item.
            peltaNor.Basic.Itemtype item = evriNo.Ado.Item<peltaNor.Basic.Itemtype>(sql);
            return item;
        }
    }
}
