/*
 * Static calls over the server's /jxc/qtckd endpoints that list, fetch, save, submit for audit,
 * unaudit and delete stock bills, with no state kept between calls. Reads go out as HTTP GETs
 * whose body is parsed as JSON. Writes send the bill or an id dictionary and turn the reply into a
 * string: empty when its code is "0", otherwise the reply's msg. Callers test for an empty string
 * to detect success.
 */
using System.Collections.Generic;
using System.Linq;
using yPub;
using yUtil;
using System.Windows.Forms;

namespace evriNo.Jxc
{
	public class Qtckd
    {
        public static peltaNor.Jxc.StockbillVo[] List(Dictionary<string, string> p)
        {
            string path = "/jxc/qtckd/list";
            string result = Http.HttpGetDataStrParams(path, p);
            // An empty body yields an empty array rather than null, so callers can loop over the
            // result without a null check.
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
            string path = "/jxc/qtckd/get";
            string result = Http.HttpGetDataStrParams(path, p);
            // An empty body yields a new blank bill instead of null, with every field at its
            // default.
            if (result == "")
            {
                return new peltaNor.Jxc.Stockbill();
            }
            var item = Json.FromJSON<peltaNor.Jxc.Stockbill>(result);
            return item;
        }    
        public static string Save(peltaNor.Jxc.Stockbill item)
        {
            string path = "/jxc/qtckd/save";
            var res = Http.HttpPostDict( path, item);
            // Only the text "0" counts as success; any other code returns the server's msg
            // unchanged.
            if (res["code"].ToString() == "0")
            {
                return "";
            }
            return res["msg"].ToString();
        }
        public static string SubmitAudit(int id)
        {
            string path = "/jxc/qtckd/submitAudit";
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
            string path = "/jxc/qtckd/unaudit";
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
            string path = "/jxc/qtckd/del";
            Dictionary<string, object> p = new Dictionary<string, object>();
            p["id"] = id;
            // Delete goes out as HTTP DELETE, while the two audit calls use PUT; all three handle
            // the code and msg reply the same way.
            var r2 = Http.HttpDeleteDict(path, p);
            if (r2["code"].ToString() == "0")
            {
                return "";
            }
            else { return r2["msg"].ToString(); }
        }
        
    }
}
