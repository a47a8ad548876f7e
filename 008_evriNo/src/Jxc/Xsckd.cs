/*
 * Static calls over the server's /jxc/xsckd endpoints that list, fetch, save, submit for audit,
 * unaudit and delete stock bills, plus a pull of sales order lines; nothing is cached between
 * calls. GET replies are parsed from JSON, and an empty body gives an empty array or a blank bill
 * instead of null. Writes go by POST, PUT or DELETE and report success as an empty string when the
 * reply's code is "0", otherwise as the reply's msg.
 */
using System.Collections.Generic;
using System.Linq;
using yPub;
using yUtil;
using System.Windows.Forms;

namespace evriNo.Jxc
{
	public class Xsckd
    {
        public static peltaNor.Jxc.StockbillVo[] List(Dictionary<string, string> p)
        {
            string path = "/jxc/xsckd/list";
            string result = Http.HttpGetDataStrParams(path, p);
            if (result == "")
            {
                return (new List<peltaNor.Jxc.StockbillVo>()).ToArray();
            }
            var li = Json.FromJSON<peltaNor.Jxc.StockbillVo[]>(result);
            return li;
        }
        public static peltaNor.Jxc.Stockbill Get(int id)
        {
            var p = new Dictionary<string, string>();
            p["id"] = id.ToString();
            string path = "/jxc/xsckd/get";
            string result = Http.HttpGetDataStrParams(path, p);
            if (result == "")
            {
                return new peltaNor.Jxc.Stockbill();
            }
            var item = Json.FromJSON<peltaNor.Jxc.Stockbill>(result);
            return item;
        }    
        public static string Save(peltaNor.Jxc.Stockbill item)
        {
            string path = "/jxc/xsckd/save";
            // Posts the whole bill, and any refusal from the server comes back as its msg text.
            var res = Http.HttpPostDict( path, item);
            if (res["code"].ToString() == "0")
            {
                return "";
            }
            return res["msg"].ToString();
        }
        public static string SubmitAudit(int id)
        {
            string path = "/jxc/xsckd/submitAudit";
            Dictionary<string, object> p = new Dictionary<string, object>();
            p["id"] = id;
            var r2 = Http.HttpPutDict(path, p);
            if (r2["code"].ToString() == "0")
            {
                return "";
            }
            else { return r2["msg"].ToString(); }
        }
        public static string UnAudit(int id)
        {
            string path = "/jxc/xsckd/unaudit";
            Dictionary<string, object> p = new Dictionary<string, object>();
            p["id"] = id;
            var r2 = Http.HttpPutDict(path, p);
            if (r2["code"].ToString() == "0")
            {
                return "";
            }
            else { return r2["msg"].ToString(); }
        }
        public static string Delete(int id)
        {
            string path = "/jxc/xsckd/del";
            Dictionary<string, object> p = new Dictionary<string, object>();
            p["id"] = id;
            // Delete uses HTTP DELETE, while SubmitAudit and UnAudit use PUT with the same id
            // dictionary and the same reply check.
            var r2 = Http.HttpDeleteDict(path, p);
            if (r2["code"].ToString() == "0")
            {
                return "";
            }
            else { return r2["msg"].ToString(); }
        }
        /// <summary>
        /// Posts the chosen line ids under the key Eids and returns the reply dictionary as it is.
        /// Unlike the other calls it does not check code, so the caller must read code and msg
        /// itself.
        /// </summary>
        public static Dictionary<string,object> PullXsdd(int[] Eids)
        {
            var d = new Dictionary<string, object>();
            d["Eids"] = Eids;
            string path = "/jxc/xsckd/pullXsdd";
            var res = Http.HttpPostDict(path, d);
            return res;
        }
    }
}
