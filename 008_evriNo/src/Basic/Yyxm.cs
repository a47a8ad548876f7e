/*
 * Provides calls for Yyxm records. Gets picks its source from yPub.Pub.SjkLjfs. The exact value
 * "API" reads the list path over HTTP and deserializes the JSON, while any other value selects
 * every bas_yyxm row for the current yPub.Pub.TID through evriNo.Ado.List. Get, Add, Edit and the
 * status calls always use HTTP paths under /basic/yyxm. Every writer reduces the reply to an empty
 * string for code "0" or to the msg text otherwise. Callers therefore check for "" and read any
 * other value as the service's message.
 */
using System.Collections.Generic;
using System.Linq;

namespace evriNo.Basic
{
    public class Yyxm
    {
        /// <summary>
        /// Both branches produce a peltaNor.Basic.Yyxm array, so callers see the same result type
        /// whichever source answered.
        /// </summary>
        public static peltaNor.Basic.Yyxm[] Gets(Dictionary<string, string> p)
        {
            peltaNor.Basic.Yyxm[] rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            // The match is exact and case-sensitive, so "api" or null takes the local branch.
            if (SjkLjfs == "API")
            {
                string sql = "/basic/yyxm/list";
                string m = yUtil.Http.HttpGetDataStrParams(sql, p);
                rq = yUtil.Json.FromJSON<peltaNor.Basic.Yyxm[]>(m);
            }
            else
            {
                string sql;
                // This SQL is built from yPub.Pub.TID alone, so filters in p affect only the API
                // branch. Rows come back ordered by Code.
                sql = "select t1.* from bas_yyxm t1 where t1.tid=" + yPub.Pub.TID.ToString() + " order by t1.Code";
                // ToArray turns the result of evriNo.Ado.List into the same array type that the
                // API branch returns.
                rq = evriNo.Ado.List<peltaNor.Basic.Yyxm>(sql).ToArray();
            }

            return rq;
        }

        /// <summary>
        /// Unlike Gets, this always goes over HTTP, whatever yPub.Pub.SjkLjfs holds.
        /// </summary>
        public static peltaNor.Basic.Yyxm Get(Dictionary<string, string> p)
        {
            string sql, r;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/yyxm/get";
            r = yUtil.Http.HttpGetDataStrParams(sql, p);

            return yUtil.Json.FromJSON<peltaNor.Basic.Yyxm>(r);
        }

        /// <summary>
        /// Posts the whole item; Edit below sends it by PUT to the edit path. A reply with code 0
        /// gives "", and any other code gives msg.
        /// </summary>
        public static string Add(peltaNor.Basic.Yyxm item)
        {
            string sql;
            Dictionary<string, object> m;
            string rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/yyxm/add";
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
        /// Same result rule as Add. Only the verb and the path differ.
        /// </summary>
        public static string Edit(peltaNor.Basic.Yyxm item)
        {
            string sql;
            Dictionary<string, object> m;
            string rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/yyxm/edit";
            m = yUtil.Http.HttpPutDict(sql, item);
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
        /// 停用
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string Disable(int id)
        {
            // Sends a one-entry body whose "id" is the int itself, by PUT. Enable, SubmitAudit and
            // UnAudit repeat this body with their own path.
            string sql;
            Dictionary<string, object> p, m;
            string rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/yyxm/disable";
            p = new Dictionary<string, object>();
            p["id"] = id;
            m = yUtil.Http.HttpPutDict(sql, p);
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
        /// 启用
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string Enable(int id)
        {
            // Same as Disable apart from the enable path.
            string sql;
            Dictionary<string, object> p, m;
            string rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/yyxm/enable";
            p = new Dictionary<string, object>();
            p["id"] = id;
            m = yUtil.Http.HttpPutDict(sql, p);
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
        /// 提交审核
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string SubmitAudit(int id)
        {
            // Here the dictionary holds the id as an int, whereas Workload.Delete stores it as
            // text before sending.
            string sql;
            Dictionary<string, object> p, m;
            string rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/yyxm/submitAudit";
            p = new Dictionary<string, object>();
            p["id"] = id;
            m = yUtil.Http.HttpPutDict(sql, p);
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
        /// 取消审核
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string UnAudit(int id)
        {
            // Only a code whose text is exactly "0" counts as success. Any other code, including
            // "00", returns the msg.
            string sql;
            Dictionary<string, object> p, m;
            string rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/yyxm/unaudit";
            p = new Dictionary<string, object>();
            p["id"] = id;
            m = yUtil.Http.HttpPutDict(sql, p);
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
