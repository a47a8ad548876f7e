/*
 * Maintains supplier records. Delete, List, Get, Add, Edit and Import work on bas_supplier
 * directly, while Group, GetDct, the dictionary Edit, UpdateFullName, SubCount, Del, Gets and the
 * status methods call HTTP endpoints. Methods returning a string return "" on success and a
 * message otherwise. A successful local Edit also refreshes the description and code text of every
 * item-detail combination that contains the supplier, through ItemDetail.UpdateDescriptionCode.
 */
using peltaNor;
using peltaNor.Enums;
using System.Data;
using System.Collections.Generic;
using System;
using yUtil;
using yPub;

namespace branoNo.Basic
{



    /// <summary>
    /// 供应商
    /// </summary>
    public static class Supplier
    {
        public static string Delete(int id)
        {
            string sql = "";
            // Deletion is checked in order: audited status, then use elsewhere, and only then the
            // delete statement.
            peltaNor.Basic.Supplier supplier = evriNo.Ado.Item<peltaNor.Basic.Supplier>("select * from bas_supplier where TID=" + Pub.TID + " and ID=" + id);
            // FStatus 100 blocks deletion.
            if (supplier.FStatus == 100)
            {
                return "已经审核的供应商不能删除";
            }
            // A non-empty message from CheckUse is returned as the reason, and nothing is deleted.
            var m = ItemUse.CheckUse("bas_supplier", "ID", Pub.TID, id, (int)ypm.ItemTypes.供应商);
            if (m != "") return m;

            sql = "delete from bas_supplier where TID=" + Pub.TID + " and ID = " + id;
            int result1 = Pub.Lite.Update(sql);
            // The delete counts as failed when it affects no rows.
            if (result1 < 1)
            {
                return "供应商删除失败";
            }
            return "";
        }
        public static DataTable Group(Dictionary<string, string> p)
        {   
            DataTable dt;
            string q;
            string ljfs = Pub.SjkLjfs;
            q = "/basic/supplier/group";
            dt = Http.HttpGetTableParams(q,p);
            return dt;
        }


        public static DataTable List(Dictionary<string, string> p)
        {
            // "1=1" lets each optional filter be appended with " and".
            string sql = "select * from bas_supplier where 1=1";
            if (p.ContainsKey("where"))
            {
                string where = p["where"] == null ? null : p["where"].Replace("'", "''");
                // The search text matches anywhere in code or name. A null value adds an empty
                // pattern '%%', which matches every non-null code or name.
                sql = sql + " and (code like '%" + where + "%' or name like '%" + where + "%')";
            }
            sql += " order by code";
            DataTable dt = yPub.Pub.Lite.GetDataTable(sql);
            dt = peltaNor.StatusEnum.TableSetStatusName(dt);
            return dt;
        }
        /// <summary>
        /// 获取一个档案
        /// </summary>
        /// <param name="p">ID=档案ID</param>
        /// <returns></returns>
        public static Dictionary<string, object> GetDct(Dictionary<string, string> p)
        {
            Dictionary<string, object> dct;
            string q;
            string ljfs = Pub.SjkLjfs;
            q = "/basic/supplier/get";
            dct = Http.HttpGetDataDictParams(q,p);
            return dct;
        }
        /// <summary>
        /// 获取一个档案
        /// </summary>
        /// <param name="p">ID=档案ID</param>
        /// <returns></returns>
        public static peltaNor.Basic.Supplier Get(Dictionary<string, string> p)
        {
            long id;
            // p must contain "ID", or the indexer throws; non-numeric text leaves id at 0.
            long.TryParse(p["ID"], out id);
            string sql = "select * from bas_supplier where ID=" + id;
            peltaNor.Basic.Supplier item = evriNo.Ado.Item<peltaNor.Basic.Supplier>(sql);
            // A supplier whose ID is 0 is treated as a new record and starts with FStatus 1.
            if (item.ID == 0)
            {
                item.FStatus = 1;
            }
            return item;
        }
        public static R Add(Dictionary<string, object> p)
        {
            return R.Success("ok");
        }

        /// <summary>
        /// 编辑
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static Dictionary<string, object> Edit(Dictionary<string, object> p)
        {
            Dictionary<string, object> dct;
            string q;
            string ljfs = Pub.SjkLjfs;
            q = "/basic/supplier/edit";
            dct = Http.HttpPutDict(q,p);
            return dct;
        }
        public static Dictionary<string, object> UpdateFullName(Dictionary<string, object> p)
        {
            Dictionary<string, object> dct;
            string q;
            string ljfs = Pub.SjkLjfs;
            q = "/basic/supplier/updateFullName";
            dct = Http.HttpPutDict(q,p);
            return dct;
        }
        public static int SubCount(string PID)
        {
            string q, rs;
            string ljfs = Pub.SjkLjfs;
            q = "/basic/supplier/subcount?PID=" + PID;
            rs = Http.HttpGetStr(q);
            // The endpoint's text reply is converted to an int, which throws when the reply is not
            // a number.
            return Convert.ToInt32(rs);
        }
        public static bool Del(string ID)
        {
            string q;
            Dictionary<string, object> dct;
            Boolean isDeleted;
            string ljfs = Pub.SjkLjfs;
            // The ID is sent both in the query string and in the request body.
            q = "/basic/supplier/del?ID=" + ID;
            dct = new Dictionary<string, object>();
            dct["ID"] = ID;
            isDeleted = Http.HttpDelete(q, dct);
            return isDeleted;
        }
        public static peltaNor.Basic.Supplier[] Gets(Dictionary<string, string> p)
        {
            string q, res;
            peltaNor.Basic.Supplier[] rs;
            string ljfs = Pub.SjkLjfs;
            q = "/basic/supplier/list";
            res = Http.HttpGetDataStrParams(q, p);
            rs = Json.FromJSON<peltaNor.Basic.Supplier[]>(res);
            return rs;
        }


        public static string Add(peltaNor.Basic.Supplier item)
        {
            // New suppliers start with FStatus 1, and the current user and time are stored as both
            // creator and last updater.
            item.FStatus = 1;
            item.CreateUserID = Pub.FUserID;
            item.UpdateUserID = Pub.FUserID;
            item.CreateAt = global::System.DateTime.Now;
            item.UpdateAt = global::System.DateTime.Now;
            int result = evriNo.Ado.Insert<peltaNor.Basic.Supplier>(item);
            if (result > 0)
            {
                return "";
            }
            else
            {
                return "供应商新增失败";
            }
        }

        public static string Edit(peltaNor.Basic.Supplier item)
        {
            string sql = "select * from bas_supplier where ID=" + item.ID;
            // The stored row is loaded first, so CreateUserID and CreateAt keep their saved values
            // whatever the caller's item holds.
            peltaNor.Basic.Supplier supplier = evriNo.Ado.Item<peltaNor.Basic.Supplier>(sql);
            // Editing resets FStatus to 1.
            item.FStatus = 1;
            item.CreateUserID = supplier.CreateUserID;
            item.UpdateUserID = Pub.FUserID;
            item.CreateAt = supplier.CreateAt;
            item.UpdateAt = global::System.DateTime.Now;
            int result = evriNo.Ado.Update<peltaNor.Basic.Supplier>(item);
            // The related detail text is refreshed only after a successful update.
            if (result > 0)
            {
                //更新相关的明细资料
                ItemDetail.UpdateDescriptionCode((int)ypm.ItemTypes.供应商, item.ID);
                return "";
            }
            else
            {
                return "供应商新增失败";
            }
        }

        public static string Disable(int id)
        {
            string q;
            Dictionary<string, object> dct, dct2;
            string ljfs = Pub.SjkLjfs;
            q = "/basic/supplier/disable";
            dct = new Dictionary<string, object>();
            dct["id"] = id;
            // The reply must carry "code" and, on failure, "msg"; a missing key throws. A code of
            // "0" means success.
            dct2 = Http.HttpPutDict(q, dct);
            if (dct2["code"].ToString() == "0") {
                return "";
            }
            return dct2["msg"].ToString();
        }
        public static string Enable(int id)
        {
            string q;
            Dictionary<string, object> dct, dct2;
            string ljfs = Pub.SjkLjfs;
            q = "/basic/supplier/enable";
            dct = new Dictionary<string, object>();
            dct["id"] = id;
            // Uses the same reply handling as Disable: code "0" gives "", otherwise msg is
            // returned.
            dct2 = Http.HttpPutDict(q, dct);
            if (dct2["code"].ToString() == "0")
            {
                return "";
            }
            return dct2["msg"].ToString();
        }
        public static string SubmitAudit(int id)
        {
            string q;
            Dictionary<string, object> dct, dct2;
            string ljfs = Pub.SjkLjfs;
            q = "/basic/supplier/submitAudit";
            dct = new Dictionary<string, object>();
            dct["id"] = id;
            dct2 = Http.HttpPutDict(q, dct);
            if (dct2["code"].ToString() == "0")
            {
                return "";
            }
            return dct2["msg"].ToString();
        }
        public static string UnAudit(int id)
        {
            string q;
            Dictionary<string, object> dct, dct2;
            string ljfs = Pub.SjkLjfs;
            q = "/basic/supplier/unaudit";
            dct = new Dictionary<string, object>();
            dct["id"] = id;
            dct2 = Http.HttpPutDict(q, dct);
            if (dct2["code"].ToString() == "0")
            {
                return "";
            }
            return dct2["msg"].ToString();
        }
        public static string Import(DataTable dt)
        {
            // Both the code and name columns must be present, or nothing is imported.
            if (!dt.Columns.Contains("代码") || !dt.Columns.Contains("名称"))
            {
                return "代码,名称是必有列！";
            }
            // Every row is validated before any insert, so one blank code or name rejects the
            // whole table.
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["代码"].ToString() == "" || dr["名称"].ToString() == "")
                {
                    return "代码,名称不能为空！";
                }
            }
            foreach (DataRow dr in dt.Rows)
            {
                // A row is skipped when its code or its name already exists. Each insert happens
                // before the next lookup, so a later row repeating an earlier one is skipped too.
                string sql = "select * from bas_supplier where code='" + dr["代码"].ToString().Replace("'", "''") + "' or name='" + dr["名称"].ToString().Replace("'", "''") + "'";
                peltaNor.Basic.Supplier item = evriNo.Ado.Item<peltaNor.Basic.Supplier>(sql);
                if (item.ID > 0)
                {
                    continue;
                }
                item = new peltaNor.Basic.Supplier();
                item.Code = dr["代码"].ToString();
                item.Name = dr["名称"].ToString();
                // FullName starts out equal to Name, and the mnemonic code is read only when that
                // optional column exists.
                item.FullName = item.Name;
                if (dt.Columns.Contains("助记码"))
                {
                    item.MnemonicCode = dr["助记码"].ToString();
                }
                item.TID = Pub.TID;
                // Imported suppliers are stored with Detail 1 and FStatus 1 under the current TID
                // and user.
                item.Detail = 1;
                item.FStatus = 1;
                item.CreateAt = global::System.DateTime.Now;
                item.UpdateAt = global::System.DateTime.Now;
                item.CreateUserID = Pub.FUserID;
                item.UpdateUserID = Pub.FUserID;
                evriNo.Ado.Insert(item);
            }
            return "";
        }
    }




}
