/*
 * Wraps depreciation requests to an HTTP service as static calls. List turns the JSON text
 * returned by the list path into an array. Generate, Delete, VchMake and VchDel each send one year
 * and period pair and reduce the reply to a string. That string is empty when the reply's "code"
 * entry renders as "0" and holds the reply's "msg" text otherwise. Nothing is kept between calls,
 * so each request stands alone.
 */
using System.Collections.Generic;

namespace evriNo.Asset
{
    public class Depreciation
    {
        /// <summary>
        /// p is handed to HttpGetDataStrParams unchanged, so its keys and values are exactly what
        /// the caller supplies.
        /// </summary>
        public static peltaNor.Asset.Depreciation[] List(Dictionary<string,string> p)
        {
            string sql, r;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/asset/depreciation/list";
            r = yUtil.Http.HttpGetDataStrParams(sql, p);

            return yUtil.Json.FromJSON<peltaNor.Asset.Depreciation[]>(r);
        }

        /// <summary>
        /// The two ints are boxed into an object dictionary, e.g. period 3 gives the entries year
        /// and period = 3. The success test compares the ToString of "code" with "0", so a numeric
        /// 0 and the text "0" both count as success.
        /// </summary>
        public static string Generate(int year, int period)
        {
            string sql;
            Dictionary<string, object> p, r;
            string rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            p = new Dictionary<string, object>();
            p["year"] = year;
            p["period"] = period;
            sql = "/asset/depreciation/generate";
            r = yUtil.Http.HttpPostDict(sql, p);
            if (r["code"].ToString() == "0")
            {
                rq = "";
            }
            else
            {
                rq = r["msg"].ToString();
            }

            return rq;
        }

        /// <summary>
        /// Sends the same two-key payload as Generate, but through HttpDeleteDict. The empty-or-msg
        /// result rule is unchanged.
        /// </summary>
        public static string Delete(int year, int period)
        {
            string sql;
            Dictionary<string, object> p, r;
            string rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            p = new Dictionary<string, object>();
            p["year"] = year;
            p["period"] = period;
            sql = "/asset/depreciation/del";
            r = yUtil.Http.HttpDeleteDict(sql, p);
            if (r["code"].ToString() == "0")
            {
                rq = "";
            }
            else
            {
                rq = r["msg"].ToString();
            }

            return rq;
        }

        /// <summary>
        /// Same payload and result rule, sent through HttpPutDict to the vchmake path.
        /// </summary>
        public static string VchMake(int year, int period)
        {
            string sql;
            Dictionary<string, object> p, r;
            string rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            p = new Dictionary<string, object>();
            p["year"] = year;
            p["period"] = period;
            sql = "/asset/depreciation/vchmake";
            r = yUtil.Http.HttpPutDict(sql, p);
            if (r["code"].ToString() == "0")
            {
                rq = "";
            }
            else
            {
                rq = r["msg"].ToString();
            }

            return rq;
        }

        /// <summary>
        /// Same payload again, sent through HttpDeleteDict to the vchdel path.
        /// </summary>
        public static string VchDel(int year, int period)
        {
            string sql;
            Dictionary<string, object> p, r;
            string rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            p = new Dictionary<string, object>();
            p["year"] = year;
            p["period"] = period;
            sql = "/asset/depreciation/vchdel";
            r = yUtil.Http.HttpDeleteDict(sql, p);
            if (r["code"].ToString() == "0")
            {
                rq = "";
            }
            else
            {
                rq = r["msg"].ToString();
            }

            return rq;
        }
    }
}
