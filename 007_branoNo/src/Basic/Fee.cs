/*
 * Reads and writes fee records in bas_fee through evriNo.Ado and Pub.Lite. Gets lists the current
 * TID's fees by code and passes the list to Fee.AfterFind before returning it as an array. Add and
 * Edit stamp user and time fields and set FStatus 1, with Edit copying the creation fields from
 * the stored row. Delete refuses fees that are audited or that ItemUse.CheckUse reports as in use.
 */
using System;
using System.Collections.Generic;

using peltaNor.Basic;
using yPub;
using yUtil;

namespace branoNo.Basic
{
    public class Fee
    {
        
        /// <summary>
        /// 获得费用样本
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static peltaNor.Basic.Fee[] Gets(Dictionary<string, string> p)
        {
            List<peltaNor.Basic.Fee> items;
            // p is not used. Only the current TID's fees are read, ordered by Code.
            var szsql = "select t1.*" +
                " from bas_fee t1" +
                " where t1.tid=" + Pub.TID.ToString() + " order by t1.Code";
            items = evriNo.Ado.List<peltaNor.Basic.Fee>(szsql);
            // The list goes through Fee.AfterFind before ToArray, so the returned array reflects
            // whatever that call does to the items.
            peltaNor.Basic.Fee.AfterFind(items);
            return items.ToArray();


        }
        /// <summary>
        /// 获得费用
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static peltaNor.Basic.Fee Get(Dictionary<string, string> p)
        {
            // p must contain ID as numeric text. A missing key or non-numeric text throws before
            // the query runs.
            var szsql = "select * from bas_fee where ID=" + Convert.ToInt32(p["ID"]);
            var item = evriNo.Ado.Item<peltaNor.Basic.Fee>(szsql);
            return item;
        }
        /// <summary>
        /// 新增费用
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string Add(peltaNor.Basic.Fee item)
        {

            // Creator and updater are both set to the current user at DateTime.Now. A returned
            // insert count of 0 or less gives the failure message.
            item.FStatus = 1;
            item.CreateAt = DateTime.Now;
            item.CreateUserID = Pub.FUserID;
            item.UpdateAt = DateTime.Now;
            item.UpdateUserID = Pub.FUserID;
            var iRow = evriNo.Ado.Insert<peltaNor.Basic.Fee>(item);
            if (iRow > 0)
                return "";
            else
                return "新增失败!";
        }
        /// <summary>
        /// 修改费用
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string Edit(peltaNor.Basic.Fee item)
        {
            // The stored row is read by ID so that its CreateAt and CreateUserID are written back
            // unchanged, while the update fields take the current user and time.
            var szsql = "select * from bas_fee where ID =" + item.ID;
            var oldItem = evriNo.Ado.Item<peltaNor.Basic.Costitem>(szsql);
            item.FStatus = 1;
            item.CreateAt = oldItem.CreateAt;
            item.CreateUserID = oldItem.CreateUserID;
            item.UpdateAt = DateTime.Now;
            item.UpdateUserID = Pub.FUserID;
            var iRow = evriNo.Ado.Update<peltaNor.Basic.Fee>(item);
            if (iRow > 0)
            {
                return "";
            }
            else
                return "修改失败!";
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string Delete(int id)
        {
            var szsql = "";
            // The row is read within Pub.TID. FStatus 100 blocks the delete, and a non-empty
            // CheckUse result, called here with 0 as its last argument, is returned as the
            // refusal.
            peltaNor.Basic.Fee item = evriNo.Ado.Item<peltaNor.Basic.Fee>("select * from bas_fee where TID=" + Pub.TID.ToString() + " and ID=" + id);
            if (item.FStatus == 100) return "已经审核不能删除";
            var sz1 = ItemUse.CheckUse("bas_fee", "ID", Pub.TID, id, 0); if (sz1 != "") return sz1;
            szsql = "delete from bas_fee where TID=" + Pub.TID.ToString() + " and ID = " + id.ToString();
            // A count below 1 means no row matched TID and ID.
            var iRow = Pub.Lite.Update(szsql);
            if (iRow < 1) return "删除失败";
            return "";
        }
    }
}
