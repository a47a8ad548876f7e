/*
 * Wraps the shared stock bill helpers for bills of type LLD. List and Save stamp the type, and the
 * other calls pass the id through.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using branoNo;
using peltaNor;
using peltaNor.Jxc;
using yPub;
using yUtil;

namespace branoNo.Jxc
{
	public class Lld
	{
		public static StockbillVo[] List(Dictionary<string, string> p)
		{
			// Overwrites any TranType already in p, and the caller's dictionary keeps the new
			// value.
			p["TranType"] = "LLD";
			return evriNo.Jxc.Stockbill.List(p);
		}

		public static Stockbill Get(int id)
		{
			return evriNo.Jxc.Stockbill.Get(id);
		}

		public static R Save(Stockbill item)
		{
			item.TranType = "LLD";
			// Every bill saved through this class is stored as LLD, with -1 as the second
			// argument.
			return evriNo.Jxc.Stockbill.Save(item, -1);
		}

		public static string SubmitAudit(int id)
		{
			return Status.SubmitAudit("jxc_stockbill", id);
		}
		public static string UnAudit(int id)
		{
			return Status.UnAudit("jxc_stockbill", id);
		}

		public static string Delete(int id)
		{
			return evriNo.Jxc.Stockbill.Delete(id);
		}
	}
}
