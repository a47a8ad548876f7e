/*
 * Handles DBD transfer bills. List and Save use the shared stock bill helpers, while Get and the
 * audit calls go to server endpoints and turn the reply into a bill or an error message.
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
	public class Dbd
	{
		public static StockbillVo[] List(Dictionary<string, string> p)
		{
			p["TranType"] = "DBD";
			return evriNo.Jxc.Stockbill.List(p);
		}

		public static Stockbill Get(int id)
		{
			Dictionary<string, string> p = new Dictionary<string, string>();
			p["id"] = id.ToString();
			string url = "/jxc/dbd/get";
			//获取对方的物料请求URL
			string data = Http.HttpGetDataStrParams(url, p);
			// An empty reply gives a blank Stockbill instead of null, so callers always get an
			// object.
			if (data == "")
			{
				return new Stockbill();
			}
			else
			{
				//解析数据源
				return data.FromJSON<Stockbill>();
			}
		}

		public static R Save(Stockbill item)
		{
			item.TranType = "DBD";
			// Passes 0 where the other bill classes pass 1 or -1.
			return evriNo.Jxc.Stockbill.Save(item, 0);
		}

		public static string SubmitAudit(int id)
		{
			string url = "/jxc/dbd/submitAudit";
			Dictionary<string, object> p = new Dictionary<string, object>();
			p["id"] = id;
			Dictionary<string, object> dict = Http.HttpPutDict(url, p);
			// The reply must carry code and msg keys. Code "0" gives an empty string, which
			// callers treat as success. Any other code gives the server's msg text.
			if (dict["code"].ToString() == "0")
			{
				return "";
			}
			else
			{
				return dict["msg"].ToString();
			}
		}

		public static string UnAudit(int id)
		{
			string url = "/jxc/dbd/unaudit";
			Dictionary<string, object> p = new Dictionary<string, object>();
			p["id"] = id;
			Dictionary<string, object> dict = Http.HttpPutDict(url, p);
			if (dict["code"].ToString() == "0")
			{
				return "";
			}
			else
			{
				return dict["msg"].ToString();
			}

		}

		public static string Delete(int id)
		{
			return evriNo.Jxc.Stockbill.Delete(id);
		}

	}
}
