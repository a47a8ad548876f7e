/*
 * Builds an in/out movement ledger for one report run, with every step keyed on the caller's NID
 * so runs with different NIDs share jxc_crklsztmp without mixing. GenerateCrkLsz copies stock bill
 * lines into the table and appends a total row. ListCrkLsz reads the rows back with material code,
 * name and unit, and DeleteByNid clears them. Caller values go through EscapeQuotes first, which
 * doubles single quotes before they are placed inside quoted SQL literals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using evriNo;
using yPub;
using peltaNor.Jxc;
namespace evriNo.Jxc
{
    public class Crklsz
    {
		//生成T
         public static string GenerateCrkLsz(Dictionary<string, string> p)
         {
			 p = EscapeQuotes(p);
			 // A line with FSign above zero fills only the _J columns and one below zero only the
			 // _X columns. FSign 0 fills both, so an FSign 0 line of qty 5 gives Qty_J 5 and Qty_X
			 // 5. Both date bounds are inclusive.
			 string strSql = @"insert into jxc_crklsztmp(TID,NID,Date,FType,Ywlx,Code,WlID,Price_J,Qty_J,Amount_J,Price_X,Qty_X,Amount_X,Note)
            select t1.TID,'"+p["Nid"]+"',t1.Date,0,t3.Name,t1.Code,t2.WlID\r\n"+
		    "\t\t    ,case when t2.FSign>=0 then t2.Price else 0 end\r\n"+
		    "\t\t    ,case when t2.FSign>=0 then t2.Qty else 0 end\r\n"+
		    "\t\t    ,case when t2.FSign>=0 then t2.Amount else 0 end\r\n"+
		    "\t\t    ,case when t2.FSign<=0 then t2.Price else 0 end\r\n"+
		    "\t\t    ,case when t2.FSign<=0 then t2.Qty else 0 end\r\n"+
		    "\t\t    ,case when t2.FSign<=0 then t2.Amount else 0 end\r\n"+
		    "\t\t    ,t2.Note\r\n"+
		    "\t\t     from jxc_stockbill t1 left join jxc_stockbillMx t2 on t1.ID=t2.PID and t1.tid=t2.tid\r\n"+
		    "\t\t     left join jxc_trantype t3 on t1.TranType=t3.Code\r\n" +
		    "\t\t     left join bas_wlitem t5 on t2.WlID=t5.ID and t1.tid=t5.tid\r\n" +
		    "\t\t     where t1.tid="+Pub.TID.ToString()+"  and t1.Date>='" + p["start"] + "' and t1.Date<='" + p["end"] + "'";
            if (p != null && p.ContainsKey("wldm") && p["wldm"] != "")
            { strSql = strSql + " and t5.Code>='" + p["wldm"] + "'"; }
            if (p != null && p.ContainsKey("wldm2") && p["wldm2"] != "")
            { strSql = strSql + " and t5.Code<='" + p["wldm2"] + "'"; }
			Pub.Lite.Update(strSql);
			//合计
			strSql = @"insert into jxc_crklsztmp(TID, NID, FType, Ywlx, Qty_J, Amount_J, Qty_X, Amount_X)
            select 1,'"+p["Nid"]+@"',1,'合计',sum(Qty_J),sum(Amount_J),sum(Qty_X),sum(Amount_X)
                from jxc_crklsztmp where NID ='"+p["Nid"]+"'";
			// The total row has FType 1 and sums every row already stored under this NID. A rerun
			// with the same NID therefore also counts the old rows unless DeleteByNid runs first.
			Pub.Lite.Update(strSql);
			return "";
         }
		 /**********************************************************************/
         public static Crklsztmp[] ListCrkLsz(Dictionary<string, string> p)
		 {
		    p = EscapeQuotes(p);
		    // Ordering by FType first puts the FType 1 total row after all detail rows.
		    string strSql = "select a.*,b.Code WlCode,b.Name WlName,b.Unit from jxc_crklsztmp a left join bas_wlitem b on a.WlID=b.ID  and a.tid=b.tid\r\n" +
		    "\t\t\twhere a.NID='" + p["Nid"] + "' order by a.FType,a.Date,a.Code,a.FIndex";
		    List<Crklsztmp> La = Ado.List<Crklsztmp>(strSql);
		    return La.ToArray();
		 }
	
		/**********************************************************************/
		public static string DeleteByNid(string Nid)
		{
		    Nid = Nid?.Replace("'", "''");
		    string strSql = "delete from jxc_crklsztmp where NID='" + Nid + "'";
		    Pub.Lite.Update(strSql);
		    return "";
		}

		/// <summary>
		/// Returns a new dictionary with the same comparer, so key lookups behave as in the
		/// caller's dictionary and the caller's own values stay unescaped. Null values stay null,
		/// and a null dictionary comes back as null.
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
