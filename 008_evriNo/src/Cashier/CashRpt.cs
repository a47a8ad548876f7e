/*
 * Fetches the fund-position report from the HTTP service, passing the caller's filters through and
 * returning a DataTable.
 */
using peltaNor;
using yPub;
using yUtil;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace evriNo.Cashier
{
    //报表服务
    public class CashRpt
    {
        //资金头寸表
        public static DataTable Zjtcb(Dictionary<string,string> p)
        {
            string MyUrl;
            DataTable dt;

            MyUrl = "/cashier/rpt/zjtcb";
            dt = Http.HttpGetTableParams(MyUrl, p);

            return dt;
        }
    }
}
