/*
 * Wraps the customer routes of an HTTP API behind static calls. The calls take parameter
 * dictionaries or entity objects and return tables, dictionaries, entities or status text. Each
 * method builds a route under /basic/customer and hands it, with its arguments, to Http; JSON text
 * replies are turned into entities through Json.FromJSON. Get alone branches on Pub.SjkLjfs: when
 * it equals "API" it calls the route, otherwise it builds a SQL query on bas_customer filtered by
 * Pub.TID and reads one row through Ado. The entity-based writes and the status changes share one
 * reply rule: a code of "0" gives an empty string, and anything else gives the reply's msg text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using yPub;
using yUtil;
using System.Text.RegularExpressions;
namespace evriNo.Basic
{
    /// <summary>  
    /// 客户接口
    /// </summary>    
    public static class Customer
    {
        /// <summary>
        /// 按分组查询数据，显示为树状形式
        /// </summary>
        /// <param name="p">传入参数键值对，键如ID</param>
        /// <returns>返回table</returns>
        public static DataTable Group(Dictionary<string, string> p)
        {
            string str, strT;
            string sjklj = Pub.SjkLjfs;
            strT = sjklj;
            str = "/basic/customer/group";
            // The p entries go with the request as query parameters and the reply comes back as a
            // DataTable; List below differs only in its route.
            return Http.HttpGetTableParams(str, p);
        }
        /// <summary>
        /// 返回数据列表
        /// </summary>
        /// <param name="p">传入参数键值对，键如ID</param>
        /// <returns>返回table</returns>
        public static DataTable List(Dictionary<string, string> p)
        {
            string str, strT;
            string sjklj = Pub.SjkLjfs;
            strT = sjklj;
            str = "/basic/customer/list";
            return Http.HttpGetTableParams(str, p);
        }
        /// <summary>
        /// 传入参数，返回字典，包含递归ID
        /// </summary>
        /// <param name="p">字典参数</param>
        /// <returns>返回字典，包含递归ID</returns>
        public static Dictionary<string, object> GetDct(Dictionary<string, string> p)
        {
            string str, strT;
            string sjklj = Pub.SjkLjfs;
            strT = sjklj;
            str = "/basic/customer/get";
            // Uses the same get route as the API path of Get, but the reply is handed back as a
            // dictionary instead of being turned into an entity.
            return Http.HttpGetDataDictParams(str, p);
        }
        /// <summary>  
        /// 添加
        /// </summary>
        /// <param name="p">传入</param>  
        /// <returns>编号</returns>
        public static Dictionary<string, object> Add(Dictionary<string, object> p)
        {
            string str, strT;
            string sjklj = Pub.SjkLjfs;
            strT = sjklj;
            str = "/basic/customer/add";
            // The reply dictionary is returned unchanged, so the caller reads code and msg itself,
            // unlike the Add overload that takes an entity and maps the reply to text.
            return Http.HttpPostDict(str, p);
        }
        /// <summary>  
        /// 修改
        /// </summary>  
        public static Dictionary<string, object> Edit(Dictionary<string, object> p)
        {
            string str, strT;
            string sjklj = Pub.SjkLjfs;
            strT = sjklj;
            str = "/basic/customer/edit";
            // Sent with PUT; like the dictionary Add, the reply is returned without any check of
            // its code.
            return Http.HttpPutDict(str, p);
        }
        /// <summary>  
        /// 修改，包含全称
        /// </summary>  
        public static Dictionary<string, object> UpdateFullName(Dictionary<string, object> p)
        {
            string str, strT;
            string sjklj = Pub.SjkLjfs;
            strT = sjklj;
            str = "/basic/customer/updateFullName";
            // Follows the same PUT pattern as the dictionary Edit, only on the updateFullName
            // route.
            return Http.HttpPutDict(str, p);
        }
        /// <summary>  
        /// 子项数量，由程序自动调用
        /// 如果没有子项返回0
        /// </summary>  
        public static int SubCount(string PID)
        {
            string str, strR, strT;         
            string sjklj = Pub.SjkLjfs;
            strT = sjklj;
            // PID is appended to the query string as it is, not passed through a parameter
            // dictionary.
            str = "/basic/customer/subcount?PID=" + PID;

            strR = Http.HttpGetStr(str);
            // Convert.ToInt32 turns the reply text into the count, e.g. "3" gives 3; a null reply
            // gives 0, and text that is not a whole number throws FormatException.
            return Convert.ToInt32(strR);
        }
        /// <summary>  
        /// 删除
        /// 字典参数：string ID
        /// </summary>  
        public static bool Del(string ID)
        {
            string str, strT;
            string sjklj = Pub.SjkLjfs;
            strT = sjklj;
            // ID is sent twice: in the query string here and under the "ID" key of the body
            // dictionary built below.
            str = "/basic/customer/del?ID=" + ID;
            Dictionary<string, object> p = new Dictionary<string, object>();
            p["ID"] = ID;
            // The bool comes straight from HttpDelete; no reply code is read here.
            return Http.HttpDelete(str, p);
        }
        /// <summary>
        /// 返回实体
        /// 参数可为生成的参数类
        /// </summary>
        /// <param name="p">实体，代码顺序同API字段顺序</param>
        public static peltaNor.Basic.Customer[] Gets(Dictionary<string, string> p)
        {
            var str = "";
            string strT;
            string sjklj = Pub.SjkLjfs;
            strT = sjklj;
            str = "/basic/customer/list";
            // Uses the same list route as List, but takes the reply as JSON text and turns it into
            // an array of entities instead of a table.
            string strR = Http.HttpGetDataStrParams(str, p);
            return Json.FromJSON<peltaNor.Basic.Customer[]>(strR);
        }
        /// <summary>
        /// 获取一条记录
        /// </summary>
        /// <returns></returns>
        public static peltaNor.Basic.Customer Get(Dictionary<string, string> p)
        {
            // Only the exact, case-sensitive value "API" takes the HTTP path; any other value,
            // null included, reads the local database.
            if (Pub.SjkLjfs == "API")
            {
                string str = "/basic/customer/get";
                var strR = Http.HttpGetDataStrParams(str, p);
                return Json.FromJSON<peltaNor.Basic.Customer>(strR);
            }
            else
            {
                // Every query is limited to the current Pub.TID, and the optional filters below
                // are appended with AND.
                string strSql = "select * from bas_customer where tid=" + Pub.TID;
                // Only the Detail, ID and Code keys add conditions, each only when present, and
                // other keys in p are ignored. Single quotes are doubled so the value stays inside
                // its literal, e.g. a'b becomes 'a''b', and a null value is matched as an empty
                // string.
                if (p.ContainsKey("Detail")) {
                    strSql += " and Detail='" + (p["Detail"] ?? "").Replace("'", "''") + "'";
                }
                if (p.ContainsKey("ID")) {
                    strSql += " and ID='" + (p["ID"] ?? "").Replace("'", "''") + "'";
                }
                if (p.ContainsKey("Code")) {
                    strSql += " and Code='" + (p["Code"] ?? "").Replace("'", "''") + "'";
                }
                // When none of the three keys is present, the query filters on tid alone, and
                // Ado.Item is given every customer row of that tid.
                peltaNor.Basic.Customer item = Ado.Item<peltaNor.Basic.Customer>(strSql);
                return item;
            }
        }
        /// <summary>
        /// 添加一条记录
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string Add(peltaNor.Basic.Customer item)
        {
            string str, strT;
            string sjklj = Pub.SjkLjfs;
            strT = sjklj;
            str = "/basic/customer/add";
            // The entity itself is posted as the body, and the reply's code decides the result.
            Dictionary<string, object> dct = Http.HttpPostDict(str, item);
            // A reply without a "code" key throws KeyNotFoundException from the dictionary
            // indexer, and a null code value throws NullReferenceException.
            if (dct["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                // For any code other than "0", the server's msg text is handed back for the caller
                // to show or check.
                return dct["msg"].ToString();
            }
        }
        /// <summary>
        /// 修改一条记录
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string Edit(peltaNor.Basic.Customer item)
        {
            string str, strT;
            string sjklj = Pub.SjkLjfs;
            strT = sjklj;
            str = "/basic/customer/edit";
            // Uses PUT with the entity as body, with the same code and msg rule as Add.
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
            str = "/basic/customer/disable";
            Dictionary<string, object> p = new Dictionary<string, object>();
            // The key is lowercase "id" here, while Del uses "ID"; each route receives exactly the
            // key written.
            p["id"] = id;
            // Disable, Enable, SubmitAudit and UnAudit differ only in route. Each PUTs a one-entry
            // body, e.g. Disable(4) puts {"id": 4} to /basic/customer/disable, and maps code "0"
            // to an empty string.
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
            str = "/basic/customer/enable";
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
        /// 提交审核
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string SubmitAudit(int id)
        {
            string str, strT;
            string sjklj = Pub.SjkLjfs;
            strT = sjklj;
            str = "/basic/customer/submitAudit";
            Dictionary<string, object> p = new Dictionary<string, object>();
            p["id"] = id;
            // The state change is chosen by the route alone; apart from the id, no state is sent
            // from the client.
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
            str = "/basic/customer/unaudit";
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
