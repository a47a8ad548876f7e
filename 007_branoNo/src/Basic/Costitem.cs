/*
 * Reads, adds, edits and deletes cost item rows in bas_costitem through the shared Ado and Lite
 * helpers. The list and delete queries are limited to the current TID. Edit and Delete first load
 * the stored row, and Delete refuses audited (status 100) or referenced rows before it issues the
 * delete. Write methods return an empty string on success and a message otherwise.
 */
using System;
using System.Collections.Generic;
using peltaNor.Basic;
using evriNo.Basic;
using yPub;
namespace branoNo.Basic
{
	public class Costitem
	{
        #region 取得列表

		public static peltaNor.Basic.Costitem[] Gets(Dictionary<string, string> p)
        {
			string sql = "select t1.*,'' StatusName from bas_costitem t1 where tid="+Pub.TID.ToString();
			// The where value is matched as a substring of either Code or Name, so where=01 keeps
			// codes like A010 as well as names that contain 01.
			if (p.ContainsKey("where")){
				sql = sql + " and (t1.Code like '%" + SqlValue.Str(p["where"]) + "%' or t1.Name like '%" + SqlValue.Str(p["where"]) + "%')";
			}
			sql = sql + " order by t1.Code";
			List<peltaNor.Basic.Costitem> l= evriNo.Ado.List<peltaNor.Basic.Costitem>(sql);
			// StatusName is selected as an empty column so ListSetStatusName can fill it from each
			// row's FStatus.
			l= peltaNor.StatusEnum.ListSetStatusName<peltaNor.Basic.Costitem>(l);
			return l.ToArray();
		}
        #endregion
        #region 增删改查
        //获取单个
        public static peltaNor.Basic.Costitem Get(Dictionary<string, string> p)
        {
            string sql = "select * from bas_costitem where ID='" + SqlValue.Str(p["ID"]) + "'";
            peltaNor.Basic.Costitem item= evriNo.Ado.Item<peltaNor.Basic.Costitem>(sql);
            return item;
        }
        //添加
        public static string Add(peltaNor.Basic.Costitem item)
        {
            //初始化一些变量
            item.FStatus = 1;
            item.CreateAt = DateTime.Now;
            item.CreateUserID = Pub.FUserID;
            item.UpdateAt = DateTime.Now;
            item.UpdateUserID = Pub.FUserID;
            //插入数据
            int b= evriNo.Ado.Insert<peltaNor.Basic.Costitem>(item);
            if (b > 0)
            {
                return "";
            }
            else
            {
                return "新增失败!";
            }
        }
        //编辑
        public static string Edit(peltaNor.Basic.Costitem item)
        {
            string sql = "select* from bas_costitem where ID =" + item.ID.ToString();
            peltaNor.Basic.Costitem orgitem= evriNo.Ado.Item<peltaNor.Basic.Costitem>(sql);
            //初始化一些变量
            item.FStatus = 1;
            // Creation time and user come from the stored row, so an edit can't change them, and
            // FStatus is reset to 1 on every edit.
            item.CreateAt = orgitem.CreateAt;
            item.CreateUserID = orgitem.CreateUserID;
            item.UpdateAt = DateTime.Now;
            item.UpdateUserID = Pub.FUserID;
            //更新数据
            int b = evriNo.Ado.Update<peltaNor.Basic.Costitem>(item);
            if (b > 0)
            {
                return "";
            }
            else
            {
                return "修改失败!";
            }
        }
        //删除
        public static string Delete(int id)
        {
            string sql = "";
            //先看此项目有没有引用，或是审核的情况
            peltaNor.Basic.Costitem item= evriNo.Ado.Item<peltaNor.Basic.Costitem>("select * from bas_costitem where TID=" + Pub.TID.ToString() + " and ID=" + id.ToString());
            // Audit status is checked before references, so an audited item gets the audit message
            // even when it is also referenced.
            if (item.FStatus == 100)
            {
                return "已经审核不能删除";
            }
            //引用检查
            string msg = ItemUse.CheckUse("bas_costitem", "ID", Pub.TID, id, 0);
            if (msg != "")
                return msg;
            sql = "delete from bas_costitem where TID=" + Pub.TID.ToString() + " and ID = " + id.ToString();
            int b = Pub.Lite.Update(sql);
            // Zero affected rows, for example an ID that is not in this TID, is reported as a
            // failure.
            if (b < 1)
            {
                return "删除失败";
            }
            return "";
        }
        #endregion
    }
}
