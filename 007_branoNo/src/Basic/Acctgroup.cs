/*
 * Stores account groups in bas_acctgroup as a two-level set. A row with GroupID 0 is a type
 * (TypeID 1 to 9), and rows with GroupID 100 to 999 are groups under that type. Save and Delete
 * check this parent–child rule before writing. Account.Import uses GetByName to turn group names
 * into IDs. The lookups here filter on tid=1, or on no tenant at all, rather than on Pub.TID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using evriNo;
using peltaNor.Basic;
using yPub;
using yUtil;

namespace branoNo.Basic
{
    public class Acctgroup
    {
        /// <summary>
        /// 保存 不存在则新增 存在则修改
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string Save(peltaNor.Basic.Acctgroup item)
        {
            item.TID = Pub.TID;
            string sql = "";
            // TypeID must be from 1 to 9.
            if (item.TypeID <= 0 || item.TypeID >= 10)
            {
                return "类别为1-9";
            }
            // GroupID is either 0, meaning the type row itself, or a three-digit number from 100
            // to 999. Only the range is checked here.
            if (item.GroupID != 0 && (item.GroupID < 100 || item.GroupID > 999))
            {
                return "分类为0或类别开头的三位数";
            }

            peltaNor.Basic.Acctgroup item1 = new peltaNor.Basic.Acctgroup();
            if (item.GroupID != 0)
            {
                // A group row needs its type row, with the same TypeID and GroupID 0, to exist
                // first. For example, group 101 under type 1 needs the row (1, 0).
                sql = "select count(1) from bas_acctgroup where tid=1 and typeid=" + item.TypeID + " and groupid = 0";
                int i = Pub.Lite.GetInt(sql);
                if (i == 0)
                {
                    return "上级代码不存在";
                }
            }


            // The same TypeID and GroupID pair decides whether the item is inserted or updated. A
            // missing row, or one returned with TypeID 0, leads to an insert.
            sql = "select * from bas_acctgroup where tid=1 and typeid=" + item.TypeID + " and groupid = " + item.GroupID;
            item1 = Ado.Item<peltaNor.Basic.Acctgroup>(sql);

            //数据不存在 新增
            if (item1 == null || item1.TypeID == 0)
            {
                int i = Ado.Insert<peltaNor.Basic.Acctgroup>(item);
                if (i > 0)
                {
                    return "";
                }
                else
                {
                    return "新增失败！";
                }
            }
            else
            {
                // An update is reported as failed when no row was changed.
                int i = Ado.Update<peltaNor.Basic.Acctgroup>(item);
                if (i > 0)
                {
                    return "";
                }
                else
                {
                    return "修改失败！";
                }
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="TypeID"></param>
        /// <param name="GroupID"></param>
        /// <returns></returns>
        public static string Delete(int TypeID, int GroupID)
        {
            string sql = "";

            //如果没有下级的情况下 有会计科目不能删除
            int i = 0;
            // A group (non-zero GroupID) cannot be deleted while accounts use it. A type (GroupID
            // 0) cannot be deleted while it still has groups.
            if (GroupID != 0)
            {
                sql = "select count(1) from bas_account where TID=1 and GroupID=" + GroupID;
                i = Pub.Lite.GetInt(sql);
                if (i > 0)
                {
                    return "有会计科目使用不能删除";
                }
            }
            else
            {
                //如果有下级 不能删除类别
                sql = "select count(1) from bas_acctgroup where TID=1 and GroupID>0 and TypeID=" + TypeID;
                i = Pub.Lite.GetInt(sql);
                if (i > 0)
                {
                    return "有下级不能删除";
                }
            }

            sql = "delete from bas_acctgroup where TID=1 and TypeID=" + TypeID + " and GroupID=" + GroupID;
            // The returned row count is not checked, so the method returns an empty string even
            // when no row matched.
            Pub.Lite.Update(sql);
            return "";
        }

        /// <summary>
        /// Returns null when typeid is 0. A non-empty name takes priority and the search uses the
        /// name alone; otherwise the type and group pair is used. Only the first match is returned.
        /// </summary>
        public static peltaNor.Basic.Acctgroup Get(int typeid, int groupid, string name)
        {
            if (typeid == 0)
            {
                return null;
            }

            string sql = "select * from bas_acctgroup where tid=1 ";
            if (name != "")
            {
                sql = sql + " and Name='" + name?.Replace("'", "''") + "'";
            }
            else
            {
                sql = sql + " and typeid=" + typeid + " and groupid=" + groupid;
            }
            sql += " limit 1";

            peltaNor.Basic.Acctgroup item = Ado.Item<peltaNor.Basic.Acctgroup>(sql);

            return item;
        }

        public static DataTable Gets(Dictionary<string, string> p)
        {
            string sql;

            // p must contain "TypeID" or the indexer throws. PCode is optional.
            sql = @"select t1.* from bas_acctgroup t1 where typeid=" + Convert.ToInt32(p["TypeID"]);
            if (p.ContainsKey("PCode"))
            {
                sql = sql + " and t1.PCode='" + p["PCode"]?.Replace("'", "''") + "'";
            }
            sql = sql + "  order by t1.Code";

            DataTable dt = Pub.Lite.GetDataTable(sql);

            return dt;
        }

        /// <summary>
        /// 会计科目类别
        /// </summary>
        /// <returns></returns>
        public static DataTable List(Dictionary<string, string> p)
        {
            // Returns every row, types and groups alike, ordered so that each type row (GroupID 0)
            // comes before its groups. The dictionary argument is not read.
            string sql = "select * from bas_acctgroup order by TypeID,GroupID";
            DataTable dt = Pub.Lite.GetDataTable(sql);

            return dt;
        }

        public static DataTable ListDetail(Dictionary<string, string> p)
        {
            // Same as List but without the type rows, leaving only the groups that accounts can
            // use.
            string sql = "select * from bas_acctgroup where GroupID!=0 order by TypeID,GroupID";
            DataTable dt = Pub.Lite.GetDataTable(sql);

            return dt;
        }

        public static DataRow GetByName(string name)
        {
            // Ordering by GroupID descending means that when a type and a group share a name, the
            // group row comes first, so Import gets a non-zero GroupID.
            string sql = "select * from bas_acctgroup where name='" + name?.Replace("'", "''") + "' order by GroupID desc";
            DataRow dr = Pub.Lite.GetDataRow(sql);
            return dr;
        }
    }
}
