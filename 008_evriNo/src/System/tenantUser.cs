/*
 * Manages which users belong to a tenant through the server. List returns the users of one tenant
 * and List_User returns the tenants of one user. Disable and Enable send a TID and UserID pair to
 * the matching endpoint.
 */
using System;
using System.Data;
using System.Collections.Generic;

using yPub;
using yUtil;
using peltaNor;

namespace evriNo.System
{

    public class TenantUser
    {

        /// <summary>
        /// 用户与账套：账套界面右侧用户列表：系统管理->--账套管理 -->对账套的用户进行加入或剔除
        /// </summary>
        public static DataTable List(String TID)
        {
            DataTable dt;
            string ss = Pub.SjkLjfs; //本地数据库，不允许调用
            // TID is appended to the query string as given, with no escaping.
            dt = Http.HttpGetTable("/system/tenantuser/list?TID=" + TID);
            return dt;
        }


        /// <summary>
        /// 用户账套列表：用户界面账套列表：系统管理->--账套管理 -->对账套的用户进行加入或剔除
        /// </summary>
        public static DataTable List_User(int UserID)
        {
            DataTable dt;
            string ss = Pub.SjkLjfs; //本地数据库，不允许调用
            dt = Http.HttpGetTable("/system/tenantuser/list_user?UserID=" + UserID.ToString());
            return dt;
        }

        public static String Disable(String TID, String UserID)
        {
            Dictionary<String, Object> dict_param;
            Dictionary<String, Object> result;
            string ss = Pub.SjkLjfs; //本地数据库，不允许调用
            dict_param = new Dictionary<String, Object>();
            // Both IDs are converted to int before sending, and non-numeric text throws
            // FormatException. A reply code of "0" yields an empty string; otherwise the server's
            // msg is returned.
            dict_param.Add("TID", Convert.ToInt32(TID));
            dict_param.Add("UserID", Convert.ToInt32(UserID));
            result = Http.HttpPutDict("/system/tenantuser/disable", dict_param);
            if (result["code"].ToString() == "0")
            {
                return "";
            }
            else
                return result["msg"].ToString();
        }
        public static String Enable(String TID, String UserID)
        {
            Dictionary<String, Object> dict_param;
            Dictionary<String, Object> result;
            string ss = Pub.SjkLjfs; //本地数据库，不允许调用
            dict_param = new Dictionary<String, Object>();
            dict_param.Add("TID", Convert.ToInt32(TID));
            dict_param.Add("UserID", Convert.ToInt32(UserID));
            result = Http.HttpPutDict("/system/tenantuser/enable", dict_param);
            if (result["code"].ToString() == "0")
            {
                return "";
            }
            else
                return result["msg"].ToString();
        }
    }

}
