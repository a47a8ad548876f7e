/*
 * Wraps the server's /system/computer endpoints. List returns the table as received, and Edit,
 * Disable and Enable send PUT requests. Those three convert the reply to "" when "code" is "0" and
 * to the server's msg otherwise.
 */
namespace branoNo.System
{
	using global::System;
	using global::System.Data;
	using yPub;
	using yUtil;
	using global::System.Collections.Generic;
	using peltaNor.System;

	/// <summary>
	/// 计算机档案
	/// </summary>
	public class Computer
	{
		/// <summary>
		/// 列出计算机
		/// </summary>
		public static DataTable List()
		{
			DataTable d = Http.HttpGetTable("/system/computer/list");
			return d;
		}

		/// <summary>
		/// 修改计算机信息
		/// </summary>
		public static string Edit(Dictionary<string, object> p)
		{
			Dictionary<string, object> d;
			d = Http.HttpPutDict("/system/computer/edit", p);
			if (d["code"].ToString() == "0")
				return "";
			else
				return d["msg"].ToString();
		}

		/// <summary>
		/// 禁用
		/// </summary>
		public static string Disable(string ID)
		{
			var p = new Dictionary<string, object>();
			// The ID is converted to an int first, so non-numeric text throws before any request
			// is sent.
			p["ID"] = Convert.ToInt32(ID);
			Dictionary<string, object> d = Http.HttpPutDict("/system/computer/disable", p);
			if (d["code"].ToString() == "0")
				return "";
			else
				return d["msg"].ToString();
		}

		/// <summary>
		/// 启用
		/// </summary>
		public static string Enable(string ID)
		{
			var p = new Dictionary<string, object>();
			p["ID"] = Convert.ToInt32(ID);
			Dictionary<string, object> d = Http.HttpPutDict("/system/computer/enable", p);
			if (d["code"].ToString() == "0")
				return "";
			else
				return d["msg"].ToString();
		}


	}
}
