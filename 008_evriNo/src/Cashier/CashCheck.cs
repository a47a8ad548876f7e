/*
 * Fetches the reconciliation of the cashier's daily summary against the general ledger from the
 * HTTP service, passing the caller's filters through and returning a DataTable.
 */
using peltaNor;
using yPub;
using yUtil;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace evriNo.Cashier
{
    //现金确认
    public class CashCheck
    {
        //日汇总与总账对帐
        public static DataTable Rjzyzzdz(Dictionary<string,string> p)
        {
            string MyUrl;
            DataTable dt;

            MyUrl = "/cashier/check/rjzyzzdz";
            dt = Http.HttpGetTableParams(MyUrl, p);

            return dt;
        }
    }
}
