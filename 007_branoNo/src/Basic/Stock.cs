/*
 * Lists, loads, saves and deletes rows in bas_stock. Save fills in status, TID and audit fields,
 * and on edits it keeps the stored creation data. Delete hands both the check and the removal to
 * ItemUse.
 */
using System;
using System.Collections.Generic;
using peltaNor.Basic;
using evriNo.Basic;
using yPub;
namespace branoNo.Basic
{
	public class Stock
	{
        #region 基本档案
        //获取列表
        public static peltaNor.Basic.Stock[] Gets(Dictionary<string, string> p)
        {
			string sql= "select t1.* from bas_stock t1 where 1=1";
			//条件
			if (p!=null &&p.ContainsKey("HasSP"))
			{
				sql = sql + " and t1.HasSP='" + SqlValue.Str(p["HasSP"]) + "'";
            }
			//排序
			sql = sql + " order by t1.Code";
			List<peltaNor.Basic.Stock> l = evriNo.Ado.List<peltaNor.Basic.Stock>(sql);
			//主要是填充名称
			l = peltaNor.Basic.Stock.AfterFind(l);
			return l.ToArray();
		}
		//获取单个实体
		public static peltaNor.Basic.Stock Get(Dictionary<string,string> p)
        {
			return evriNo.Basic.Stock.Get(Convert.ToInt32(p["ID"]));
        }
		//保存
		public static string Save(peltaNor.Basic.Stock item)
        {
			item.TID = Pub.TID;
			item.FStatus = 1;
			item.UpdateUserID = Pub.FUserID;
			item.UpdateAt = DateTime.Now;
			// ID 0 means a new row, which gets fresh creation stamps. Otherwise the stamps are
			// copied from the stored row, so callers can't change them.
			if (item.ID==0)
            {
				item.CreateUserID = Pub.FUserID;
				item.CreateAt = DateTime.Now;
			}else
            {
				peltaNor.Basic.Stock hist= evriNo.Basic.Stock.Get(item.ID);
				item.CreateUserID = hist.CreateUserID;
				item.CreateAt = hist.CreateAt;
            }

			Int32 b = evriNo.Ado.Save<peltaNor.Basic.Stock>(item);
            if (b > 0)
            {
				return "";
            }else
            {
				return "保存失败";
            }
        }
		//删除
		public static string Delete(int id) 
		{
			//引用检查与明细检查
			return ItemUse.Delete("bas_stock", id, 0);
		}
        #endregion
    }
}
