/*
 * Reads and changes system parameters identified by an FType and FKey pair. GetValue queries
 * sys_param directly through Pub.Lite, while the other methods go to the server's sysparam
 * endpoints. Edit returns an empty string when the reply code is "0", and the two Jxc methods
 * fetch closing status for the current period and the current year.
 */
using System;
using System.Collections.Generic;
using yPub;
using yUtil;
namespace evriNo.System
{
    public class Param
    {
        public static string GetValue(string FType, string FKey)
        {
            String strSql;
            // A null type or key is treated as an empty string, and single quotes are doubled so
            // O'Neil matches literally; the query has no TID filter.
            strSql = "select Value from sys_param where FType='" + (FType ?? "").Replace("'", "''") + "' and FKey='" + (FKey ?? "").Replace("'", "''") + "'";
            string vvv = Pub.Lite.GetStr(strSql);
            return vvv;
        }

        public static string TenantSelectMode()
        {
            String json, url, ss;
            ss = Pub.SjkLjfs; //本地数据库，不允许调用
            url = "/system/sysparam/tenantSelectMode";
            // Returns the raw JSON text of the tenant selection mode without parsing it.
            json = Http.HttpJsonGetStr(url);
            return json;
        }
        public static Dictionary<String, Object> List()
        {
            Dictionary<String, Object> dict;
            string ss = Pub.SjkLjfs; //本地数据库，不允许调用
            dict = Http.HttpGetDict("/system/sysparam/list");
            return dict;
        }
        public static Dictionary<String, Object> ListValueByType(String ftype)
        {
            String url;
            Dictionary<String, Object> dict;
            string ss = Pub.SjkLjfs; //本地数据库，不允许调用
            // ftype goes into the URL path as given.
            url = "/system/sysparam/listValueByType/" + ftype;
            dict = Http.HttpGetDict(url);
            return dict;
        }
        public static String Edit(String FType, String FKey, String Value)
        {
            Dictionary<String, Object> dict, result;
            String ss = Pub.SjkLjfs; //本地数据库，不允许调用
            dict = new Dictionary<String, Object>
            {
                { "FType",FType},
                { "FKey",FKey},
                { "Value",Value}
            };
            result = Http.HttpPutDict("/system/sysparam/edit", dict);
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
        /// 进销存当前月是否已结费：
        /// </summary>
        public static Dictionary<String, Object> JxcCurrentPeriodStatus()
        {
            String url;
            Dictionary<String, Object> dict;
            string ss = Pub.SjkLjfs; //本地数据库，不允许调用
            url = "/system/sysparam/JxcCurrentPeriodStatus";
            dict = Http.HttpGetDict(url);
            return dict;

        }
        /// <summary>
        /// 功能：进销存当前的年账期状况[已经为结费的是关闭状态]
        /// </summary>
        public static peltaNor.System.Perioddate[] JxcCurrentYearStatus()
        {
            String url;
            String jsonStr;
            peltaNor.System.Perioddate[] model;
            string ss = Pub.SjkLjfs; //本地数据库，不允许调用
            url = "/system/sysparam/JxcCurrentYearStatus";
            jsonStr = Http.HttpGetDataStrParams(url, null);
            // An empty reply gives an empty array and never reaches the JSON parser.
            if (jsonStr == "") return new peltaNor.System.Perioddate[0];
            model = (peltaNor.System.Perioddate[])Json.FromJSON<peltaNor.System.Perioddate[]>(jsonStr);
            return model;

        }
    }
}
