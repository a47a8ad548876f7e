/*
 * Gives static access to department records, mostly through the /basic/department HTTP routes.
 * List alone branches on Pub.SjkLjfs: with "API" it asks the list route, otherwise it runs a SQL
 * query through Pub.Lite for all rows of Pub.TID sorted by Code. Gets and Get always use HTTP and
 * turn the JSON reply text into entities with Json.FromJSON. Add, Edit and the four status calls
 * share one reply rule: code "0" returns an empty string, and any other code returns the msg text.
 */
using System.Collections.Generic;
using System.Data;
using yPub;
using yUtil;
namespace evriNo.Basic
{
    /// <summary>  
    /// 部门接口
    /// </summary>  
    public static class Department
    {
        /// <summary>
        /// 返回数据列表
        /// </summary>
        /// <param name="p">传入参数键值对，键如ID</param>
        /// <returns>返回table</returns>
        public static DataTable List(Dictionary<string, string> p)
        {
            // This is an exact, case-sensitive match on "API"; any other value, null included,
            // falls through to the local query.
            if (Pub.SjkLjfs == "API")
            {
                // Like Gets, the whole list is asked for and the p argument is sent as query
                // parameters.
                var dt = Http.HttpGetTableParams("/basic/department/list", p);
                return dt;
            }
            else
            {
                // p is not read on this path, so any filters passed by the caller apply only when
                // the API path is taken; rows come back sorted by Code.
                var strSql = "select * from bas_department where tid=" + Pub.TID +" order by Code";
                var dt = Pub.Lite.GetDataTable(strSql);
                return dt;
            }
        }
        /// <summary>
        /// 返回实体
        /// 参数可为生成的参数类
        /// </summary>
        /// <param name="p">实体，代码顺序同API字段顺序</param>
        public static peltaNor.Basic.Department[] Gets(Dictionary<string, string> p)
        {
            var str = "";
            string strT;
            string sjklj = Pub.SjkLjfs;
            strT = sjklj;
            str = "/basic/department/list";
            // This uses the same list route as List, and both apply p on the API path.
            string strR = Http.HttpGetDataStrParams(str, p);
            return Json.FromJSON<peltaNor.Basic.Department[]>(strR);
        }
        /// <summary>
        /// 获取一条记录
        /// </summary>
        /// <returns></returns>
        public static peltaNor.Basic.Department Get(Dictionary<string, string> p)
        {
            string str, strR, strT;
            string sjklj = Pub.SjkLjfs;
            strT = sjklj;
            str = "/basic/department/get";
            // Get always goes to the API whatever the mode, unlike List, and the p entries are
            // sent as query parameters.
            strR = Http.HttpGetDataStrParams(str, p);
            return Json.FromJSON<peltaNor.Basic.Department>(strR);
        }
        /// <summary>
        /// 添加一条记录
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string Add(peltaNor.Basic.Department item)
        {
            string str, strT;
            string sjklj = Pub.SjkLjfs;
            strT = sjklj;
            str = "/basic/department/add";
            // The reply dictionary must hold a "code" key, or the indexer below throws
            // KeyNotFoundException; "0" gives an empty string, and other codes give msg.
            Dictionary<string, object> dct = Http.HttpPostDict(str, item);
            if (dct["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return dct["msg"].ToString();
            }
        }
        /// <summary>
        /// 修改一条记录
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string Edit(peltaNor.Basic.Department item)
        {
            string str, strT;
            string sjklj = Pub.SjkLjfs;
            strT = sjklj;
            str = "/basic/department/edit";
            // Uses the same reply handling as Add, with PUT on the edit route.
            Dictionary<string, object> dct = Http.HttpPutDict(str, item);
            if (dct["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return dct["msg"].ToString();
            }
        }
        /// <summary>
        /// 禁用
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string Disable(int id)
        {
            string str, strT;
            string sjklj = Pub.SjkLjfs;
            strT = sjklj;
            str = "/basic/department/disable";
            Dictionary<string, object> p = new Dictionary<string, object>();
            // The one-entry body is all the status routes receive, e.g. Disable(7) puts {"id": 7}
            // to /basic/department/disable.
            p["id"] = id;
            Dictionary<string, object> dct = Http.HttpPutDict(str, p);
            if (dct["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return dct["msg"].ToString();
            }
        }
        /// <summary>
        /// 启用
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string Enable(int id)
        {
            string str, strT;
            string sjklj = Pub.SjkLjfs;
            strT = sjklj;
            str = "/basic/department/enable";
            Dictionary<string, object> p = new Dictionary<string, object>();
            p["id"] = id;
            // Enable, SubmitAudit and UnAudit repeat Disable step for step, with only the route
            // changed.
            Dictionary<string, object> dct = Http.HttpPutDict(str, p);
            if (dct["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return dct["msg"].ToString();
            }
        }
        /// <summary>
        /// 提交审核
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string SubmitAudit(int id)
        {
            string str, strT;
            string sjklj = Pub.SjkLjfs;
            strT = sjklj;
            str = "/basic/department/submitAudit";
            Dictionary<string, object> p = new Dictionary<string, object>();
            p["id"] = id;
            Dictionary<string, object> dct = Http.HttpPutDict(str, p);
            if (dct["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return dct["msg"].ToString();
            }
        }
        /// <summary>
        /// 反审
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string UnAudit(int id)
        {
            string str, strT;
            string sjklj = Pub.SjkLjfs;
            strT = sjklj;
            str = "/basic/department/unaudit";
            Dictionary<string, object> p = new Dictionary<string, object>();
            p["id"] = id;
            Dictionary<string, object> dct = Http.HttpPutDict(str, p);
            if (dct["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return dct["msg"].ToString();
            }
        }
    }
}
