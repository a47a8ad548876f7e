/*
 * Builds the stock ledger report by generating rows under a fresh Nid, reading them, and then
 * deleting them by that Nid.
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
	/// 库存台账
	/// </summary>
	public class Kctz
	{
		/// <summary>
		/// 库存台账
		/// </summary>
		/// <param name="p"></param>
		/// <returns></returns>
		public static Kctztmp[] List(Dictionary<string, string> p)
		{
			string Nid = yUtil.Guid.GuidTo16String();
			p["Nid"] = Nid;
			//生成库存台账数据
			evriNo.Jxc.Kctz.GenerateKcTz(p);
			// The read must come before the delete, because the delete removes exactly these rows.
			Kctztmp[] tb2 = evriNo.Jxc.Kctz.ListKcTz(p);
			//清除临时表数据
			evriNo.Jxc.Kctz.DeleteByNid(Nid);

			return tb2;
		}
	}
}
