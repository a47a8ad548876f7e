/*
 * Manages rows in bas_stockplace, each tied to a bas_stock row through StockID. Gets joins in the
 * stock name and can filter by StockID. Save stamps TID, status 1 and audit fields, and keeps the
 * stored creation data on edits. Default marks one row as the default within its stock.
 */
using System;
using System.Collections.Generic;
using peltaNor.Basic;
using evriNo.Basic;
using yPub;
namespace branoNo.Basic
{
	public class Stockplace
	{
        #region 基本档案
        //获取列表
        public static peltaNor.Basic.Stockplace[] Gets(Dictionary<string, string> p)
        {
			// The left join keeps places whose StockID has no matching stock, and StockName is
			// then null.
			string sql = "select t1.*,t2.Name StockName from bas_stockplace t1 left join bas_stock t2 on t1.StockID=t2.ID where t1.tid="+ Pub.TID.ToString();

			//条件
			if (p!=null && p.ContainsKey("StockID"))
			{
				sql = sql + " and t1.StockID='" + SqlValue.Str(p["StockID"]) + "'";
			}
			//排序
			sql = sql + " order by t1.Code";
			List<peltaNor.Basic.Stockplace> l = evriNo.Ado.List<peltaNor.Basic.Stockplace>(sql);
			l = peltaNor.Basic.Stockplace.AfterFind(l);
			return l.ToArray();
		}
		//获取单个实体
		public static peltaNor.Basic.Stockplace Get(Dictionary<string, string> p)
		{
			return evriNo.Basic.Stockplace.Get(Convert.ToInt32(p["ID"]));
		}

		//保存
		public static string Save(peltaNor.Basic.Stockplace item)
		{
			//先填充几个必须字段
			item.TID = Pub.TID;
			item.UpdateUserID = Pub.FUserID;
			item.UpdateAt = DateTime.Now;
			item.FStatus = 1;
			//新增
			if (item.ID == 0)
			{
				item.CreateUserID = Pub.FUserID;
				item.CreateAt = DateTime.Now;
			} else{
				//取得上单数据
				peltaNor.Basic.Stockplace hist = evriNo.Basic.Stockplace.Get(item.ID);
				//不能修临创建时间和人
				item.CreateUserID = hist.CreateUserID;
				item.CreateAt = hist.CreateAt;
			}
			Int32 b = evriNo.Ado.Save<peltaNor.Basic.Stockplace>(item);
			if (b > 0)
			{
				return "";
			}
			else
			{
				return "保存失败";
			}
		}

		//设为默认
		public static string Default(Int32 id)
        {
			// The chosen row is set first, then loaded to read its StockID, and every other row of
			// that stock is then cleared. For example, with places 5 and 6 in stock 2, Default(6)
			// leaves only place 6 flagged.
			string sql = "update bas_stockplace set fdefault=1 where TID="+ Pub.TID.ToString()+" and ID="+id.ToString();
			Pub.Lite.Update(sql);
			//再取得其信息
			peltaNor.Basic.Stockplace hist = evriNo.Basic.Stockplace.Get(id);
			sql = "update bas_stockplace set fdefault=0 where TID=" + Pub.TID.ToString()+ " and ID!=" + id.ToString()+" and StockID="+ hist.StockID.ToString();
			Pub.Lite.Update(sql);
			return "";
        }
        //删除
        public static string Delete(int id)
		{
			//引用检查与明细检查
			return ItemUse.Delete("bas_stockplace", id, 0);
		}
		#endregion
	}
}
