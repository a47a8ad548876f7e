/*
 * Wraps the server's computer-management endpoints, which list machines, edit one and disable or
 * enable one by ID. The changing calls send a dictionary by PUT and return an empty string when
 * the reply code is "0", or the server's msg otherwise.
 */
using System;
using System.Data;
using System.Collections.Generic;
using yPub;
using yUtil;

namespace evriNo.System
{
    public class Computer
    {
        public static DataTable List()
        {
            DataTable dt;
            string ss = Pub.SjkLjfs; //本地数据库，不允许调用
            dt = Http.HttpGetTable("/system/computer/list");
            return dt;
        }
        public static String Edit(Dictionary<String, Object> dict)
        {
            Dictionary<String, Object> dict_1;
            string ss = Pub.SjkLjfs; //本地数据库，不允许调用
            // Sends the caller's dictionary as given, with no field checks on this side.
            dict_1 = Http.HttpPutDict("/system/computer/edit", dict);
            if (dict_1["code"].ToString() == "0")
            {
                return "";
            }
            else
                return dict_1["msg"].ToString();
        }
         /// <summary>
        /// 电脑禁用
        /// </summary>
        public static String Disable(string ID)
        {
            Dictionary<String, Object> dict_param;
            Dictionary<String, Object> result;
            string ss = Pub.SjkLjfs; //本地数据库，不允许调用
            dict_param = new Dictionary<String, Object>();
            // The ID text is converted to int before sending, so a non-numeric ID throws
            // FormatException here and never reaches the server.
            dict_param.Add("ID", Convert.ToInt32(ID));
            result = Http.HttpPutDict("/system/computer/disable", dict_param);
            if (result["code"].ToString() == "0")
            {
                return "";
            }
            else
                return result["msg"].ToString();
        }
        /// <summary>
        /// 电脑启用
        /// </summary>
        public static String Enable(string ID)
        {
            Dictionary<String, Object> dict_param;
            Dictionary<String, Object> result;
            string ss = Pub.SjkLjfs; //本地数据库，不允许调用
            dict_param = new Dictionary<String, Object>();
            dict_param.Add("ID", Convert.ToInt32(ID));
            result = Http.HttpPutDict("/system/computer/enable", dict_param);
            if (result["code"].ToString() == "0")
            {
                return "";
            }
            else
                return result["msg"].ToString();
        }
    }
}
