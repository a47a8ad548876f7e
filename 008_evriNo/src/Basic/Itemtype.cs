using System;
using System.Collections.Generic;
using System.Data;
using yPub;
using yUtil;
using System.Linq;
namespace evriNo.Basic
{
    /// <summary>
    /// 传参根据ID获取
    /// </summary>
    public class Itemtype
    {
        /// <summary>
        /// 获取一项
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static DataRow FirstByID(int id)
        {
            // The lookup is scoped by tenant and id, and the row comes from the local SQLite
            // database.
            string strSql = "select * from bas_itemtype where tid=" + Pub.TID + " and id=" + id;
            var row = Pub.Lite.GetDataRow(strSql);
            return row;
        }
        /// <summary>
        /// 获取一项通过名字
        /// </summary>
        public static DataRow FirstByName(String name)
        {
            // Like FirstByID, this query is scoped by tenant, so a name shared across tenants
            // matches only the current tenant's row.
            string strSql = "select * from bas_itemtype where tid=" + Pub.TID + " and name='" + (name ?? "").Replace("'", "''") + "'";
            var row = Pub.Lite.GetDataRow(strSql);
            return row;
        }
        /// <summary>
        /// 获取主表名
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string GetFTable(int id)
        {
            string strSql = "select FTable from bas_itemtype where tid=" + Pub.TID + " and id=" + id;
            // The result is whatever Pub.Lite.GetStr returns when no row matches.
            var str = Pub.Lite.GetStr(strSql);
            return str;
        }
        /// <summary>
        /// 返回列表
        /// </summary>
        /// <returns></returns>
        public static DataTable GetTable(Dictionary<string, string> p)
        {
            string sjkljfs = Pub.SjkLjfs;
            // This always calls the web service and ignores the connection mode.
            var dt = Http.HttpGetTableParams("/basic/itemtype/gets", p);
            return dt;
        }

       /// <summary>
       /// 取得总账科目
       /// </summary>
       /// <returns></returns>
        public static DataTable ListAccItem()
        {
             var sjkljfs=Pub.SjkLjfs;  
            // The route takes no parameters, and the general-ledger accounts come from the server.
            var dt = Http.HttpGetTable("/basic/itemtype/listaccitem");
            return dt;
        }
        /// <summary>
        /// 传入ID，返回ItemType字典
        /// </summary>
        /// <param name="ItemTypeID"></param>
        /// <returns></returns>
        public static Dictionary<string, object> Get(string ItemTypeID)
        {
            string sjkljfs = Pub.SjkLjfs;
            // ItemTypeID is appended without encoding. The query key here is upper-case "ID".
            var dct = Http.HttpGetDict("/basic/itemtype/get?ID=" + ItemTypeID); ;
            return dct;
        }
    }
}
