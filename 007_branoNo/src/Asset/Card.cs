/*
 * Manages fixed-asset cards in asset_card and the accounting vouchers tied to them. List and Get
 * read cards with joined lookup names, Save inserts or updates by ID, and Delete removes cards
 * that are not in use and not audited. VchMake and CleanVchMake each build a balanced voucher from
 * the card's amounts and accounts and save it through branoNo.Finance.Voucher.Save. They then
 * write the voucher's ID and name back onto the card with Save, and VchDel and CleanVchDel undo
 * this. A nonzero VoucherID or CleanVoucherID blocks a second voucher of that kind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using yUtil;
using peltaNor;
using evriNo;

namespace branoNo.Asset
{
    public class Card
    {
        public static peltaNor.Asset.Card[] List(Dictionary<string, string> p)
        {
            // The filters in p are optional. MethodID is applied only when it parses as an
            // integer, and Clean only for "0" (no clearing voucher) or "1" (one exists); a null p
            // or any other value adds no condition. TotalZheJiu is computed in SQL as QcZheJiu
            // plus LeiJiZheJiu.
            string s = @"select  t1.*,t3.Name BillUser,t4.Name CheckUser
		    ,t6.Name as GDZCLBName,t7.Name as GDZCZJFSName
		    ,t8.Name EmpName,t9.Name GDZCName,t10.Name LJZJName
		    ,t1.QcZheJiu+t1.LeiJiZheJiu TotalZheJiu
		     from asset_card t1 
		     left join sys_user t3 on t1.CreateUserID=t3.ID  and t1.tid=t3.tid
		     left join sys_user t4 on t1.AuditUserID=t4.ID and t1.tid=t4.tid
		     left join asset_kind t6 on t1.GDZCLBID=t6.ID and t1.tid=t6.tid
		     left join asset_add_way t7 on t1.GDZCZJFSID=t7.ID and t1.tid=t7.tid
		     left join bas_Emp t8 on t1.EmpID=t8.ID and t1.tid=t8.tid
		     left join bas_Account t9 on t1.GDZCKMID=t9.ID and t1.tid=t9.tid
		     left join bas_Account t10 on t1.LJZJKMID=t10.ID and t1.tid=t10.tid where 1=1";
            if (p != null && p.ContainsKey("MethodID"))
            {
                int methodId;
                if (int.TryParse(p["MethodID"], out methodId))
                {
                    s = s + " and t1.MethodID=" + methodId.ToString();
                }
            }
            if (p != null && p.ContainsKey("Clean"))
            {
                if (p["Clean"] == "0")
                {
                    s = s + " and t1.CleanVoucherID=0";
                }
                else if (p["Clean"] == "1")
                {
                    s = s + " and t1.CleanVoucherID>0";
                }
            }
            s = s + " order by t1.Code";
            List<peltaNor.Asset.Card> list = Ado.List<peltaNor.Asset.Card>(s);
            list = peltaNor.Asset.Card.AfterFind(list);
            // A summary row is appended after the sorted cards, so the array always holds one more
            // element than the query matched. This holds even when the query matched none, and
            // then every total is zero. Code that treats every element as a stored card would need
            // to skip the last one.
            peltaNor.Asset.Card hjItem = new peltaNor.Asset.Card();
            hjItem.Code = "合计";
            foreach (peltaNor.Asset.Card item in list)
            {
                hjItem.Qty = hjItem.Qty + item.Qty;
                hjItem.YuanZhi = hjItem.YuanZhi + item.YuanZhi;
                hjItem.QcZheJiu = hjItem.QcZheJiu + item.QcZheJiu;
                hjItem.LeiJiZheJiu = hjItem.LeiJiZheJiu + item.LeiJiZheJiu;
                hjItem.JinZhi = hjItem.JinZhi + item.JinZhi;
                hjItem.TotalZheJiu = hjItem.TotalZheJiu + item.TotalZheJiu;
            }
            // The rows are summed at full precision and only the money totals are then rounded to
            // two decimals; Qty stays as summed.
            hjItem.YuanZhi = Math.Round(hjItem.YuanZhi, 2);
            hjItem.QcZheJiu = Math.Round(hjItem.QcZheJiu, 2);
            hjItem.LeiJiZheJiu = Math.Round(hjItem.LeiJiZheJiu, 2);
            hjItem.JinZhi = Math.Round(hjItem.JinZhi, 2);
            hjItem.TotalZheJiu = Math.Round(hjItem.TotalZheJiu, 2);
            list.Add(hjItem);
            return (peltaNor.Asset.Card[])list.ToArray();
        }//List

        /// <summary>
        /// Joins the kind and add-way names by ID; the row read by Ado.Item goes through AfterGet
        /// before it is returned.
        /// </summary>
        public static peltaNor.Asset.Card Get(int id)
        {
            string s = @"select t1.*,t2.Name GDZCLBName,t3.Name GDZCZJFSName
            from asset_card t1 left join asset_kind t2 on t1.GDZCLBID=t2.ID 
            left join asset_add_way t3 on t1.GDZCZJFSID=t3.ID
            where t1.ID=" + id.ToString();
            peltaNor.Asset.Card item = Ado.Item<peltaNor.Asset.Card>(s);
            item = peltaNor.Asset.Card.AfterGet(item);
            return item;
        }

        /// <summary>
        /// TID always comes from the current session. ID 0 selects insert with FStatus starting at
        /// 1, and any other ID updates the row, so the voucher methods that call Save on a card
        /// loaded by Get take the update branch.
        /// </summary>
        public static string Save(peltaNor.Asset.Card item)
        {
            item.TID = yPub.Pub.TID;


            if (item.ID == 0)
            {
                item.FStatus = 1;
                int rst = Ado.Insert<peltaNor.Asset.Card>(item);
                if (rst > 0)
                {
                    return "";
                }
                else
                {
                    return "新增保存失败!";
                }
            }
            else
            {

                int rst = Ado.Update<peltaNor.Asset.Card>(item);
                if (rst > 0)
                {
                    return "";
                }
                else
                {
                    return "修改保存失败!";
                }
            }
        }

        /// <summary>
        /// The checks run in order and return the first failure: first the usage check through
        /// ItemUse.CheckUse, then audited status (FStatus 100).
        /// </summary>
        public static string Delete(int id)
        {
            string rst = ItemUse.CheckUse("asset_card", "ID", yPub.Pub.TID, id, 0);
            if (rst != "") return rst;


            peltaNor.Asset.Card item = Get(id);

            if (item.FStatus == 100)
            {
                return "已经审核的资产不能删除";
            }

            string s = "delete from asset_card where ID=" + id.ToString();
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
        /// Builds the acquisition voucher. The asset account line (DC 1) carries YuanZhi, the
        /// depreciation line (DC -1) carries QcZheJiu and is added only when nonzero, and the
        /// payment line (DC -1) carries the rest. Example: YuanZhi 10000 and QcZheJiu 2000 give
        /// 10000 against 2000 plus 8000; with QcZheJiu 0 the payment line carries all 10000.
        /// </summary>
        public static string VchMake(int id)
        {
            peltaNor.Asset.Card item = Get(id);
            if (item.VoucherID > 0)
            {
                return "不能重复生成凭证!";
            }
            peltaNor.Finance.Voucher ji = new peltaNor.Finance.Voucher();
            ji.CreateDate = item.RecordDate;
            ji.SrcTable = "asset_card";
            // The voucher type is the tenant's default type (fdefault = 1), read as a single
            // integer.
            string s1 = "select id from bas_voucher_type where tid=" + yPub.Pub.TID + " and fdefault = 1";
            ji.VoucherTypeID = yPub.Pub.Lite.GetInt(s1);

            List<peltaNor.Finance.Vouchermx> mxs = new List<peltaNor.Finance.Vouchermx>();
            peltaNor.Finance.Vouchermx mx = new peltaNor.Finance.Vouchermx();
            mx.Explanation = "固定资产增加:" + item.Name;
            mx.AccountID = item.GDZCKMID;
            mx.DetailID = item.GDZCKMDetailID;
            // In every voucher built in this class, the DC 1 lines and the DC -1 lines add up to
            // the same total.
            mx.DC = 1;
            mx.AmountFor = item.YuanZhi;
            mx.Amount = item.YuanZhi;
            mxs.Add(mx);
            if (item.QcZheJiu != 0)
            {
                peltaNor.Finance.Vouchermx mx1 = new peltaNor.Finance.Vouchermx();
                mx1.Explanation = "固定资产增加:" + item.Name;
                mx1.AccountID = item.LJZJKMID;
                mx1.DetailID = item.LJZJKMDetailID;
                mx1.DC = -1;
                mx1.AmountFor = item.QcZheJiu;
                mx1.Amount = item.QcZheJiu;
                mxs.Add(mx1);
            }
            peltaNor.Finance.Vouchermx mx2 = new peltaNor.Finance.Vouchermx();
            mx2.Explanation = "固定资产增加:" + item.Name;
            mx2.AccountID = item.FKKMID;
            mx2.DetailID = item.FKKMDetailID;
            mx2.DC = -1;
            mx2.AmountFor = item.YuanZhi - item.QcZheJiu;
            mx2.Amount = item.YuanZhi - item.QcZheJiu;
            mxs.Add(mx2);

            ji.Details = mxs;
            R rst = branoNo.Finance.Voucher.Save(ji);
            // If the voucher save fails, its message is returned and the card is left untouched.
            // On success Data holds the saved voucher, whose ID and Code are copied onto the card
            // before it is saved.
            if (rst.Code != 0)
            {
                return rst.Msg;
            }
            ji = (peltaNor.Finance.Voucher)rst.Data;
            item.VoucherID = ji.ID;
            item.VoucherName = "记-" + ji.Code.ToString();

            return Save(item);
        }

        /// <summary>
        /// Removes the acquisition voucher and clears the card's link to it. If Get returns null
        /// the call skips straight to clearing, while an audited or posted voucher blocks the whole
        /// operation. Delete receives the voucher's Ver and false, where CleanVchDel passes true.
        /// </summary>
        public static string VchDel(int id)
        {
            peltaNor.Asset.Card item = Get(id);
            peltaNor.Finance.Voucher ji = branoNo.Finance.Voucher.Get(item.VoucherID);
            if (ji != null)
            {
                if (ji.Audited == 1 || ji.Posted == 1)
                {
                    return "凭证已经审核或过账,不能删除";
                }
                string s = branoNo.Finance.Voucher.Delete(ji.ID, ji.Ver, false);
                if (s != "")
                {
                    return s;
                }
            }
            item.VoucherID = 0;
            item.VoucherName = "";

            return Save(item);
        }
        /// <summary>
        /// Builds the disposal voucher dated today, with SrcField naming CleanVoucherID as the card
        /// column that points to it. The net value v goes to the clearing account, the total
        /// depreciation to the depreciation account, both with DC 1, and the full YuanZhi to the
        /// asset account with DC -1. Example: YuanZhi 10000, QcZheJiu 2000 and LeiJiZheJiu 3000
        /// give 5000 and 5000 against 10000. A fully depreciated asset gives v 0, so only the
        /// depreciation and asset lines remain.
        /// </summary>
        public static string CleanVchMake(int id)
        {
            peltaNor.Asset.Card item = Get(id);
            if (item.CleanVoucherID > 0)
            {
                return "不能重复生成凭证!";
            }
            peltaNor.Finance.Voucher ji = new peltaNor.Finance.Voucher();
            ji.CreateDate = DateTime.Today;
            ji.SrcTable = "asset_card";
            ji.SrcField = "CleanVoucherID";
            string s1 = "select id from bas_voucher_type where tid=" + yPub.Pub.TID + " and fdefault = 1";
            ji.VoucherTypeID = yPub.Pub.Lite.GetInt(s1);

            List<peltaNor.Finance.Vouchermx> mxs = new List<peltaNor.Finance.Vouchermx>();
            peltaNor.Finance.Vouchermx mx = new peltaNor.Finance.Vouchermx();
            mx.Explanation = "固定资产清理:" + item.Name;
            mx.AccountID = item.CleanKMID;
            mx.DetailID = item.CleanKMDetailID;
            mx.DC = 1;
            decimal v = (item.YuanZhi - item.QcZheJiu - item.LeiJiZheJiu);
            mx.AmountFor = v;
            mx.Amount = v;
            if (v != 0)
            {
                mxs.Add(mx);
            }

            peltaNor.Finance.Vouchermx mx1 = new peltaNor.Finance.Vouchermx();
            mx1.Explanation = "固定资产清理:" + item.Name;
            mx1.AccountID = item.LJZJKMID;
            mx1.DetailID = item.LJZJKMDetailID;
            mx1.DC = 1;
            mx1.AmountFor = (item.QcZheJiu + item.LeiJiZheJiu);
            mx1.Amount = mx1.AmountFor;
            // The clearing and depreciation lines are added only when nonzero; the asset line is
            // always added.
            if (mx1.Amount != 0)
            {
                mxs.Add(mx1);
            }
            peltaNor.Finance.Vouchermx mx2 = new peltaNor.Finance.Vouchermx();
            mx2.Explanation = "固定资产清理:" + item.Name;
            mx2.AccountID = item.GDZCKMID;
            mx2.DetailID = item.GDZCKMDetailID;
            mx2.DC = -1;
            mx2.AmountFor = item.YuanZhi;
            mx2.Amount = item.YuanZhi;
            mxs.Add(mx2);

            ji.Details = mxs;
            R rst = branoNo.Finance.Voucher.Save(ji);
            if (rst.Code != 0)
            {
                return rst.Msg;
            }
            ji = (peltaNor.Finance.Voucher)rst.Data;
            item.CleanVoucherID = ji.ID;
            item.CleanVoucherName = "记-" + ji.Code.ToString();
            // CleanAmt keeps the disposed net value so CleanVchDel can restore JinZhi; the Clean
            // filter marks the card as disposed by its CleanVoucherID.
            item.CleanAmt = v;
            // JinZhi drops to zero and CleanAt records the disposal day; the final Save stores
            // these together with the voucher link.
            item.JinZhi = 0;
            item.CleanAt = DateTime.Today;
            return Save(item);
        }

        /// <summary>
        /// Works like VchDel but on the disposal voucher, with the same rules for a null voucher
        /// and for an audited or posted one.
        /// </summary>
        public static string CleanVchDel(int id)
        {
            peltaNor.Asset.Card item = Get(id);
            peltaNor.Finance.Voucher ji = branoNo.Finance.Voucher.Get(item.CleanVoucherID);
            if (ji != null)
            {
                if (ji.Audited == 1 || ji.Posted == 1)
                {
                    return "凭证已经审核或过账,不能删除";
                }
                string s = branoNo.Finance.Voucher.Delete(ji.ID, ji.Ver, true);
                if (s != "")
                {
                    return s;
                }
            }
            item.CleanVoucherID = 0;
            item.CleanVoucherName = "";
            // JinZhi is restored before CleanAmt is zeroed, because CleanAmt holds the only copy
            // of that value.
            item.JinZhi = item.CleanAmt;
            item.CleanAmt = 0;
            return Save(item);
        }
    }
}
