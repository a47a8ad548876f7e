/*
 * Performs the cashier month-end close and its reversal, using the cashier year and period held in
 * sys_param. Closing first recomputes the current period's movement from cash_cashierbill. It then
 * fixes the year-to-date totals and seeds the next period's cash_balance rows from the closing
 * balances. Finally it advances CurrentYear and CurrentPeriod. UnClosing deletes the current
 * period's rows and moves the parameters back one month. Both methods depend on the start-period
 * rows that the initial posting in CashAccount creates.
 */
using System;
using System.Data;
using System.Data.SQLite;
using yPub;

namespace branoNo.Cashier {
    /// <summary>
    /// 出纳月结
    /// </summary>
    public class CashEnd {
        public static string Closing() {
            int StartYear = Convert.ToInt32(evriNo.System.Param.GetValue("Cashier", "StartYear"));
            int StartPeriod = Convert.ToInt32(evriNo.System.Param.GetValue("Cashier", "StartPeriod"));
            int CurrentYear = Convert.ToInt32(evriNo.System.Param.GetValue("Cashier", "CurrentYear"));
            int CurrentPeriod = Convert.ToInt32(evriNo.System.Param.GetValue("Cashier", "CurrentPeriod"));

            // Previous period, used for carrying YTD forward. Period 1 of year Y wraps to period
            // 12 of year Y-1.
            int period = CurrentPeriod - 1;
            int year = CurrentYear;
            if (period < 1) {
                period = 12;
                year--;
            }

            // Next period, which receives the seeded rows. Period 12 of year Y wraps to period 1
            // of year Y+1.
            int period2 = CurrentPeriod + 1;
            int year2 = CurrentYear;
            if (period2 > 12) {
                period2 = 1;
                year2++;
            }

            // This check only refuses when the value is exactly "false".
            string sql = @"select value from sys_param where tid=" + Pub.TID + " and ftype='Cashier' and fkey='IniAudit'";
            string IniAudit = Pub.Lite.GetStr(sql);
            if (IniAudit == "false") {
                return "出纳系统尚未初始化,不能结账！";
            }

            //从出纳单据表生成余额表
            sql = @"select AccountID,sum(case when Amount>0 then Amount else 0 end) Debit,sum(case when Amount<0 then -Amount else 0 end) Credit 
            from cash_cashierbill where tid =" + Pub.TID + " and cast(strftime('%Y',CreateDate) as INTEGER) =" + CurrentYear + 
                " and cast(strftime('%m',CreateDate) as INTEGER) =" + CurrentPeriod + " group by AccountID";
            // Movement for the current period, taken from bills whose CreateDate falls in the
            // current calendar year and month. Debit sums positive amounts and Credit sums negated
            // negative ones.
            var dt1 = Pub.Lite.GetDataTable(sql);
            // All rows of the month are first reset to zero movement, then accounts that had bills
            // this month are updated.
            sql = "update cash_balance set Debit=0,Credit=0,EndBalance=BeginBalance where TID=" + Pub.TID + " and Year=" + CurrentYear + " and Period=" + CurrentPeriod;
            // The reset matters when a period is closed again after UnClosing. Its rows still hold
            // the earlier movement, and accounts with no bills now would otherwise keep it.
            Pub.Lite.Update(sql);
            // For example, BeginBalance 1000 with Debit 300 and Credit 120 gives EndBalance 1180.
            foreach (DataRow r in dt1.Rows) {
                sql = @"update cash_balance
                set Debit=" + r["Debit"] + ",Credit=" + r["Credit"] +
                  @",EndBalance=BeginBalance+" + r["Debit"] + "-" + r["Credit"] +
                @"
                where TID=" + Pub.TID + " and Year=" + CurrentYear + " and Period=" + CurrentPeriod + " and AccountID=" + r["AccountID"];
                Pub.Lite.Update(sql);
            }
            
            // In the start period, prior YTD comes from the opening figures in cash_account. After
            // that it comes from the previous period's balance row, except in period 1, where YTD
            // restarts for the new year.
            if (StartYear == CurrentYear && StartPeriod == CurrentPeriod) {
                // The correlated subquery picks each row's own account in cash_account. If an
                // account has no such row, the subquery yields NULL, and so does the sum.
                sql = @"update cash_balance
			    set YtdDebit=Debit+(select YtdDebit from cash_account where TID=" + Pub.TID + @" and AccountID=cash_balance.AccountID)
                ,YtdCredit =Credit+(select YtdCredit from cash_account where TID="+Pub.TID+@" and AccountID=cash_balance.AccountID)
			    where TID=" + Pub.TID + " and Year=" + CurrentYear + " and Period=" + CurrentPeriod;
                Pub.Lite.Update(sql);
            } else if (CurrentPeriod == 1) {
                sql = @"update cash_balance set YtdDebit=Debit,YtdCredit=Credit
			    where TID=" + Pub.TID + " and Year=" + CurrentYear + " and Period=" + CurrentPeriod;
                Pub.Lite.Update(sql);
            } else {
                // This uses the previous period's row for the same account. When that row is
                // missing, the YTD values become NULL under SQLite's arithmetic with NULL.
                sql = @"update cash_balance
			    set YtdDebit=Debit+(select YtdDebit from cash_balance where TID=" + Pub.TID + " and Year=" + year + " and Period=" + period + @" and AccountID=cash_balance.AccountID)
                ,YtdCredit =Credit+(select YtdCredit from cash_balance where TID=" + Pub.TID + " and Year=" + year + " and Period=" + period + @" and AccountID=cash_balance.AccountID)
			    where TID=" + Pub.TID + " and Year=" + CurrentYear + " and Period=" + CurrentPeriod;
                Pub.Lite.Update(sql);
            }

            // Each account's next-period row starts with BeginBalance equal to this EndBalance and
            // zero movement, and it carries YTD forward. Period 1 later resets YTD during its own
            // close.
            sql = @"insert into cash_balance(TID,Year,Period,AccountID,BeginBalance,Debit,Credit,YtdDebit,YtdCredit,EndBalance)
		    select TID," + year2 + "," + period2 + @",AccountID,EndBalance,0,0,YtdDebit,YtdCredit,EndBalance from cash_balance 
		    where tid=" + Pub.TID + " and Year=" + CurrentYear + " and Period=" + CurrentPeriod;
            Pub.Lite.Update(sql);

            // The parameters advance only after all balance work, so every query above still sees
            // the period being closed.
            sql = "update sys_param set value='" + year2 + "' where tid=" + Pub.TID + " and ftype='Cashier' and fkey='CurrentYear'";
            Pub.Lite.Update(sql);
            sql = "update sys_param set value='" + period2 + "' where tid=" + Pub.TID + " and ftype='Cashier' and fkey='CurrentPeriod'";
            Pub.Lite.Update(sql);

            return "";
        }

        //反结账
        public static string UnClosing() {
            // UnClosing reopens the previous period by discarding the open one.
            int StartYear = Convert.ToInt32(evriNo.System.Param.GetValue("Cashier", "StartYear"));
            int StartPeriod = Convert.ToInt32(evriNo.System.Param.GetValue("Cashier", "StartPeriod"));
            int CurrentYear = Convert.ToInt32(evriNo.System.Param.GetValue("Cashier", "CurrentYear"));
            int CurrentPeriod = Convert.ToInt32(evriNo.System.Param.GetValue("Cashier", "CurrentPeriod"));

            // This is the period to return to, with the same wrap from period 1 back to period 12
            // of the year before.
            int period = CurrentPeriod - 1;
            int year = CurrentYear;
            if (period < 1) {
                period = 12;
                year--;
            }

            string sql = @"select value from sys_param where tid=1 and ftype='Cashier' and fkey='IniAudit'";
            string IniAudit = Pub.Lite.GetStr(sql);
            if (IniAudit == "false") {
                return "出纳系统尚未初始化,不能反结账！";
            }

            // The start period has no earlier closed period, so reversal stops here.
            if (StartYear == CurrentYear && StartPeriod == CurrentPeriod) {
                return "启用期间不能反结账";
            }

            // This removes the rows that Closing seeded for the open period. The reopened period's
            // rows keep their closed figures until it is closed again.
            sql = "delete from cash_balance where TID =" + Pub.TID + 
                " and Year =" + CurrentYear + " and Period =" + CurrentPeriod;
            Pub.Lite.Update(sql);

            sql = "update sys_param set value='" + year + "' where tid=" + Pub.TID + " and ftype='Cashier' and fkey='CurrentYear'";
            Pub.Lite.Update(sql);
            sql = "update sys_param set value='" + period + "' where tid=" + Pub.TID + " and ftype='Cashier' and fkey='CurrentPeriod'";
            Pub.Lite.Update(sql);

            return "";
        }
    }
}
