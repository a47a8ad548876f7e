/*
 * Exposes supplier operations against HTTP paths under /basic/supplier in two styles. Untyped
 * calls return a DataTable, a key/value dictionary or the unprocessed reply. Typed calls
 * deserialize into, or post, peltaNor.Basic.Supplier objects. The typed Add and Edit and the
 * status calls (Disable, Enable, SubmitAudit, UnAudit) convert the reply into an empty string when
 * its code is "0" and into its msg text otherwise. The list and get paths are each shared by two
 * methods that differ only in the shape of the result. Every call is a single request with no
 * caching.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace evriNo.Basic
{
    /// <summary>
    /// 供应商
    /// </summary>
    public static class Supplier
    {

        /// <summary>
        /// Forwards p as query parameters to the group path and returns the table exactly as
        /// HttpGetTableParams builds it.
        /// </summary>
        public static DataTable Group(Dictionary<string,string> p)
        {
            string sql;
            DataTable tb;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/supplier/group";
            tb = yUtil.Http.HttpGetTableParams(sql, p);   // 返回DataTable

            return tb;
        }

        public static DataTable List(Dictionary<string,string> p)
        {
            string sql;
            DataTable tb;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/supplier/list";
            tb = yUtil.Http.HttpGetTableParams(sql, p);   // 返回DataTable

            return tb;
        }

        /// <summary>
        /// Reads the same get path as Get but leaves the reply as a key/value dictionary instead of
        /// mapping it onto peltaNor.Basic.Supplier.
        /// </summary>
        public static Dictionary<string, object> GetDct(Dictionary<string,string> p)
        {
            string sql;
            Dictionary<string, object> item;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/supplier/get";
            item = yUtil.Http.HttpGetDataDictParams(sql, p);

            return item;
        }
        public static peltaNor.Basic.Supplier Get(Dictionary<string,string> p)
        {
            string sql, r;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/supplier/get";
            r = yUtil.Http.HttpGetDataStrParams(sql, p);

            return yUtil.Json.FromJSON<peltaNor.Basic.Supplier>(r);
        }

        /// <summary>
        /// This overload returns the whole reply dictionary, so the caller must inspect "code" and
        /// "msg" itself. The typed Add further down performs that check and returns only a string.
        /// A Dictionary&lt;string, object&gt; argument selects this overload.
        /// </summary>
        public static Dictionary<string, object> Add(Dictionary<string, object> p)
        {
            string sql;
            Dictionary<string, object> response;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/supplier/add";
            response = yUtil.Http.HttpPostDict(sql, p);

            return response;
        }

        /// <summary>
        /// Like the dictionary Add, this overload hands back the raw reply without a code check,
        /// and it uses PUT instead of POST.
        /// </summary>
        public static Dictionary<string, object> Edit(Dictionary<string, object> p)
        {
            string sql;
            Dictionary<string, object> response;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/supplier/edit";
            response = yUtil.Http.HttpPutDict(sql, p);

            return response;
        }

        /// <summary>
        /// p is sent unchanged by PUT, and the raw reply is returned. Reading its code is left to
        /// the caller.
        /// </summary>
        public static Dictionary<string, object> UpdateFullName(Dictionary<string, object> p)
        {
            string sql;
            Dictionary<string, object> response;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/supplier/updateFullName";
            response = yUtil.Http.HttpPutDict(sql, p);

            return response;
        }

        /// <summary>
        /// The reply text is converted by Convert.ToInt32: "3" gives 3, a null reply gives 0, and
        /// text that is not an integer throws FormatException.
        /// </summary>
        public static int SubCount(string PID)
        {
            string sql, rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/supplier/subcount?PID=" + PID;
            rq = yUtil.Http.HttpGetStr(sql);

            return Convert.ToInt32(rq);
        }

        /// <summary>
        /// ID travels twice, once in the query string and once in the body under "ID". The bool
        /// comes straight from HttpDelete, with no code or msg handling here.
        /// </summary>
        public static bool Del(string ID)
        {
            string sql;
            Dictionary<string,object> p;
            bool r;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/supplier/del?ID=" + ID;
            p = new Dictionary<string, object>();
            p["ID"] = ID;
            r = yUtil.Http.HttpDelete(sql, p);

            return r;
        }

        /// <summary>
        /// Same list path as List, but the JSON is deserialized into typed objects instead of a
        /// DataTable.
        /// </summary>
        public static peltaNor.Basic.Supplier[] Gets(Dictionary<string, string> p)
        {
            string sql, m;
            peltaNor.Basic.Supplier[] rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/supplier/list";
            m = yUtil.Http.HttpGetDataStrParams(sql, p);
            rq = yUtil.Json.FromJSON<peltaNor.Basic.Supplier[]>(m);

            return rq;
        }

        /// <summary>
        /// The typed overload reduces the reply to a string. For example, a reply with code 0
        /// returns "", and a reply with code 1 and a msg returns that msg.
        /// </summary>
        public static string Add(peltaNor.Basic.Supplier item)
        {
            string sql;
            Dictionary<string, object> m;
            string rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/supplier/add";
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
        /// Uses PUT where the typed Add uses POST. The result rule is the same.
        /// </summary>
        public static string Edit(peltaNor.Basic.Supplier item)
        {
            string sql;
            Dictionary<string, object> m;
            string rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/supplier/edit";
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
            // Only the id is sent, boxed as an int under the lowercase key "id". Del, by contrast,
            // uses "ID".
            string sql;
            Dictionary<string, object> p, m;
            string rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/supplier/disable";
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
            // Identical to Disable except for the enable path.
            string sql;
            Dictionary<string, object> p, m;
            string rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/supplier/enable";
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
            // Same one-entry body and result rule as Disable, sent to the submitAudit path.
            string sql;
            Dictionary<string, object> p, m;
            string rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/supplier/submitAudit";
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
            // Same shape as SubmitAudit, sent to the unaudit path. Only a code whose text is
            // exactly "0" counts as success; "00" would return msg.
            string sql;
            Dictionary<string, object> p, m;
            string rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/supplier/unaudit";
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
