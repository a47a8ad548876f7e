/*
 * Fetches from the server, as a DataTable, the menu entries granted to a user ID, with the ID
 * placed in the URL path.
 */
using System.Data;

using yPub;
using yUtil;
using peltaNor;

namespace evriNo.System
{
    /// <summary>
    /// 菜单管理：系统管理->--用户 --菜单管理-->菜单 列表  
    /// </summary>
    
    public class Menu
    {
        /// <summary>
        /// 获取某个用户FUserID拥有的所有操作权限的菜单树
        /// </summary>
        public static DataTable ListByUserid(int FUserID)
        {
            DataTable dt;
            string ss = Pub.SjkLjfs; //本地数据库，不允许调用
            dt = Http.HttpGetTable("/system/menu/listByUserid/" + FUserID.ToString());
            return dt;
        }
    }
}
