/*
 * Handles WGRK bills. List and Save go through the shared stock bill helpers. Get, SubmitAudit,
 * UnAudit and Delete call server endpoints, and each error reply becomes a message string.
 * PullCgdd sends a set of ids to the server and returns the raw reply.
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
	public class Wgrkd
	{
		public static StockbillVo[] List(Dictionary<string, string> p)
		{
			p["TranType"] = "WGRK";
			return evriNo.Jxc.Stockbill.List(p);
		}

		public static Stockbill Get(int id)
		{
			Dictionary<string, string> p = new Dictionary<string, string>();
			p["id"] = id.ToString();
			string url = "/jxc/wgrkd/get";
			//获取对方的物料请求URL
			string data = Http.HttpGetDataStrParams(url, p);
			// An empty reply yields a new blank Stockbill, so callers never receive null from this
			// method.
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
			// Stamping the type before saving makes the bill WGRK whatever the caller set.
			item.TranType = "WGRK";
			return evriNo.Jxc.Stockbill.Save(item, 1);
		}

		public static string SubmitAudit(int id)
		{
			string url = "/jxc/wgrkd/submitAudit";
			Dictionary<string, object> p = new Dictionary<string, object>();
			p["id"] = id;
			Dictionary<string, object> dict = Http.HttpPutDict(url, p);
			// Code "0" maps to an empty string, which means success. Any other code returns the
			// server's msg. The reply must contain both keys.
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
			string url = "/jxc/wgrkd/unaudit";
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
			string url = "/jxc/wgrkd/del";
			Dictionary<string, object> p = new Dictionary<string, object>();
			p["id"] = id;
			// Unlike the other bill classes, deletion goes through the server with an HTTP DELETE,
			// not the shared helper.
			Dictionary<string, object> dict = Http.HttpDeleteDict(url, p);
			if (dict["code"].ToString() == "0")
			{
				return "";
			}
			else
			{
				return dict["msg"].ToString();
			}
		}


		/// <summary>
		/// Sends the id array under the key Eids. The reply dictionary is returned without checking
		/// its code, so the caller must read code and msg itself.
		/// </summary>
		public static Dictionary<string, object> PullCgdd(int[] Eids)
		{
			Dictionary<string, object> toReturn;
			string url;
			Dictionary<string, object> p = new Dictionary<string, object>();
			p["Eids"] = Eids;
			url = "/jxc/wgrkd/pullCgdd";
			//获取对方的物料请求URL
			toReturn = Http.HttpPostDict(url, p);
			return toReturn;
		}
	}
}
