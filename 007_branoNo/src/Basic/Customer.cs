/*
 * Manages customer records in two ways. Some methods build SQL against bas_customer through
 * Pub.Lite and evriNo.Ado, scoped by Pub.TID where the query includes it. Others forward a
 * parameter dictionary to /basic/customer/... HTTP endpoints through yUtil.Http. Methods that
 * change data locally, plus the status endpoints, return an empty string on success and a message
 * otherwise. Add and Edit for a Customer object stamp the creator, updater and timestamps and set
 * FStatus to 1. Delete refuses rows with FStatus 100 or rows that ItemUse.CheckUse reports; Import
 * checks every row before it inserts any.
 */
using System;
using System.Collections.Generic;
using System.Data;

using peltaNor;
using peltaNor.Basic;
using yPub;
using yUtil;

namespace branoNo.Basic
{
    public static class Customer
    {
        /// <summary>
        /// The checks run in a fixed order: audited status first, then usage, then the delete
        /// itself. The first one that fails returns its message, and an empty string means the row
        /// was removed.
        /// </summary>
        public static string Delete(int id)
        {
            var szsql = "";
            // The row is read within the current TID, so the status check sees the stored value
            // rather than anything the caller holds.
            peltaNor.Basic.Customer item = evriNo.Ado.Item<peltaNor.Basic.Customer>("select * from bas_customer where TID=" + Pub.TID.ToString() + " and ID=" + id);
            if (item.FStatus == 100) return "已经审核不能删除";
            // The last argument, 1, goes to ItemUse.CheckUse as it stands. Any non-empty text it
            // returns becomes the refusal message, and the delete is not attempted.
            var sz1 = ItemUse.CheckUse("bas_customer", "ID", Pub.TID, id, 1); if (sz1 != "") return sz1;
            szsql = "delete from bas_customer where TID=" + Pub.TID.ToString() + " and ID = " + id.ToString();
            // The returned count is the number of deleted rows; 0 means no row matched both TID
            // and ID, and that case is reported as a failure.
            var iRow = Pub.Lite.Update(szsql);
            if (iRow < 1) return "删除失败";
            return "";
        }
        /// <summary>
        /// 获得客户分类
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static DataTable Group(Dictionary<string, string> p)
        {
            // The dictionary p is sent unchanged as request parameters, and the table that
            // yUtil.Http builds from the response is returned directly.
            var FApiUrl = "";
            var sjk = Pub.SjkLjfs;
            FApiUrl = "/basic/customer/group";
            return yUtil.Http.HttpGetTableParams(FApiUrl, p);
        }
        /// <summary>
        /// 获得客户样本
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static DataTable List(Dictionary<string, string> p)
        {
            // Reads customers of the current TID only.
            var szsql = "select * from bas_customer where TID=" + Pub.TID.ToString();
            // An empty or absent "where" key returns every customer of the current TID.
            if (p.ContainsKey("where") && p["where"] != "")
            {
                // Single quotes are doubled so the search text stays inside the SQL literal. For
                // example, where=ab adds "and (Code like '%ab%' or Name like '%ab%')", and O'K
                // becomes O''K.
                var szwhere = p["where"].Replace("'", "''");
                szsql += " and (Code like '%" + szwhere + "%' or Name like '%" + szwhere + "%')";
            }
            var tb = Pub.Lite.GetDataTable(szsql);
            // The table goes through StatusEnum.TableSetStatusName, and the table it returns
            // replaces tb.
            tb = StatusEnum.TableSetStatusName(tb);
            return tb;


        }
        public static Dictionary<string, object> GetDct(Dictionary<string, string> p)
        {
            // Sends p as query parameters to the get endpoint and returns the reply as a
            // dictionary, with no local database access.
            var FApiUrl = "";
            var sjk = Pub.SjkLjfs;
            FApiUrl = "/basic/customer/get";
            return yUtil.Http.HttpGetDataDictParams(FApiUrl, p);
        }
        /// <summary>
        /// 新增客户
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static Dictionary<string, object> Add(Dictionary<string, object> p)
        {
            // Posts the whole dictionary and returns the reply as it comes. Unlike Add(Customer),
            // nothing is stamped here, so any audit fields must already be in p.
            var FApiUrl = "";
            var sjk = Pub.SjkLjfs;
            FApiUrl = "/basic/customer/add";
            return yUtil.Http.HttpPostDict(FApiUrl, p);
        }
        public static Dictionary<string, object> Edit(Dictionary<string, object> p)
        {
            // The same as the dictionary Add, except it issues a PUT to the edit endpoint.
            var FApiUrl = "";
            var sjk = Pub.SjkLjfs;
            FApiUrl = "/basic/customer/edit";
            return yUtil.Http.HttpPutDict(FApiUrl, p);
        }
        /// <summary>
        /// 修改简写+全称
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static Dictionary<string, object> UpdateFullName(Dictionary<string, object> p)
        {
            // Sends p by PUT to the updateFullName endpoint and returns the reply dictionary
            // unchanged.
            var FApiUrl = "";
            var sjk = Pub.SjkLjfs;
            FApiUrl = "/basic/customer/updateFullName";
            return yUtil.Http.HttpPutDict(FApiUrl, p);
        }
        /// <summary>
        /// 获得子节点数量
        /// </summary>
        /// <param name="PID"></param>
        /// <returns></returns>
        public static int SubCount(string PID)
        {
            // PID is appended to the query string as given. The response body must be an integer
            // as text: Convert.ToInt32 throws on other text and gives 0 for null.
            var FApiUrl = "";
            var szall = "";
            var sjk = Pub.SjkLjfs;
            FApiUrl = "/basic/customer/subcount?PID=" + PID;
            szall = yUtil.Http.HttpGetStr(FApiUrl);
            return Convert.ToInt32(szall);
        }
        public static bool Del(string ID)
        {

            // ID is sent both in the query string and in the body dictionary. The bool result
            // comes straight from yUtil.Http.HttpDelete.
            var FApiUrl = "";
            var p = new Dictionary<string, object>();
            var sjk = Pub.SjkLjfs;
            FApiUrl = "/basic/customer/del?ID=" + ID;
            p["ID"] = ID;
            return yUtil.Http.HttpDelete(FApiUrl, p);
        }
        /// <summary>
        /// 获得客户列表
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static peltaNor.Basic.Customer[] Gets(Dictionary<string, string> p)
        {
            // The response text is parsed as a JSON array of Customer, and that array is returned.
            var FApiUrl = "";
            var szall = "";
            var sjk = Pub.SjkLjfs;
            FApiUrl = "/basic/customer/list";
            szall = yUtil.Http.HttpGetDataStrParams(FApiUrl, p);
            var item = yUtil.Json.FromJSON<peltaNor.Basic.Customer[]>(szall);
            return item;
        }

        /// <summary>
        /// 获得一个客户
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static peltaNor.Basic.Customer Get(Dictionary<string, string> p)
        {
            // Each key present in p narrows the query. For example, ID "5" with Code "A'1" adds
            // "and ID=5 and Code='A''1'".
            var szsql = "select * from bas_customer where tid=" + Pub.TID.ToString();
            if (p.ContainsKey("Detail"))
            {
                // Convert.ToInt32 turns Detail and ID into numbers in the SQL. Text that is not
                // numeric throws FormatException before any query runs.
                szsql += " and Detail=" + Convert.ToInt32(p["Detail"]);
            }
            if (p.ContainsKey("ID"))
            {
                szsql += " and ID=" + Convert.ToInt32(p["ID"]);
            }
            if (p.ContainsKey("Code"))
            {
                // If the Code value is null, the ?. operator yields null and the condition becomes
                // Code=''.
                szsql += " and Code='" + p["Code"]?.Replace("'", "''") + "'";
            }
            var item = evriNo.Ado.Item<peltaNor.Basic.Customer>(szsql);
            return item;
        }
        /// <summary>
        /// 新增客户
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string Add(peltaNor.Basic.Customer item)
        {
            // Both user fields are set to the current user, and both timestamps come from
            // DateTime.Now. TID is not assigned here, so whatever value the caller put on item is
            // inserted.
            item.CreateUserID = Pub.FUserID;
            item.UpdateUserID = Pub.FUserID;
            item.CreateAt = DateTime.Now;
            item.UpdateAt = DateTime.Now;
            item.FStatus = 1;
            // A returned row count of 0 or less produces the failure message.
            var iRow = evriNo.Ado.Insert<peltaNor.Basic.Customer>(item);
            if (iRow > 0)
                return "";
            else
                return "客户新增失败！";
        }
        /// <summary>
        /// 修改客户
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string Edit(peltaNor.Basic.Customer item)
        {
            // The stored row is read by ID alone, with no TID, so that its creator and creation
            // time can be copied onto item. Without this, the caller's values would overwrite
            // them.
            var szsql = "select * from bas_customer where ID=" + item.ID;
            var oldItem = evriNo.Ado.Item<peltaNor.Basic.Customer>(szsql);
            item.CreateUserID = oldItem.CreateUserID;
            item.UpdateUserID = Pub.FUserID;
            item.CreateAt = oldItem.CreateAt;
            item.UpdateAt = DateTime.Now;
            // FStatus goes back to 1 on every edit, whatever status the stored row had.
            item.FStatus = 1;
            var iRow = evriNo.Ado.Update<peltaNor.Basic.Customer>(item);
            if (iRow > 0)
            {
                return "";
            }
            else
                return "客户修改失败！";
        }
        public static string Disable(int id)
        {
            // The reply must contain code and msg. A code of "0" becomes an empty string; any
            // other code returns msg as the error.
            var FApiUrl = "";
            var sjk = Pub.SjkLjfs;
            Dictionary<string, object> p = new Dictionary<string, object>();
            Dictionary<string, object> dct;
            FApiUrl = "/basic/customer/disable";
            p["id"] = id;
            dct = yUtil.Http.HttpPutDict(FApiUrl, p);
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
            // Uses the same id payload and code/msg handling as Disable, sent to the enable
            // endpoint.
            var FApiUrl = "";
            var sjk = Pub.SjkLjfs;
            Dictionary<string, object> p = new Dictionary<string, object>();
            Dictionary<string, object> dct;
            FApiUrl = "/basic/customer/enable";
            p["id"] = id;
            dct = yUtil.Http.HttpPutDict(FApiUrl, p);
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
            // Uses the same id payload and code/msg handling as Disable, sent to the submitAudit
            // endpoint.
            var FApiUrl = "";
            var sjk = Pub.SjkLjfs;
            Dictionary<string, object> p = new Dictionary<string, object>();
            Dictionary<string, object> dct;
            FApiUrl = "/basic/customer/submitAudit";
            p["id"] = id;
            dct = yUtil.Http.HttpPutDict(FApiUrl, p);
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
            // Uses the same id payload and code/msg handling as Disable, sent to the unaudit
            // endpoint.
            var FApiUrl = "";
            var sjk = Pub.SjkLjfs;
            Dictionary<string, object> p = new Dictionary<string, object>();
            Dictionary<string, object> dct;
            FApiUrl = "/basic/customer/unaudit";
            p["id"] = id;
            dct = yUtil.Http.HttpPutDict(FApiUrl, p);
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
        /// 导入
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string Import(DataTable dt)
        {
            // Both required columns must exist before any row is read; otherwise indexing dr by a
            // missing column name would throw.
            if (!dt.Columns.Contains("客户代码") || !dt.Columns.Contains("客户名称")) return "客户代码,客户名称是必有列！";
            // Every row is checked first, so a single blank code or name rejects the whole table
            // before anything is inserted.
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["客户代码"].ToString() == "" || dr["客户名称"].ToString() == "")
                {
                    return "客户代码,客户名称不能为空！";
                }

            }
            // Each row becomes a new Customer. The insert count is not checked, so the method
            // returns an empty string after the loop.
            foreach (DataRow dr in dt.Rows)
            {
                var item = new peltaNor.Basic.Customer();
                item.Code = dr["客户代码"].ToString();
                item.Name = dr["客户名称"].ToString();
                // FullName starts out equal to Name. MnemonicCode is copied only when the optional
                // column is present.
                item.FullName = item.Name;
                if (dt.Columns.Contains("助记码"))
                {
                    item.MnemonicCode = dr["助记码"].ToString();
                }
                // Imported rows take the current TID, Detail 1 and FStatus 1, along with the same
                // user and time stamps that Add(Customer) applies.
                item.TID = Pub.TID;
                item.Detail = 1;
                item.FStatus = 1;
                item.CreateAt = DateTime.Now;
                item.UpdateAt = DateTime.Now;
                item.CreateUserID = Pub.FUserID;
                item.UpdateUserID = Pub.FUserID;

                evriNo.Ado.Insert<peltaNor.Basic.Customer>(item);

            }
            return "";
        }

    }
}
