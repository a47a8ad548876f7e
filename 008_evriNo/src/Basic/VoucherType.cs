/*
 * Handles voucher type records through two data sources. Gets and the write calls (Add, Edit,
 * Disable, Enable, SubmitAudit, UnAudit, Default) go to HTTP paths under /basic/vouchertype. Get
 * and GetDefault instead query the bas_voucher_type table directly through yPub.Pub.Lite,
 * restricted to rows whose tid equals yPub.Pub.TID. The SQL readers build their statements by
 * concatenation, pass caller input through SqlNum and SqlStr, and map one returned row onto a
 * peltaNor.Basic.VoucherType with yUtil.yDataTable.ToObject. Write calls return an empty string
 * when the reply's code is "0" and the reply's msg otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace evriNo.Basic
{
    /// <summary>
    /// 凭证类别
    /// </summary>
    public static class VoucherType
    {
        /// <summary>
        /// Reads over HTTP, while Get and GetDefault below read the local table. The two may
        /// therefore answer from different sources.
        /// </summary>
        public static peltaNor.Basic.VoucherType[] Gets(Dictionary<string, string> p)
        {
            string sql, m;
            peltaNor.Basic.VoucherType[] rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/vouchertype/list";
            m = yUtil.Http.HttpGetDataStrParams(sql, p);
            rq = yUtil.Json.FromJSON<peltaNor.Basic.VoucherType[]>(m);

            return rq;
        }

        /// <summary>
        /// Both filters are optional and joined with AND. With p empty, every row for the current
        /// yPub.Pub.TID is fetched and only the first becomes the result. For example, p with ID
        /// "5" and Name "A'B" adds "and ID=5 and Name='A''B'". A non-numeric ID becomes ID=NULL,
        /// which matches no row in SQL, so null is returned.
        /// </summary>
        public static peltaNor.Basic.VoucherType Get(Dictionary<string, string> p)
        {
            string sql = "select * from bas_voucher_type where tid=" + yPub.Pub.TID.ToString();
            if (p.ContainsKey("ID"))
            {
                sql += " and ID=" + SqlNum(p["ID"]);
            }
            if (p.ContainsKey("Name"))
            {
                sql += " and Name='" + SqlStr(p["Name"]) + "'";
            }
            DataTable tb = yPub.Pub.Lite.GetDataTable(sql);
            // A null table and an empty table both yield null, so callers get a single not-found
            // signal.
            if (tb == null || tb.Rows.Count == 0) return null;
            // new X().GetType() is the same Type as typeof(X). It tells ToObject which type to
            // create from the first row.
            Type t = new peltaNor.Basic.VoucherType().GetType();
            peltaNor.Basic.VoucherType rq = (peltaNor.Basic.VoucherType)yUtil.yDataTable.ToObject(tb.Rows[0], t);
            return rq;
        }
        /// <summary>
        /// Reads one row flagged fdefault=1 and returns null when there is none. The query has no
        /// ORDER BY, so when several rows carry the flag, this code does not fix which one is
        /// returned.
        /// </summary>
        public static peltaNor.Basic.VoucherType GetDefault()
        {
            // Scoped to the current TID, like Get.
            string sql = "select * from bas_voucher_type where tid=" + yPub.Pub.TID.ToString() + " and fdefault=1";
            DataRow dr = yPub.Pub.Lite.GetDataRow(sql);
            if (dr == null) return null;
            Type t = new peltaNor.Basic.VoucherType().GetType();
            peltaNor.Basic.VoucherType rq = (peltaNor.Basic.VoucherType)yUtil.yDataTable.ToObject(dr, t);
            return rq;
        }
        /// <summary>
        /// Posts the whole item. Edit below sends it by PUT, and both return "" on code "0".
        /// </summary>
        public static string Add(peltaNor.Basic.VoucherType item)
        {
            string sql;
            Dictionary<string, object> m;
            string rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/vouchertype/add";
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

        public static string Edit(peltaNor.Basic.VoucherType item)
        {
            string sql;
            Dictionary<string, object> m;
            string rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/vouchertype/edit";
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
            // Sends a one-entry body whose "id" is the boxed int. Enable, SubmitAudit, UnAudit and
            // Default below repeat this body with their own path.
            string sql;
            Dictionary<string, object> p, m;
            string rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/vouchertype/disable";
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
            sql = "/basic/vouchertype/enable";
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
            // Same body and result rule, sent to the submitAudit path.
            string sql;
            Dictionary<string, object> p, m;
            string rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/vouchertype/submitAudit";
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
            // Same body and result rule, sent to the unaudit path.
            string sql;
            Dictionary<string, object> p, m;
            string rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/vouchertype/unaudit";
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
        /// Sends the id by PUT to the default path. The reply is reduced by the same empty-or-msg
        /// rule.
        /// </summary>
        public static string Default(int id)
        {
            string sql;
            Dictionary<string, object> p, m;
            string rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/vouchertype/default";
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
        /// Doubles each single quote so the value stays inside one quoted SQL literal: A'B becomes
        /// A''B. Null becomes "", so a null Name filter yields Name=''.
        /// </summary>
        private static string SqlStr(string v)
        {
            return v == null ? "" : v.Replace("'", "''");
        }

        /// <summary>
        /// Only text that long.TryParse accepts reaches the SQL, and it is re-rendered: "007"
        /// becomes 7, " 12 " becomes 12, and "-3" stays -3. "12a", "", null and values beyond
        /// long's range all become NULL.
        /// </summary>
        private static string SqlNum(string v)
        {
            long n;
            return long.TryParse(v, out n) ? n.ToString() : "NULL";
        }
    }
}
