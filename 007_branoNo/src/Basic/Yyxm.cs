/*
 * Manages bas_yyxm records in SQLite following the same steps as Wanglai, using table type 13 for
 * usage checks and description-code updates. Gets returns an array either from the
 * /basic/yyxm/list endpoint or from SQLite, depending on Pub.SjkLjfs. List returns a DataTable
 * passed through StatusEnum.TableSetStatusName.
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
    public class Yyxm
    {
        public static string Delete(int id)
        {
            string sql = "";
            //先检查是否已经审核,如果已经审核,就不能删除
            peltaNor.Basic.Yyxm bm = Ado.Item<peltaNor.Basic.Yyxm>("select * from bas_yyxm where TID=" + Pub.TID + " and ID=" + id); //明细行
            // FStatus 100 blocks the delete before the usage check of type 13 runs.
            if (bm.FStatus == 100)
            {
                return "已经审核不能删除";//已经审核,不能删除
            }
            var info = ItemUse.CheckUse("bas_yyxm", "ID", Pub.TID, id, 13);
            if (info != "") return info;
            sql = "delete from bas_yyxm where TID=" + Pub.TID + " and ID = " + id;
            // Zero affected rows means the ID was not found for this tenant.
            int i = Pub.Lite.Update(sql);
            if (i < 1)
            {
                return "删除失败";
            }
            return "";
        }

        public static DataTable List(Dictionary<string, string> p)
        {
            // An empty StatusName column is added to every row before the table goes to
            // TableSetStatusName.
            var sql = "select t1.*,'' StatusName from bas_yyxm t1 where t1.tid=" + Pub.TID+ " order by t1.Code";
            DataTable dt = Pub.Lite.GetDataTable(sql);
            dt = peltaNor.StatusEnum.TableSetStatusName(dt);
            return dt;
        }

        public static peltaNor.Basic.Yyxm[] Gets(Dictionary<string, string> p)
        {
            // When Pub.SjkLjfs is "API", p is sent to the HTTP endpoint. Any other value falls
            // through to the SQLite query, which does not use p.
            if (Pub.SjkLjfs == "API")
            {
                var path = "/basic/yyxm/list";
                var jsonstr = Http.HttpGetDataStrParams(path, p);
                var list = yUtil.Json.FromJSON<peltaNor.Basic.Yyxm[]>(jsonstr);
                return list;
            }

            var sql = "select t1.* from bas_yyxm t1 where t1.tid=" + Pub.TID+ " order by t1.Code";
            var iarr = Ado.List<peltaNor.Basic.Yyxm>(sql);
            return iarr.ToArray();
        }

        public static peltaNor.Basic.Yyxm Get(Dictionary<string, string> p)
        {
            var sql = "select * from bas_yyxm where tid=1";
            // Without an ID key the query is not narrowed to a single record.
            if (p.ContainsKey("ID"))
            {
                sql = sql + " and id=" + Convert.ToInt32(p["ID"]);
            }
            DataRow dr = Pub.Lite.GetDataRow(sql);
            Type type = new peltaNor.Basic.Yyxm().GetType();
            var item = (peltaNor.Basic.Yyxm)yDataTable.ToObject(dr, type);
            return item;
        }



        public static string Add(peltaNor.Basic.Yyxm item)
        {
            // Add sets FStatus 1 with user and time stamps, and a positive result from Ado.Insert
            // counts as success.
            item.FStatus = 1;//新建完成
            item.CreateUserID = Pub.FUserID;
            item.UpdateUserID = Pub.FUserID;
            item.CreateAt = DateTime.Now;
            item.UpdateAt = DateTime.Now;
            var flag = Ado.Insert<peltaNor.Basic.Yyxm>(item);
            if (flag > 0 )
            {
                return "";
            }
            else
            {
                return "新增失败！";
            }
        }


        public static string Edit(peltaNor.Basic.Yyxm item)
        {
            //先从数据库中获取旧数据
            var sql = "select * from bas_yyxm where id=" + item.ID;
            // The stored row supplies CreateUserID and CreateAt, so an edit keeps the original
            // creator. FStatus goes back to 1.
            peltaNor.Basic.Yyxm olditem = Ado.Item<peltaNor.Basic.Yyxm>(sql);

            item.FStatus = 1;//新建完成
            item.CreateUserID = olditem.CreateUserID;
            item.UpdateUserID = Pub.FUserID;
            item.CreateAt = olditem.CreateAt;
            item.UpdateAt = DateTime.Now;
            var flag = Ado.Update<peltaNor.Basic.Yyxm>(item);
            // Description codes of table type 13 are refreshed after the update, and the method
            // then returns an empty string.
            ItemDetail.UpdateDescriptionCode(13, item.ID);//INT TableType,int TableID
            return "";
        }

    }
}
