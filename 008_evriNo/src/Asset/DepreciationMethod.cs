/*
 * Provides static calls for depreciation method records over HTTP. List and Get read JSON text
 * from the list and get paths and deserialize it into an array or a single object. Save posts a
 * whole object and reduces the reply to an empty string on code "0" or to the service's msg
 * otherwise.
 */
using System.Collections.Generic;

namespace evriNo.Asset
{
    /// <summary>
    /// 折旧方法
    /// </summary>
    public class DepreciationMethod
    {
        public static peltaNor.Asset.DepreciationMethod[] List(Dictionary<string,string> p)
        {
            string sql, r;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/asset/depreciationMethod/list";
            r = yUtil.Http.HttpGetDataStrParams(sql, p);

            return yUtil.Json.FromJSON<peltaNor.Asset.DepreciationMethod[]>(r);
        }

        /// <summary>
        /// 获取对象
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static peltaNor.Asset.DepreciationMethod Get(Dictionary<string,string> p)
        {
            string sql, r;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/asset/depreciationMethod/get";
            r = yUtil.Http.HttpGetDataStrParams(sql, p);

            return yUtil.Json.FromJSON<peltaNor.Asset.DepreciationMethod>(r);
        }

        /// <summary>
        /// The item is posted as a whole, so every field it carries reaches the service. Callers
        /// detect success by an empty return, not by null.
        /// </summary>
        public static string Save(peltaNor.Asset.DepreciationMethod item)
        {
            string sql;
            Dictionary<string, object> m;
            string rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/asset/depreciationMethod/save";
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

    }
}
