/*
 * Builds the material receipt and issue summary. Both methods generate rows under a fresh Nid,
 * read them, and delete them by that Nid. List returns typed rows and Table returns a DataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using branoNo;
using evriNo.Jxc;
using peltaNor;
using peltaNor.Jxc;
using yPub;
using yUtil;

namespace branoNo.Jxc
{
	/// <summary>
	/// 物料收发汇总表
	/// </summary>
	public class Wlsfhzb
	{
		/// <summary>
		/// 详细信息
		/// </summary>
		/// <param name="p"></param>
		/// <returns></returns>
		public static Wlsfhzbtmp[] List(Dictionary<string, string> p)
		{
			string Nid = yUtil.Guid.GuidTo16String();
			p["Nid"] = Nid;
			//计算明细表
			evriNo.Jxc.Wlsfhzb.GenerateWlsfhzb(p);
			// Read before DeleteByNid, which clears the rows this call generated.
			Wlsfhzbtmp[] tb2 = evriNo.Jxc.Wlsfhzb.ListWlsfhzb(p);
			//清除临时表数据
			evriNo.Jxc.Wlsfhzb.DeleteByNid(Nid);

			return tb2;
		}

		/// <summary>
		/// 表格方式返回
		/// </summary>
		/// <returns></returns>
		public static DataTable Table(Dictionary<string, string> p)
		{
			// Each call makes its own Nid, so List and Table never share one set of generated
			// rows.
			string Nid = yUtil.Guid.GuidTo16String();
			p["Nid"] = Nid;
			//计算明细表
			evriNo.Jxc.Wlsfhzb.GenerateWlsfhzb(p);
			DataTable tb2 = evriNo.Jxc.Wlsfhzb.TableWlsfhzb(p);
			//清除临时表数据
			evriNo.Jxc.Wlsfhzb.DeleteByNid(Nid);

			return tb2;
		}
	}
}
