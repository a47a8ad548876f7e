/*
 * Provides static wrappers for the /asset/subWay endpoints, with each call standing alone. List
 * and Get send the caller's parameters by GET and deserialize the JSON reply into
 * peltaNor.Asset.SubWay objects. Save posts a whole item, while Delete and the status calls send
 * only an id. Every write returns an empty string when the reply's code prints as "0" and
 * otherwise returns the reply's msg text.
 */
using System.Collections.Generic;
using peltaNor.Asset;
using yUtil;

namespace evriNo.Asset
{
    public class SubWay
    {
        /// <summary>
        /// Passes the dictionary through unchanged as query parameters and expects a JSON array
        /// back.
        /// </summary>
        public static peltaNor.Asset.SubWay[] List(Dictionary<string, string> p)
        {
            string ljfs = yPub.Pub.SjkLjfs;
            string url = "/asset/subWay/list";
            string response = Http.HttpGetDataStrParams(url, p);
            peltaNor.Asset.SubWay[] list = Json.FromJSON<peltaNor.Asset.SubWay[]>(response);
            return list;
        }

        /// <summary>
        /// Builds the same request as List but reads the reply as a single SubWay.
        /// </summary>
        public static peltaNor.Asset.SubWay Get(Dictionary<string, string> p)
        {
            string ljfs = yPub.Pub.SjkLjfs;
            string url = "/asset/subWay/get";
            string response = Http.HttpGetDataStrParams(url, p);
            peltaNor.Asset.SubWay info = Json.FromJSON<peltaNor.Asset.SubWay>(response);
            return info;
        }
        /// <summary>
        /// Sends the whole item by POST. For example, {code:0} returns "" and {code:3, msg:"in
        /// use"} returns "in use".
        /// </summary>
        public static string Save(peltaNor.Asset.SubWay item)
        {
            string ljfs = yPub.Pub.SjkLjfs;
            string url = "/asset/subWay/save";
            Dictionary <string, object > dic =  Http.HttpPostDict(url, item);
            // Because code is compared as text, any value whose string form is "0" means success.
            // A missing code key, or a missing msg key on failure, throws from the indexer instead
            // of returning a string.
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
        /// Deletion carries just the id, as the sole parameter of an HTTP DELETE.
        /// </summary>
        public static string Delete(int id)
        {
            string ljfs = yPub.Pub.SjkLjfs;
            string url = "/asset/subWay/del";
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
        /// SubmitAudit, UnAudit, Disable and Enable all send the id with a PUT. Only the path
        /// differs, and each returns an empty string or the server's msg.
        /// </summary>
        public static string SubmitAudit(int id)
        {
            string ljfs = yPub.Pub.SjkLjfs;
            string url = "/asset/subWay/submitAudit";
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
            string url = "/asset/subWay/unaudit";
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
            string url = "/asset/subWay/disable";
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
            string url = "/asset/subWay/enable";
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
