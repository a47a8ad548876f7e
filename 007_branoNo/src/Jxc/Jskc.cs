/*
 * Lists and recalculates stock on hand. List reads the inventory table directly, joined with item,
 * auxiliary attribute, batch number and batch-in names for the current tenant. Check hands its
 * parameters to the recalculation routine.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using evriNo;
using evriNo.Jxc;
using peltaNor;
using peltaNor.Jxc;
using yPub;
using yUtil;

namespace branoNo.Jxc
{
	/// <summary>
	/// 计算库存
	/// </summary>
	public class Jskc
	{

		/// <summary>
		/// 查询库存
		/// </summary>
		/// <returns></returns>
		public static Inventory[] List(int StockID)
		{
			// Each left join also matches tid, and inventory rows without a match still appear
			// with null names. Rows with zero Qty are dropped.
			string sql = @"select t1.*,t2.Code WlCode,t2.Name WlName,t2.Model,t2.Unit,t3.Description Aux,t4.BatchNo,t5.BatchIn
			from jxc_Inventory t1 left join bas_WlItem t2 on t1.WlID=t2.ID and t1.tid=t2.tid
			left join bas_auxattr_wl t3 on t1.AuxID=t3.ID and t1.tid=t3.tid
			left join bas_WlBatchNo t4 on t1.BatchNoID=t4.ID and t1.tid=t4.tid
			left join bas_wlbatchin t5 on t1.BatchInID=t5.ID and t1.tid=t5.tid
			where t1.tid=" + Pub.TID + " and t1.Qty<>0";
			// A StockID of 0 or less lists every stock. For example, 3 appends " and
			// t1.StockID=3".
			if (StockID > 0)
			{
				sql += " and t1.StockID=" + StockID;
			}
			var list = evriNo.Ado.List<Inventory>(sql);
			return list.ToArray();
		}



		/// <summary>
		/// 计算库存
		/// </summary>
		/// <param name="p">仓库ID、物料是否只与有交易的仓库匹配</param>
		/// <returns></returns>
		public static string Check(Dictionary<string, string> p)
		{
			return evriNo.Jxc.Jskc.Check(p);
		}
	}
}
