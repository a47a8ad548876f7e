/*
 * Reads and maintains voucher types in bas_voucher_type. Gets, Add, Edit and Default use the local
 * database. Get calls an HTTP endpoint when Pub.SjkLjfs is "API" and queries locally otherwise.
 * Disable, Enable, SubmitAudit and UnAudit always go through HTTP endpoints. Default leaves at
 * most one row flagged as the default.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using peltaNor.Basic;
using yUtil;
using yPub;

namespace branoNo.Basic
{
    public static class VoucherType
    { 
        public static peltaNor.Basic.VoucherType[] Gets(Dictionary<string, string> p)
        {
            string sql = "select * from bas_voucher_type where tid=1";
            // p may be null here. A non-numeric FStatus filters on 0.
            if (p!=null && p.ContainsKey("FStatus"))
            {
                long status;
                long.TryParse(p["FStatus"], out status);
                sql = sql + " and FStatus=" + status ;
            }
            // Sorting by FDefault descending puts the default type first.
            sql += " order by FDefault desc";
            DataTable dt = yPub.Pub.Lite.GetDataTable(sql);
            return peltaNor.Basic.VoucherType.FromDataTable(dt);
        }

        public static peltaNor.Basic.VoucherType Get(Dictionary<string, string> p)
        {
            // In API mode the server's JSON reply is returned and the local database is not read.
            if (Pub.SjkLjfs == "API")
            {
                string url = "/basic/vouchertype/get";
                string json = Http.HttpGetDataStrParams(url, p);
                return Json.FromJSON<peltaNor.Basic.VoucherType>(json);
            }
            string sql = "select * from bas_voucher_type where tid="+Pub.TID.ToString();
            // Unlike Gets, p must not be null on this path. The ID and Name filters combine with
            // AND, and without either the query returns all types for the current TID.
            if (p.ContainsKey("ID"))
            {
                long id;
                long.TryParse(p["ID"], out id);
                sql = sql + " and ID=" + id;
            }
            if (p.ContainsKey("Name"))
            {
                string name = p["Name"] == null ? null : p["Name"].Replace("'", "''");
                sql = sql + " and Name='" + name + "'";
            }
            DataTable dt = yPub.Pub.Lite.GetDataTable(sql);
            // Returns null when nothing matches, and the first row when several do.
            if (dt == null || dt.Rows.Count == 0) return null;
            Type tp = new peltaNor.Basic.VoucherType().GetType();
            peltaNor.Basic.VoucherType item = (peltaNor.Basic.VoucherType)yDataTable.ToObject(dt.Rows[0], tp);
            return item;

            
        }


        public static string Add(peltaNor.Basic.VoucherType item) 
        {
            // New types start with FStatus 1, and the current user and time are stored as both
            // creator and last updater.
            item.FStatus = 1;
            item.CreateUserID = Pub.FUserID;
            item.CreateAt = global::System.DateTime.Now;
            item.UpdateUserID = Pub.FUserID;
            item.UpdateAt = global::System.DateTime.Now;
            

            int result = evriNo.Ado.Insert(item);
            if (result > 0)
            {
                return "";
            }
            else
            {
                return "新增失败!";
            }
        }

        
        public static string Edit(peltaNor.Basic.VoucherType item)
        {
            // Editing resets FStatus to 1 and stamps the updater. The creator fields are written
            // as the caller's item holds them.
            item.FStatus = 1;
            item.UpdateUserID = Pub.FUserID;
            item.UpdateAt = global::System.DateTime.Now;
            int result = evriNo.Ado.Update<peltaNor.Basic.VoucherType>(item);
            if (result > 0)
            {
                return "";
            }
            else
            {
                return "修改失败!";
            }
        }

        public static string Disable(int id)
        {
            string q;
            Dictionary<string, object> dct, dct2;
            string ljfs = Pub.SjkLjfs;
            q = "/basic/vouchertype/disable";
            dct = new Dictionary<string, object>();
            dct["id"] = id;
            // A reply code of "0" means success; otherwise the server's msg is returned. A missing
            // key throws.
            dct2 = Http.HttpPutDict(q, dct);
            if (dct2["code"].ToString() == "0")
            {
                return "";
            }
            return dct2["msg"].ToString();
        }
        public static string Enable(int id)
        {
            string q;
            Dictionary<string, object> dct, dct2;
            string ljfs = Pub.SjkLjfs;
            q = "/basic/vouchertype/enable";
            dct = new Dictionary<string, object>();
            dct["id"] = id;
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
            q = "/basic/vouchertype/submitAudit";
            dct = new Dictionary<string, object>();
            dct["id"] = id;
            // Submitting and unauditing use the same request and reply handling as Disable and
            // Enable, with different endpoints.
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
            q = "/basic/vouchertype/unaudit";
            dct = new Dictionary<string, object>();
            dct["id"] = id;
            dct2 = Http.HttpPutDict(q, dct);
            if (dct2["code"].ToString() == "0")
            {
                return "";
            }
            return dct2["msg"].ToString();
        }

        public static String Default(int id)
        {
            // Sets the chosen row first and then clears every other row. For id 3, row 3 gets
            // FDefault=1 and all others 0; an id with no row leaves no default at all.
            String sql = "update bas_voucher_type set FDefault=1 where tid=1 and id=" + id;
            yPub.Pub.Lite.Update(sql);
            sql = "update bas_voucher_type set FDefault=0 where tid=1 and id!=" + id;
            yPub.Pub.Lite.Update(sql);
            return "";
        }
    }
}
