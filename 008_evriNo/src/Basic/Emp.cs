/*
 * Provides static calls for employee records over the /basic/emp HTTP routes, with no local
 * database path. Group and List return a DataTable. Get returns an entity and GetDct a dictionary;
 * both use the get route and differ only in how the reply is handed back. Add, Edit and the status
 * calls turn the reply's code into an empty string or its msg, while UpdateFullName returns the
 * raw reply. SubCount and Del place their argument straight into the query string.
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
    /// 员工接口
    /// </summary>    
    public class Emp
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
            str = "/basic/emp/group";
            // Group and List both send p as query parameters and differ only in route.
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
            str = "/basic/emp/list";
            return Http.HttpGetTableParams(str, p);
        }
        /// <summary>
        /// 返回实体
        /// 参数可为生成的参数类
        /// </summary>
        /// <param name="p">实体，代码顺序同API字段顺序</param>
        public static peltaNor.Basic.Emp Get(Dictionary<string, string> p)
        {
            string str, strR, strT;
            string sjklj = Pub.SjkLjfs;
            strT = sjklj;
            str = "/basic/emp/get";
            // The reply is JSON text, which Json.FromJSON turns into a single Emp entity.
            strR = Http.HttpGetDataStrParams(str, p);
            return Json.FromJSON<peltaNor.Basic.Emp>(strR);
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
            str = "/basic/emp/get";
            // Uses the same route as Get, but keeps the reply as a dictionary so callers can read
            // its fields by key.
            return Http.HttpGetDataDictParams(str, p);
        }
        /// <summary>  
        /// 添加一条记录
        /// </summary>
        /// <param name="item">传入</param>  
        /// <returns>编号</returns>
        public static string Add(peltaNor.Basic.Emp item)
        {
            string str, strT;
            string sjklj = Pub.SjkLjfs;
            strT = sjklj;
            str = "/basic/emp/add";
            // Posts the entity as body; code "0" maps to an empty string, and anything else maps
            // to msg. A reply without "code" throws KeyNotFoundException.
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
        /// 修改
        /// </summary>  
        public static string Edit(peltaNor.Basic.Emp item)
        {
            string str, strT;
            string sjklj = Pub.SjkLjfs;
            strT = sjklj;
            str = "/basic/emp/edit";
            // Uses PUT with the same reply rule as Add.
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
        /// 修改，包含全称
        /// </summary>  
        public static Dictionary<string, object> UpdateFullName(Dictionary<string, object> p)
        {
            string str, strT;
            string sjklj = Pub.SjkLjfs;
            strT = sjklj;
            str = "/basic/emp/updateFullName";
            Dictionary<string, object> dct = Http.HttpPutDict(str, p);
            // Unlike Edit, the reply dictionary is handed back as is, which leaves the code check
            // to the caller.
            return dct;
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
            // PID is concatenated into the query string as given.
            str = "/basic/emp/subcount?PID=" + PID;
            strR = Http.HttpGetStr(str);
            // The reply text must be a whole number: "0" means no children, a null reply gives 0,
            // and other text throws FormatException.
            return Convert.ToInt32(strR);
        }
        /// <summary>  
        /// 删除
        /// </summary>  
        public static bool Del(string ID)
        {
            string str, strT;
            string sjklj = Pub.SjkLjfs;
            strT = sjklj;
            // The id travels both in the query string and as "ID" in the body passed to
            // HttpDelete, whose bool is returned unchanged.
            str = "/basic/emp/del?ID="+ ID;
            Dictionary<string, object> p = new Dictionary<string, object>();
            p["ID"] = ID;
            return Http.HttpDelete(str, p);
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
            str = "/basic/emp/disable";
            Dictionary<string, object> p = new Dictionary<string, object>();
            // Lowercase "id" is the only body entry, e.g. Disable(5) puts {"id": 5} to
            // /basic/emp/disable.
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
            str = "/basic/emp/enable";
            Dictionary<string, object> p = new Dictionary<string, object>();
            p["id"] = id;
            // Enable, SubmitAudit and UnAudit follow Disable step for step, changing only the
            // route.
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
            str = "/basic/emp/submitAudit";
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
            str = "/basic/emp/unaudit";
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
