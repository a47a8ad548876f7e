/*
 * Manages auxiliary attributes. Saving, deleting and listing with type names work against the
 * local database. Listing through List, the audit and enable actions, and the material (Wl)
 * lookups go to server endpoints. The server calls share one pattern: a response code "0" gives an
 * empty string, and any other code gives the server's msg. Save keeps the original creator on
 * edits by reading the stored record first.
 */
using System;
using System.Collections.Generic;
using evriNo;
using peltaNor.Basic;
using yPub;
using yUtil;

namespace branoNo.Basic
{
    public class Auxattr
    {
        /// <summary>
        /// 保存 basic
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string Save(peltaNor.Basic.Auxattr item)
        {
            // Every save stamps the tenant and the current user and time.
            item.TID = Pub.TID;
            item.UpdateUserID = Pub.FUserID;
            item.UpdateAt = DateTime.Now;
            // Saving always resets the status to 1, whatever status the record had before.
            item.FStatus = 1;

            // An ID of 0 means a new record and takes the current user as creator. Otherwise the
            // stored record's creator and creation time are copied over, so an edit does not
            // change them.
            if (item.ID == 0)
            {
                item.CreateUserID = Pub.FUserID;
                item.CreateAt = DateTime.Now;
            }
            else
            {
                peltaNor.Basic.Auxattr item1;
                item1 = evriNo.Basic.Auxattr.Get(item.ID);
                item.CreateAt = item1.CreateAt;
                item.CreateUserID = item1.CreateUserID;
            }

            int i;
            // Any positive result counts as saved.
            i = Ado.Save(item);
            if (i > 0)
            {
                return "";
            }
            return "保存失败";
        }

        public static string Delete(int id)
        {
            // The delete goes through the shared ItemUse helper for the bas_auxattr table.
            return ItemUse.Delete("bas_auxattr", id, 0);
        }


        public static peltaNor.Basic.Auxattr Get(Dictionary<string, string> p)
        {
            // p must contain "ID" or the indexer throws.
            return evriNo.Basic.Auxattr.Get(Convert.ToInt32(p["ID"]));
        }



        /// <summary>
        /// Reads attributes with their type name from bas_auxattr_type. p may be null, and PID is
        /// an optional filter. The results are ordered by type and then by ID.
        /// </summary>
        public static peltaNor.Basic.Auxattr[] Gets(Dictionary<string, string> p)
        {
            //取详细信息
            string sql = @"select t1.*,t2.Name TypeName from bas_auxattr t1 left join bas_auxattr_type t2 on t1.PID=t2.ID where 1=1";
            if (p != null && p.ContainsKey("PID"))
            {
                sql = sql + " and t1.PID=" + Convert.ToInt32(p["PID"]);
            }

            sql += " order by t1.PID,t1.ID";

            var list = Ado.List<peltaNor.Basic.Auxattr>(sql);
            // AfterFind post-processes the loaded list before it is turned into an array.
            list = peltaNor.Basic.Auxattr.AfterFind(list);

            peltaNor.Basic.Auxattr[] items = list.ToArray();

            return items;
        }

        public static peltaNor.Basic.Auxattr[] List(Dictionary<string, string> p)
        {
            //取详细信息
            string url,s,str;
            peltaNor.Basic.Auxattr[] items;

            str = Pub.SjkLjfs;
            url = @"/basic/auxattr/list";
            // Unlike Gets, this list comes from the server, and its JSON is deserialized into the
            // array.
            s = Http.HttpGetDataStrParams(url, p);
            items = s.FromJSON<peltaNor.Basic.Auxattr[]>();

            return items;
        }

        /// <summary>
        /// 提交审核
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string SubmitAudit(int id)
        {
            string url, str;
            Dictionary<string, object> p, dict;
            str = Pub.SjkLjfs;

            url = "/basic/auxattr/submitAudit";
            p = new Dictionary<string, object>();
            p["id"] = id;

            // The ID is sent as the body of a PUT. Success or failure comes only from the returned
            // code field.
            dict = Http.HttpPutDict(url, p);

            if (dict["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return dict["msg"].ToString();
            }
        }

        public static string UnAudit(int id)
        {
            string url, str;
            Dictionary<string, object> p, dict;
            str = Pub.SjkLjfs;

            url = "/basic/auxattr/unaudit";
            p = new Dictionary<string, object>();
            p["id"] = id;

            dict = Http.HttpPutDict(url, p);

            if (dict["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return dict["msg"].ToString();
            }
        }

        public static string Disable(int id)
        {
            string url, str;
            Dictionary<string, object> p, dict;
            str = Pub.SjkLjfs;

            // Disable and Enable follow the same request and response pattern as SubmitAudit, each
            // on its own endpoint.
            url = "/basic/auxattr/disable";
            p = new Dictionary<string, object>();
            p["id"] = id;

            dict = Http.HttpPutDict(url, p);

            if (dict["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return dict["msg"].ToString();
            }
        }

        public static string Enable(int id)
        {
            string url, str;
            Dictionary<string, object> p, dict;
            str = Pub.SjkLjfs;

            url = "/basic/auxattr/enable";
            p = new Dictionary<string, object>();
            p["id"] = id;

            dict = Http.HttpPutDict(url, p);

            if (dict["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return dict["msg"].ToString();
            }
        }

        public static peltaNor.Basic.AuxattrWl WlGet(Dictionary<string, string> p)
        {
            string url, s,str;
            str = Pub.SjkLjfs;

            // Fetches one material-linked attribute record from the server and deserializes it
            // from JSON.
            url = @"/basic/auxattr/wl/get";
            s = Http.HttpGetDataStrParams(url, p);
            return s.FromJSON<peltaNor.Basic.AuxattrWl>();
        }

        public static string GetAuxID(Dictionary<string, string> p)
        {
            string url, s, str;
            str = Pub.SjkLjfs;

            // Returns the server's response text as is, without deserializing it.
            url = @"/basic/auxattr/wl/GetAuxID";
            s = Http.HttpGetDataStrParams(url, p);
            return s;
        }
    }
}
