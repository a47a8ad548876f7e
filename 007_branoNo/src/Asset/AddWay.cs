/*
 * Reads, saves and deletes rows of asset_add_way through the Ado helpers. Each read result passes
 * through the model's AfterFind or AfterGet hook before it is returned, and Save and Delete report
 * success as an empty string and failure as a message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using yUtil;
using peltaNor;
using evriNo;

namespace branoNo.Asset
{
    public class AddWay
    {
        public static peltaNor.Asset.AddWay[] List(Dictionary<string, string> p)
        {
            string s = "select * from asset_add_way";
            List<peltaNor.Asset.AddWay> list = Ado.List<peltaNor.Asset.AddWay>(s);
            list = peltaNor.Asset.AddWay.AfterFind(list);
            return (peltaNor.Asset.AddWay[])list.ToArray();
        }

        public static peltaNor.Asset.AddWay Get(int id)
        {
            string s = "select * from asset_add_way where id=" + id.ToString();
            peltaNor.Asset.AddWay item = Ado.Item<peltaNor.Asset.AddWay>(s);
            item = peltaNor.Asset.AddWay.AfterGet(item);
            return item;
        }

        /// <summary>
        /// Stamps the record before Ado.Save: TID and FStatus are forced to 1 and the update fields
        /// are always refreshed. The create fields are filled only when ID is 0, which marks a new
        /// row.
        /// </summary>
        public static string Save(peltaNor.Asset.AddWay item)
        {
            item.TID = 1;

            item.FStatus = 1;
            item.UpdateAt = DateTime.Now;
            item.UpdateUserID = yPub.Pub.FUserID;

            if (item.ID == 0)
            {
                item.CreateAt = DateTime.Now;
                item.CreateUserID = yPub.Pub.FUserID;
            }



            int rst = Ado.Save<peltaNor.Asset.AddWay>(item);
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
        /// The first failed check ends the call: ItemUse.CheckUse's message when the row is in use,
        /// then a refusal when FStatus is 100. Only after both does the DELETE run, and zero
        /// affected rows is reported as failure.
        /// </summary>
        public static string Delete(int id)
        {
            string rst = ItemUse.CheckUse("asset_add_way", "ID", yPub.Pub.TID, id, 0);
            if (rst != "") return rst;


            peltaNor.Asset.AddWay item = Get(id);

            if (item.FStatus == 100)
            {
                return "已经审核不能删除";
            }

            string s = "delete from asset_add_way where ID=" + id.ToString();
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
    }
}
