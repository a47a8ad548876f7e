/*
 * Serves cashier bill entries. The cash journal listing runs a SQL query on the local SQLite
 * database, while single-entry reads, saves, index lookups and deletes go through the HTTP
 * service. SqlStr escapes the date strings placed into the journal query.
 */
using peltaNor;
using peltaNor.Cashier;
using yPub;
using yUtil;
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace evriNo.Cashier
{
    //明细账服务
    public class CashierBill
    {
        //现金日记账
        public static List<Cashierbill> List(Dictionary<string,string> p)
        {
            string sqlStr;
            List<Cashierbill> list;
            int accountID;
            /*
             * * 现金日记账
             * p[]={"AccountID":现金科目Id,"date1":"2018-07-01","date2":"2018-07-01"}
            */
            int.TryParse(p["AccountID"], out accountID);
            // p must contain AccountID, date1 and date2, or the indexer throws
            // KeyNotFoundException, and a non-numeric AccountID becomes 0. Appending 23:59:59 to
            // date2 keeps entries made during the end day. The signed Amount is split into two
            // columns: 150 gives Debit 150 and Credit 0, -80 gives Debit 0 and Credit 80, and 0
            // gives both 0.
            sqlStr = "select t1.*,t2.Name AccountName,\r\n\t        case when t1.Amount>0 then t1.Amount else 0.00 end Debit,\r\n\t        case when t1.Amount<0 then -t1.Amount else 0.00 end Credit,\r\n\t        t4.Name CreateUser\r\n\t         from cash_cashierbill t1 left join bas_account t2 on t1.tid=t2.tid and t1.AccountID=t2.ID\r\n\t         left join sys_user t4 on t1.tid=t4.tid and t1.CreateUserID=t4.ID\r\n\t         where t1.AccountID="+ accountID.ToString() + " and t1.CreateDate>='"+SqlStr(p["date1"])+"' and t1.CreateDate<='"+SqlStr(p["date2"])+" 23:59:59' order by t1.CreateDate,t1.FIndex";

            list = Ado.List<Cashierbill>(sqlStr);
            return list;
        }
        //单个现金明细
        public static peltaNor.Cashier.Cashierbill Get(int id)
        {
            string MyUrl;
            Dictionary<string,string> p;
            string sResult;
            peltaNor.Cashier.Cashierbill item;
            p = new Dictionary<string, string>();
            p["id"] = id.ToString();
            MyUrl = "/cashier/cashierbill/get";
            sResult= Http.HttpGetDataStrParams(MyUrl,p);
            // An empty response gives a blank Cashierbill rather than null.
            if (sResult=="")
            {
                return new Cashierbill();
            }
            item= Json.FromJSON<peltaNor.Cashier.Cashierbill>(sResult);
            return item;
        }
        public static Dictionary<string, object> Save(peltaNor.Cashier.Cashierbill item)
        {
            string MyUrl;
            Dictionary<string, object> rs;
            MyUrl = "/cashier/cashierbill/save";
            // The raw response dictionary is returned, so the caller reads code, msg and any data
            // itself.
            rs = Http.HttpPostDict(MyUrl, item);
            return rs;
        }
        public static int Index(int AccountID, string date)
        {
            string MyUrl;
            Dictionary<string, string> p;
            string sResult;
            int retIndex;

            p = new Dictionary<string, string>();
            p["AccountID"] = AccountID.ToString();
            p["date"] = date;
            MyUrl = "/cashier/cashierbill/index";
            sResult = Http.HttpGetDataStrParams(MyUrl, p);
            // Returns 0 for an empty response, and also when the text is not an integer, since
            // TryParse then leaves retIndex at 0.
            if (sResult == "")
            {
                return 0;
            }
            retIndex = 0;
            int.TryParse(sResult, out retIndex);
            return retIndex;
        }
        public static string Delete(int id)
        {
            string MyUrl;
            Dictionary<string, object> dict;
            MyUrl = "/cashier/cashierbill/del";
            dict = new Dictionary<string, object>();
            // Here the ID is sent as an int, and the response replaces the request dictionary.
            dict["id"] = id;
            dict = Http.HttpDeleteDict(MyUrl, dict);
            if (dict["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return dict["msg"].ToString();
            }
        }
        //转义SQL字符串中的单引号
        private static string SqlStr(string s)
        {
            return s == null ? "" : s.Replace("'", "''");
        }
    }
}
