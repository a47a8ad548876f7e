/*
 * Builds a stock movement ledger for one material in the scratch table jxc_wlsfmxbtmp, with every
 * row tagged by the caller's Nid. GenerateWlsfmxb first computes an opening balance: the month's
 * balance row from jxc_wlbal, plus bill lines dated from the 1st of that month up to the day
 * before start. It then inserts an opening row, one row per bill line in the range, running
 * balances, a total row and derived unit prices. ListWlsfmxb reads those rows back, and
 * DeleteByNid clears them. Generate only inserts, so calling it twice with the same Nid piles up
 * two ledgers unless DeleteByNid runs in between.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace evriNo.Jxc
{
    /// <summary>
    /// 物料收发明细表
    /// </summary>
    public class Wlsfmxb
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlStr(string v)
        {
            // Doubles every single quote so values can sit inside SQL literals, for example a'b
            // becomes a''b. A null input comes back as null.
            return v == null ? v : v.Replace("'", "''");
        }

        /// <summary>
        /// Required keys are start, end, wldm and Nid; a missing one makes the indexer throw
        /// KeyNotFoundException. Optional stock/stock2 and sp/sp2 are inclusive lower and upper
        /// bounds on stock and place codes, and each is skipped when absent or empty. Optional DJZT
        /// limits bills to audited ("Checked") or unaudited ("UnChecked") ones.
        /// </summary>
        public static string GenerateWlsfmxb(Dictionary<string, string> p)
        {
            string strSql = "";

            string start = p["start"];
            string end = p["end"];

            // Year and Period come from the month of start, which picks the jxc_wlbal row that
            // serves as the month's opening. For example, a start on the 17th of month 5 selects
            // Period 5.
            DateTime tmpdat = Convert.ToDateTime(p["start"]);
            int Year = tmpdat.Year;
            int Period = tmpdat.Month;

            //先获取物料信息
            strSql = "select * from bas_WlItem where Code='" + SqlStr(p["wldm"]) + "'";
            // The material's code, name and unit are copied into every inserted row below.
            peltaNor.Basic.Wlitem wlitem = evriNo.Ado.Item<peltaNor.Basic.Wlitem>(strSql);

            //先获取期初
            strSql = @"select ifnull(sum(t1.BeginQty),0) Qty,ifnull(sum(t1.BeginAmount),0) Amt from jxc_wlbal t1 left join bas_WlItem t2 on t1.WlID=t2.ID and t1.tid=t2.tid
		    left join bas_stock t3 on t1.StockID=t3.ID and t1.tid=t3.tid
		    left join bas_stockplace t4 on t1.SPID=t4.ID and t1.tid=t4.tid
		    where t1.tid=" + yPub.Pub.TID.ToString() + " and t2.Code='" + SqlStr(p["wldm"]) + "' and t1.Year=" + Year.ToString() + " and t1.Period=" + Period.ToString();
            // The bounds compare codes as strings, so the range follows text order. The DJZT
            // filter is not applied to this balance query.
            if (p.ContainsKey("stock") && p["stock"] != "")
            {
                strSql += " and t3.Code>='" + SqlStr(p["stock"]) + "'";
            }
            if (p.ContainsKey("stock2") && p["stock2"] != "")
            {
                strSql += " and t3.Code<='" + SqlStr(p["stock2"]) + "'";
            }
            if (p.ContainsKey("sp") && p["sp"] != "")
            {
                strSql += " and t4.Code>='" + SqlStr(p["sp"]) + "'";
            }
            if (p.ContainsKey("sp2") && p["sp2"] != "")
            {
                strSql += " and t4.Code<='" + SqlStr(p["sp2"]) + "'";
            }

            // The ifnull in the query makes an empty match sum to 0, so the decimal conversions
            // below never see a null.
            DataRow dr = yPub.Pub.Lite.GetDataRow(strSql);

            decimal dqty = Convert.ToDecimal(dr["Qty"]);
            decimal damt = Convert.ToDecimal(dr["Amt"]);

            // When start is the 1st, the monthly balance already is the opening. Otherwise, bills
            // from the 1st up to (but excluding) start are rolled in by the three queries below.
            if (tmpdat.Day != 1)
            {
                //先获取期初到当月1号之前的物料收发的增加部份（不包括当月）
                DateTime st = new DateTime(Year, Period, 1);

                // The month start is written in the same yyyy-MM-dd form as start, so both bounds
                // compare the same way.
                string qc = st.ToString("yyyy-MM-dd");

                // Signed lines add FSign*Qty, so receipts and issues net out. FSign 0 lines are
                // transfers, handled by the next two queries.
                strSql = @"select ifnull(sum(FSign*Qty),0) Qty,ifnull(sum(FSign*Amount),0) Amt from jxc_stockbill t1 
			    left join jxc_stockbillMx t2 on t1.ID=t2.PID and t1.tid=t2.tid
			    left join bas_unit t3 on t2.FAuxUnitID=t3.ID and t1.tid=t3.tid
			    left join bas_WlItem t4 on t2.FWlID=t4.ID and t1.tid=t4.tid
			    left join bas_stock t5 on t2.StockID=t5.ID and t1.tid=t5.tid
			    left join bas_stockplace t6 on t2.FSPID=t6.ID and t1.tid=t6.tid
			    where t1.tid=" + yPub.Pub.TID.ToString() + " and t2.FSign<>0 and t1.Date>='" + qc + "' and t1.Date<'" + SqlStr(start) + "' and t4.Code='" + SqlStr(p["wldm"]) + "'";
                if (p.ContainsKey("stock") && p["stock"] != "")
                {
                    strSql += " and t5.Code>='" + SqlStr(p["stock"]) + "'";
                }
                if (p.ContainsKey("stock2") && p["stock2"] != "")
                {
                    strSql += " and t5.Code<='" + SqlStr(p["stock2"]) + "'";
                }
                if (p.ContainsKey("sp") && p["sp"] != "")
                {
                    strSql += " and t6.Code>='" + SqlStr(p["sp"]) + "'";
                }
                if (p.ContainsKey("sp2") && p["sp2"] != "")
                {
                    strSql += " and t6.Code<='" + SqlStr(p["sp2"]) + "'";
                }
                if (p.ContainsKey("DJZT") && p["DJZT"] == "Checked")
                {
                    strSql += " and t1.AuditUserID is not null";
                }
                if (p.ContainsKey("DJZT") && p["DJZT"] == "UnChecked")
                {
                    strSql += " and t1.AuditUserID is null";
                }
                dr = yPub.Pub.Lite.GetDataRow(strSql);

                dqty += Convert.ToDecimal(dr["Qty"]);
                damt += Convert.ToDecimal(dr["Amt"]);

                //先获取期初到当月1号之前的物料收发的迁移流出部份（不包括当月）
                strSql = @"select ifnull(sum(Qty),0) Qty,ifnull(sum(Amount),0) Amt from jxc_stockbill t1 
			    left join jxc_stockbillMx t2 on t1.ID=t2.PID and t1.tid=t2.tid
			    left join bas_unit t3 on t2.FAuxUnitID=t3.ID and t1.tid=t3.tid
			    left join bas_WlItem t4 on t2.FWlID=t4.ID and t1.tid=t4.tid
			    left join bas_stock t5 on t2.StockID=t5.ID and t1.tid=t5.tid
			    left join bas_stockplace t6 on t2.FSPID=t6.ID and t1.tid=t6.tid
			    where t1.tid=" + yPub.Pub.TID.ToString() + " and t2.FSign=0 and t1.Date>='" + qc + "' and t1.Date<'" + SqlStr(start) + "' and t4.Code='" + SqlStr(p["wldm"]) + "'";
                if (p.ContainsKey("stock") && p["stock"] != "")
                {
                    strSql += " and t5.Code>='" + SqlStr(p["stock"]) + "'";
                }
                if (p.ContainsKey("stock2") && p["stock2"] != "")
                {
                    strSql += " and t5.Code<='" + SqlStr(p["stock2"]) + "'";
                }
                if (p.ContainsKey("sp") && p["sp"] != "")
                {
                    strSql += " and t6.Code>='" + SqlStr(p["sp"]) + "'";
                }
                if (p.ContainsKey("sp2") && p["sp2"] != "")
                {
                    strSql += " and t6.Code<='" + SqlStr(p["sp2"]) + "'";
                }
                if (p.ContainsKey("DJZT") && p["DJZT"] == "Checked")
                {
                    strSql += " and t1.AuditUserID is not null";
                }
                if (p.ContainsKey("DJZT") && p["DJZT"] == "UnChecked")
                {
                    strSql += " and t1.AuditUserID is null";
                }
                dr = yPub.Pub.Lite.GetDataRow(strSql);

                // Transfer lines (FSign 0), matched on their source stock and place, are
                // subtracted as outflows. For example, a transfer of 10 from stock A to stock B
                // with the range covering only A nets −10 here.
                dqty -= Convert.ToDecimal(dr["Qty"]);
                damt -= Convert.ToDecimal(dr["Amt"]);

                //先获取期初到当月1号之前的物料收发的迁移流动部份（不包括当月）
                strSql = @"select ifnull(sum(Qty),0) Qty,ifnull(sum(Amount),0) Amt from jxc_stockbill t1 
			    left join jxc_stockbillMx t2 on t1.ID=t2.PID and t1.tid=t2.tid
			    left join bas_unit t3 on t2.FAuxUnitID=t3.ID and t1.tid=t3.tid
			    left join bas_WlItem t4 on t2.FWlID=t4.ID and t1.tid=t4.tid
			    left join bas_stock t5 on t2.FStock2ID=t5.ID and t1.tid=t5.tid
			    left join bas_stockplace t6 on t2.FSP2ID=t6.ID and t1.tid=t6.tid
			    where t1.tid=" + yPub.Pub.TID.ToString() + " and t2.FSign=0 and t1.Date>='" + qc + "' and t1.Date<'" + SqlStr(start) + "' and t4.Code='" + SqlStr(p["wldm"]) + "'";
                if (p.ContainsKey("stock") && p["stock"] != "")
                {
                    strSql += " and t5.Code>='" + SqlStr(p["stock"]) + "'";
                }
                if (p.ContainsKey("stock2") && p["stock2"] != "")
                {
                    strSql += " and t5.Code<='" + SqlStr(p["stock2"]) + "'";
                }
                if (p.ContainsKey("sp") && p["sp"] != "")
                {
                    strSql += " and t6.Code>='" + SqlStr(p["sp"]) + "'";
                }
                if (p.ContainsKey("sp2") && p["sp2"] != "")
                {
                    strSql += " and t6.Code<='" + SqlStr(p["sp2"]) + "'";
                }
                if (p.ContainsKey("DJZT") && p["DJZT"] == "Checked")
                {
                    strSql += " and t1.AuditUserID is not null";
                }
                if (p.ContainsKey("DJZT") && p["DJZT"] == "UnChecked")
                {
                    strSql += " and t1.AuditUserID is null";
                }
                dr = yPub.Pub.Lite.GetDataRow(strSql);

                // The same transfer lines, matched on their destination FStock2ID/FSP2ID, are
                // added back as inflows. In the A-to-B example, a range covering both stocks gives
                // −10 + 10 = 0, while a range covering only A gives −10 + 0.
                dqty += Convert.ToDecimal(dr["Qty"]);
                damt += Convert.ToDecimal(dr["Amt"]);
            }

            ///然后先把期初结存放进去
            strSql = "insert into jxc_wlsfmxbtmp(TID,NID,WlCode,WlName,Date,FType,YwLx,BillCode,Unit,Qty_C,Amount_C) \r\n\t\t    values(" + yPub.Pub.TID.ToString()
                + ",'" + SqlStr(p["Nid"]) + "','" + SqlStr(wlitem.Code) + "','" + SqlStr(wlitem.Name) + "','" + SqlStr(start) + "',0,'期初结存','','" + SqlStr(wlitem.Unit) + "'," +
                dqty.ToString() + "," + damt.ToString() + ")";
            // The opening row has FType 0 and uses start as its date. Movement rows have FType 1
            // and dates no earlier than start, so sorting by Date then FType puts this row first.
            yPub.Pub.Lite.Update(strSql);


            ///再获取本期的物料收发

            strSql = @"insert into jxc_wlsfmxbtmp(NID,WlCode,WlName,Date,FType,YwLx,BillCode,Unit,Price_J,Qty_J,Amount_J,Price_X,Qty_X,Amount_X)
		    select '" + SqlStr(p["Nid"]) + "','" + SqlStr(wlitem.Code) + "','" + SqlStr(wlitem.Name) + @"',t1.Date,1,t7.Name,t1.Code,'" + SqlStr(wlitem.Unit) + @"'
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
		    left join jxc_trantype t7 on t1.TranType=t7.Code";

            // Both ends of the range are inclusive. Lines with FSign>0 fill the receipt (_J)
            // columns. All other lines fill the issue (_X) columns, and that includes FSign 0
            // transfers matched here by their source StockID/SPID.
            strSql += " where t1.tid=" + yPub.Pub.TID.ToString() + " and t1.Date>='" + SqlStr(start) + "' and t1.Date<='" + SqlStr(end) + "' and t4.Code='" + SqlStr(wlitem.Code) + "'";

            if (p.ContainsKey("stock") && p["stock"] != "")
            {
                strSql += " and t5.Code>='" + SqlStr(p["stock"]) + "'";
            }
            if (p.ContainsKey("stock2") && p["stock2"] != "")
            {
                strSql += " and t5.Code<='" + SqlStr(p["stock2"]) + "'";
            }
            if (p.ContainsKey("sp") && p["sp"] != "")
            {
                strSql += " and t6.Code>='" + SqlStr(p["sp"]) + "'";
            }
            if (p.ContainsKey("sp2") && p["sp2"] != "")
            {
                strSql += " and t6.Code<='" + SqlStr(p["sp2"]) + "'";
            }
            if (p.ContainsKey("DJZT") && p["DJZT"] == "Checked")
            {
                strSql += " and t1.AuditUserID is not null";
            }
            if (p.ContainsKey("DJZT") && p["DJZT"] == "UnChecked")
            {
                strSql += " and t1.AuditUserID is null";
            }

            yPub.Pub.Lite.Update(strSql);

            //本期迁移流入部份
            strSql = @"insert into jxc_wlsfmxbtmp(NID,WlCode,WlName,Date,FType,YwLx,BillCode,Unit,Price_J,Qty_J,Amount_J,Price_X,Qty_X,Amount_X)
		    select '" + SqlStr(p["Nid"]) + "','" + SqlStr(wlitem.Code) + "','" + SqlStr(wlitem.Name) + @"',t1.Date,1,t7.Name,t1.Code,'" + SqlStr(wlitem.Unit) + @"'
		    ,t2.Price,t2.Qty,t2.Amount,0,0,0
		    from jxc_stockbill t1 left join jxc_stockbillMx t2 on t1.ID=t2.PID and t1.tid=t2.tid
		    left join bas_WlItem t4 on t2.WlID=t4.ID and t1.tid=t4.tid
		    left join bas_stock t5 on t2.Stock2ID=t5.ID and t1.tid=t5.tid
		    left join bas_stockplace t6 on t2.SP2ID=t6.ID and t1.tid=t6.tid
		    left join jxc_trantype t7 on t1.TranType=t7.Code";
            // Transfer lines are inserted a second time, now matched on their destination
            // Stock2ID/SP2ID and filling only the receipt columns. Together with the query above,
            // each transfer shows as an issue from its source and a receipt into its destination.
            strSql += " where t1.tid=" + yPub.Pub.TID.ToString() + " and t2.FSign=0 and t1.Date>='" + SqlStr(start) + "' and t1.Date<='" + SqlStr(end) + "' and t4.Code='" + SqlStr(wlitem.Code) + "'";
            if (p.ContainsKey("stock") && p["stock"] != "")
            {
                strSql += " and t5.Code>='" + SqlStr(p["stock"]) + "'";
            }
            if (p.ContainsKey("stock2") && p["stock2"] != "")
            {
                strSql += " and t5.Code<='" + SqlStr(p["stock2"]) + "'";
            }
            if (p.ContainsKey("sp") && p["sp"] != "")
            {
                strSql += " and t6.Code>='" + SqlStr(p["sp"]) + "'";
            }
            if (p.ContainsKey("sp2") && p["sp2"] != "")
            {
                strSql += " and t6.Code<='" + SqlStr(p["sp2"]) + "'";
            }
            if (p.ContainsKey("DJZT") && p["DJZT"] == "Checked")
            {
                strSql += " and t1.AuditUserID is not null";
            }
            if (p.ContainsKey("DJZT") && p["DJZT"] == "UnChecked")
            {
                strSql += " and t1.AuditUserID is null";
            }
            yPub.Pub.Lite.Update(strSql);

            // Rows are reread in Date then FType order, so the opening row comes before same-day
            // movements and the running balance starts from it.
            strSql = "select * from jxc_wlsfmxbtmp where NID='" + SqlStr(p["Nid"]) + "' order by Date,FType";

            List<peltaNor.Jxc.Wlsfmxbtmp> ary = evriNo.Ado.List<peltaNor.Jxc.Wlsfmxbtmp>(strSql);

            decimal kcsl = 0;
            decimal kcje = 0;
            // The balance is carried row by row: the opening row resets it, and each FType 1–9 row
            // adds receipts and subtracts issues. For example, an opening of 100, a receipt of 20
            // and an issue of 30 give balances of 100, 120 and 90. FIndex stores each row's
            // 1-based position in this order.
            for (int i = 0; i < ary.Count; i++)
            {
                peltaNor.Jxc.Wlsfmxbtmp tmp = ary[i];
                if (tmp.FType == 0)
                {
                    //期初行
                    kcsl = tmp.QtyC;
                    kcje = tmp.AmountC;
                }
                else if (tmp.FType > 0 && tmp.FType < 10)
                {
                    kcsl = kcsl + tmp.QtyJ - tmp.QtyX;
                    kcje = kcje + tmp.AmountJ - tmp.AmountX;
                }

                // The running quantity and amount are written back to the row one update at a
                // time, keyed by its ID.
                strSql = "update jxc_wlsfmxbtmp set FIndex=" + (i + 1).ToString() + ",Qty_C=" + kcsl.ToString() + ",Amount_C =" + kcje.ToString() + " where id=" + tmp.ID.ToString();
                yPub.Pub.Lite.Update(strSql);
            }

            // Adds a total row with FType 1001. Its receipt and issue sums cover the rows with
            // FType below 1000, and its closing balance is taken from the row with the highest
            // FIndex. In the example above, that gives receipts of 20, issues of 30 and a closing
            // balance of 90.
            strSql = @"insert into jxc_wlsfmxbtmp(NID,WlCode,WlName,FType,YwLx,Qty_J,Amount_J,Qty_X,Amount_X,Qty_C,Amount_C)
		    select '" + SqlStr(p["Nid"]) + "','" + SqlStr(wlitem.Code) + "','" + SqlStr(wlitem.Name) + @"',1001,'合计',t1.Qty_J,t1.Amount_J,t1.Qty_X,t1.Amount_X,t2.Qty_C,t2.Amount_C from 
	        (select sum(Qty_J) Qty_J,sum(Amount_J) Amount_J,sum(Qty_X) Qty_X,sum(Amount_X) Amount_X from jxc_wlsfmxbtmp 
		    where FType<1000 and WlCode='" + SqlStr(wlitem.Code) + "' and NID='" + SqlStr(p["Nid"]) + @"') t1 
		    ,(select Qty_C,Amount_C from jxc_wlsfmxbtmp where NID='" + SqlStr(p["Nid"]) + @"' and FType<1000 and WlCode='" + SqlStr(wlitem.Code) + "' order by FIndex desc limit 1) t2";
            yPub.Pub.Lite.Update(strSql);

            // Unit prices are recomputed as amount divided by quantity, rounded to 2 places, which
            // replaces the line prices copied from the bills. Rows with zero quantity are skipped,
            // which avoids dividing by zero. For example, Amount_J 125 over Qty_J 20 gives 6.25.
            strSql = "update jxc_wlsfmxbtmp set Price_J=round(Amount_J/Qty_J,2) where NID='" + SqlStr(p["Nid"]) + "' and Qty_J<>0";
            yPub.Pub.Lite.Update(strSql);
            strSql = "update jxc_wlsfmxbtmp set AuxPrice_J=round(Amount_J/AuxQty_J,2) where NID='" + SqlStr(p["Nid"]) + "' and AuxQty_J<>0";
            yPub.Pub.Lite.Update(strSql);
            strSql = "update jxc_wlsfmxbtmp set Price_X=round(Amount_X/Qty_X,2) where NID='" + SqlStr(p["Nid"]) + "' and Qty_X<>0";
            yPub.Pub.Lite.Update(strSql);
            strSql = "update jxc_wlsfmxbtmp set AuxPrice_X=round(Amount_X/AuxQty_X,2) where NID='" + SqlStr(p["Nid"]) + "' and AuxQty_X<>0";
            yPub.Pub.Lite.Update(strSql);
            // This fills in Unit on every row, including the total row, which was inserted without
            // one.
            strSql = "update jxc_wlsfmxbtmp set Unit='" + SqlStr(wlitem.Unit) + "' where NID='" + SqlStr(p["Nid"]) + "'";
            yPub.Pub.Lite.Update(strSql);

            // The balance price comes from the running balance; for example, 90 units worth 540
            // gives 6.
            strSql = "update jxc_wlsfmxbtmp set Price_C=round(Amount_C/Qty_C,2) where NID='" + SqlStr(p["Nid"]) + "' and Qty_C<>0";
            yPub.Pub.Lite.Update(strSql);
            strSql = "update jxc_wlsfmxbtmp set AuxPrice_C=round(Amount_C/AuxQty_C,2) where NID='" + SqlStr(p["Nid"]) + "' and AuxQty_C<>0";
            yPub.Pub.Lite.Update(strSql);

            // The method always returns an empty string; any error surfaces as an exception.
            return "";
        }

        public static peltaNor.Jxc.Wlsfmxbtmp[] ListWlsfmxb(Dictionary<string, string> p)
        {
            // FType order puts each material's total row (1001) after its opening and movement
            // rows. Within those rows, Date and then FIndex keep the running-balance order.
            string strsql = @"select a.* from jxc_wlsfmxbtmp a 
			where a.NID='" + SqlStr(p["Nid"]) + "' order by FIndex2,WlCode,FType,Date,FIndex";

            List<peltaNor.Jxc.Wlsfmxbtmp> ary = evriNo.Ado.List<peltaNor.Jxc.Wlsfmxbtmp>(strsql);

            return ary.ToArray();
        }

        public static string DeleteByNid(string Nid)
        {
            // This removes every row for the Nid, total row included, so a later Generate call
            // with that Nid starts empty.
            string strsql = "delete from jxc_wlsfmxbtmp where NID='" + SqlStr(Nid) + "'";
            yPub.Pub.Lite.Update(strsql);

            return "";
        }
    }
}
