/*
 * Client wrappers for opening-balance (期初) endpoints under /finance/ini: listing, batch and single
 * save, posting, unposting and batch delete. Each method sends one HTTP request through Http and
 * does no local database work. The write methods share one convention: a reply code of "0" returns
 * an empty string, and any other code returns the server's msg text for the caller to show.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using peltaNor.Finance;
using yPub;
using yUtil;

namespace evriNo.Finance
{
    public class Ini
    {
        /// <summary>
        /// 期初余额列表
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static Balini[] ListGroup(Dictionary<string,string> p)
        {
            string sjkLjfs = Pub.SjkLjfs;
            string api = "/finance/ini/listgroup";
            // The data string is deserialized as it comes; unlike the Jxc list wrappers, an empty
            // reply is not turned into an empty array here.
            string d =Http.HttpGetDataStrParams(api,p);
            Balini[] list = Json.FromJSON<Balini[]>(d);
            return list;
        }
        //列表查询,科目和辅别列表
        public static DataTable Gets(Dictionary<string,string> p)
        {
            string sjkLjfs = Pub.SjkLjfs;
            DataTable recordset;
            string api = "/finance/ini/gets";
            // The server's table is returned directly, with the parameters passed through
            // unchanged.
            recordset = Http.HttpGetTableParams(api,p);
            return recordset;
        }
        
        //保存期初
        //批量保存列表
        public static string  SaveAll(string CurrencyID,object p)
        {
            string sjkLjfs = Pub.SjkLjfs;
            // CurrencyID travels in the query string, while p is sent as the POST body.
            string api = "/finance/ini/saveAll?CurrencyID="+CurrencyID;
            Dictionary<string, object> recordset = Http.HttpPostDict(api, p );
            // An empty string means success, so callers test for "" rather than a flag.
            if(recordset["code"].ToString()=="0"){
                return "";
            }else{
                return recordset["msg"].ToString();
            }
        }
        //单个保存
        public static string SaveItem(object p)
        {
            string sjkLjfs = Pub.SjkLjfs;
            string api ="/finance/ini/saveItem";
            // A single item follows the same code/msg convention as the batch save.
            Dictionary<string, object> recordset =Http.HttpPostDict(api, p);
            if(recordset["code"].ToString()=="0"){
                return "";
            }else{
                return recordset["msg"].ToString();
            }
        }
        //过账
        public static string IniPost(object p)
        {
            string sjkLjfs = Pub.SjkLjfs;
            string api = "/finance/ini/post";
            Dictionary<string, object> recordset =Http.HttpPostDict(api, p);
            if (recordset["code"].ToString() == "0")
            {
                return "";
            }else{
                return recordset["msg"].ToString();
            }
        }
        //反过账
        public static string IniUnPost(object p)
        {
            string sjkLjfs = Pub.SjkLjfs;
            string api = "/finance/ini/unPost";
            Dictionary<string, object> recordset = Http.HttpPostDict(api, p);
            if (recordset["code"].ToString() == "0")
            {
                return "";
            }else{
                return recordset["msg"].ToString();
            }
        }
        //批量删除
        public static string Dels(Dictionary<string,object> p)
        {
            string sjkLjfs = Pub.SjkLjfs;
            string api="/finance/ini/dels";
            // Batch delete uses HTTP DELETE with the dictionary p as its payload.
            Dictionary<string,object> dtR =  Http.HttpDeleteDict(api, p);
            if(dtR["code"].ToString()=="0"){
                return "";
            }else{
                return dtR["msg"].ToString();
            }
        }
    }
}
