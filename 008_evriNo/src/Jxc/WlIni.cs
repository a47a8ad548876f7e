/*
 * Client wrappers for material opening balances under /jxc/ini: listing, batch save, posting and
 * unposting. Writes return an empty string when the reply code is "0", and the server's msg
 * otherwise.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SQLite;
using peltaNor.Jxc;
using yPub;
using yUtil;

namespace evriNo.Jxc
{
    public class WlIni
    {
        /// <summary>
        /// 物料期初余额列表
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static Wlbalini[] List(Dictionary<string,string> p)
        {
            string sjkLjfs = Pub.SjkLjfs;
            string api = "/jxc/ini/list";
            string d = Http.HttpGetDataStrParams(api, p);
            // An empty reply yields an empty array instead of a deserialization attempt.
            if (d == "") return new Wlbalini[0];
            Wlbalini[] list1 = Json.FromJSON<Wlbalini[]>(d);
            return list1;
        }
        //保存期初
        //批量保存列表
        public static string SaveAll(Wlbalini[] list)
        {
            string sjkLjfs = Pub.SjkLjfs;
            string api = "/jxc/ini/saveAll";
            // The whole array is sent in one request body.
            Dictionary<string, object> recordset = Http.HttpPostDict(api, list);
            if(recordset["code"].ToString()=="0"){
                return "";
            }else{
                return recordset["msg"].ToString();
            }
        }
        //过账
        public static string IniPost()
        {
            string sjkLjfs = Pub.SjkLjfs;
            string api = "/jxc/ini/post";
            // Posting and unposting take no arguments and send a null body.
            Dictionary<string, object> recordset = Http.HttpPostDict(api, null);
            if (recordset["code"].ToString() == "0")
            {
                return "";
            }else{
                return recordset["msg"].ToString();
            }
        }
        //反过账
        public static string IniUnPost()
        {
            string sjkLjfs = Pub.SjkLjfs;
            string api = "/jxc/ini/unPost";
            Dictionary<string, object> recordset = Http.HttpPostDict(api, null);
            if (recordset["code"].ToString() == "0")
            {
                return "";
            }else{
                return recordset["msg"].ToString();
            }
        }
    }
}
