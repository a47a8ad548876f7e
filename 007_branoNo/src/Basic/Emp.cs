/*
 * Manages employee records in bas_emp by combining direct SQL through Pub.Lite and evriNo.Ado with
 * HTTP calls to /basic/emp/... endpoints. Local writes stamp the creator, updater and times from
 * Pub.FUserID and DateTime.Now and set FStatus to 1. Edit also refreshes ItemDetail description
 * codes, but only when its update affects a row. Delete refuses audited (FStatus 100) or in-use
 * employees. Import checks every row before inserting, then skips rows whose code or name already
 * exists.
 */
using System;
using System.Collections.Generic;
using System.Data;

using peltaNor;
using peltaNor.Basic;
using yPub;
using yPub.Enums;
using yUtil;

namespace branoNo.Basic
{
    public class Emp
    {
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string Delete(int id)
        {
            // Refusals are checked in order: audited status, then usage, then the delete count. An
            // empty string means the row was deleted.
            var szsql = "";
            peltaNor.Basic.Emp item = evriNo.Ado.Item<peltaNor.Basic.Emp>("select * from bas_emp where TID=" + Pub.TID.ToString() + " and ID=" + id);
            if (item.FStatus == 100) return "已经审核的职员不能删除";
            // The last argument, 3, goes to ItemUse.CheckUse as it stands; any non-empty result
            // stops the delete.
            var sz1 = ItemUse.CheckUse("bas_emp", "ID", Pub.TID, id, 3); if (sz1 != "") return sz1;
            szsql = "delete from bas_emp where TID=" + Pub.TID.ToString() + " and ID = " + id.ToString();
            // A count below 1 means no row matched the current TID and ID.
            var iRow = Pub.Lite.Update(szsql);
            if (iRow < 1) return "职员删除失败";
            return "";
        }
        /// <summary>
        /// 获得职员分类
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static DataTable Group(Dictionary<string, string> p)
        {
            // Sends p unchanged to the group endpoint and returns the table built from the reply.
            var FApiUrl = "";
            var sjk = Pub.SjkLjfs;
            FApiUrl = "/basic/emp/group";
            return yUtil.Http.HttpGetTableParams(FApiUrl, p);
        }

        /// <summary>
        /// 获得职员
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static DataTable List(Dictionary<string, string> p)
        {
            // p is ignored and there is no TID filter, so every bas_emp row is returned after
            // passing through StatusEnum.TableSetStatusName.
            var szsql = "select * from bas_emp";
            var tb = Pub.Lite.GetDataTable(szsql);
            tb = StatusEnum.TableSetStatusName(tb);
            return tb;


        }
        /// <summary>
        /// 获得一个职员
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static peltaNor.Basic.Emp Get(Dictionary<string, string> p)
        {
            // p must contain ID. A missing key throws KeyNotFoundException, and text that is not
            // numeric throws FormatException.
            var szsql = "select * from bas_emp where ID=" + Convert.ToInt32(p["ID"]);
            var item = evriNo.Ado.Item<peltaNor.Basic.Emp>(szsql);
            // When the returned item has ID 0, FStatus is set to 1, so a blank record starts at
            // the same status Add assigns.
            if (item.ID == 0)
            {
                item.FStatus = 1;
            }
            return item;
        }
        /// <summary>
        /// 获得一个职员
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static Dictionary<string, object> GetDct(Dictionary<string, string> p)
        {
            // Sends p as query parameters to the get endpoint and returns the reply dictionary as
            // it is.
            var FApiUrl = "";
            var sjk = Pub.SjkLjfs;
            FApiUrl = "/basic/emp/get";
            return Http.HttpGetDataDictParams(FApiUrl, p);
        }
        /// <summary>
        /// 新增职员
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string Add(peltaNor.Basic.Emp item)
        {
            // A returned insert count of 0 or less gives the failure message; otherwise an empty
            // string is returned.
            item.FStatus = 1;
            item.CreateUserID = Pub.FUserID;
            item.UpdateUserID = Pub.FUserID;
            item.CreateAt = DateTime.Now;
            item.UpdateAt = DateTime.Now;
            var iRow = evriNo.Ado.Insert<peltaNor.Basic.Emp>(item);
            if (iRow > 0)
                return "";
            else
                return "新增职员失败！";
        }
        /// <summary>
        /// 修改职员
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string Edit(peltaNor.Basic.Emp item)
        {
            // The stored row is read by ID to carry over its creator and creation time. FStatus is
            // reset to 1 whatever the stored status was.
            var szsql = "select * from bas_emp where ID=" + item.ID;
            var oldItem = evriNo.Ado.Item<peltaNor.Basic.Emp>(szsql);
            item.FStatus = 1;
            item.CreateUserID = oldItem.CreateUserID;
            item.UpdateUserID = Pub.FUserID;
            item.CreateAt = oldItem.CreateAt;
            item.UpdateAt = DateTime.Now;
            var iRow = evriNo.Ado.Update<peltaNor.Basic.Emp>(item);
            // Description codes are refreshed only after an update that affected a row; a count of
            // 0 returns the failure message without refreshing.
            if (iRow > 0)
            {
                ItemDetail.UpdateDescriptionCode((int)EM_itemtype.职员, item.ID);
                return "";
            }
            else
                return "修改职员失败！";
        }
        /// <summary>
        /// 修改简写+全称
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static Dictionary<string, object> UpdateFullName(Dictionary<string, object> p)
        {
            // Sends p by PUT to updateFullName and returns the reply dictionary unchanged.
            var FApiUrl = "";
            var sjk = Pub.SjkLjfs;
            FApiUrl = "/basic/emp/updateFullName";
            return yUtil.Http.HttpPutDict(FApiUrl, p);
        }
        /// <summary>
        /// 获得子节点数量
        /// </summary>
        /// <param name="PID"></param>
        /// <returns></returns>
        public static int SubCount(string PID)
        {
            // PID is appended to the query string as given. The reply body must be integer text,
            // because Convert.ToInt32 throws on anything else.
            var FApiUrl = "";
            var szall = "";
            var sjk = Pub.SjkLjfs;
            FApiUrl = "/basic/emp/subcount?PID=" + PID;
            szall = yUtil.Http.HttpGetStr(FApiUrl);
            return Convert.ToInt32(szall);
        }
        public static bool Del(string ID)
        {

            // ID is sent in both the query string and the body. The result is the bool from
            // yUtil.Http.HttpDelete.
            var FApiUrl = "";
            var p = new Dictionary<string, object>();
            var sjk = Pub.SjkLjfs;
            FApiUrl = "/basic/emp/del?ID=" + ID;
            p["ID"] = ID;
            return yUtil.Http.HttpDelete(FApiUrl, p);
        }
        /// <summary>
        /// 禁用
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string Disable(int id)
        {
            // The reply must contain code and msg. A code of "0" becomes an empty string; any
            // other code returns msg.
            var FApiUrl = "";
            var sjk = Pub.SjkLjfs;
            Dictionary<string, object> p = new Dictionary<string, object>();
            Dictionary<string, object> dct;
            FApiUrl = "/basic/emp/disable";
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
            FApiUrl = "/basic/emp/enable";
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
            FApiUrl = "/basic/emp/submitAudit";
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
            FApiUrl = "/basic/emp/unaudit";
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
            // Both required columns must exist before rows are read, because indexing a missing
            // column would throw.
            if (!dt.Columns.Contains("代码") || !dt.Columns.Contains("名称")) return "代码,名称是必有列！";
            // A single row with a blank code or name rejects the whole table before any insert.
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["代码"].ToString() == "" || dr["名称"].ToString() == "")
                {
                    return "代码,名称不能为空！";
                }

            }
            foreach (DataRow dr in dt.Rows)
            {
                // Looks for an existing employee by code or by name, with single quotes doubled.
                // For example, a row with code E01 and name N1 matches any stored row whose code
                // is E01 or whose name is N1.
                string szsql = "select * from bas_emp where code='" + dr["代码"]?.ToString().Replace("'", "''") + "' or name='" + dr["名称"]?.ToString().Replace("'", "''") + "'";
                var tmpitem = evriNo.Ado.Item<peltaNor.Basic.Emp>(szsql);
                // An ID above 0 means a match, so the row is skipped without a message. The lookup
                // has no TID condition, so a match under any TID counts.
                if (tmpitem.ID > 0) continue;
                var item = new peltaNor.Basic.Emp();
                item.Code = dr["代码"].ToString();
                item.Name = dr["名称"].ToString();
                // FullName starts equal to Name. MnemonicCode is copied only when that optional
                // column is present.
                item.FullName = item.Name;
                if (dt.Columns.Contains("助记码"))
                {
                    item.MnemonicCode = dr["助记码"].ToString();
                }
                // New rows take the current TID, Detail 1, FStatus 1 and the same user and time
                // stamps as Add.
                item.TID = Pub.TID;
                item.Detail = 1;
                item.FStatus = 1;
                item.CreateAt = DateTime.Now;
                item.UpdateAt = DateTime.Now;
                item.CreateUserID = Pub.FUserID;
                item.UpdateUserID = Pub.FUserID;

                // The insert count is not checked, so the method returns an empty string once the
                // loop ends.
                evriNo.Ado.Insert<peltaNor.Basic.Emp>(item);

            }
            return "";
        }
    }
}
