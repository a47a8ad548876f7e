/*
 * Exposes the /asset/card server endpoints as static methods over peltaNor.Asset.Card. List and
 * Get send the caller's parameters with a GET and deserialize the JSON reply. Save posts a whole
 * card, and every other call sends just the id. Writes return an empty string when the reply's
 * code reads "0" and otherwise return the reply's msg, so callers test for an empty result. The
 * VchMake/VchDel and CleanVchMake/CleanVchDel pairs use PUT to make and DELETE to remove, and
 * nothing on the client side forces an order between them.
 */
using System.Collections.Generic;
using peltaNor.Asset;
using yUtil;

namespace evriNo.Asset
{
    public class Card
    {
        /// <summary>
        /// The parameters pass straight through as the query string, and the reply must be a JSON
        /// array of cards for the deserialization to succeed.
        /// </summary>
        public static peltaNor.Asset.Card[] List(Dictionary<string, string> p)
        {
            string ljfs = yPub.Pub.SjkLjfs;
            string url = "/asset/card/list";
            string response = Http.HttpGetDataStrParams(url, p);
            peltaNor.Asset.Card[] list = Json.FromJSON<peltaNor.Asset.Card[]>(response);
            return list;
        }

        /// <summary>
        /// Uses the same request as List but expects one JSON object back.
        /// </summary>
        public static peltaNor.Asset.Card Get(Dictionary<string, string> p)
        {
            string ljfs = yPub.Pub.SjkLjfs;
            string url = "/asset/card/get";
            string response = Http.HttpGetDataStrParams(url, p);
            peltaNor.Asset.Card info = Json.FromJSON<peltaNor.Asset.Card>(response);
            return info;
        }
        /// <summary>
        /// Posts the entire card instead of selected fields, so every property on the item reaches
        /// the server.
        /// </summary>
        public static string Save(peltaNor.Asset.Card item)
        {
            string ljfs = yPub.Pub.SjkLjfs;
            string url = "/asset/card/save";
            Dictionary <string, object > dic =  Http.HttpPostDict(url, item);
            // The check is on the text of code. For example, {code:0} yields "" and {code:2,
            // msg:"locked"} yields "locked". If the code key is missing, or msg is missing on
            // failure, the indexer throws instead.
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
        /// The id is the only parameter of this HTTP DELETE.
        /// </summary>
        public static string Delete(int id)
        {
            string ljfs = yPub.Pub.SjkLjfs;
            string url = "/asset/card/del";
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
        /// SubmitAudit and UnAudit both send the id with a PUT and differ only in path.
        /// </summary>
        public static string SubmitAudit(int id)
        {
            string ljfs = yPub.Pub.SjkLjfs;
            string url = "/asset/card/submitAudit";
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
            string url = "/asset/card/unaudit";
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
        /// <summary>
        /// VchMake sends a PUT, while its counterpart VchDel sends a DELETE to /asset/card/vchdel.
        /// Both carry only the id and return an empty string or msg.
        /// </summary>
        public static string VchMake(int id)
        {
            string ljfs = yPub.Pub.SjkLjfs;
            string url = "/asset/card/vchmake";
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
        public static string VchDel(int id)
        {
            string ljfs = yPub.Pub.SjkLjfs;
            string url = "/asset/card/vchdel";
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
        /// CleanVchMake and CleanVchDel repeat the VchMake/VchDel pattern on the cleanVchmake and
        /// cleanVchdel paths: PUT to make and DELETE to remove.
        /// </summary>
        public static string CleanVchMake(int id)
        {
            string ljfs = yPub.Pub.SjkLjfs;
            string url = "/asset/card/cleanVchmake";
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
        public static string CleanVchDel(int id)
        {
            string ljfs = yPub.Pub.SjkLjfs;
            string url = "/asset/card/cleanVchdel";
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
    }
}
