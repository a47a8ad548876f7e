/*
 * Builds a per-item stock ledger for a date range and reads it back, and rebuilds a tenant's
 * current inventory. GenerateKcTz does its reads and writes on one transaction over a new
 * connection. It writes an opening-balance row, one movement row per bill line, a running balance,
 * a totals row and unit prices into jxc_KcTzTmp, all tagged with the caller's Nid. ListKcTz then
 * reads those rows by the same Nid, and DeleteByNid removes them. Jskc.List fetches inventory over
 * HTTP as JSON. Jskc.Check stages balances and bill lines under a fresh id, then regroups them
 * into jxc_inventory.
 */
using System;
using System.Collections.Generic;

namespace evriNo.Jxc
{
    /// <summary>
    /// Every query here filters the ledger on the item code in p["wldm"], and every row it writes
    /// is keyed by p["Nid"].
    /// </summary>
    public class Kctz
    {

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, and passes null
        /// through unchanged.
        /// </summary>
        private static string Esc(string v)
        {
            if (v == null) { return null; }
            return v.Replace("'", "''");
        }

        /// <summary>
        /// Needs the keys wldm, start, end and Nid; a missing key throws KeyNotFoundException from
        /// the dictionary indexer. The keys stock, stock2, sp, sp2 and DJZT are optional filters.
        /// Returns an empty string whether it writes rows or exits early.
        /// </summary>
        public static string GenerateKcTz(Dictionary<string, string> p)
        {
            // Returns before any connection or transaction is opened, so an empty item code writes
            // nothing.
            if (p["wldm"] == "") { return ""; }
            var ConJxc = yPub.Pub.Lite.NewConnection();
            var TranJxc = ConJxc.BeginTransaction();


            string ssql = "";

            DateTime DTD;
            int iYear;
            int iPeriod;

            string st = Esc(p["start"]); //开始天
            string et = Esc(p["end"]); //结束天
            // The balance period comes from the start date. A start on the 15th of month 3 gives
            // iPeriod 3 and the jxc_wlbal row for month 3 of that year.
            DTD = Convert.ToDateTime(p["start"]);
            iYear = DTD.Year;
            iPeriod = DTD.Month;

            string wldm = Esc(p["wldm"]);
            string nid = Esc(p["Nid"]);

            ssql = "select * from bas_WlItem where Code='" + wldm + "'";
            // wl is used only at the end to copy the item's Unit onto every ledger row.
            peltaNor.Basic.Wlitem wl = Ado.Item<peltaNor.Basic.Wlitem>(ssql);

            decimal BQty = 0;
            decimal BAmount = 0;

            //取得仓库、仓位等查询条件

            //取月初余额
            ssql = @"select ifnull(sum(t1.BeginQty),0) BeginQty,ifnull(sum(t1.BeginAmount),0) BeginAmount 
	        from jxc_wlbal t1 left join bas_WlItem t2 on t1.WlID=t2.ID and t1.tid=t2.tid
		        left join bas_stock t3 on t1.StockID=t3.ID and t1.tid=t3.tid
		        left join bas_stockplace t4 on t1.SPID=t4.ID and t1.tid=t4.tid
		        where t1.tid=" + yPub.Pub.TID.ToString() + " and t2.Code='" + wldm + "' and t1.Year=" + iYear.ToString() + " and t1.Period=" + iPeriod.ToString();

            // Each range bound is an inclusive string comparison on the code, and either end may
            // be given alone. The same four filters are repeated on every later query, so the
            // opening balance and the movements cover the same stocks and places.
            if (p.ContainsKey("stock")) { ssql = ssql + " and t3.Code>='" + Esc(p["stock"]) + "'"; }
            if (p.ContainsKey("stock2")) { ssql = ssql + " and t3.Code<='" + Esc(p["stock2"]) + "'"; }
            if (p.ContainsKey("sp")) { ssql = ssql + " and t4.Code>='" + Esc(p["sp"]) + "'"; }
            if (p.ContainsKey("sp2")) { ssql = ssql + " and t4.Code<='" + Esc(p["sp2"]) + "'"; }

            var bal = Ado.ItemT<peltaNor.Jxc.Wlbal>(ssql, TranJxc);



            // BQty and BAmount start from the opening balance of the month. When the start date is
            // not the first of the month, the block below rolls them forward.
            BQty = bal.BeginQty + 0;
            BAmount = bal.BeginAmount + 0;

            List<peltaNor.Jxc.Kctztmp> list;
            // Covers movements from the first of the month up to, but not including, the start
            // date. This makes the opening row equal the balance at the start of that day.
            if (DTD.Day != 1)
            {
                //取月初至开始日期的出入库数
                DateTime dt11 = new DateTime(iYear, iPeriod, 1);
                string bgny = dt11.ToString("yyyy-MM-dd");

                // Sums signed lines, where FSign carries the direction. Lines with FSign 0 add
                // nothing here, so the two queries below handle them.
                ssql = @"select ifnull(sum(FSign*Qty),0) Qty,ifnull(sum(FSign*Amount),0) Amt 
		        from jxc_stockbill t1 left join jxc_stockbillMx t2 on t1.ID=t2.PID and t1.tid=t2.tid
		        left join bas_WlItem t4 on t2.WlID=t4.ID and t1.tid=t4.tid
		        left join bas_stock t5 on t2.StockID=t5.ID and t1.tid=t5.tid
		        left join bas_stockplace t6 on t2.SPID=t6.ID and t1.tid=t6.tid
		        where t1.tid=" + yPub.Pub.TID.ToString() + " and t2.FSign<>0 and t1.Date>='" + bgny + "' and t1.Date<'" + st + "' and t4.Code='" + wldm + "'";

                if (p.ContainsKey("stock")) { ssql = ssql + " and t5.Code>='" + Esc(p["stock"]) + "'"; }
                if (p.ContainsKey("stock2")) { ssql = ssql + " and t5.Code<='" + Esc(p["stock2"]) + "'"; }
                if (p.ContainsKey("sp")) { ssql = ssql + " and t6.Code>='" + Esc(p["sp"]) + "'"; }
                if (p.ContainsKey("sp2")) { ssql = ssql + " and t6.Code<='" + Esc(p["sp2"]) + "'"; }
                // DJZT "Checked" keeps only bills that have FCheckUserID set, and "UnChecked"
                // keeps only those without it. Any other value, or no key, adds no filter.
                if (p.ContainsKey("DJZT") && p["DJZT"] == "Checked") { ssql += " and t1.FCheckUserID is not null"; }
                if (p.ContainsKey("DJZT") && p["DJZT"] == "UnChecked") { ssql += " and t1.FCheckUserID is null"; }


                var drKC = yPub.Pub.Lite.GetDataRowT(ssql, TranJxc);



                decimal qty_1 = Convert.ToDecimal(drKC["Qty"]);
                decimal amt_1 = Convert.ToDecimal(drKC["Amt"]);

                BQty = BQty + qty_1;
                BAmount = BAmount + amt_1;

                // FSign 0 lines are subtracted where they leave, because this query joins the
                // stock and place filters on StockID and SPID.
                ssql = @"select ifnull(sum(Qty),0) Qty,ifnull(sum(Amount),0) Amt 
		        from jxc_stockbill t1 left join jxc_stockbillMx t2 on t1.ID=t2.PID and t1.tid=t2.tid 
		        left join bas_WlItem t4 on t2.WlID=t4.ID and t1.tid=t4.tid
		        left join bas_stock t5 on t2.StockID=t5.ID and t1.tid=t5.tid 
		        left join bas_stockplace t6 on t2.SPID=t6.ID and t1.tid=t6.tid
		        where t1.tid=" + yPub.Pub.TID.ToString() + " and t2.FSign=0 and t1.Date>='" + bgny + "' and t1.Date<'" + st + "' and t4.Code='" + wldm + "'";

                if (p.ContainsKey("stock")) { ssql = ssql + " and t5.Code>='" + Esc(p["stock"]) + "'"; }
                if (p.ContainsKey("stock2")) { ssql = ssql + " and t5.Code<='" + Esc(p["stock2"]) + "'"; }
                if (p.ContainsKey("sp")) { ssql = ssql + " and t6.Code>='" + Esc(p["sp"]) + "'"; }
                if (p.ContainsKey("sp2")) { ssql = ssql + " and t6.Code<='" + Esc(p["sp2"]) + "'"; }
                if (p.ContainsKey("DJZT") && p["DJZT"] == "Checked") { ssql += " and t1.FCheckUserID is not null"; }
                if (p.ContainsKey("DJZT") && p["DJZT"] == "UnChecked") { ssql += " and t1.FCheckUserID is null"; }

                var drKC2 = yPub.Pub.Lite.GetDataRowT(ssql, TranJxc);
                decimal qty_1_2 = Convert.ToDecimal(drKC2["Qty"]);
                decimal amt_1_2 = Convert.ToDecimal(drKC2["Amt"]);

                BQty = BQty - qty_1_2;
                BAmount = BAmount - amt_1_2;

                // The same FSign 0 lines are added back where they arrive, through Stock2ID and
                // SP2ID. With no filters, a move of 4 subtracts 4 above and adds 4 here, netting
                // 0. If only the source falls in the range, the balance drops by 4.
                ssql = @"select ifnull(sum(Qty),0) Qty,ifnull(sum(Amount),0) Amt from jxc_stockbill t1 
			    left join jxc_stockbillMx t2 on t1.ID=t2.PID and t1.tid=t2.tid 
			    left join bas_WlItem t4 on t2.WlID=t4.ID and t1.tid=t4.tid
			    left join bas_stock t5 on t2.Stock2ID=t5.ID and t1.tid=t5.tid
			    left join bas_stockplace t6 on t2.SP2ID=t6.ID and t1.tid=t6.tid
			    where t1.tid=" + yPub.Pub.TID.ToString() + " and t2.FSign=0 and t1.Date>='" + bgny + "' and t1.Date<'" + st + "' and t4.Code='" + wldm + "'";

                if (p.ContainsKey("stock")) { ssql = ssql + " and t5.Code>='" + Esc(p["stock"]) + "'"; }
                if (p.ContainsKey("stock2")) { ssql = ssql + " and t5.Code<='" + Esc(p["stock2"]) + "'"; }
                if (p.ContainsKey("sp")) { ssql = ssql + " and t6.Code>='" + Esc(p["sp"]) + "'"; }
                if (p.ContainsKey("sp2")) { ssql = ssql + " and t6.Code<='" + Esc(p["sp2"]) + "'"; }
                if (p.ContainsKey("DJZT") && p["DJZT"] == "Checked") { ssql += " and t1.FCheckUserID is not null"; }
                if (p.ContainsKey("DJZT") && p["DJZT"] == "UnChecked") { ssql += " and t1.FCheckUserID is null"; }

                var drKC3 = yPub.Pub.Lite.GetDataRowT(ssql, TranJxc);

                decimal qty_1_3 = Convert.ToDecimal(drKC3["Qty"]);
                decimal amt_1_3 = Convert.ToDecimal(drKC3["Amt"]);

                BQty = BQty + qty_1_3;
                BAmount = BAmount + amt_1_3;
            }


            // The opening row has FType 0 and is dated st, so sorting by Date then FType puts it
            // before any movement on the start day. Its Qty_C and Amount_C seed the running
            // balance.
            ssql = @"insert into jxc_KcTzTmp(TID,NID,Date,FType,YwLx,Code,Qty_C,Amount_C) 
		    values(" + yPub.Pub.TID.ToString() + ",'" + nid + "','" + st + "',0,'期初结存'," + "''," + BQty.ToString() + "," + BAmount.ToString() + ")";

            yPub.Pub.Lite.UpdateT(ssql, TranJxc);
            // Movement rows get FType 1. Rows with FSign > 0 fill the receipt (J) columns and
            // rows with FSign <= 0 fill the issue (X) columns, so a FSign = 0 line is issued at
            // its source stock and place.
            ssql = @"insert into jxc_KcTzTmp(TID,NID,Date,FType,YwLx,Code,Price_J,Qty_J,Amount_J,Price_X,Qty_X,Amount_X)
		    select t1.tid,'" + nid + "',t1.Date,1,t7.Name,t1.Code" + @"
		    ,case when t2.FSign>0 then t2.Price else 0 end
		    ,case when t2.FSign>0 then t2.Qty else 0 end
		    ,case when t2.FSign>0 then t2.Amount else 0 end
		    ,case when t2.FSign<=0 then t2.Price else 0 end
		    ,case when t2.FSign<=0 then t2.Qty else 0 end
		    ,case when t2.FSign<=0 then t2.Amount else 0 end
		     from jxc_stockbill t1 left join jxc_stockbillMx t2 on t1.ID=t2.PID and t1.tid=t2.tid
		    left join bas_WlItem t4 on t2.WlID=t4.ID and t1.tid=t4.tid
		    left join bas_stock t5 on t2.StockID=t5.ID and t1.tid=t5.tid
            left join bas_stockplace t6 on t2.SPID=t6.ID and t1.tid=t6.tid
		    left join jxc_trantype t7 on t1.TranType=t7.Code
		    where t1.tid=" + yPub.Pub.TID.ToString() + " and t1.Date>='" + st + "' and t1.Date<='" + et + "' and t4.Code='" + wldm + "'";


            if (p.ContainsKey("stock")) { ssql = ssql + " and t5.Code>='" + Esc(p["stock"]) + "'"; }
            if (p.ContainsKey("stock2")) { ssql = ssql + " and t5.Code<='" + Esc(p["stock2"]) + "'"; }
            if (p.ContainsKey("sp")) { ssql = ssql + " and t6.Code>='" + Esc(p["sp"]) + "'"; }
            if (p.ContainsKey("sp2")) { ssql = ssql + " and t6.Code<='" + Esc(p["sp2"]) + "'"; }
            if (p.ContainsKey("DJZT") && p["DJZT"] == "Checked") { ssql += " and t1.FCheckUserID is not null"; }
            if (p.ContainsKey("DJZT") && p["DJZT"] == "UnChecked") { ssql += " and t1.FCheckUserID is null"; }

            // Both bounds are inclusive here (st to et), while the roll-forward above stops before
            // st. This way no bill is counted twice.
            yPub.Pub.Lite.UpdateT(ssql, TranJxc);

            // FSign = 0 lines are received again at the destination, Stock2ID and SP2ID, so the
            // range filters decide which side of the move falls inside the selection.
            ssql = @"insert into jxc_KcTzTmp(TID,NID,Date,FType,YwLx,Code,Price_J,Qty_J,Amount_J,Price_X,Qty_X,Amount_X)
		    select t1.tid,'" + nid + "',t1.Date,1,t7.Name,t1.Code" + @"
		    ,t2.Price,t2.Qty,t2.Amount,0,0,0
		     from jxc_stockbill t1 left join jxc_stockbillMx t2 on t1.ID=t2.PID and t1.tid=t2.tid
		    left join bas_WlItem t4 on t2.WlID=t4.ID and t1.tid=t4.tid
		    left join bas_stock t5 on t2.Stock2ID=t5.ID and t1.tid=t5.tid
		    left join bas_stockplace t6 on t2.SP2ID=t6.ID and t1.tid=t6.tid
		    left join jxc_trantype t7 on t1.TranType=t7.Code
		    where t1.tid=" + yPub.Pub.TID.ToString() + " and t2.FSign=0 and t1.Date>='" + st + "' and t1.Date<='" + et + "' and t4.Code='" + wldm + "'";

            if (p.ContainsKey("stock")) { ssql = ssql + " and t5.Code>='" + Esc(p["stock"]) + "'"; }
            if (p.ContainsKey("stock2")) { ssql = ssql + " and t5.Code<='" + Esc(p["stock2"]) + "'"; }
            if (p.ContainsKey("sp")) { ssql = ssql + " and t6.Code>='" + Esc(p["sp"]) + "'"; }
            if (p.ContainsKey("sp2")) { ssql = ssql + " and t6.Code<='" + Esc(p["sp2"]) + "'"; }
            if (p.ContainsKey("DJZT") && p["DJZT"] == "Checked") { ssql += " and t1.FCheckUserID is not null"; }
            if (p.ContainsKey("DJZT") && p["DJZT"] == "UnChecked") { ssql += " and t1.FCheckUserID is null"; }

            yPub.Pub.Lite.UpdateT(ssql, TranJxc);


            // Rows are picked by NID alone, so every row carrying this nid joins the running
            // balance. The Nid must not already hold rows from an earlier run.
            ssql = "select * from jxc_KcTzTmp where NID='" + nid + "' order by Date,FType";
            list = Ado.ListT<peltaNor.Jxc.Kctztmp>(ssql, TranJxc);
            decimal kccTemp = 0;
            decimal kcaTemp = 0;

            for (int i = 0; i < list.Count; i++)
            {
                peltaNor.Jxc.Kctztmp item = list[i];


                // An FType 0 row resets the running balance, and FType 1 to 9 rows move it. Any
                // other FType keeps the previous balance and still gets an index.
                if (item.FType == 0)
                {
                    kccTemp = item.QtyC;
                    kcaTemp = item.AmountC;
                }
                else if (item.FType > 0 && item.FType < 10)
                {
                    // A line with FSign = 0 gives an issue row at its source and a receipt row at
                    // its destination.
                    kccTemp = kccTemp + item.QtyJ - item.QtyX;
                    // Example: an opening Qty_C of 10, then a receipt of 5, then an issue of 3
                    // gives running Qty_C values of 10, 15 and 12.
                    kcaTemp = kcaTemp + item.AmountJ - item.AmountX;
                }

                // FIndex is the 1-based position in Date, FType order. The totals query uses the
                // highest FIndex to find the closing balance.
                ssql = "update jxc_KcTzTmp set FIndex =" + (i + 1).ToString() + ", Qty_C =" + kccTemp.ToString() + ", Amount_C =" + kcaTemp.ToString() + " where id = " + item.ID.ToString();
                yPub.Pub.Lite.UpdateT(ssql, TranJxc);
            }

            // The totals row is added after the loop, so it gets no running balance of its own.
            // Its FType 1001 keeps it out of the FType<1000 sums and sorts it last in ListKcTz.
            ssql = " insert into jxc_KcTzTmp(NID,FType,YwLx,Qty_J,Amount_J,Qty_X,Amount_X,Qty_C,Amount_C)";

            ssql = ssql + " select '" + nid + "',1001,'合计',t1.Qty_J,t1.Amount_J,t1.Qty_X,t1.Amount_X,t2.Qty_C,t2.Amount_C from ";
            ssql = ssql + " (select sum(Qty_J) Qty_J,sum(Amount_J) Amount_J,sum(Qty_X) Qty_X,sum(Amount_X) Amount_X from jxc_KcTzTmp where FType<1000 and NID='" + nid + "') t1 ";
            // The closing quantity and amount come from the last row by FIndex, not from a sum,
            // because Qty_C already holds a running balance.
            ssql = ssql + " ,(select Qty_C,Amount_C from jxc_KcTzTmp where NID='" + nid + "' and FType<1000 order by FIndex desc limit 1) t2";

            yPub.Pub.Lite.UpdateT(ssql, TranJxc);

            // These price updates also cover the totals row. The Qty<>0 guard avoids dividing by
            // zero, so zero-quantity rows keep the price they were inserted with. For example,
            // Amount_J 30 over Qty_J 4 gives Price_J 7.5.
            ssql = " update jxc_KcTzTmp set Price_J=round(Amount_J/Qty_J,2) where Qty_J<>0 and NID='" + nid + "'";
            yPub.Pub.Lite.UpdateT(ssql, TranJxc);

            ssql = " update jxc_KcTzTmp set Price_X=round(Amount_X/Qty_X,2) where Qty_X<>0 and NID='" + nid + "'";
            yPub.Pub.Lite.UpdateT(ssql, TranJxc);

            ssql = " update jxc_KcTzTmp set Unit='" + Esc(wl.Unit) + "' where NID='" + nid + "'";
            yPub.Pub.Lite.UpdateT(ssql, TranJxc);


            ssql = "update jxc_KcTzTmp set Price_C=round(Amount_C/Qty_C,2) where Qty_C<>0 and NID='" + nid + "'";
            yPub.Pub.Lite.UpdateT(ssql, TranJxc);
            // The commit is the only point where the ledger rows are made final; the transaction
            // covers every insert and update above.
            TranJxc.Commit();
            ConJxc.Close();
            return "";
        }

        public static peltaNor.Jxc.Kctztmp[] ListKcTz(Dictionary<string, string> p)
        {
            // Order by FType, then Date, then FIndex gives the opening row first, then movements
            // in ledger order, then the totals row. This read runs outside any transaction, so it
            // sees only committed rows.
            string ssql = "select * from jxc_KcTzTmp where NID='" + Esc(p["Nid"]) + "' order by FType,Date,FIndex";
            List<peltaNor.Jxc.Kctztmp> list = Ado.List<peltaNor.Jxc.Kctztmp>(ssql);
            return list.ToArray();
        }
        public static string DeleteByNid(string Nid)
        {
            // Clears every ledger row for the given Nid, including the totals row.
            string ssql = "delete from jxc_KcTzTmp where NID='" + Esc(Nid) + "'";
            yPub.Pub.Lite.Update(ssql);
            return "";
        }

    }
    public class Jskc
    {
        /// <summary>
        /// An empty response string gives an empty array; any other body is parsed as a JSON array
        /// of Inventory.
        /// </summary>
        public static peltaNor.Jxc.Inventory[] List(Dictionary<string, string> p)
        {
            string url, ret;
            peltaNor.Jxc.Inventory[] list;
            string qdType = yPub.Pub.SjkLjfs;
            url = "/jxc/jskc/list";
            ret = yUtil.Http.HttpGetDataStrParams(url, p);
            if (ret == "") { return new peltaNor.Jxc.Inventory[0]; }
            list = yUtil.Json.FromJSON<peltaNor.Jxc.Inventory[]>(ret);
            return list;

        }

        public static string Check(Dictionary<string, string> p)
        {
            // The fresh id tags this run's staging rows. The final grouping and cleanup touch only
            // these rows.
            string nid = yUtil.Guid.GuidTo16String();
            var ConLite = yPub.Pub.Lite.NewConnection();
            var TranLite = ConLite.BeginTransaction();

            string sSql;

            //清空资料
            sSql = "delete from jxc_inventory where tid=" + yPub.Pub.TID.ToString();
            // jxc_inventory is emptied for the tenant on the same transaction as the rebuild. The
            // delete and the new rows are committed together.
            yPub.Pub.Lite.UpdateT(sSql, TranLite);
            //创建临时表
            sSql = @"insert into jxc_inventory_tmp(TID,NID,WlID,AuxID,BatchNoID,BatchInID,StockID,SPID,Qty,Price,Amount)
		    select TID,'" + nid + @"',WlID,AuxID,BatchNoID,BatchInID,StockID,SPID,Qty,Amount/Qty,Amount
		    from jxc_wlbalini where tid=" + yPub.Pub.TID.ToString();
            yPub.Pub.Lite.UpdateT(sSql, TranLite);

            //单据
            sSql = @"insert into jxc_inventory_tmp(TID,NID,WlID,AuxID,BatchNoID,BatchInID,StockID,SPID,Qty,Price,Amount)
		    select TID,'" + nid + @"',WlID,AuxID,BatchNoID,BatchInID,StockID,SPID,sum(FSign*Qty),
		    case sum(FSign*Qty) when 0 then 0 else sum(FSign*Amount)/sum(FSign*Qty) end,
		    sum(FSign*Amount)
		    from jxc_stockbillmx where tid=" + yPub.Pub.TID.ToString() + @"  group by TID,WlID,AuxID,BatchNoID,BatchInID,StockID,SPID";
            // FSign 0 lines give a quantity of 0 in this step. The case expression sets the price
            // to 0 when the signed sum is 0 instead of dividing by it.
            yPub.Pub.Lite.UpdateT(sSql, TranLite);

            //调拨单出
            sSql = @"insert into jxc_inventory_tmp(TID,NID,WlID,AuxID,BatchNoID,BatchInID,StockID,SPID,Qty,Price,Amount)
		    select TID,'" + nid + @"',WlID,AuxID,BatchNoID,BatchInID,StockID,SPID,sum(-Qty),sum(-Amount)/sum(-Qty),sum(-Amount)
		    from jxc_stockbillmx where tid=" + yPub.Pub.TID.ToString() + " and FSign=0 " + @" group by TID,WlID,AuxID,BatchNoID,BatchInID,StockID,SPID";
            // Moves are booked as a negative quantity at the source stock and place. For example,
            // moving 5 from A to B stages -5 at A here.
            yPub.Pub.Lite.UpdateT(sSql, TranLite);

            //调拨单入
            sSql = @"insert into jxc_inventory_tmp(TID,NID,WlID,AuxID,BatchNoID,BatchInID,StockID,SPID,Qty,Price,Amount)
		    select TID,'" + nid + @"',WlID,AuxID,BatchNoID,BatchInID,Stock2ID,SP2ID,sum(Qty),sum(Amount)/sum(Qty),sum(Amount)
		    from jxc_stockbillmx where tid=" + yPub.Pub.TID.ToString() + " and FSign=0 " + @"  group by TID,WlID,AuxID,BatchNoID,BatchInID,Stock2ID,SP2ID";
            // The arriving side is grouped by Stock2ID and SP2ID, then stored as StockID and SPID.
            // This stages +5 at B for the same move.
            yPub.Pub.Lite.UpdateT(sSql, TranLite);

            //根据临时表汇总
            sSql = @"insert into jxc_inventory(TID,WlID,AuxID,BatchNoID,BatchInID,StockID,SPID,Qty,Price,Amount) 
		    select TID,WlID,AuxID,BatchNoID,BatchInID,StockID,SPID,sum(Qty),
		    case sum(Qty) when 0 then 0 else round(sum(Amount)/sum(Qty),6) end,
		    sum(Amount)
		    from jxc_inventory_tmp  where nid='" + nid + "' group by TID,WlID,AuxID,BatchNoID,BatchInID,StockID,SPID";
            // Merges the balance, bill and move rows into one row per item and location key. The
            // price is rounded to six places, and it is 0 when the summed quantity is 0.
            yPub.Pub.Lite.UpdateT(sSql, TranLite);

            //删除临时表
            sSql = "delete from jxc_inventory_tmp where nid='" + nid + "'";
            // Only this run's staging rows are removed, because the delete filters on the nid
            // created at the start.
            yPub.Pub.Lite.UpdateT(sSql, TranLite);
            TranLite.Commit();
            ConLite.Close();
            return "";
        }
    }

}
