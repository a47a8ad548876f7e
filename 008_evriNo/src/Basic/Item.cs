/*
 * Queries item data through the /basic/item HTTP routes. ItemList and ItemQuery send p as query
 * parameters and return the reply as a DataTable. Get builds its query string itself from TypeID,
 * ID and FTable and returns the reply dictionary. ItemHasUse sends the same three values as a
 * parameter dictionary and turns the reply into text.
 */
using System.Collections.Generic;
using System.Data;
using yPub;
using yUtil;

namespace evriNo.Basic
{
    /// <summary>
    /// Item细类
    /// </summary>
    public class Item
    {
        /// <summary>
        /// 查询Item
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static DataTable ItemList(Dictionary<string, string> p)
        {
            string sjklj = Pub.SjkLjfs;
            string strT = sjklj;
            var dt = Http.HttpGetTableParams("/basic/item/list", p);
            return dt;
        }
        /// <summary>
        /// 查询Item接口
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static DataTable ItemQuery(Dictionary<string, string> p)
        {
            string sjklj = Pub.SjkLjfs;
            string strT = sjklj;
            DataTable dt = Http.HttpGetTableParams("/basic/item/query", p);
            return dt;
        }
        /// <summary>
        /// 查询Item返回字典
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="FTable"></param>
        /// <returns></returns>
        public static Dictionary<string, object> Get(string TypeID,string ID, string FTable)
        {
            string sjklj = Pub.SjkLjfs;
            string strT = sjklj;
            // The three values are placed directly into the query string in the order TypeID, ID,
            // FTable, rather than passed as a parameter dictionary.
            var dct = Http.HttpGetDict("/basic/item/get?TypeID=" + TypeID + "&ID=" + ID+"&FTable="+FTable); ;
            return dct;
        }
       /// <summary>
       /// 是否已被使用，如果是，则返回提示
       /// </summary>
       /// <param name="FTable"></param>
       /// <param name="ID"></param>
       /// <returns></returns>
        public static string ItemHasUse(string FTable, string TypeID, string ID)
        {
            string sjklj = Pub.SjkLjfs;
            string strT = sjklj;
            Dictionary<string, string> dps = new Dictionary<string, string>();
            dps["FTable"] = FTable;
            dps["TypeID"] = TypeID;
            dps["ID"] = ID;
            var dct = Http.HttpGetDictParams("/basic/item/hasuse", dps);
            // Code "0" gives an empty string, meaning no use was reported; any other code returns
            // msg as the notice for the caller.
            if (dct["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return dct["msg"].ToString();
            }
        }
    }
}
