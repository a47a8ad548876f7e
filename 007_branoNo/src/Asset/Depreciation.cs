/*
 * Builds depreciation records per card and period in the local SQLite store, writes the totals
 * back onto the cards, and turns one period's records into a voucher. Generate picks each card's
 * amount through one of four calculators chosen by MethodID. Each calculator sums what
 * asset_depreciation already holds for earlier periods, so the cap on a period depends on what
 * earlier periods already contain. Delete removes a period and then calls UpdateAmt to rebuild
 * LeiJiZheJiu and JinZhi on every card. VchMake and VchDel link and unlink a voucher through the
 * VoucherID column, and Delete refuses while any record of the period carries one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using peltaNor;
using yPub;
using yUtil;
using evriNo;

namespace branoNo.Asset
{
    public class Depreciation
    {
        /// <summary>
        /// Returns depreciation rows joined with the card's Code and Name. The optional "year" and
        /// "period" keys of p narrow the result, and a null p returns every row. Convert.ToInt32
        /// throws on a non-numeric value, so only integers reach the SQL text.
        /// </summary>
        public static peltaNor.Asset.Depreciation[] List(Dictionary<string, string> p)
        {
            // The "where 1=1" lets each optional filter below be appended with a leading "and".
            var sql = "select a.*,b.Code,b.Name from asset_depreciation a left join asset_card b on a.ZCID=b.ID where 1=1";
            if (p != null && p.ContainsKey("year"))
            {
                sql = sql + " and a.year=" + Convert.ToInt32(p["year"]);
            }
            if (p != null && p.ContainsKey("period"))
            {
                sql = sql + " and a.period=" + Convert.ToInt32(p["period"]);
            }
            var list = Ado.List<peltaNor.Asset.Depreciation>(sql);
            return list.ToArray();
        }

        /// <summary>
        /// Returns an empty string on success, or a message when the tenant already has records for
        /// this year and period, or when no card yields a non-zero amount.
        /// </summary>
        public static string Generate(int year, int period)
        {
            //先检查一下本月是否已经有记录,如果已经有记录就不能在计提了
            var sql = "select count(1) from asset_depreciation where tid ="+Pub.TID+" and year =" + year + " and period =" + period;
            // Any existing row for this tenant and period blocks the run, so a period can only be
            // generated again after Delete has removed it.
            int ci = Pub.Lite.GetInt(sql);
            if (ci > 0)
                return "本月已经有折旧记录,不能重复计提!";

            //开始生成所有固定资产计提折旧记录
            var list = new List<peltaNor.Asset.Depreciation>();

            // rq is the first day of the target month as year-MM-01. The zero pad on the next line
            // makes period 3 "-03-01" next to period 11's "-11-01", which keeps the string
            // comparison with RecordDate in date order.
            string rq = year.ToString() + "-" + period.ToString() + "-01";
            if (period < 10) rq = year.ToString() + "-0" + period.ToString() + "-01";
            // A card recorded during the target month fails RecordDate < rq, so it is first
            // charged in the following month.
            sql = "select * from asset_card where FStatus = 100 and CleanVoucherID = 0 and RecordDate < '" + rq + "'"; //未清理要计提折旧
            var zcs = Ado.List<peltaNor.Asset.Card>(sql); //未清理要计提折旧
            foreach (peltaNor.Asset.Card card in zcs)
            {
                decimal amt = 0M;
                // A MethodID outside 1 to 4 leaves amt at 0, so the continue below skips the card.
                switch (card.MethodID)
                {
                    case 1:
                        amt =  MethodPjnxf(card, year, period);  //平均年限
                        break;
                    case 2:
                        amt =  MethodGzlf(card, year, period);  //工作量法 
                        break;
                    case 3:
                        amt =  MethodSbyedjf(card, year, period);  //双倍余额递减
                        break;
                    case 4:
                        amt =  MethodNszhf(card, year, period);  //年数总和法
                        break;
                }
                // Rounding happens before the zero test, so an amount that rounds to 0.00 is
                // dropped too. Negative amounts are kept and saved.
                amt = Math.Round(amt, 2);
                if (amt == 0M) continue;

                peltaNor.Asset.Depreciation item = new peltaNor.Asset.Depreciation();
                item.TID = card.TID;
                item.ZCID = card.ID;
                item.Year = year;
                item.Period = period;
                item.Amt = amt; //折旧额
                item.FStatus = 1;
                item.CreateUserID = Pub.FUserID;
                item.CreateAt = DateTime.Now;
                item.UpdateUserID = Pub.FUserID;
                item.UpdateAt = DateTime.Now;
                list.Add(item);
            }
            if (list.Count > 0)
            {
                foreach (peltaNor.Asset.Depreciation item in list)
                {
                    var rs = Ado.Save<peltaNor.Asset.Depreciation>(item);
                }
                return "";
            }
            else
            {
                return "没有符合条件的固定资产";
            }
        }

        //平均年限计算公式:应计提折旧总额=固定资产原值-预计净残值; 
        public static decimal MethodPjnxf(peltaNor.Asset.Card item, int year, int period)
        {
            // Each period charges (YuanZhi − YuJiJinCanZhi) / QiShu, capped at what is left after
            // QcZheJiu and earlier charges. For example, 12000 over 60 periods gives 200, but with
            // only 100 left the charge is 100. A QiShu of 0 throws DivideByZeroException.
            decimal total = item.YuanZhi - item.YuJiJinCanZhi;  //应计提总额
            decimal amt1 = total / item.QiShu;
            //获取月份之前的折旧金额
            var sql = "select ifnull(sum(Amt),0) from asset_depreciation where zcid=" + item.ID + " and year*12+period<" + year + "*12+" + period + "";
            // Earlier periods are found by comparing year*12+period. For example, period 12 of one
            // year gives 12·y+12, which is less than 12·(y+1)+1, so it counts as earlier than
            // period 1 of the next year.
            decimal yijiti = Pub.Lite.GetDecimal(sql); //已计提折旧金额
            decimal amt2 = total - item.QcZheJiu - yijiti;  //剩余可折旧金额

            // When the remaining amount is below zero, that negative value is returned.
            if (amt1 < amt2) return amt1;
            return amt2;
        }

        //工作量法 工作总量 Workload=资产工作总量
        public static decimal MethodGzlf(peltaNor.Asset.Card item, int year, int period)
        {
            // The charge is total / TotalWork × this period's summed workload, capped as in
            // MethodPjnxf. For example, a total of 10000, TotalWork of 5000 and 300 units give
            // 600.
            decimal total = item.YuanZhi - item.YuJiJinCanZhi;  //应计提总额
            //取当前工作量
            var sql = "select ifnull(sum(Workload),0) from asset_workload where zcid ="+item.ID+" and year ="+year+ " and period ="+period;
            // With no workload rows the sum is 0, the amount is 0, and Generate skips the card.
            decimal gzl = Pub.Lite.GetDecimal(sql); //本期工作量

            // A TotalWork of 0 throws DivideByZeroException.
            decimal amt1 = total / item.TotalWork * gzl;
            //获取月份之前的折旧金额
            sql = "select ifnull(sum(Amt),0) from asset_depreciation where zcid=" + item.ID + " and year*12+period<" + year + "*12+" + period + "";
            decimal yijiti = Pub.Lite.GetDecimal(sql); //已计提折旧金额

            decimal amt2 = total- item.QcZheJiu - yijiti;  //剩余可折旧金额

            if (amt1 < amt2) return amt1;
            return amt2;
        }

        //双倍余额递减 前面几个月是按双倍计算折旧
        //双倍余额递减法公式:年折旧率=(2÷折旧年限)×100%; 
        //                  月折旧额 = ( 固定资产原值 - 累计折旧额 - 备抵固定 ) ÷ 折旧年限
        public static decimal MethodSbyedjf(peltaNor.Asset.Card item, int year, int period)
        {
            // Elapsed periods are counted from the card's CreateAt month, not RecordDate. For
            // example, a CreateAt in month 3 and a target of month 1 of the next year give dprd
            // 10; with QiShu 60, prd is 51, counting the target period itself.
            int cy = item.CreateAt.Year;
            int cp = item.CreateAt.Month;
            int dprd = (year - cy)*12 + (period - cp);
            int prd = item.QiShu - dprd + 1;  //剩余期数

            //获取月份之前的折旧金额
            var sql = "select ifnull(sum(Amt),0) from asset_depreciation where zcid=" + item.ID + " and year*12+period<"+ year +"*12+"+ period + "";
            decimal yijiti = Pub.Lite.GetDecimal(sql); //已计提折旧金额
            // While more than 24 months remain, the charge is twice the straight-line rate on the
            // net value (original − opening depreciation − amounts already charged). In the last
            // 24 months, what is left is spread evenly.
            if (prd > 24)
            {  //24月之前是按双倍计算
                // Example: YuanZhi 12000, QcZheJiu 0, nothing charged yet and QiShu 60 give 12000
                // / 60 × 2 = 400. YuJiJinCanZhi is not deducted in this branch.
                decimal cal = (item.YuanZhi - item.QcZheJiu - yijiti) / item.QiShu *2M;  //双倍金额
                return cal;
            }
            else
            {
                // For example, 2400 left over 24 periods gives 100 each. The prd <= 0 check comes
                // before the division, so past the final period nothing is charged and no zero
                // divisor is reached.
                decimal total = item.YuanZhi - item.QcZheJiu - item.YuJiJinCanZhi;  //应计提总额
                if (prd <= 0) return 0M;
                decimal cal = (total- yijiti) / prd;  //直线折旧方式
                return cal;
            }
        }

        //年数总和法
        //公式:年折旧率=(折旧年限一已使用年限)÷[折旧年限×(折旧年限+1)÷ 2]×100% 
        //     月折旧额=(固定资产原值-累计折旧额-预计净残值)×月折旧率
        public static decimal MethodNszhf(peltaNor.Asset.Card item, int year, int period)
        {
            // njdprd counts elapsed periods rounded up to whole years: dprd 13 gives 2, dprd 12
            // gives 1, and dprd 0 gives 0.
            int cy = item.CreateAt.Year;
            int cp = item.CreateAt.Month;
            int dprd = (year - cy)*12 + (period - cp);
            int njdprd = dprd/12;  //已经计提年数
            if (dprd % 12 != 0) njdprd++;

            // hs is QiShu in whole years, and integer division drops any odd months. rz is
            // 1+2+…+hs, so QiShu 60 gives hs 5 and rz 15.
            int hs = item.QiShu/12;  //折旧期限
            int rz = 0; //日子
            for (int i = 1; i<= hs;i++) {
                rz = rz + i;  //年日子相加
            }
            // ysx is the weight for the current year. With hs 5, njdprd 1 gives 5 and njdprd 5
            // gives 1; below zero the weight is held at 0.
            int ysx = hs - njdprd +1;  //第几年 
            if (ysx < 0) ysx = 0;
            decimal total = item.YuanZhi - item.QcZheJiu - item.YuJiJinCanZhi;  //应计提总额 
            // Example: a total of 15000 with ysx 5 and rz 15 gives 15000 × 5 / 15 / 12 ≈ 416.67
            // after Generate rounds it. A QiShu under 12 makes rz 0, and the division throws.
            decimal cal = total * ysx/rz/12;  //每月折旧额

            //最后一期按剩余金额计算
            if (dprd == item.QiShu)
            {
                //获取月份之前的折旧金额
                var sql = "select ifnull(sum(Amt),0) from asset_depreciation where zcid=" + item.ID + " and year*12+period<" + year + "*12+" + period + "";
                // Only when dprd equals QiShu exactly is the charge replaced by whatever remains
                // of the total after earlier charges. That final charge takes up the rounding left
                // by earlier periods.
                decimal yijiti = Pub.Lite.GetDecimal(sql);
                cal = total - yijiti;
            }
            return cal;
        }

        //删除计提折旧
        public static string Delete(int year, int period)
        {
            // Any record of the period with a VoucherID above 0 blocks the delete.
            var sql = "select count(1) from asset_depreciation where VoucherID>0 and Year=" + year + " and Period=" + period;
            int i = Pub.Lite.GetInt(sql);
            if (i > 0)
            {
                return "折旧已经生成凭证,不能删除";
            }
            else
            {
                // UpdateAmt runs after the delete so that each card's LeiJiZheJiu and JinZhi no
                // longer include the removed amounts.
                sql = "delete from asset_depreciation where Year=" + year + " and Period=" + period;
                Pub.Lite.Update(sql);
                UpdateAmt();//重新生成累计折旧
                return "";
            }
        }

        //更改 cardzc 中的累计折旧和账面净值
        public static string UpdateAmt()
        {
            // The left join gives a card with no depreciation rows a LeiJiZheJiu of 0. Each card
            // is then updated one statement at a time.
            var sql = "select t1.id,ifnull(t2.LeiJiZheJiu,0) LeiJiZheJiu from asset_card t1 left join "
                 + " (select tid,zcid,sum(Amt) LeiJiZheJiu from asset_depreciation group by tid,zcid) t2 on t1.id=t2.zcid";
            DataTable dt1 = Pub.Lite.GetDataTable(sql);
            foreach (DataRow dr in dt1.Rows)
            {
                // JinZhi = YuanZhi − QcZheJiu − CleanAmt − LeiJiZheJiu. For example, 10000 − 1000
                // − 0 − 600 = 8400.
                sql = "update asset_card set LeiJiZheJiu=" + dr["LeiJiZheJiu"] + ",JinZhi=YuanZhi-QcZheJiu-CleanAmt-"+dr["LeiJiZheJiu"]+"";
                sql = sql + " where ID=" + dr["id"] + "";
                Pub.Lite.Update(sql);
            }
            return "";
        }

        //生成凭证 2023-08-20
        public static string VchMake(int year, int period)
        {
            // GetInt reads the VoucherID of the first matching row, and a non-zero value there is
            // taken to mean the period already has a voucher.
            var sql = "select VoucherID from asset_depreciation where Year=" + year + " and Period=" + period;
            int ci = Pub.Lite.GetInt(sql);
            if (ci > 0)
                return "不能重复生成凭证!";

            peltaNor.Finance.Voucher o = new peltaNor.Finance.Voucher();
            string rq = branoNo.System.Perioddate.GetEndDate(year.ToString(), period.ToString());//根据年份和月份取得该月的最后一天
            o.CreateDate = Convert.ToDateTime(rq);
            o.SrcTable = "asset_depreciation";
            // The default voucher type is used, and its Name later goes into each record's
            // VoucherName.
            peltaNor.Basic.VoucherType oType = evriNo.Basic.VoucherType.GetDefault();
            o.VoucherTypeID = oType.ID;

            List<peltaNor.Finance.Vouchermx> list = new List<peltaNor.Finance.Vouchermx>();
            //借
            sql = "select b.FYKMID AccountID,b.FYKMDetailID DetailID,sum(a.Amt) AmountFor from asset_depreciation a left join asset_card b on a.TID=b.TID and a.ZCID=b.ID"
                  +" where a.Year=" + year + " and a.Period=" + period + " group by b.FYKMID,b.FYKMDetailID";
            // Debit lines sum the period's Amt per FYKMID/FYKMDetailID pair of the charged cards.
            // DC 1 marks them as debits, and Amount copies AmountFor.
            List<peltaNor.Finance.Vouchermx> lsti = Ado.List<peltaNor.Finance.Vouchermx>(sql);
            foreach(peltaNor.Finance.Vouchermx item in lsti)
            {
                item.Explanation = "计提折旧";
                item.DC = 1;
                item.Amount = item.AmountFor;
                list.Add(item);
            }
            //贷
            sql = "select b.LJZJKMID AccountID,b.LJZJKMDetailID DetailID, sum(a.Amt) AmountFor from asset_depreciation a left join asset_card b on a.TID=b.TID and a.ZCID=b.ID"
                  + " where a.Year=" + year + " and a.Period=" + period + " group by b.LJZJKMID,b.LJZJKMDetailID";
            // Credit lines group the same rows by LJZJKMID/LJZJKMDetailID with DC −1, so both
            // sides total the same sum of Amt.
            List<peltaNor.Finance.Vouchermx>  lstd = Ado.List<peltaNor.Finance.Vouchermx>(sql);
            foreach (peltaNor.Finance.Vouchermx item in lstd)
            {
                item.Explanation = "计提折旧";
                item.DC = -1;
                item.Amount = item.AmountFor;
                list.Add(item);
            }

            o.Details = list;

            //保存凭证
            yUtil.R info = branoNo.Finance.Voucher.Save(o);
            // A non-zero Code returns Msg and leaves the records unlinked. On success, the saved
            // voucher in Data supplies the ID and Code stamped on every record of the period.
            if (info.Code != 0)
            {
                return info.Msg;
            }
            else
            {
                o = (peltaNor.Finance.Voucher)info.Data;
                // VoucherName is the type name, a hyphen and the voucher code. Single quotes in
                // the name are doubled so they stay inside the SQL literal.
                sql = "update asset_depreciation set VoucherID=" + o.ID + ",VoucherName='" + (oType.Name + "").Replace("'", "''") + "-"+ o.Code+ "' where Year=" + year + " and Period=" + period;
                Pub.Lite.Update(sql);
                return "";
            }
        }

        //删除凭证
        public static string VchDel(int year, int period)
        {
            // A first-row VoucherID of 0 is read as the period having no voucher.
            var sql = "select VoucherID from asset_depreciation where Year=" + year + " and Period=" + period;
            int ci = Pub.Lite.GetInt(sql);
            if (ci == 0)
                return "没有生成凭证!";
            //查询所有凭证
            sql = "select VoucherID from asset_depreciation where year=" + year + " and period=" + period + " group by VoucherID";
            // Grouping by VoucherID yields each distinct voucher of the period once.
            var lstV = Pub.Lite.GetArrayList(sql); //查询凭证
            for (int i = 0; i < lstV.Count; i++)
            {
                // Each row is cast to Dictionary<int, String>, and key 0 holds the VoucherID text.
                string VchID = ((Dictionary<int, String>)lstV[i])[0];
                peltaNor.Finance.Voucher oVoucher = branoNo.Finance.Voucher.Get(Convert.ToInt32(VchID));
                // An audited or posted voucher stops the loop and returns a message. Vouchers
                // deleted earlier in the loop stay deleted, while the records keep their
                // VoucherID.
                if (oVoucher.Audited == 1 || oVoucher.Posted == 1)
                {
                    return "凭证已经审核或过账,不能删除";
                }
                branoNo.Finance.Voucher.Delete(oVoucher.ID, oVoucher.Ver, true);
            }

            // Records return to VoucherID 0 only after the loop has finished, which lets Delete
            // remove the period again.
            sql = "update asset_depreciation set VoucherID=0,VoucherName='' where year=" + year + " and period=" + period;
            Pub.Lite.Update(sql);
            return "";
        }
    }
}
