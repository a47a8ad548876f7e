/*
 * Wraps the remote HTTP service for requisition bills, which are exchanged as StockbillVo and
 * Stockbill objects, and keeps no state of its own. Each static method builds a path under
 * /jxc/lld and sends its arguments through a yUtil.Http helper. The two read methods turn the JSON
 * reply into objects with yUtil.Json. Save hands back the raw reply dictionary. The audit, unaudit
 * and delete methods collapse the reply into an error string.
 */
namespace evriNo.Jxc
{
    /// <summary>
    /// 领料单
    /// </summary>
    public class Lld
    {
        /// <summary>
        /// 获取领料单列表
        /// </summary>
        /// <returns></returns>
        public static peltaNor.Jxc.StockbillVo[] List(global::System.Collections.Generic.Dictionary<string, string> p)
        {
            peltaNor.Jxc.StockbillVo[] rst;

            string sjkLjfs = yPub.Pub.SjkLjfs; //数据库路径方式

            string json;
            string url;

            url = "/jxc/lld/list";
            //通过http获取json字符串
            json = yUtil.Http.HttpGetDataStrParams(url, p);
            // An empty reply string is turned into a zero-length array without going through JSON
            // parsing.
            if (json == "")
            {
                return new peltaNor.Jxc.StockbillVo[0];
            }
            //通过JSON创建对象
            rst = yUtil.Json.FromJSON<peltaNor.Jxc.StockbillVo[]>(json);

            return rst;
        }

        /// <summary>
        /// 获取指定领料单
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static peltaNor.Jxc.Stockbill Get(int id)
        {
            peltaNor.Jxc.Stockbill rst;

            string sjkLjfs = yPub.Pub.SjkLjfs; //数据库路径方式

            string json;
            string url;

            global::System.Collections.Generic.Dictionary<string, string> p = new global::System.Collections.Generic.Dictionary<string, string>();
            // The id goes out as a string-valued request parameter, because the GET helper takes a
            // string-to-string dictionary.
            p["id"] = id.ToString();

            url = "/jxc/lld/get";
            //通过http获取json字符串
            json = yUtil.Http.HttpGetDataStrParams(url, p);
            if (json == "")
            {
                // An empty reply yields a default-constructed Stockbill rather than null.
                return new peltaNor.Jxc.Stockbill();
            }
            //通过JSON创建对象
            rst = yUtil.Json.FromJSON<peltaNor.Jxc.Stockbill>(json);

            return rst;
        }

        /// <summary>
        /// 保存领料单
        /// </summary>
        /// <param name="item"></param>
        public static global::System.Collections.Generic.Dictionary<string, object> Save(peltaNor.Jxc.Stockbill item)
        {
            string url;

            string sjkLjfs = yPub.Pub.SjkLjfs; //数据库路径方式

            url = "/jxc/lld/save";

            // The whole bill object is posted and the reply dictionary is returned as-is. Unlike
            // the methods below, the caller has to read its code and msg entries itself.
            global::System.Collections.Generic.Dictionary<string, object> rst = yUtil.Http.HttpPostDict(url, item);

            return rst;
        }

        /// <summary>
        /// 提交审核领料单
        /// </summary>
        public static string SubmitAudit(int id)
        {
            string sjkLjfs = yPub.Pub.SjkLjfs; //数据库路径方式

            string url;

            url = "/jxc/lld/submitAudit";

            global::System.Collections.Generic.Dictionary<string, object> q = new global::System.Collections.Generic.Dictionary<string, object>();
            q["id"] = id;
            global::System.Collections.Generic.Dictionary<string, object> rst = yUtil.Http.HttpPutDict(url, q);

            // A code of "0" means success and maps to an empty string. Any other code returns the
            // server's msg text. If the reply lacks a code or msg key, the Dictionary indexer
            // throws KeyNotFoundException.
            if (rst["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return rst["msg"].ToString();
            }
        }

        /// <summary>
        /// 反审核领料单
        /// </summary>
        public static string UnAudit(int id)
        {
            string sjkLjfs = yPub.Pub.SjkLjfs; //数据库路径方式

            string url;

            url = "/jxc/lld/unaudit";

            global::System.Collections.Generic.Dictionary<string, object> q = new global::System.Collections.Generic.Dictionary<string, object>();
            q["id"] = id;
            // Same request and reply handling as SubmitAudit, but sent to the unaudit path.
            global::System.Collections.Generic.Dictionary<string, object> rst = yUtil.Http.HttpPutDict(url, q);

            if (rst["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return rst["msg"].ToString();
            }
        }

        /// <summary>
        /// 删除领料单
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string Delete(int id)
        {
            string sjkLjfs = yPub.Pub.SjkLjfs; //数据库路径方式

            string url;

            url = "/jxc/lld/del";

            global::System.Collections.Generic.Dictionary<string, object> q = new global::System.Collections.Generic.Dictionary<string, object>();
            q["id"] = id;
            // Sent as a DELETE with the id inside a dictionary; the reply is read the same way as
            // in the audit calls.
            global::System.Collections.Generic.Dictionary<string, object> rst = yUtil.Http.HttpDeleteDict(url, q);

            if (rst["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return rst["msg"].ToString();
            }
        }
    }
}
