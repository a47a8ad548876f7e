/*
 * Maps the /asset/kind endpoints onto static methods that hold no state of their own. Reads send a
 * GET with the caller's parameter dictionary and deserialize the JSON body into
 * peltaNor.Asset.Kind values. Writes send either the whole item or just an id. They return an
 * empty string when the reply's code reads "0" and otherwise return its msg, so failures come back
 * as text instead of being thrown.
 */
using System.Collections.Generic;
using peltaNor.Asset;
using yUtil;

namespace evriNo.Asset
{
    public class Kind
    {
        /// <summary>
        /// The dictionary becomes the query string as given, and the reply is read as a JSON array,
        /// so a single-object reply would not fit this type.
        /// </summary>
        public static peltaNor.Asset.Kind[] List(Dictionary<string, string> p)
        {
            string ljfs = yPub.Pub.SjkLjfs;
            string url = "/asset/kind/list";
            string response = Http.HttpGetDataStrParams(url, p);
            peltaNor.Asset.Kind[] list = Json.FromJSON<peltaNor.Asset.Kind[]>(response);
            return list;
        }

        /// <summary>
        /// Same request as List, but deserializes one Kind instead of an array.
        /// </summary>
        public static peltaNor.Asset.Kind Get(Dictionary<string, string> p)
        {
            string ljfs = yPub.Pub.SjkLjfs;
            string url = "/asset/kind/get";
            string response = Http.HttpGetDataStrParams(url, p);
            peltaNor.Asset.Kind info = Json.FromJSON<peltaNor.Asset.Kind>(response);
            return info;
        }
        /// <summary>
        /// Posts the full item. A reply {code:0} gives "", and {code:1, msg:"duplicate"} gives
        /// "duplicate".
        /// </summary>
        public static string Save(peltaNor.Asset.Kind item)
        {
            string ljfs = yPub.Pub.SjkLjfs;
            string url = "/asset/kind/save";
            Dictionary <string, object > dic =  Http.HttpPostDict(url, item);
            // Matches on the printed text of code. A reply lacking the code or msg key makes the
            // Dictionary indexer throw KeyNotFoundException.
            if(dic["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return dic["msg"].ToString();
            }
        }
        /// <summary>
        /// Only the id is sent, as the single parameter of an HTTP DELETE.
        /// </summary>
        public static string Delete(int id)
        {
            string ljfs = yPub.Pub.SjkLjfs;
            string url = "/asset/kind/del";
            Dictionary<string, string> p = new Dictionary<string, string>();
            p["id"] = id.ToString();
            Dictionary<string, object> dic = Http.HttpDeleteDict(url, p);
            if (dic["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return dic["msg"].ToString();
            }
        }
        /// <summary>
        /// This call, UnAudit, Disable and Enable share one shape: a PUT with the id as the only
        /// parameter, differing only in path, with the empty-on-success result.
        /// </summary>
        public static string SubmitAudit(int id)
        {
            string ljfs = yPub.Pub.SjkLjfs;
            string url = "/asset/kind/submitAudit";
            Dictionary<string, string> p = new Dictionary<string, string>();
            p["id"] = id.ToString();
            Dictionary<string, object> dic = Http.HttpPutDict(url, p);
            if (dic["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return dic["msg"].ToString();
            }
        }
        public static string UnAudit(int id)
        {
            string ljfs = yPub.Pub.SjkLjfs;
            string url = "/asset/kind/unaudit";
            Dictionary<string, string> p = new Dictionary<string, string>();
            p["id"] = id.ToString();
            Dictionary<string, object> dic = Http.HttpPutDict(url, p);
            if (dic["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return dic["msg"].ToString();
            }
        }
        public static string Disable(int id)
        {
            string ljfs = yPub.Pub.SjkLjfs;
            string url = "/asset/kind/disable";
            Dictionary<string, string> p = new Dictionary<string, string>();
            p["id"] = id.ToString();
            Dictionary<string, object> dic = Http.HttpPutDict(url, p);
            if (dic["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return dic["msg"].ToString();
            }
        }
        public static string Enable(int id)
        {
            string ljfs = yPub.Pub.SjkLjfs;
            string url = "/asset/kind/enable";
            Dictionary<string, string> p = new Dictionary<string, string>();
            p["id"] = id.ToString();
            Dictionary<string, object> dic = Http.HttpPutDict(url, p);
            if (dic["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return dic["msg"].ToString();
            }
        }

    }
}
