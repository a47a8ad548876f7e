/*
 * Wraps the /asset/subWay/ HTTP endpoints. List and Get send p with a GET request and turn the
 * JSON reply into objects. Save, Delete and the four state changes each read the reply's code and
 * return an empty string for "0", or the msg text otherwise, so callers detect success by testing
 * for an empty string.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using peltaNor;
using yPub;
using yUtil;
using evriNo;

namespace branoNo.Asset
{
    public class SubWay
    {
        public static peltaNor.Asset.SubWay[] List(Dictionary<string, string> p)
        {
            var path = "/asset/subWay/list";
            var jsonstr = Http.HttpGetDataStrParams(path, p);
            // The JSON reply is read as an array of SubWay.
            var list = yUtil.Json.FromJSON<peltaNor.Asset.SubWay[]>(jsonstr);
            return list;
        }

        public static peltaNor.Asset.SubWay Get(Dictionary<string, string> p)
        {
            var path = "/asset/subWay/get";
            var jsonstr = Http.HttpGetDataStrParams(path, p);
            var i1 = yUtil.Json.FromJSON<peltaNor.Asset.SubWay>(jsonstr);
            return i1;
        }


        public static string Save(peltaNor.Asset.SubWay item)
        {
            var path = "/asset/subWay/save";
            // The whole item is posted, and only code and msg are read from the reply.
            var dict = Http.HttpPostDict(path, item);
            if (dict["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return  dict["msg"].ToString();
            }
        }

        //处置方式删除
        public static string Delete(int id)
        {
            // Delete sends a one-key dictionary with id as text through HttpDeleteDict.
            var p = new Dictionary<string, string>();
            p["id"] = id.ToString();
            var path = "/asset/subWay/del";
            var dict = Http.HttpDeleteDict(path, p);
            if (dict["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return dict["msg"].ToString();
            }
        }

        //处置方式提交
        public static string SubmitAudit(int id)
        {
            // SubmitAudit, UnAudit, Disable and Enable build the same one-key id dictionary and
            // send it through HttpPutDict. They differ only in the path.
            var p = new Dictionary<string, string>();
            p["id"] = id.ToString();
            var path = "/asset/subWay/submitAudit";
            var dict = Http.HttpPutDict(path, p);
            if (dict["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return dict["msg"].ToString();
            }
        }

        //处置方式反审核
        public static string UnAudit(int id)
        {
            var p = new Dictionary<string, string>();
            p["id"] = id.ToString();
            var path = "/asset/subWay/unaudit";
            // The reply is handled as in Save: code "0" yields an empty string.
            var dict = Http.HttpPutDict(path, p);
            if (dict["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return dict["msg"].ToString();
            }
        }

        //处置方式禁用
        public static string Disable(int id)
        {
            var p = new Dictionary<string, string>();
            p["id"] = id.ToString();
            var path = "/asset/subWay/disable";
            // The same id dictionary goes to the disable path.
            var dict = Http.HttpPutDict(path, p);
            if (dict["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return dict["msg"].ToString();
            }
        }

        //处置方式启用
        public static string Enable(int id)
        {
            var p = new Dictionary<string, string>();
            p["id"] = id.ToString();
            var path = "/asset/subWay/enable";
            // The same id dictionary goes to the enable path.
            var dict = Http.HttpPutDict(path, p);
            if (dict["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return dict["msg"].ToString();
            }
        }
    }
}
