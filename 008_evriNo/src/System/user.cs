/*
 * Handles login, account maintenance and role membership for users. Most methods are thin wrappers
 * over the /system/user endpoints and return the server's dictionary, table or R result unchanged.
 * HasJoinList and NoJoinList branch on Pub.SjkLjfs: in API mode they call the server, and
 * otherwise they query sys_role and sys_role_user through Pub.Lite. ResetKey and ModifyKey send
 * keys as given and return an empty string when the reply code is "0".
 */
using System;
using System.Data;
using System.Collections.Generic;

using yPub;
using yUtil;

namespace evriNo.System
{

    public class User
    {
        public static Dictionary<String, Object> Login(Dictionary<String, String> dict)
        {
            String url;
            Dictionary<String, Object> result;
            string ss = Pub.SjkLjfs; //本地数据库，不允许调用
            url = "/system/user/login";
            // The login fields in dict travel as GET query parameters.
            result = Http.HttpGetDictParams(url, dict);
            return result;
        }
        /// <summary>
        /// 账户又叫账户
        /// </summary>
        public static DataTable UserList(Dictionary<string, string> dict)
        {
            DataTable dt;
            string ss = Pub.SjkLjfs; //本地数据库，不允许调用
            dt = Http.HttpGetTableParams("/system/user/userlist", dict);
            return dt;
        }

        #region 用户角色管理-部件DselectProject3的函数

        /// <summary>
        /// 获取可用角色信息
        /// </summary>
        public static DataTable AvailableList(Dictionary<string, string> dict)
        {
            DataTable dt;
            string ss = Pub.SjkLjfs; //本地数据库，不允许调用
            dt = Http.HttpGetTableParams("/system/user/availableList", dict);
            return dt;
        }

        /// <summary>
        /// 已经加入用户的角色
        /// </summary>
        public static DataTable HasJoinList(string ID)
        {
            DataTable dt;
            if (Pub.SjkLjfs == "API")
            {
                dt = Http.HttpGetTable("/system/user/hasjoinlist?ID="+ID);
                return dt;
            }
            else
            {
                // Roles come from the current tenant (Pub.TID) and must have FStatus 100. The
                // user-role links are read at TID 0 and must also be active. ID is converted to a
                // number first.
                string strSql = @"select * from sys_role where TID =" + Pub.TID.ToString() + @" and FStatus=100 and ID in
                    (select RoleID from sys_role_user where FStatus=100 and TID=0 and UserID=" + Convert.ToInt64(ID) + ")";
                dt = Pub.Lite.GetDataTable(strSql);
                return dt;
            }

        }

        /// <summary>
        /// 未加入用户的角色
        /// </summary>
        public static DataTable NoJoinList(string ID)
        {
            DataTable dt;
            if (Pub.SjkLjfs == "API")
            {
                dt = Http.HttpGetTable("/system/user/nojoinlist?ID=" + ID);
                return dt;
            }
            else
            {
                // Uses the same filters as HasJoinList but with not in, giving the tenant's active
                // roles not linked to this user.
                string strSql = @"select * from sys_role where TID =" + Pub.TID.ToString() + @" and FStatus=100 and ID not in
            (select RoleID from sys_role_user where FStatus=100 and TID=0 and UserID=" + Convert.ToInt64(ID) + ")";
                dt = Pub.Lite.GetDataTable(strSql);
                return dt;
            }
        }
        #endregion


        /// <summary>
        /// 1.返回用户具备权限的账套列表
        /// </summary>
        public static Dictionary<String, Object> TenantList(String UserName, String UserKey, String MachineCode)
        {
            Dictionary<String, Object> result;
            string ss = Pub.SjkLjfs; //本地数据库，不允许调用
            // Username and password are URL-escaped, kind is fixed to win, and MachineCode is
            // appended unescaped; the credentials travel in the request URL.
            result = Http.HttpJsonGetDict("/system/user/tenantlist?username=" + Uri.EscapeDataString(UserName) + "&password=" + Uri.EscapeDataString(UserKey) + "&kind=win&MachineCode=" + MachineCode);
            return result;
        }
        /// <summary>
        /// 增加账户
        /// </summary>
        public static R Add(Dictionary<String, Object> dict)
        {
            R result;
            string ss = Pub.SjkLjfs; //本地数据库，不允许调用
            // Add posts and Edit puts the dictionary, and each returns the server's R object
            // directly.
            result = Http.HttpPostR("/system/user/add", dict);
            return result;
        }
        /// <summary>
        /// 修改账户
        /// </summary>
        public static R Edit(Dictionary<String, Object> dict)
        {
            R result;
            string ss = Pub.SjkLjfs; //本地数据库，不允许调用
            result = Http.HttpPutR("/system/user/edit", dict);
            return result;
        }
        /// <summary>
        /// 重置密码  --管理员修改某个用户的账户密码
        /// </summary>
        public static string ResetKey(int UserID, string Key)
        {
            String url;
            Dictionary<String, Object> dict, result;
            string ss = Pub.SjkLjfs; //本地数据库，不允许调用
            url = "/system/user/resetkey";
            dict = new Dictionary<string, object>();
            dict["UserID"] = UserID;
            dict["Key"] = Key;
            result = Http.HttpPutDict(url, dict);
            if (result["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return result["msg"].ToString();
            }
        }
        /// <summary>
        /// 修改密码 --管理员修改某个用户的账户密码
        /// </summary>
        public static string ModifyKey(int UserID, string Oldkey, string Key)
        {
            String url;
            Dictionary<String, Object> dict, result;
            string ss = Pub.SjkLjfs; //本地数据库，不允许调用
            url = "/system/user/modifykey";
            dict = new Dictionary<string, object>();
            dict["UserID"] = UserID;
            dict["Oldkey"] = Oldkey;
            dict["Key"] = Key;
            // Unlike ActMgr.UserModifyKey, the old and new keys go to the server for checking
            // instead of being hashed and compared here.
            result = Http.HttpPutDict(url, dict);
            if (result["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return result["msg"].ToString();
            }
        }

        // 退出：在线退出，后面直接关闭程序，无需进一步处理，保持登录态（无需云服务器）
        public static String Logout()
        {
            string url;
            string ss = Pub.SjkLjfs; //本地数据库，不允许调用
            url = "/system/user/logout";
            return Http.HttpGetStr(url);
        }
    }
}
