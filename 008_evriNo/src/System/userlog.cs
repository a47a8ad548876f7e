/*
 * Reads and writes the account operation log on the server. Add posts a record built by the caller
 * and returns an empty string or the server's msg. WriteLog builds the record itself, adding this
 * machine's host name, IP and machine code from Pub, and ignores the reply.
 */
using System;
using System.Data;
using System.Collections.Generic;

using yPub;
using yUtil;
using peltaNor;

namespace evriNo.System
{
    /// <summary>
    ///账户操作日志
    /// 
    /// </summary>
    public class Userlog
    {
        /// <summary>
        ///账户操作日志列表
        /// </summary>
        public static DataTable List(Dictionary<string, string> dict)
        {
            DataTable dt;
            string ss = Pub.SjkLjfs; //本地数据库，不允许调用
            dt = Http.HttpGetTableParams("/system/userlog/list", dict);
            return dt;
        }
        /// <summary>
        /// 写入一个账户操作日志记录
        /// </summary>
        public static String Add(Dictionary<String, Object> p)
        {
            string strResult;
            Dictionary<String, Object> dict;
            String ss = Pub.SjkLjfs; //本地数据库，不允许调用
            strResult = "/system/userlog/add";

            dict = Http.HttpPostDict(strResult, p);
            // A reply code of "0" means success; any other code returns the server's msg.
            if (dict["code"].ToString() == "0")
            {
                return "";
            }
            return dict["msg"].ToString();
        }

        public static void WriteLog(string strFunction, string strDescription)
        {
            Dictionary<String, Object> dict;
            String ss = Pub.SjkLjfs; //本地数据库，不允许调用
            dict = new Dictionary<string, object>();
            dict["FFunction"] = strFunction;
            dict["Description"] = strDescription;
            dict["Computer"] = Pub.MachineCode_HostName;
            dict["IP"] = Pub.MachineCode_IP;
            dict["Disk"] = Pub.MachineCode;
            // The reply is discarded, so callers get no indication of whether the entry was
            // stored.
            Http.HttpPostDict("/system/userlog/add", dict);

        }
    }
}
