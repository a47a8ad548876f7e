/*
 * Client wrappers for sales orders under /sale/xsdd: list, fetch, save, submit for audit, reverse
 * audit and delete. Reads return an empty array, or a default SalOrder, when the reply is empty.
 * Writes return an empty string when the reply code is "0", and the server's msg otherwise. The
 * methods keep no state between calls.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SQLite;
using peltaNor.Jxc;
using yPub;
using yUtil;

namespace evriNo.Jxc
{
    public class Xsdd
    {
        //按查询条件取出来的列表
        public static SalOrderVo[] List(Dictionary<string,string> p)
        {
            string sjkLjfs = Pub.SjkLjfs;
            string api = "/sale/xsdd/list";
            string d= Http.HttpGetDataStrParams(api, p);
            // An empty reply becomes an empty array, so callers need no null check.
            if(d=="") return new SalOrderVo[0];
            SalOrderVo[] list1 = Json.FromJSON<SalOrderVo[]>(d);
            return list1;
        }
        //取出单个实体
        public static SalOrder Get(int id)
        {
            string sjkLjfs = Pub.SjkLjfs;
            Dictionary<string,string> p = new Dictionary<string,string>();
            // The id is passed as a string parameter of the GET request.
            p["id"]= id.ToString();
            string api = "/sale/xsdd/get";
            string d= Http.HttpGetDataStrParams(api, p);
            // A default SalOrder is returned instead of null when nothing comes back.
            if(d=="") return new SalOrder();
            SalOrder item = Json.FromJSON<SalOrder>(d);
            return item;
        }
        //保存对象
        public static string Save(SalOrder item)
        {
            string sjkLjfs = Pub.SjkLjfs;
            string api = "/sale/xsdd/save";
            // The whole SalOrder object is posted as the request body.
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
            string api="/sale/xsdd/submitAudit";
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
            string api="/sale/xsdd/unaudit";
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
            string api="/sale/xsdd/del";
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
    }
}
