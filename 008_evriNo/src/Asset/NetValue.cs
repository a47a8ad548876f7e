/*
 * Reads net value rows by deserializing the list path's JSON into an array. Generation is
 * triggered by posting a caller-built parameter set, and its reply is reduced to "" for code "0"
 * or to the returned msg.
 */
using System.Collections.Generic;

namespace evriNo.Asset
{
    /// <summary>
    /// 净值
    /// </summary>
    public class NetValue
    {
        public static peltaNor.Asset.NetValue[] List(Dictionary<string,string> p)
        {
            string sql, r;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/asset/netvalue/list";
            r = yUtil.Http.HttpGetDataStrParams(sql, p);

            return yUtil.Json.FromJSON<peltaNor.Asset.NetValue[]>(r);
        }

        /// <summary>
        /// Unlike the depreciation calls, nothing is added here; the keys sent are exactly those
        /// the caller put in p.
        /// </summary>
        public static string Generate(Dictionary<string,string> p )
        {
            string sql;
            Dictionary<string, object> r;
            string rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/asset/netvalue/generate";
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

    }
}
