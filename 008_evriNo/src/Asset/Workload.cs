/*
 * Covers workload records over HTTP. List and Get deserialize JSON from the list and get paths,
 * Save posts a whole object, and Delete removes one record by id. Save and Delete both report
 * success as an empty string and failure as the service's msg text, so callers test for "" rather
 * than for null.
 */
using System.Collections.Generic;

namespace evriNo.Asset
{
    public class Workload
    {
        public static peltaNor.Asset.Workload[] List(Dictionary<string,string> p)
        {
            string sql, r;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/asset/workload/list";
            r = yUtil.Http.HttpGetDataStrParams(sql, p);

            return yUtil.Json.FromJSON<peltaNor.Asset.Workload[]>(r);
        }

        /// <summary>
        /// 获取对象
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static peltaNor.Asset.Workload Get(Dictionary<string,string> p)
        {
            string sql, r;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/asset/workload/get";
            r = yUtil.Http.HttpGetDataStrParams(sql, p);

            return yUtil.Json.FromJSON<peltaNor.Asset.Workload>(r);
        }

        /// <summary>
        /// The whole item goes out through HttpPostDict. A reply with code "0" gives "", and any
        /// other code gives the reply's msg.
        /// </summary>
        public static string Save(peltaNor.Asset.Workload item)
        {
            string sql;
            Dictionary<string, object> m;
            string rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/asset/workload/save";
            m = yUtil.Http.HttpPostDict(sql, item);
            if (m["code"].ToString() == "0")
            {
                rq = "";
            }
            else
            {
                rq = m["msg"].ToString();
            }

            return rq;
        }

        /// <summary>
        /// The int id is stored as its decimal text, e.g. 15 becomes "15", because this parameter
        /// dictionary holds strings. It is the only entry sent, under the lowercase key "id".
        /// </summary>
        public static string Delete(int id)
        {
            string sql;
            Dictionary<string, string> p;
            Dictionary<string, object> m;
            string rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            p = new Dictionary<string, string>();
            p["id"] = id.ToString();
            sql = "/asset/workload/del";
            m = yUtil.Http.HttpDeleteDict(sql, p);
            if (m["code"].ToString() == "0")
            {
                rq = "";
            }
            else
            {
                rq = m["msg"].ToString();
            }

            return rq;
        }
    }
}
