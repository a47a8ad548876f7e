/*
 * Builds the material receipt and issue detail report by generating rows under a fresh Nid,
 * reading them, and removing them.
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
	/// 物料收发明细表
	/// </summary>
	public class Wlsfmxb
	{

		/// <summary>
		///物料收发明细表
		/// </summary>
		public static Wlsfmxbtmp[] List(Dictionary<string, string> p)
		{
			string Nid = yUtil.Guid.GuidTo16String();
			p["Nid"] = Nid;
			//计算明细表
			evriNo.Jxc.Wlsfmxb.GenerateWlsfmxb(p);
			// The rows must be read here, because the next step deletes everything stored under
			// this Nid.
			Wlsfmxbtmp[] tb2 = evriNo.Jxc.Wlsfmxb.ListWlsfmxb(p);
			//清除临时表数据
			evriNo.Jxc.Wlsfmxb.DeleteByNid(Nid);

			return tb2;
		}
	}
}
