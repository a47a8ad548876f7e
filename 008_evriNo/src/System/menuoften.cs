/*
 * Keeps a user's frequently used menu list on the server. ListByUserid reads it, DeleteByUserid
 * clears it and Adds posts new entries, each returning the server's reply unchanged.
 */
using System;
using System.Data;

using yPub;
using yUtil;
using peltaNor;

namespace evriNo.System
{
    /// <summary>
    /// 操作权限管理：系统管理->--用户 --菜单管理-->菜单 列表  
    /// </summary>
    public class Menuoften
    {
        public static DataTable ListByUserid(int FUserID)
        {
            DataTable dt;
            string ss = Pub.SjkLjfs; //本地数据库，不允许调用
            dt = Http.HttpGetTable("/system/menuoften/listByUserid/" + FUserID.ToString());
            return dt;
        }
        public static string DeleteByUserid(int FUserID)
        {
            String result = "";
            string ss = Pub.SjkLjfs; //本地数据库，不允许调用
            result = Http.HttpJsonDelete("/system/menuoften/deleteByUserid/" + FUserID.ToString(), "");
            return result;
        }
        public static string Adds(String data)
        {
            String result = "";
            string ss = Pub.SjkLjfs; //本地数据库，不允许调用
            // data is sent as a ready-made JSON string, and no serialization happens here.
            result = Http.HttpJsonPost("/system/menuoften/adds", data);
            return result;
        }


    }
}
