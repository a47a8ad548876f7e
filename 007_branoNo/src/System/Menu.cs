/*
 * Reads, from the current tenant database in Pub.Lite, the menu rows a given user may see.
 */
namespace branoNo.System
{
	using global::System;
	using global::System.Data;
	using yPub;

	/// <summary>
	/// 菜单
	/// </summary>
	public class Menu
	{
		/// <summary>
		/// 获取指定用户的菜单目录
		/// </summary>
		public static DataTable ListByUserid(int FUserID)
		{
			// Visible menus are returned, excluding those listed for this user in
			// sys_menu_disable; the user ID is an int.
			string Sql = @"select PID,ID,Name,FIndex,DllFile,ClassName,Parameter,RunMode,Power 
		        from sys_menu where Visible=1 and ID not in(select MenuID from sys_menu_disable where UserID=" + FUserID.ToString() + ")";
			DataTable d = Pub.Lite.GetDataTable(Sql);
			return d;
		}
	}
}
