/*
 * Gives static access to fee type records over the /basic/fee HTTP routes. Gets alone can also
 * read the local database. When Pub.SjkLjfs is "API" it asks the list route with p; otherwise it
 * loads all bas_fee rows of Pub.TID, sorted by Code, through Ado.List. Get, Add, Edit and the
 * status calls always use HTTP. The writes map reply code "0" to an empty string and any other
 * code to msg.
 */
using System.Collections.Generic;
using yPub;
using yUtil;
namespace evriNo.Basic
{
    /// <summary>  
    /// 费用类型接口
    /// </summary>  
    public class Fee
    {
        /// <summary>
        /// 返回实体
        /// 参数可为生成的参数类
        /// </summary>
        /// <param name="p">实体，代码顺序同API字段顺序</param>
        public static peltaNor.Basic.Fee[] Gets(Dictionary<string, string> p)
        {
            // This is an exact, case-sensitive match; null or any other text takes the SQL branch.
            if (Pub.SjkLjfs == "API")
            {
                var str = "/basic/fee/list";
                var strR = Http.HttpGetDataStrParams(str, p);
                var f = Json.FromJSON<peltaNor.Basic.Fee[]>(strR);
                return f;
            }
            else
            {
                // p is not used here, so the SQL branch returns every fee row of the tid whatever
                // filters were passed.
                string str = "select t1.* from bas_fee t1 where t1.tid=" + Pub.TID + " order by t1.Code";
                // ToArray converts the Ado.List result, so both branches return the same array
                // type.
                var f = Ado.List<peltaNor.Basic.Fee>(str).ToArray();
                return f;
            }
        }
        /// <summary>
        /// 获取一条记录
        /// </summary>
        /// <returns></returns>
        public static peltaNor.Basic.Fee Get(Dictionary<string, string> p)
        {
            string str, strR, strT;
            string sjklj = Pub.SjkLjfs;
            strT = sjklj;
            str = "/basic/fee/get";
            // Get always uses HTTP, even when Gets would read the database, and p is sent as query
            // parameters.
            strR = Http.HttpGetDataStrParams(str, p);
            return Json.FromJSON<peltaNor.Basic.Fee>(strR);
        }
        /// <summary>
        /// 添加一条记录
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string Add(peltaNor.Basic.Fee item)
        {
            string str, strT;
            string sjklj = Pub.SjkLjfs;
            strT = sjklj;
            str = "/basic/fee/add";
            // Code "0" gives an empty string and other codes give msg; a reply without a "code"
            // key throws KeyNotFoundException.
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
        public static string Edit(peltaNor.Basic.Fee item)
        {
            string str, strT;
            string sjklj = Pub.SjkLjfs;
            strT = sjklj;
            str = "/basic/fee/edit";
            // Uses PUT with the entity as body, under the same reply rule as Add.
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
            str = "/basic/fee/disable";
            Dictionary<string, object> p = new Dictionary<string, object>();
            // The body is the single entry {"id": id}, e.g. Disable(3) puts {"id": 3} to
            // /basic/fee/disable.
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
            str = "/basic/fee/enable";
            Dictionary<string, object> p = new Dictionary<string, object>();
            p["id"] = id;
            // Enable, SubmitAudit and UnAudit repeat Disable, changing only the route.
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
            str = "/basic/fee/submitAudit";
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
            str = "/basic/fee/unaudit";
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
