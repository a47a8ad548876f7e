/*
 * Builds the in-out ledger report. It generates rows under a fresh Nid, reads them back, then
 * deletes them by that Nid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using evriNo.Jxc;
using peltaNor;
using peltaNor.Jxc;

namespace branoNo.Jxc
{
	/// <summary>
	/// 出入库流水账
	/// </summary>
	public class Crklsz
	{
		/// <summary>
		/// 出入库流水账
		/// </summary>
		public static Crklsztmp[] List(Dictionary<string, string> p)
		{
			string Nid = yUtil.Guid.GuidTo16String();
			p["Nid"] = Nid;
			//生成出入库流水账表
			evriNo.Jxc.Crklsz.GenerateCrkLsz(p);
			// This read must come before DeleteByNid, which removes the rows it returns.
			Crklsztmp[] tb2 = evriNo.Jxc.Crklsz.ListCrkLsz(p);
			//清除临时表数据
			evriNo.Jxc.Crklsz.DeleteByNid(Nid);

			return tb2;
		}

	}
}
