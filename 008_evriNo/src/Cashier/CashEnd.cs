/*
 * Triggers cashier period closing and its reversal on the HTTP service. Both calls post no body
 * and return "" when the response code is "0", otherwise the server's msg text.
 */
using peltaNor;
using yPub;
using yUtil;
using System.Collections.Generic;
using System.Data.SQLite;

namespace evriNo.Cashier
{
    //结账服务
    public class CashEnd
    {
        //结账处理
        public static string Closing()
        {
            string MyUrl;
            Dictionary<string, object> rs;

            MyUrl = "/cashier/end/closing";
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
        public static string UnClosing()
        {
            string MyUrl;
            Dictionary<string, object> rs;

            // Differs from Closing only in the endpoint it posts to.
            MyUrl = "/cashier/end/unclosing";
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
