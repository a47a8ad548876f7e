/*
 * Maintains asset kinds in asset_kind. List, Get, Save and Delete work directly on the table
 * through Ado and the shared SQL connection. SubmitAudit, UnAudit, Disable and Enable instead
 * change a kind's state by sending an HTTP PUT with the id to a server path. Each write method
 * returns an empty string on success and a message otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using yUtil;
using peltaNor;
using evriNo;

namespace branoNo.Asset
{
    public class Kind
    {
        public static peltaNor.Asset.Kind[] List(Dictionary<string, string> p)
        {
            string s = "select * from asset_kind";
            List<peltaNor.Asset.Kind> list = Ado.List<peltaNor.Asset.Kind>(s);
            list = peltaNor.Asset.Kind.AfterFind(list);
            return (peltaNor.Asset.Kind[])list.ToArray();
        }
        public static peltaNor.Asset.Kind Get(int id)
        {
            string s = "select * from asset_kind where id=" + id.ToString();
            peltaNor.Asset.Kind item = Ado.Item<peltaNor.Asset.Kind>(s);
            item = peltaNor.Asset.Kind.AfterGet(item);
            return item;
        }

        /// <summary>
        /// Before Ado.Save, TID, FStatus and Detail are forced to 1 and the update stamp is
        /// refreshed. The creation fields are stamped only for a new record, one whose ID is 0.
        /// </summary>
        public static string Save(peltaNor.Asset.Kind item)
        {
            item.TID = 1;

            item.FStatus = 1;
            item.Detail = 1;

            item.UpdateAt = DateTime.Now;
            item.UpdateUserID = yPub.Pub.FUserID;

            if (item.ID == 0)
            {
                item.CreateAt = DateTime.Now;
                item.CreateUserID = yPub.Pub.FUserID;
            }



            int rst = Ado.Save<peltaNor.Asset.Kind>(item);
            if (rst > 0)
            {
                return "";
            }
            else
            {
                return "保存失败";
            }
        }

        /// <summary>
        /// Refused first when ItemUse.CheckUse reports the kind in use, then when FStatus is 100.
        /// The delete runs only after both checks pass.
        /// </summary>
        public static string Delete(int id)
        {
            string rst = ItemUse.CheckUse("asset_kind", "ID", yPub.Pub.TID, id, 0);
            if (rst != "") return rst;


            peltaNor.Asset.Kind item = Get(id);

            if (item.FStatus == 100)
            {
                return "已经审核不能删除";
            }

            string s = "delete from asset_kind where ID=" + id.ToString();
            int x = yPub.Pub.Lite.Update(s);
            if (x > 0)
            {
                return "";
            }
            else
            {
                return "删除失败!";
            }
        }

        /// <summary>
        /// Sends the id as the only parameter, and UnAudit, Disable and Enable follow the same
        /// pattern with their own paths. A reply "code" of "0" means success; any other code
        /// returns the reply's "msg". Both keys are read with the dictionary indexer, so a reply
        /// that lacks one throws KeyNotFoundException instead of returning a message.
        /// </summary>
        public static string SubmitAudit(int id)
        {
            string miPath = yPub.Pub.SjkLjfs;
            Dictionary<string, string> p = new Dictionary<string, string>();
            p["id"] = id.ToString();
            string s = "/asset/kind/submitAudit";
            Dictionary<string, object> rstd = Http.HttpPutDict(s, p);
            if (rstd["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return rstd["msg"].ToString();
            }

        }
        public static string UnAudit(int id)
        {
            string miPath = yPub.Pub.SjkLjfs;
            Dictionary<string, string> p = new Dictionary<string, string>();
            p["id"] = id.ToString();
            string s = "/asset/kind/unaudit";
            Dictionary<string, object> rstd = Http.HttpPutDict(s, p);
            if (rstd["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return rstd["msg"].ToString();
            }
        }
        public static string Disable(int id)
        {
            string miPath = yPub.Pub.SjkLjfs;
            Dictionary<string, string> p = new Dictionary<string, string>();
            p["id"] = id.ToString();
            string s = "/asset/kind/disable";
            Dictionary<string, object> rstd = Http.HttpPutDict(s, p);
            if (rstd["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return rstd["msg"].ToString();
            }

        }
        public static string Enable(int id)
        {
            string miPath = yPub.Pub.SjkLjfs;
            Dictionary<string, string> p = new Dictionary<string, string>();
            p["id"] = id.ToString();
            string s = "/asset/kind/enable";
            Dictionary<string, object> rstd = Http.HttpPutDict(s, p);
            if (rstd["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return rstd["msg"].ToString();
            }
        }
    }


}
