/*
 * Reads item detail records through a mix of HTTP routes and direct SQL. GetDetailID, Gets and
 * ListByTypeID call /basic/itemdetail routes. Get and ListMx always query bas_itemdetail and
 * bas_itemdetailmx through Ado, limited to Pub.TID, whatever Pub.SjkLjfs holds. ListMx returns the
 * detail lines of one detail, sorted by ItemTypeID.
 */
using System;
using System.Collections.Generic;
using yPub;
using yUtil;
using evriNo.Basic;
using System.Linq;
using peltaNor.Basic;

namespace evriNo.Basic
{
    /// <summary>
    /// ItemDetail细类明细
    /// </summary>
    public class ItemDetail
    {
        /// <summary>
        /// 获取Detail_ID
        /// </summary>
        /// <param name="DetailMx"></param>
        /// <returns></returns>
        public static uint GetDetailID(string DetailMx)
        {
            string sjklj = Pub.SjkLjfs;
            string strT = sjklj;
            string str = "/basic/itemdetail/getid?DetailMx=" + DetailMx;
            var dct = Http.HttpGetDict(str);
            // The itemdetail entry is itself JSON text, so it is parsed a second time to reach its
            // ID field.
            string strRow = dct["itemdetail"].ToString();
            var ftmp = Json.FromJSON<Dictionary<string, object>>(strRow);
            // Convert.ToUInt32 gives 0 for a null ID and throws OverflowException for a negative
            // one.
            var id = Convert.ToUInt32(ftmp["ID"]);
            return id;
        }
        /// <summary>
        /// 从服务器获取，不从缓存中获取。
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static Itemdetail Get(int id)
        {
            // id is an int, so it goes into the SQL unquoted.
            string strSql = "select * from bas_itemdetail where tid=" + Pub.TID + " and id=" + id;
            var fm = Ado.Item<Itemdetail>(strSql);
            return fm;
        }
        /// <summary>
        /// 获取细类明细
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static List<Itemdetailmx> ListMx(int id)
        {
            // detailid links these lines to the detail row that Get reads with the same id.
            string strSql = "select * from bas_itemdetailmx where tid=" + Pub.TID + " and detailid=" + id + " order by ItemTypeID";
            var fm = Ado.List<Itemdetailmx>(strSql);
            return fm;
        }
        /// <summary>
        /// 返回实体
        /// 参数可为生成的参数类
        /// </summary>
        /// <param name="p">实体，代码顺序同API字段顺序</param>
        public static Itemdetail[] Gets(Dictionary<string, string> p)
        {
            var str = "";
            string strT;
            string sjklj = Pub.SjkLjfs;
            strT = sjklj;
            str = "/basic/itemdetail/gets"; ;
            string strR = Http.HttpGetDataStrParams(str, p);
            return Json.FromJSON<Itemdetail[]>(strR);
        }

        /// <summary>
        /// 按ID获取
        /// </summary>
        /// <param name="typeid"></param>
        /// <returns></returns>
        public static Itemdetail[] ListByTypeID(string typeid)
        {
            string sjklj = Pub.SjkLjfs;
            string strT = sjklj;
            string str = "/basic/itemdetail/listbytypeid?typeid="+typeid;
            // The cast types the null argument as Dictionary<string, string> so the call binds to
            // that overload; typeid travels only in the query string.
            string sResult = Http.HttpGetDataStrParams(str, (Dictionary<string, string>)null);
            Itemdetail[] dta = Json.FromJSON<Itemdetail[]>(sResult);
            return dta;
        }
    }
}
