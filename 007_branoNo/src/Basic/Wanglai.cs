/*
 * Manages bas_wanglai records for the current tenant. Import checks a whole DataTable before
 * inserting, then adds only rows whose code and name are both new. Add, Edit and Delete handle
 * single records: Edit keeps the creator fields and refreshes description codes with table type
 * 12, the same type Delete passes to the usage check. Group and UpdateFullName go to HTTP
 * endpoints, while List and Get read SQLite directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using peltaNor;
using yPub;
using yUtil;
using evriNo;

namespace branoNo.Basic
{
    public class Wanglai
    {
        public static string Import(global::System.Data.DataTable dt)
        {
            // Both required columns must exist before any row is read, otherwise the import stops
            // with a message.
            if (!dt.Columns.Contains("代码") || !dt.Columns.Contains("名称"))
            {
                return "代码,名称是必有列！";
            }
            // Every row is checked before any insert, so one blank code or name rejects the whole
            // table with nothing written.
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["代码"].ToString() == "" || dr["名称"].ToString() == "")
                {
                    return "代码,名称不能为空！";
                }
            }
            foreach (DataRow dr in dt.Rows)
            {
                // A row is skipped when its code or its name already exists. Because earlier rows
                // of this table are already inserted, a code or name repeated within the table is
                // added only once.
                string sql = "select * from bas_wanglai where code='" + dr["代码"].ToString().Replace("'", "''") + "' or name='" + dr["名称"].ToString().Replace("'", "''") + "'";
                peltaNor.Basic.Wanglai i1 = Ado.Item<peltaNor.Basic.Wanglai>(sql);
                if (i1.ID > 0) continue;
                //新增
                peltaNor.Basic.Wanglai item = new peltaNor.Basic.Wanglai();
                item.Code = dr["代码"].ToString();
                item.Name = dr["名称"].ToString();
                // FullName starts as Name, and the optional third column fills MnemonicCode.
                item.FullName = item.Name;
                if (dt.Columns.Contains("助记码"))
                {
                    item.MnemonicCode = dr["助记码"].ToString();
                }
                item.TID = Pub.TID;
                // Imported rows get Detail 1 and FStatus 1, the same values Add sets.
                item.Detail = 1;
                item.FStatus = 1;
                item.CreateAt = DateTime.Now;
                item.UpdateAt = DateTime.Now;
                item.CreateUserID = Pub.FUserID;
                item.UpdateUserID = Pub.FUserID;
                Ado.Insert<peltaNor.Basic.Wanglai>(item);
            }
            return "";
        }
        public static string Delete(int id)
        {
            string sql = "";
            //先检查是否已经审核,如果已经审核,就不能删除
            peltaNor.Basic.Wanglai bm = Ado.Item<peltaNor.Basic.Wanglai>("select * from bas_wanglai where TID=" + Pub.TID + " and ID=" + id); //明细行
            // FStatus 100 marks an audited record, which is never deleted.
            if (bm.FStatus == 100)
            {
                return "已经审核不能删除";//已经审核,不能删除
            }
            // A non-empty message from the usage check is returned, and nothing is deleted.
            var info = ItemUse.CheckUse("bas_wanglai", "ID", Pub.TID, id, 12);
            if (info != "") return info;
            sql = "delete from bas_wanglai where TID=" + Pub.TID + " and ID = " + id;
            int i = Pub.Lite.Update(sql);
            // Zero affected rows means the ID was not found for this tenant.
            if (i < 1)
            {
                return "删除失败";
            }
            return "";
        }


        public static DataTable Group(Dictionary<string, string> p)
        {
            var path = "/basic/wanglai/group";
            var dt = Http.HttpGetTableParams(path,p);
            return dt;
        }
        /// <summary>
        /// Only rows with Detail 1 for the current tenant are listed. p must not be null, because
        /// ContainsKey is called on it.
        /// </summary>
        public static DataTable List(Dictionary<string, string> p)
        {
            var sql = "select t1.* from bas_wanglai t1 where t1.tid=" + Pub.TID+" and t1.Detail=1";
            if (p.ContainsKey("PID"))
            {
                // PID narrows the list to children of that parent. Code_start keeps codes with
                // that prefix, and where keeps codes or names containing the text.
                sql = sql + " and t1.PID=" + Convert.ToInt32(p["PID"]);
            }
            if (p.ContainsKey("Code_start"))
            {
                sql = sql + " and t1.Code like '" + (p["Code_start"] + "").Replace("'", "''") + "%'";
            }
            if (p.ContainsKey("where"))
            {
                var where = (p["where"] + "").Replace("'", "''");
                sql = sql + " and (t1.Code like '%" + where + "%' or t1.Name like '%" + where + "%')";
            }
            sql += " order by t1.Code";
            DataTable dt = Pub.Lite.GetDataTable(sql);
            dt = peltaNor.StatusEnum.TableSetStatusName(dt);
            return dt;
        }

        public static peltaNor.Basic.Wanglai Get(Dictionary<string, string> p)
        {
            // Without an ID key the query is not narrowed to a single record.
            var sql = "select * from bas_wanglai where tid=" + Pub.TID;
            if (p.ContainsKey("ID"))
            {
                sql = sql + " and id=" + Convert.ToInt32(p["ID"]);
            }
            DataRow dr = Pub.Lite.GetDataRow(sql);
            Type type = new peltaNor.Basic.Wanglai().GetType();
            var item = (peltaNor.Basic.Wanglai)yDataTable.ToObject(dr, type);
            return item;
        }

        public static yUtil.R Add(peltaNor.Basic.Wanglai p)
        {
            // Add always sets Detail 1 and FStatus 1 and stamps both user and time fields.
            p.Detail = 1;
            p.FStatus = 1;//新建完成
            p.CreateUserID = Pub.FUserID;
            p.UpdateUserID = Pub.FUserID;
            p.CreateAt = DateTime.Now;
            p.UpdateAt = DateTime.Now;
            var flag = Ado.Insert<peltaNor.Basic.Wanglai>(p);
            if (flag > 0)
            {
                // A positive result from Ado.Insert is taken as the new ID and is returned inside
                // R.Success.
                p.ID = flag;
                return R.Success(p);
            }
            else {
                return R.Fail("新增失败！");
            }
        }


        public static string Edit(peltaNor.Basic.Wanglai p)
        {
            //先从数据库中获取旧数据
            var sql = "select * from bas_wanglai where id="+p.ID;
            // The stored row supplies CreateUserID and CreateAt, so an edit keeps the original
            // creator. FStatus goes back to 1.
            peltaNor.Basic.Wanglai oldp= Ado.Item<peltaNor.Basic.Wanglai>(sql);

            p.Detail = 1;
            p.FStatus = 1;//新建完成
            p.CreateUserID = oldp.CreateUserID;
            p.UpdateUserID = Pub.FUserID;
            p.CreateAt = oldp.CreateAt;
            p.UpdateAt = DateTime.Now;
            var flag = Ado.Update<peltaNor.Basic.Wanglai>(p);
            if (flag < 1)
            {
                return "修改失败！";
            }
            // Description codes of table type 12 are refreshed only after a successful update.
            ItemDetail.UpdateDescriptionCode(12, p.ID);//INT TableType,int TableID
            return "";
        }

        public static string UpdateFullName(Dictionary<string, object> p)
        {
            // p goes out through HttpPutDict, and a reply code of "0" gives an empty string.
            var path = "/basic/wanglai/updateFullName";
            var dict = Http.HttpPutDict(path, p);
            if (dict["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return dict["msg"].ToString();
            }
        }

    }
}
