/*
 * Handles material write-off entries (fin_vouchermx_wlhx). Each entry is attached by PID to a
 * voucher detail line in fin_vouchermx. The file covers plain edits to these entries and three
 * reports for one AccountID and DetailID pair: totals per Wlbs, the lines behind one Wlbs, and
 * voucher lines not yet fully written off.
 */
using System;
using System.Data;
using System.Data.SQLite;

namespace branoNo.Finance {
    //核销
    public class Wlhx {
        public static DataTable ListByPID(int PID) {
            var sql = "select * from fin_vouchermx_wlhx where pid=" + PID;
            var d2 = yPub.Pub.Lite.GetDataTable(sql);
            return d2;
        }

        /// <summary>
        /// A row whose ID is empty or "0" is inserted, and any other row updates the entry with
        /// that ID. Debit and Credit are spliced into the SQL as their string form.
        /// </summary>
        public static string Saves(DataTable dt) {
            string sql = "";
            foreach (DataRow r in dt.Rows) {                
                if (r["ID"].ToString() == "" || r["ID"].ToString() == "0") {
                    sql = "insert into fin_vouchermx_wlhx(PID,Wlbs,Debit,Credit) values("+r["PID"] + ",'" + Esc(Convert.ToString(r["Wlbs"])) + "'," + r["Debit"] + "," + r["Credit"] + ")";
                } else {
                    sql = "update fin_vouchermx_wlhx set Wlbs='" + Esc(Convert.ToString(r["Wlbs"])) + "',Debit=" + r["Debit"] + ",Credit=" + r["Credit"] + " where ID=" + r["ID"];
                }
                yPub.Pub.Lite.Update(sql);
            }
            return "";
        }

        public static string Del(int ID){
            var sql = "delete from fin_vouchermx_wlhx where id="+ID;
            yPub.Pub.Lite.Update(sql);
            return "";
        }
        //物料核销统计
        public static DataTable Tj(int AccountID, int DetailID) {
            // Totals Debit and Credit per Wlbs across every voucher line with this AccountID and
            // DetailID. The End column is returned as 0.00.
            var sql = @"select Wlbs,sum(cast(Debit as real)) Debit,sum(cast(Credit as real)) Credit,0.00 as End from fin_vouchermx_wlhx where PID in(
            select ID from fin_vouchermx where AccountID=" + AccountID + " and DetailID=" + DetailID + @")
            group by Wlbs";
            var d1 = yPub.Pub.Lite.GetDataTable(sql);
            return d1;
        }

        //物料核销统计-明细
        public static DataTable TjMx(int AccountID, int DetailID,string Wlbs) {
            // PzZh joins the voucher type name and the voucher code with a hyphen. Only entries
            // with exactly this Wlbs are returned.
            var sql = @"select a.CreateDate, t2.Name || '-' || a.Code as PzZh,b.FIndex,b.Explanation,c.Wlbs,c.Debit,c.Credit 
            from fin_voucher a left join fin_vouchermx b on a.ID=b.PID left join fin_vouchermx_wlhx c on b.ID=c.PID
            left join bas_voucher_type t2 on a.VoucherTypeID=t2.ID 
            where b. AccountID=" + AccountID + " and b.DetailID=" + DetailID + " and c.Wlbs='"+ Esc(Wlbs) + "'";
            var d2 = yPub.Pub.Lite.GetDataTable(sql);
            return d2;
        }

        //未核销统计
        public static DataTable Whx(int AccountID, int DetailID){
            // A line is listed while its signed amount, DC*Amount minus written-off debit plus
            // written-off credit, rounds to a nonzero value at 2 decimals. For example, DC 1 and
            // Amount 100 with DebitHx 60 leave 40, so the line is listed. With DebitHx 100 it is
            // not.
            var sql = @"select a.CreateDate,t2.Name || '-' || a.Code as PzZh,b.ID EID,b.Explanation,b.DC,b.Amount,ifnull(cast(c.DebitHx as real),0.00) DebitHx,ifnull(cast(c.CreditHx as real),0.00) CreditHx
            ,0.00 BeginDebit,0.00 BeginCredit,0.00 EndDebit,0.00 EndCredit
            from fin_voucher a left join fin_vouchermx b on a.id=b.pid
            left join bas_voucher_type t2 on a.VoucherTypeID=t2.ID
            left join(select PID,sum(cast(Debit as real)) as DebitHx,sum(cast(Credit as real)) as CreditHx from fin_vouchermx_wlhx group by PID) c on b.ID=c.PID
            where b.AccountID=" + AccountID + " and b.DetailID=" + DetailID + " and round(b.DC*b.Amount-ifnull(c.DebitHx,0)+ifnull(c.CreditHx,0),2)<>0"+ @"
            order by a.year,a.period,a.code,b.findex";
            var d2 = yPub.Pub.Lite.GetDataTable(sql);
            return d2;
        }

        private static string Esc(string s) {
            return s == null ? "" : s.Replace("'", "''");
        }
    }
}
