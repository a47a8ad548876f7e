/*
 * Talks to the cashier opening-balance endpoints of the HTTP service: listing cash accounts,
 * saving the whole set in one request, and posting or unposting the opening balances. Write
 * methods return "" when the response code is "0" and the server's msg text otherwise.
 */
using peltaNor;
using yPub;
using yUtil;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

namespace evriNo.Cashier
{
    //期初服务
    public class CashAccount
    {
        //期初列表
        public static peltaNor.Cashier.CashAccount[] List(Dictionary<string, string> p)
        {
            string MyUrl;
            string sResult;

            MyUrl = "/cashier/cashaccount/list";
            sResult = Http.HttpGetDataStrParams(MyUrl, p);
            // An empty data string yields an empty array instead of being deserialized, so callers
            // get an array for an empty response.
            if (sResult == "")
            {
                return new peltaNor.Cashier.CashAccount[0];
            }
            else
            {
                return Json.FromJSON<peltaNor.Cashier.CashAccount[]>(sResult);
            }
        }
        public static DataTable ListVo(Dictionary<string, string> p)
        {
            string MyUrl;
            DataTable dt;

            MyUrl = "/cashier/cashaccount/listvo";
            dt = Http.HttpGetTableParams(MyUrl, p);

            return dt;
        }
        public static string SaveAll(peltaNor.Cashier.CashAccount[] list)
        {
            string MyUrl;
            Dictionary<string, object> rs;

            MyUrl = "/cashier/ini/saveAll";
            // The entire array goes in one request to the ini endpoint, not to the cashaccount
            // path used by the reads.
            rs = Http.HttpPostDict(MyUrl, list);
            if (rs["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return rs["msg"].ToString();
            }
        }
        public static string IniPost()
        {
            string MyUrl;
            Dictionary<string, object> rs;

            MyUrl = "/cashier/ini/post";
            // Posts with no body; IniUnPost below does the same on the unPost endpoint.
            rs = Http.HttpPostDict(MyUrl, null);
            if (rs["code"].ToString()=="0")
            {
                return "";
            }
            else
            {
                return rs["msg"].ToString();
            }
        }
        public static string IniUnPost()
        {
            string MyUrl;
            Dictionary<string, object> rs;

            MyUrl = "/cashier/ini/unPost";
            rs = Http.HttpPostDict(MyUrl, null);
            if (rs["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return rs["msg"].ToString();
            }
        }
    }
}
