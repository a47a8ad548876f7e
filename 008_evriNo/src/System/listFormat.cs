/*
 * Passes saved list-layout data between client and server. List fetches rows filtered by the query
 * parameters in dict, Add posts an object and Delete removes entries by form name, with the name
 * placed in the URL path. Each returns the server's result as received.
 */
using System;
using System.Collections.Generic;
using System.Data;
using yPub;
using yUtil;

namespace evriNo.System
{
    public class Listformat
    {
        public static DataTable List(Dictionary<string, string> dict)
        {
            DataTable dt;
            string ss = Pub.SjkLjfs; //本地数据库，不允许调用
            dt = Http.HttpGetTableParams("/system/listformat/list", dict);
            return dt;
        }

        public static String Add(Object obj)
        {
            string result = "";
            string ss = Pub.SjkLjfs; //本地数据库，不允许调用
            result = Http.HttpPost("/system/listformat/add", obj);
            return result;
        }
        public static String Delete(string frmname)
        {
            string result = "";
            string ss = Pub.SjkLjfs; //本地数据库，不允许调用
            result = Http.HttpJsonDelete("/system/listformat/delete/" + frmname, "");
            return result;
        }
    }
}
