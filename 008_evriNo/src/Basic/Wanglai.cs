/*
 * Manages wanglai records. Most calls are thin HTTP wrappers around paths under /basic/wanglai.
 * Readers return a DataTable or deserialize JSON into peltaNor.Basic.Wanglai. Writers turn the
 * reply into an empty string for code "0" or into the msg text otherwise. List is the exception:
 * when yPub.Pub.SjkLjfs equals "API" it uses the HTTP list path, and for any other value it builds
 * SQL against bas_wanglai through yPub.Pub.Lite, escaping input with SqlStr and SqlNum. Both
 * branches take the same parameter dictionary, but only the local branch interprets its keys here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace evriNo.Basic
{
    /// <summary>
    /// 往来对象（供应商、银行账户、个人）
    /// </summary>
    public class Wanglai
    {
        /// <summary>
        /// 获取往来对象
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static DataTable Group(Dictionary<string,string> p)
        {
            // Forwards p to the group path and returns the table exactly as HttpGetTableParams
            // builds it.
            string sql;
            DataTable tb;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/wanglai/group";
            tb = yUtil.Http.HttpGetTableParams(sql, p);   // 返回DataTable

            return tb;
        }

        /// <summary>
        /// 获取往来对象
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static DataTable List(Dictionary<string,string> p)
        {
            DataTable tb;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            // The comparison with "API" is exact and case-sensitive, so "api" or a null value
            // takes the local branch.
            if (SjkLjfs == "API")
            {
                string sql = "/basic/wanglai/list";
                tb = yUtil.Http.HttpGetTableParams(sql, p);   // 返回DataTable
            }
            else
            {
                // The base query keeps only rows of the current yPub.Pub.TID whose Detail is 1.
                // Each optional filter below is appended with AND, in this order.
                string sql = "select t1.* from bas_wanglai t1 where t1.tid=" + yPub.Pub.TID.ToString() + " and t1.Detail=1";  
                if (p.ContainsKey("PID"))
                {
                    // A non-numeric PID becomes PID=NULL, which matches no row in SQL. The result
                    // is then empty rather than unfiltered.
                    sql += " and t1.PID=" + SqlNum(p["PID"]);
                }
                if (p.ContainsKey("Code_start"))
                {
                    // Prefix match: Code_start "10" gives Code like '10%', which matches 10, 101
                    // and 1002 but not 210.
                    sql += " and t1.Code like '" + SqlStr(p["Code_start"]) + "%'";
                }
                if (p.ContainsKey("where"))
                {
                    // Substring search over Code or Name. The parentheses keep the OR from
                    // escaping the tid and Detail conditions. For example, where "ab" adds "and
                    // (t1.Code like '%ab%' or t1.Name like '%ab%')".
                    sql += " and (t1.Code like '%" + SqlStr(p["where"]) + "%' or t1.Name like '%" + SqlStr(p["where"]) + "%')";
                }
                sql += " order by t1.Code";
                tb = yPub.Pub.Lite.GetDataTable(sql);
            }

            return tb;
        }
        

        /// <summary>
        /// 获取往来对象
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static peltaNor.Basic.Wanglai Get(Dictionary<string,string> p)
        {
            // Always goes over HTTP, whatever yPub.Pub.SjkLjfs holds; only List switches source.
            string sql, r;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/wanglai/get";
            r = yUtil.Http.HttpGetDataStrParams(sql, p);

            return yUtil.Json.FromJSON<peltaNor.Basic.Wanglai>(r);
        }

        /// <summary>
        /// The conditional expression applies the same empty-or-msg rule that the other writers
        /// spell out with if/else.
        /// </summary>
        public static string Add(peltaNor.Basic.Wanglai p)
        {
            string sql;
            Dictionary<string, object> m;
            string rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/wanglai/add";
            m = yUtil.Http.HttpPostDict(sql, p);
            rq = m["code"].ToString() == "0" ? "" : m["msg"].ToString();

            return rq;
        }

        /// <summary>
        /// Sends the whole object by PUT; Add posts it instead. The result rule is the same.
        /// </summary>
        public static string Edit(peltaNor.Basic.Wanglai p)
        {
            string sql;
            Dictionary<string, object> m;
            string rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/wanglai/edit";
            m = yUtil.Http.HttpPutDict(sql, p);
            rq = m["code"].ToString() == "0" ? "" : m["msg"].ToString();

            return rq;
        }
        
        /// <summary>
        /// Unlike Supplier.UpdateFullName, which returns the raw reply, this version checks the
        /// code and returns a string.
        /// </summary>
        public static string UpdateFullName(Dictionary<string,object> p)
        {
            string sql;
            Dictionary<string, object> m;
            string rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/wanglai/updateFullName";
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
        /// 获取下级对方个数
        /// </summary>
        /// <param name="PID"></param>
        /// <returns></returns>
        public static int SubCount(string PID)
        {
            // PID is appended to the path as given, and Convert.ToInt32 turns the reply into the
            // count. "0" gives 0, a null reply also gives 0, and non-integer text throws
            // FormatException.
            string sql, rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/wanglai/subcount?PID=" + PID;
            rq = yUtil.Http.HttpGetStr(sql);

            return Convert.ToInt32(rq);
        }

        /// <summary>
        /// ID is sent both in the query string and in the body under "ID". The bool is returned
        /// exactly as HttpDelete gives it.
        /// </summary>
        public static bool Del(string ID)
        {
            string sql;
            Dictionary<string,object> p;
            bool r;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/wanglai/del?ID=" + ID;
            p = new Dictionary<string, object>();
            p["ID"] = ID;
            r = yUtil.Http.HttpDelete(sql, p);

            return r;
        }

        /// <summary>
        /// 停用
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string Disable(int id)
        {
            // Only the id, boxed as an int under "id", is sent by PUT. Enable, SubmitAudit and
            // UnAudit below differ from this body only in their path.
            string sql;
            Dictionary<string, object> p, m;
            string rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/wanglai/disable";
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
            string sql;
            Dictionary<string, object> p, m;
            string rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/wanglai/enable";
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
            string sql;
            Dictionary<string, object> p, m;
            string rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/wanglai/submitAudit";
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
            string sql;
            Dictionary<string, object> p, m;
            string rq;

            string SjkLjfs = yPub.Pub.SjkLjfs;
            sql = "/basic/wanglai/unaudit";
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
        /// Doubles single quotes so a value such as A'B stays one literal, 'A''B'. Null becomes "".
        /// Inside the where filter that produces LIKE '%%', which matches every non-null value.
        /// </summary>
        private static string SqlStr(string v)
        {
            return v == null ? "" : v.Replace("'", "''");
        }

        /// <summary>
        /// Re-renders parsed text, so "+5" and " 5" both become 5. Text that long.TryParse rejects,
        /// including null, becomes the bare word NULL.
        /// </summary>
        private static string SqlNum(string v)
        {
            long n;
            return long.TryParse(v, out n) ? n.ToString() : "NULL";
        }
    }
}
