/*
 * Handles voucher templates and the bill and field definitions used with them. Listing, default,
 * restore, delete and save go through the HTTP service. Get and TxGet read a template header and
 * its entry lines straight from the local SQLite tables, TxGet doing so inside the caller's
 * transaction. The array-returning reads turn an empty data string into an empty array.
 */
using peltaNor;
using peltaNor.Finance;
using yPub;
using yUtil;
using System.Collections.Generic;
using System.Data.SQLite;

namespace evriNo.Finance
{
    //会计模版服务
    public class VoucherTpl
    {
        //返回分页列表
        public static Vouchertpl[] List(Dictionary<string, string> p)
        {
            string MyUrl;
            string sResult;
            Vouchertpl[] arr;
            MyUrl = "/finance/vouchertpl/list";
            sResult = Http.HttpGetDataStrParams(MyUrl, p);
            // An empty data string yields an empty array instead of being deserialized.
            if (sResult=="")
            {
                return new Vouchertpl[0];
            }
            arr = Json.FromJSON<Vouchertpl[]>(sResult);
            return arr;
        }
        public static Vouchertpl[] Gets(Dictionary<string, string> p)
        {
            string MyUrl;
            string sResult;
            Vouchertpl[] arr;
            MyUrl = "/finance/vouchertpl/gets";
            sResult = Http.HttpGetDataStrParams(MyUrl,p);
            if (sResult=="")
            {
                return new Vouchertpl[0];
            }
            arr = Json.FromJSON<Vouchertpl[]>(sResult);

            return arr;
        }
        public static Dictionary<string, object> Default(object obj)
        {
            string sResult;
            Dictionary<string, object> dict;
            // The PUT response is a raw JSON string, parsed into a dictionary and returned for the
            // caller to inspect.
            sResult = Http.HttpPut("/finance/vouchertpl/default", obj);
            dict = new Dictionary<string, object>();
            dict = Json.FromJSON<Dictionary<string, object>>(sResult);
            return dict;
        }
        public static string Delete(int id)
        {
            string MyUrl;
            Dictionary<string, object> dict;
            MyUrl = "/finance/vouchertpl/del";
            dict = new Dictionary<string, object>();
            // The template ID is sent as an int; an empty string is returned when the response
            // code is "0", otherwise its msg.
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
        public static Dictionary<string, object> Restore(object vouchertpl)
        {
            string sResult;
            Dictionary<string, object> dict;
            // Same handling as Default, against the restore endpoint.
            sResult = Http.HttpPut("/finance/vouchertpl/restore", vouchertpl);
            dict = new Dictionary<string, object>();
            dict = Json.FromJSON<Dictionary<string, object>>(sResult);
            return dict;
        }
        //返回单据头与分录
        public static Vouchertpl Get(int id)
        {
            string sqlStr;
            Vouchertpl vouchertpl;

            sqlStr = "select * from fin_vouchertpl where tid="+Pub.TID.ToString()+" and id=" + id.ToString();
            vouchertpl = Ado.Item<Vouchertpl>(sqlStr);

            // Entry lines are tied to the header by pid and loaded into Mx; both queries are
            // limited to the current tenant.
            sqlStr = "select * from fin_vouchertplmx where tid=" + Pub.TID.ToString() + " and pid=" + id.ToString();
            vouchertpl.Mx = Ado.List<Vouchertplmx>(sqlStr);
            return vouchertpl;
        }
        //返回单据头与分录
        public static Vouchertpl TxGet(SQLiteTransaction tr, int id)
        {
            string sqlStr;
            Vouchertpl vouchertpl;

            sqlStr = "select * from fin_vouchertpl where tid=" + Pub.TID.ToString() + " and id=" + id.ToString();
            // Passing tr to ItemT and ListT places both reads in the caller's transaction, so they
            // can be combined with writes made in that same transaction.
            vouchertpl = Ado.ItemT<Vouchertpl>(sqlStr, tr);

            sqlStr = "select * from fin_vouchertplmx where tid=" + Pub.TID.ToString() + " and pid=" + id.ToString();
            vouchertpl.Mx = Ado.ListT<Vouchertplmx>(sqlStr, tr);
            return vouchertpl;
        }
        public static string Save(object vouchertpl)
        {
            string sResult;
            // Returns the server's response text unparsed, unlike Default and Restore.
            sResult = Http.HttpPost("/finance/vouchertpl/save", vouchertpl);
            return sResult;
        }
        public static VouchertplBill[] BillList(Dictionary<string, string> p)
        {
            string MyUrl;
            string sResult;
            VouchertplBill[] arr;

            MyUrl = "/finance/vouchertpl/bill/list";
            sResult = Http.HttpGetDataStrParams(MyUrl, p);
            // BillList and BillFieldList follow the same empty-response rule as List.
            if (sResult == "")
            {
                return new VouchertplBill[0];
            }
            arr = Json.FromJSON<VouchertplBill[]>(sResult);
            return arr;
        }
        public static VouchertplBillField[] BillFieldList(Dictionary<string, string> p)
        {
            string MyUrl;
            string sResult;
            VouchertplBillField[] arr;

            MyUrl = "/finance/vouchertpl/bill/field/list";
            sResult = Http.HttpGetDataStrParams(MyUrl, p);
            if (sResult == "")
            {
                return new VouchertplBillField[0];
            }
            arr = Json.FromJSON<VouchertplBillField[]>(sResult);
            return arr;
        }
    }
}
