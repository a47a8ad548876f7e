/*
 * Builds a per-material receive/issue summary for one report run in jxc_wlsfhzbtmp, keyed by the
 * caller's NID. GenerateWlsfhzb first inserts a zero row for each material in the code range. It
 * then fills the opening (QC) columns from the period balance table plus earlier movements in the
 * start month, adds in-period receipts (J) and issues (X), and derives closing (C) figures and
 * unit prices. Finally it optionally drops empty rows and appends a total row. Every update
 * targets the rows from that first insert, so the insert must run first. ListWlsfhzb and
 * TableWlsfhzb read a run back, and DeleteByNid clears it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using evriNo;
using yPub;
using peltaNor.Jxc;
namespace evriNo.Jxc
{
    public class Wlsfhzb
    {

		public static string GenerateWlsfhzb(Dictionary<string, string> p)
		{
			p = EscapeQuotes(p);
			DataTable Tdt;
			string strSql = "";
			string strDate1 = p["start"];
			string strDate2 = p["end"];
            // Convert.ToDateTime throws FormatException if start does not parse. The year and
            // month of start pick the jxc_wlbal period, and its day decides whether earlier
            // movements in that month must be rolled into the opening balance.
            DateTime dt = Convert.ToDateTime(p["start"]);
            int year = dt.Year;
			int month = dt.Month;
            int iCnt = 0;            
			strSql = @"insert into jxc_wlsfhzbtmp(TID,NID,FType,WlID,Code,Name,Unit,Qty_QC,Amount_QC,Qty_J,Amount_J,Qty_X,Amount_X,Qty_C,Amount_C) 
		    select "+Pub.TID.ToString()+",'"+p["Nid"]+"',0,t1.ID,t1.Code,t1.Name,t1.Unit,0,0,0,0,0,0,0,0 from bas_WlItem t1 \r\n" +
		     " where t1.tid="+Pub.TID.ToString();
		     // Wl and Wl2 bound the material code inclusively, and an empty or missing key leaves
		     // that side open. Materials outside this range get no row, so later updates for them
		     // match nothing and they drop out of the report.
		     if (p.ContainsKey("Wl") && p["Wl"]!="") { strSql +=" and t1.Code>='"+p["Wl"]+"'"; }
			 if (p.ContainsKey("Wl2") && p["Wl2"] != "") { strSql += " and t1.Code<='" + p["Wl2"] + "'"; }
		     iCnt = Pub.Lite.Update(strSql);
			//期初库存
		     strSql = "select WlID,sum(cast(BeginQty as real)) BeginQty,sum(cast(BeginAmount as real)) BeginAmount from jxc_wlbal t1 \r\n" +
		    " left join bas_stock t2 on t1.StockID=t2.ID and t1.tid=t2.tid\r\n" +
		    " left join bas_stockplace t3 on t1.SPID=t3.ID and t1.tid=t3.tid\t\t\r\n" +
		    " where t1.tid="+Pub.TID.ToString()+" and t1.Year=" + year + " and t1.Period=" + month + "";
		    // The stock and sp bounds filter by warehouse code and location code. These four
		    // filters recur in every movement query below, while the DJZT check-state filter is
		    // not applied to the balance table.
		    if (p.ContainsKey("stock") && p["stock"] != "")
		    { strSql += " and t2.Code>='" + p["stock"] + "'"; }
		    if (p.ContainsKey("stock2") && p["stock2"] != "")
		    { strSql += " and t2.Code<='" + p["stock2"] + "'"; }
		    if (p.ContainsKey("sp") && p["sp"] != "")
		    { strSql += " and t3.Code>='" + p["sp"] + "'"; }
		    if (p.ContainsKey("sp2") && p["sp2"] != "")
		    { strSql += " and t3.Code<='" + p["sp2"] + "'"; }
		    // Grouping by WlID gives one summed balance per material.
		    strSql = strSql + " group by t1.WlID";
		    Tdt = Pub.Lite.GetDataTable(strSql);
		    foreach (DataRow r in Tdt.Rows)
		    {
			    // This assignment overwrites Qty_QC rather than adding to it, which is why it must
			    // run before the in-month adjustments below that add to the value.
			    strSql = "update jxc_wlsfhzbtmp set Qty_QC=" + r["BeginQty"]?.ToString() + ",Amount_QC=" + r["BeginAmount"]?.ToString();
			    strSql = strSql + " where NID='" + p["Nid"] + "' and WlID=" + r["WlID"]?.ToString();
                iCnt = Pub.Lite.Update(strSql);
		    }
            //如果不是期初则查出期初余额
            if (dt.Day != 1)
            {
                // For a start on the 15th, stdt is the 1st of that month, and bills from the 1st
                // up to but not including the 15th shift the opening balance. A start on the 1st
                // skips this block because the period balance already is the opening figure.
                DateTime dt2 = new DateTime(year, month, 1);
                string stdt = dt2.ToString("yyyy-MM-dd");
                // FSign 1 lines are receipts into StockID/SPID and raise the opening balance.
                strSql = @"select b.WlID,sum(cast(b.Qty as real)) Qty,sum(cast(b.Amount as real)) Amount from jxc_stockbill a 
			    left join jxc_stockbillMx b on a.ID=b.PID and a.tid=b.tid
			    left join bas_stock c on b.StockID=c.ID and a.tid=c.tid
			    left join bas_stockplace d on b.SPID=d.ID and a.tid=d.tid
			    where a.tid="+Pub.TID.ToString()+" and b.FSign=1 and a.Date>='" + stdt + "' and a.Date<'" + strDate1 + "'";
                if (p.ContainsKey("stock") && p["stock"] != "")
                { strSql += " and c.Code>='" + p["stock"] + "'"; }
                if (p.ContainsKey("stock2") && p["stock2"] != "")
                { strSql += " and c.Code<='" + p["stock2"] + "'"; }
                if (p.ContainsKey("sp") && p["sp"] != "")
                { strSql += " and d.Code>='" + p["sp"] + "'"; }
                if (p.ContainsKey("sp2") && p["sp2"] != "")
                { strSql += " and d.Code<='" + p["sp2"] + "'"; }
                // DJZT Checked keeps only bills that have a checking user, and UnChecked keeps
                // only bills without one. Any other value or a missing key keeps both.
                if (p.ContainsKey("DJZT") && p["DJZT"] == "Checked") { strSql += " and a.FCheckUserID is not null"; }
                if (p.ContainsKey("DJZT") && p["DJZT"] == "UnChecked") { strSql += " and a.FCheckUserID is null"; }
                strSql += " group by b.WlID";
                Tdt = Pub.Lite.GetDataTable(strSql);
                foreach (DataRow r in Tdt.Rows)
                {
                    strSql = "update jxc_wlsfhzbtmp\r\n" +
                    "set Qty_QC=Qty_QC+" + r["Qty"]?.ToString() + ",Amount_QC=Amount_QC+" + r["Amount"]?.ToString() + "\r\n" +
                    "where NID='" + p["Nid"] + "' and WlID=" + r["WlID"]?.ToString();
                    iCnt = Pub.Lite.Update(strSql);                 
                }
                // FSign 0 lines are counted here against the destination Stock2ID/SP2ID and added,
                // and again below against the source StockID/SPID and subtracted. Without a stock
                // filter the two cancel, so a transfer of 10 adds 10 and removes 10. With a stock
                // range, only the side that falls inside the range counts.
                strSql = @"select b.WlID,sum(cast(b.Qty as real)) Qty,sum(cast(b.Amount as real)) Amount from jxc_stockbill a 
			    left join jxc_stockbillMx b on a.ID=b.PID and a.tid=b.tid
			    left join bas_stock c on b.Stock2ID=c.ID and a.tid=c.tid
			    left join bas_stockplace d on b.SP2ID=d.ID and a.tid=d.tid
			    where a.tid="+Pub.TID.ToString()+" and b.FSign=0 and a.Date>='" + stdt + "' and a.Date<'" + strDate1 + "'";
                if (p.ContainsKey("stock") && p["stock"] != "")
                { strSql += " and c.Code>='" + p["stock"] + "'"; }
                if (p.ContainsKey("stock2") && p["stock2"] != "")
                { strSql += " and c.Code<='" + p["stock2"] + "'"; }
                if (p.ContainsKey("sp") && p["sp"] != "")
                { strSql += " and d.Code>='" + p["sp"] + "'"; }
                if (p.ContainsKey("sp2") && p["sp2"] != "")
                { strSql += " and d.Code<='" + p["sp2"] + "'"; }
                if (p.ContainsKey("DJZT") && p["DJZT"] == "Checked") { strSql += " and a.FCheckUserID is not null"; }
                if (p.ContainsKey("DJZT") && p["DJZT"] == "UnChecked") { strSql += " and a.FCheckUserID is null"; }
                strSql += " group by b.WlID";
                Tdt = Pub.Lite.GetDataTable(strSql);
                foreach (DataRow r in Tdt.Rows)
                {
                    strSql = "update jxc_wlsfhzbtmp\r\n" +
                    "set Qty_QC=Qty_QC+" + r["Qty"]?.ToString() + ",Amount_QC=Amount_QC+" + r["Amount"]?.ToString() + "\r\n" +
                    "where NID='" + p["Nid"] + "' and WlID=" + r["WlID"]?.ToString();
                    iCnt = Pub.Lite.Update(strSql);
                }
                //出
                strSql = @"select b.WlID,sum(cast(b.Qty as real)) Qty,sum(cast(b.Amount as real)) Amount from jxc_stockbill a 
			    left join jxc_stockbillMx b on a.ID=b.PID and a.tid=b.tid
			    left join bas_stock c on b.StockID=c.ID and a.tid=c.tid
			    left join bas_stockplace d on b.SPID=d.ID and a.tid=d.tid
			    where a.tid="+Pub.TID.ToString()+" and b.FSign in(0,-1) and a.Date>='" + stdt + "' and a.Date<'" + strDate1 + "'";
                if (p.ContainsKey("stock") && p["stock"] != "")
                { strSql += " and c.Code>='" + p["stock"] + "'"; }
                if (p.ContainsKey("stock2") && p["stock2"] != "")
                { strSql += " and c.Code<='" + p["stock2"] + "'"; }
                if (p.ContainsKey("sp") && p["sp"] != "")
                { strSql += " and d.Code>='" + p["sp"] + "'"; }
                if (p.ContainsKey("sp2") && p["sp2"] != "")
                { strSql += " and d.Code<='" + p["sp2"] + "'"; }
                if (p.ContainsKey("DJZT") && p["DJZT"] == "Checked") { strSql += " and a.FCheckUserID is not null"; }
                if (p.ContainsKey("DJZT") && p["DJZT"] == "UnChecked") { strSql += " and a.FCheckUserID is null"; }
                strSql += " group by b.WlID";
                Tdt = Pub.Lite.GetDataTable(strSql);
                foreach (DataRow r in Tdt.Rows)
                {
                    // Issues and transfer-outs lower the opening balance, which mirrors how the X
                    // column is built for the period below.
                    strSql = "update jxc_wlsfhzbtmp\r\n" +
                    "set Qty_QC=Qty_QC-" + r["Qty"]?.ToString() + ",Amount_QC=Amount_QC-" + r["Amount"]?.ToString() + "\r\n" +
                    "where NID='" + p["Nid"] + "' and WlID=" + r["WlID"]?.ToString();
                    iCnt = Pub.Lite.Update(strSql);
                }
            }
		//进
		    strSql = @"select b.WlID,sum(cast(b.Qty as real)) Qty,sum(cast(b.Amount as real)) Amount from jxc_stockbill a 
			    left join jxc_stockbillMx b on a.ID=b.PID and a.tid=b.tid
			    left join bas_stock c on b.StockID=c.ID and a.tid=c.tid
			    left join bas_stockplace d on b.SPID=d.ID and a.tid=d.tid
			    where a.tid="+Pub.TID.ToString()+" and b.FSign=1 and a.Date>='" + strDate1 + "' and a.Date<'" + strDate2 + "'";
		    // In-period movements run from start inclusive to end exclusive, so bills dated on the
		    // end value itself are left out, unlike the inclusive range in Crklsz.
		    if(p.ContainsKey("stock") && p["stock"]!="")
		    {strSql += " and c.Code>='"+p["stock"]+"'";}
		    if(p.ContainsKey("stock2") && p["stock2"]!="")
		    {	strSql +=" and c.Code<='"+p["stock2"]+"'"; }
		    if(p.ContainsKey("sp") && p["sp"]!="")
		    {	strSql +=" and d.Code>='"+p["sp"]+"'"; }
		    if(p.ContainsKey("sp2") && p["sp2"]!="")
		    {	strSql +=" and d.Code<='"+p["sp2"]+"'"; }
			if (p.ContainsKey("DJZT") && p["DJZT"] == "Checked") { strSql += " and a.FCheckUserID is not null"; }
			if (p.ContainsKey("DJZT") && p["DJZT"] == "UnChecked") { strSql += " and a.FCheckUserID is null"; }
			strSql += " group by b.WlID";
		    Tdt = Pub.Lite.GetDataTable(strSql);
		    foreach (DataRow r in Tdt.Rows)
		    {
			    strSql = "update jxc_wlsfhzbtmp\r\n" +
			    "set Qty_J=Qty_J+" + r["Qty"]?.ToString() + ",Amount_J=Amount_J+" + r["Amount"]?.ToString() + "\r\n" +
			    "where NID='" + p["Nid"] + "' and WlID=" + r["WlID"]?.ToString();
			    iCnt=Pub.Lite.Update(strSql);
		    }
		    // Transfer-ins count as receipts to their destination warehouse, matching the
		    // opening-balance step.
		    strSql = @"select b.WlID,sum(cast(b.Qty as real)) Qty,sum(cast(b.Amount as real)) Amount from jxc_stockbill a 
			    left join jxc_stockbillMx b on a.ID=b.PID and a.tid=b.tid
			    left join bas_stock c on b.Stock2ID=c.ID and a.tid=c.tid
			    left join bas_stockplace d on b.SP2ID=d.ID and a.tid=d.tid
			    where a.tid="+Pub.TID.ToString()+" and b.FSign=0 and a.Date>='" + strDate1 + "' and a.Date<'" + strDate2 + "'";
		    if(p.ContainsKey("stock") && p["stock"]!="")
		    {strSql += " and c.Code>='"+p["stock"]+"'";}
		    if(p.ContainsKey("stock2") && p["stock2"]!="")
		    {	strSql +=" and c.Code<='"+p["stock2"]+"'"; }
		    if(p.ContainsKey("sp") && p["sp"]!="")
		    {	strSql +=" and d.Code>='"+p["sp"]+"'"; }
		    if(p.ContainsKey("sp2") && p["sp2"]!="")
		    {	strSql +=" and d.Code<='"+p["sp2"]+"'"; }
			if (p.ContainsKey("DJZT") && p["DJZT"] == "Checked") { strSql += " and a.FCheckUserID is not null"; }
			if (p.ContainsKey("DJZT") && p["DJZT"] == "UnChecked") { strSql += " and a.FCheckUserID is null"; }
			strSql += " group by b.WlID";
		    Tdt = Pub.Lite.GetDataTable(strSql);
		    foreach (DataRow r in Tdt.Rows)
		    {
			    strSql = "update jxc_wlsfhzbtmp\r\n"+
			    "set Qty_J=Qty_J+" + r["Qty"]?.ToString() + ",Amount_J=Amount_J+" + r["Amount"]?.ToString() + "\r\n" +
			    "where NID='" + p["Nid"] + "' and WlID=" + r["WlID"]?.ToString();
			    iCnt=Pub.Lite.Update(strSql);
		    }
		//出
		    strSql = @"select b.WlID,sum(cast(b.Qty as real)) Qty,sum(cast(b.Amount as real)) Amount from jxc_stockbill a 
			    left join jxc_stockbillMx b on a.ID=b.PID and a.tid=b.tid
			    left join bas_stock c on b.StockID=c.ID and a.tid=c.tid
			    left join bas_stockplace d on b.SPID=d.ID and a.tid=d.tid
			    where a.tid="+Pub.TID.ToString()+" and b.FSign in(0,-1) and a.Date>='" + strDate1 + "' and a.Date<'" + strDate2 + "'";
		    if(p.ContainsKey("stock") && p["stock"]!="")
		    {strSql += " and c.Code>='"+p["stock"]+"'";}
		    if(p.ContainsKey("stock2") && p["stock2"]!="")
		    {	strSql +=" and c.Code<='"+p["stock2"]+"'"; }
		    if(p.ContainsKey("sp") && p["sp"]!="")
		    {	strSql +=" and d.Code>='"+p["sp"]+"'"; }
		    if(p.ContainsKey("sp2") && p["sp2"]!="")
		    {	strSql +=" and d.Code<='"+p["sp2"]+"'"; }
			if (p.ContainsKey("DJZT") && p["DJZT"] == "Checked") { strSql += " and a.FCheckUserID is not null"; }
			if (p.ContainsKey("DJZT") && p["DJZT"] == "UnChecked") { strSql += " and a.FCheckUserID is null"; }
			strSql += " group by b.WlID";
		    Tdt = Pub.Lite.GetDataTable(strSql);
		    foreach (DataRow r in Tdt.Rows)
		    {
			    // Issues include FSign 0, so an unfiltered transfer raises Qty_J and Qty_X by the
			    // same amount and leaves closing stock unchanged.
			    strSql = "update jxc_wlsfhzbtmp\r\n" +
			    "set Qty_X=Qty_X+" + r["Qty"]?.ToString() + ",Amount_X=Amount_X+" + r["Amount"]?.ToString() + "\r\n" +
			    "where NID='" + p["Nid"] + "' and WlID=" + r["WlID"]?.ToString();
			    iCnt=Pub.Lite.Update(strSql);
		    }
		//结存
		    strSql = "update jxc_wlsfhzbtmp set Qty_C=Qty_QC+Qty_J-Qty_X,Amount_C=Amount_QC+Amount_J-Amount_X where NID='" + p["Nid"] + "'";
		    iCnt=Pub.Lite.Update(strSql);
		//单价	    
		    strSql = "update jxc_wlsfhzbtmp set Price_QC=round(Amount_QC/Qty_QC,2) where Qty_QC<>0 and NID='" + p["Nid"] + "'";
		    iCnt=Pub.Lite.Update(strSql);
		    strSql = "update jxc_wlsfhzbtmp set Price_J=round(Amount_J/Qty_J,2) where Qty_J<>0 and NID='" + p["Nid"] + "'";
		    iCnt=Pub.Lite.Update(strSql);
		    strSql = "update jxc_wlsfhzbtmp set Price_X=round(Amount_X/Qty_X,2) where Qty_X<>0 and NID='" + p["Nid"] + "'";
		    iCnt=Pub.Lite.Update(strSql);
		    strSql = "update jxc_wlsfhzbtmp set Price_C=round(Amount_C/Qty_C,2) where Qty_C<>0 and NID='" + p["Nid"] + "'";
		    iCnt=Pub.Lite.Update(strSql);
		//剔除零余额
            if (p.ContainsKey("QBW0BXS") && p["QBW0BXS"] == "1")
            {
                // When QBW0BXS is 1, this drops materials whose twelve opening, receipt, issue and
                // closing figures are all zero.
                strSql = "delete from jxc_wlsfhzbtmp where NID='" + p["Nid"] + "' and Qty_QC=0 and Price_QC=0 and Amount_QC=0 and " +
                           "Qty_J=0 and Price_J=0 and Amount_J=0 and Qty_X=0 and Price_X=0 and Amount_X=0 and Qty_C=0 and Price_C=0 and Amount_C=0";
                iCnt = Pub.Lite.Update(strSql);
            }
			//剔除无发生额
            if(p.ContainsKey("WFSEBXS") && p["WFSEBXS"]=="1")
            {
                // When WFSEBXS is 1, this drops materials with no receipts or issues in the
                // period, even if they still carry a balance.
                strSql = "delete from jxc_wlsfhzbtmp where NID='" + p["Nid"] + "' and  Qty_J=0 and Price_J=0 and Amount_J=0 and Qty_X=0 and Price_X=0 and Amount_X=0";
                iCnt = Pub.Lite.Update(strSql);
			}
			//合计
            strSql = @"insert into jxc_wlsfhzbtmp(NID,FType,Code,Qty_QC,AuxQty_QC,Amount_QC,Qty_J,AuxQty_J,Amount_J,Qty_X,
		    AuxQty_X,Amount_X,Qty_C,AuxQty_C,Amount_C)
		    select '" + p["Nid"] + "',1,'合计',sum(Qty_QC),sum(AuxQty_QC),sum(Amount_QC),sum(Qty_J),sum(AuxQty_J),sum(Amount_J),sum(Qty_X),\r\n" +
            "sum(AuxQty_X),sum(Amount_X),sum(Qty_C),sum(AuxQty_C),sum(Amount_C) from jxc_wlsfhzbtmp where NID='" + p["Nid"] + "' and FType=0";
		    // The total row has FType 1 and Code 合计 and sums only FType 0 rows, so the deletions
		    // above already shrink it. The AuxQty columns are summed but are not filled anywhere
		    // in this method.
		    iCnt=Pub.Lite.Update(strSql);
			return "";
		}
		/**********************************************************************/
		 public static Wlsfhzbtmp[] ListWlsfhzb(Dictionary<string, string> p)
		 {
		    p = EscapeQuotes(p);
		    // Ordering by FType puts the total row last, with detail rows sorted by material code.
		    string strSql = "select a.* from jxc_wlsfhzbtmp a\r\n" +
            "where a.NID ='" + p["Nid"] + "' order by a.FType,a.Code";
		    List<Wlsfhzbtmp> La = Ado.List<Wlsfhzbtmp>(strSql);
		    return La.ToArray();
		 }
		 public static DataTable TableWlsfhzb(Dictionary<string, string> p)
		 {
		    p = EscapeQuotes(p);
		    // Runs the same query as ListWlsfhzb but returns the untyped DataTable instead of
		    // mapped rows.
		    string strSql = "select a.* from jxc_wlsfhzbtmp a\r\n" +
            "where a.NID ='" + p["Nid"] + "' order by a.FType,a.Code";
		    DataTable Tdt= Pub.Lite.GetDataTable(strSql);
		    return Tdt;
		 }
		 public static string DeleteByNid(string Nid)
		{
		    // Quotes are doubled here directly because the NID arrives as a plain string rather
		    // than through EscapeQuotes.
		    Nid = Nid?.Replace("'", "''");
		    string strSql = "delete from jxc_wlsfhzbtmp where NID='" + Nid + "'";
		    Pub.Lite.Update(strSql);
		    return "";
		}

		/// <summary>
		/// Works as the helper in Crklsz does, building a new dictionary with doubled single quotes
		/// and the caller's key comparer.
		/// </summary>
		private static Dictionary<string, string> EscapeQuotes(Dictionary<string, string> p)
		{
		    if (p == null) return null;
		    Dictionary<string, string> d = new Dictionary<string, string>(p.Comparer);
		    foreach (KeyValuePair<string, string> kv in p)
		    { d[kv.Key] = kv.Value == null ? null : kv.Value.Replace("'", "''"); }
		    return d;
		}
    }
    
}
