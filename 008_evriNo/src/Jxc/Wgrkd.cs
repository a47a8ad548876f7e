/*
 * Client wrappers for purchase receipt bills under /jxc/wgrkd: list, fetch, save, submit for
 * audit, reverse audit, delete, and create receipts from purchase orders. Each call is one HTTP
 * request. Reads deserialize the returned data string. Writes return an empty string when the
 * reply code is "0", and the server's msg otherwise.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SQLite;
using peltaNor.Jxc;
using yPub;
using yUtil;

namespace evriNo.Jxc
{
    public class Wgrkd
    {
        //按查询条件取出来的列表
        public static StockbillVo[] List(Dictionary<string,string> p)
        {
            string sjkLjfs = Pub.SjkLjfs;
            string api = "/jxc/wgrkd/list";
            string d= Http.HttpGetDataStrParams(api, p);
            // An empty reply becomes an empty array, so callers can iterate without a null check.
            if(d=="") return new StockbillVo[0];
            StockbillVo[] list1 = Json.FromJSON<StockbillVo[]>(d);
            return list1;
        }
        //取出单个实体
        public static Stockbill Get(int id)
        {
            string sjkLjfs = Pub.SjkLjfs;
            Dictionary<string,string> p = new Dictionary<string,string>();
            p["id"]= id.ToString();
            string api = "/jxc/wgrkd/get";
            string d= Http.HttpGetDataStrParams(api, p);
            // Returns a default Stockbill rather than null when the server sends nothing.
            if(d=="") return new Stockbill();
            Stockbill item = Json.FromJSON<Stockbill>(d);
            return item;
        }
        //保存对象
        public static string Save(Stockbill item)
        {
            string sjkLjfs = Pub.SjkLjfs;
            string api = "/jxc/wgrkd/save";
            // The whole Stockbill object is posted as the request body.
            Dictionary<string, object> dtR = Http.HttpPostDict(api, item);
            if(dtR["code"].ToString()=="0"){
                return "";
            }else{
                return dtR["msg"].ToString();
            }
        }
        //提交审核
        public static string SubmitAudit(int id)
        {
            string sjkLjfs = Pub.SjkLjfs;
            string api="/jxc/wgrkd/submitAudit";
            Dictionary<string,object> p = new Dictionary<string,object>();
            p["id"]=id;
            // Submitting for audit and reversing it send only the id, using HTTP PUT.
            Dictionary<string,object> dtR =  Http.HttpPutDict(api, p);
            if(dtR["code"].ToString()=="0"){
                return "";
            }else{
                return dtR["msg"].ToString();
            }
        }
        //反审
        public static string UnAudit(int id)
        {
            string sjkLjfs = Pub.SjkLjfs;
            string api="/jxc/wgrkd/unaudit";
            Dictionary<string,object> p = new Dictionary<string,object>();
            p["id"]=id;
            Dictionary<string,object> dtR =  Http.HttpPutDict(api, p);
            if(dtR["code"].ToString()=="0"){
                return "";
            }else{
                return dtR["msg"].ToString();
            }
        }
        //删除
        public static string Delete(int id)
        {
            string sjkLjfs = Pub.SjkLjfs;
            string api="/jxc/wgrkd/del";
            Dictionary<string,object> p = new Dictionary<string,object>();
            p["id"]=id;
            // Delete uses HTTP DELETE with the id in its payload.
            Dictionary<string,object> dtR =  Http.HttpDeleteDict(api, p);
            if(dtR["code"].ToString()=="0"){
                return "";
            }else{
                return dtR["msg"].ToString();
            }
        }
        //采购订单生成采购入库
        public static Dictionary<string,object> PullCgdd(int[] Eids)
        {
            string sjkLjfs = Pub.SjkLjfs;
            Dictionary<string, object> p =new Dictionary<string, object>();
            // The selected order ids go in the body under the key Eids.
            p["Eids"]=Eids;
            string api = "/jxc/wgrkd/pullCgdd";
            Dictionary<string, object> dtR = Http.HttpPostDict(api,p);
            // Unlike the other writes, this returns the raw response dictionary, leaving the
            // caller to interpret code and msg itself.
            return dtR;
        }
    }
}
