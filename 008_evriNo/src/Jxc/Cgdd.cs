/*
 * Reads purchase-order data from the local database. It works out the next sequential document
 * number for a table and prefix, and loads a purchase order with its detail lines, or builds a
 * blank new order when the id is 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data.SQLite;
using peltaNor.Jxc;
using yPub;
using yUtil;

namespace evriNo.Jxc
{
    public class Cgdd
    {
        /// <summary>
        /// 根据表名/交易类型/前缀 获取下一个单据号
        /// </summary>
        /// <param name="table"></param>
        /// <param name="trantype"></param>
        /// <param name="prefix"></param>
        /// <returns></returns>
        public static string GetBillNo(string table, string trantype,string prefix)
        {
            // SqlStr doubles single quotes in prefix and trantype; the table name is inserted as
            // given.
            string strSql = "select code from " + table + " where tid ="+Pub.TID.ToString()+" and code like '" + SqlStr(prefix) + "%'";
            if (trantype != "") strSql = strSql + " and trantype='" + SqlStr(trantype) + "'";
            // Ordering by length first ranks PO10000 above PO9999, which plain text ordering would
            // not; ifnull turns no match into an empty string.
            strSql = "select ifnull((" + strSql + " order by length(code) desc, code desc limit 1),'')";
            string maxCode =Pub.Lite.GetStr(strSql);
            if (maxCode == "")
            {
                maxCode = prefix + "0001";
                return maxCode;
            }
            else
            {
                // Example: prefix PO and a highest code of PO0012 give 12, then 13, then PO0013.
                // The {0:0000} format pads to four digits but never truncates, so 10000 stays five
                // digits.
                string strM = maxCode.Substring(prefix.Length);
                int intBillNo = Convert.ToInt32(strM);
                intBillNo++;
                string billNo = prefix + String.Format("{0:0000}", intBillNo);
                return billNo;
            }
        }

        //SQL字符串转义
        private static string SqlStr(string s)
        {
            if (s == null) return s;
            return s.Replace("'", "''");
        }

        /// <summary>
        /// 获取采购订单对象
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static PurOrder CgddGet(int id)
        {
            string strSql = "";
            // Id 0 means a new order: status 1, creation time now and an empty detail array, with
            // no database read.
            if (id == 0)
            {
                PurOrder pur = new PurOrder();
                pur.FStatus = 1;
                pur.CreateAt=DateTime.Now;
                List<PurOrdermx> mx = new List<PurOrdermx>();
                pur.Mx = mx.ToArray();
                return pur;
            }
            strSql = "select * from pur_order where tid="+Pub.TID.ToString()+" and id=" + id.ToString();
            PurOrder item = Ado.Item<PurOrder>(strSql);
            // Detail lines are joined to bas_wlitem for display fields, aliased WlCode, WlName,
            // Model, Unit and WlAuxID.
            strSql = "select t1.*,t2.Code WlCode, t2.Name WlName, t2.Model, t2.Unit, t2.AuxID WlAuxID from pur_ordermx t1 left join bas_wlitem t2 on t1.wlid=t2.id and t1.tid=t2.tid\r\n\t        where t1.tid="+Pub.TID.ToString()+" and t1.pid=" + id.ToString();
            List<PurOrdermx> list = Ado.List<PurOrdermx>(strSql);
            item.Mx = list.ToArray();
            return item;
        }
    }
}
