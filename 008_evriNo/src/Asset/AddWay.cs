/*
 * Turns the /asset/addWay server endpoints into static calls that keep no state between them. List
 * and Get send the caller's parameters with a GET and deserialize the JSON reply into
 * peltaNor.Asset.AddWay objects. Save, Delete and the status calls send an item or an id and
 * reduce the reply's code/msg dictionary to one string, so the caller sees either an empty string
 * or the server's message.
 */
using System.Collections.Generic;
using peltaNor.Asset;
using yUtil;

namespace evriNo.Asset
{
    public class AddWay
    {
        /// <summary>
        /// The caller's dictionary goes out as the query parameters unchanged, and the reply text
        /// is deserialized as an array, so this endpoint has to answer with a JSON array.
        /// </summary>
        public static peltaNor.Asset.AddWay[] List(Dictionary<string, string> p)
        {
            string ljfs = yPub.Pub.SjkLjfs;
            string url = "/asset/addWay/list";
            string response = Http.HttpGetDataStrParams(url, p);
            peltaNor.Asset.AddWay[] list = Json.FromJSON<peltaNor.Asset.AddWay[]>(response);
            return list;
        }

        /// <summary>
        /// Builds the same request as List, but reads the reply as a single object instead of an
        /// array.
        /// </summary>
        public static peltaNor.Asset.AddWay Get(Dictionary<string, string> p)
        {
            string ljfs = yPub.Pub.SjkLjfs;
            string url = "/asset/addWay/get";
            string response = Http.HttpGetDataStrParams(url, p);
            peltaNor.Asset.AddWay info = Json.FromJSON<peltaNor.Asset.AddWay>(response);
            return info;
        }
        /// <summary>
        /// Posts the whole item. A reply with code 0 returns an empty string; a reply with code 1
        /// and msg "exists" returns "exists".
        /// </summary>
        public static string Save(peltaNor.Asset.AddWay item)
        {
            string ljfs = yPub.Pub.SjkLjfs;
            string url = "/asset/addWay/save";
            Dictionary <string, object > dic =  Http.HttpPostDict(url, item);
            // Compares the text of code, so any value that prints as "0" counts as success. A
            // reply with no code key, or a failure with no msg key, makes the Dictionary indexer
            // throw KeyNotFoundException instead of returning a message.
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
        /// Sends only the id, as the sole parameter of an HTTP DELETE, and follows Save's rule of
        /// an empty string on success.
        /// </summary>
        public static string Delete(int id)
        {
            string ljfs = yPub.Pub.SjkLjfs;
            string url = "/asset/addWay/del";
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
        /// SubmitAudit, UnAudit, Disable and Enable differ only in their path. Each sends the id
        /// with a PUT and returns an empty string or the server's msg.
        /// </summary>
        public static string SubmitAudit(int id)
        {
            string ljfs = yPub.Pub.SjkLjfs;
            string url = "/asset/addWay/submitAudit";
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
            string url = "/asset/addWay/unaudit";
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
            string url = "/asset/addWay/disable";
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
            string url = "/asset/addWay/enable";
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
