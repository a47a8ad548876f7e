/*
 * Wraps the item-group endpoints of the HTTP service. Save and Delete return an empty string when
 * the response code is "0" and the server's msg otherwise, while Get and Gets deserialize the JSON
 * data string into one object or an array.
 */
using System.Collections.Generic;
using yPub;
using yUtil;
using System.Data.SQLite;

namespace evriNo.Basic
{
    //项目组
    public class ItemGroup
    {
        //保存
        public static string Save(peltaNor.Basic.ItemGroup item)
        {
            string MyUrl;
            Dictionary<string, object> rs;

            MyUrl = "/basic/itemgroup/save";
            rs = Http.HttpPostDict(MyUrl, item);
            if (rs["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return rs["msg"].ToString();
            }
        }
        //删除
        public static string Delete(int id)
        {
            string MyUrl;
            Dictionary<string, string> p = new Dictionary<string, string>();
            Dictionary<string, object> rs;
            // The ID travels as a string in the delete request's parameters.
            p["id"] = id.ToString();
            MyUrl = "/basic/itemgroup/del";
            rs = Http.HttpDeleteDict(MyUrl, p);
            if (rs["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return rs["msg"].ToString();
            }
        }
        //获取一个对象
        public static peltaNor.Basic.ItemGroup Get(Dictionary<string, string> p)
        {
            string sResult, MyUrl;
            MyUrl = "/basic/itemgroup/get";
            sResult = Http.HttpGetDataStrParams(MyUrl, p);
            // The filters in p are sent with the request, and the returned data string becomes a
            // single ItemGroup.
            return Json.FromJSON<peltaNor.Basic.ItemGroup>(sResult);
        }
        //获取一个对象数组
        public static peltaNor.Basic.ItemGroup[] Gets(Dictionary<string, string> p)
        {
            string MyUrl;
            string sResult;
            peltaNor.Basic.ItemGroup[] arr;
            MyUrl = "/basic/itemgroup/gets";
            sResult = Http.HttpGetDataStrParams(MyUrl, p);
            // Same as Get, but the data string is read as a JSON array.
            arr = Json.FromJSON<peltaNor.Basic.ItemGroup[]>(sResult);
            return arr;
        }
    }
}
