/*
 * Lists and toggles tenant and user links through server endpoints. The lists come back as tables,
 * and enable and disable return an empty string on success or the server's message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using peltaNor;
using yPub;
using yUtil;

namespace branoNo.System
{
	public class TenantUser
	{
		public static DataTable List(string TID)
		{
			DataTable result;
			// TID goes into the query string exactly as given.
			result = Http.HttpGetTable("/system/tenantuser/list?TID=" + TID);
			return result;
		}


		public static DataTable List_User(int UserID)
		{
			DataTable result;
			result = Http.HttpGetTable("/system/tenantuser/list_user?UserID=" + UserID.ToString());
			return result;
		}


		public static string Disable(string TID, string UserID)
		{
			Dictionary<string, object> dic = new Dictionary<string, object>();
			// Convert.ToInt32 throws on non-numeric text and turns null into 0, before any request
			// is sent.
			dic["TID"] = Convert.ToInt32(TID);
			dic["UserID"] = Convert.ToInt32(UserID);
			Dictionary<string, object> dic2 = Http.HttpPutDict("/system/tenantuser/disable", dic);
			// Code "0" means success. Any other code returns msg, and both keys must be present in
			// the reply.
			if (dic2["code"].ToString() == "0")
			{
				return "";
			}
			return dic2["msg"].ToString();
		}


		public static string Enable(string TID, string UserID)
		{
			Dictionary<string, object> dic = new Dictionary<string, object>();
			dic["TID"] = Convert.ToInt32(TID);
			dic["UserID"] = Convert.ToInt32(UserID);
			Dictionary<string, object> dic2 = Http.HttpPutDict("/system/tenantuser/enable", dic);
			if (dic2["code"].ToString() == "0")
			{
				return "";
			}
			return dic2["msg"].ToString();
		}
	}
}
