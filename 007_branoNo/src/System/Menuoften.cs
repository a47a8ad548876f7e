/*
 * Forwards frequently used menu operations to the server. The user ID goes into the URL path, and
 * saving posts caller-supplied JSON text.
 */
namespace branoNo.System
{
	using global::System;
	using global::System.Data;
	using yPub;
	using yUtil;

	/// <summary>
	/// 常用菜单管理
	/// </summary>
	public class Menuoften
	{
		/// <summary>
		/// 获取常用菜单
		/// </summary>
		public static DataTable ListByUserid(int FUserID)
		{
			DataTable d = Http.HttpGetTable("/system/menuoften/listByUserid/" + FUserID.ToString());
			return d;
		}

		/// <summary>
		/// 删除常用菜单
		/// </summary>
		public static string DeleteByUserid(int FUserID)
		{
			// The raw response text is returned, so the caller must interpret it.
			string d = Http.HttpJsonDelete("/system/menuoften/deleteByUserid/" + FUserID.ToString(), "");
			return d;
		}

		/// <summary>
		/// 保存常用菜单
		/// </summary>
		public static string Adds(string data)
		{
			// The data string is posted as is, and the reply text is returned unparsed.
			string d = Http.HttpJsonPost("/system/menuoften/adds", data);
			return d;
		}

	}
}
