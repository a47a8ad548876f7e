/*
 * Reconciles the cashier journal against the general ledger for the current cashier period and
 * returns the comparison as a list. It writes three groups of rows into the scratch table
 * cash_yzzdz, all tagged with one fresh run id. The first group holds journal figures, built from
 * cash_balance opening balances plus this month's bills. The second group holds general-ledger
 * figures from fin_balance. The third group holds their per-account difference. The rows are then
 * read back and deleted. OrderStr puts each account's rows in the order journal, ledger,
 * difference.
 */
using System;
using System.Collections.Generic;
using System.Data;
using peltaNor.Cashier;
using yPub;

namespace branoNo.Cashier {
    /// <summary>
    /// 出纳对账
    /// </summary>
    public class CashCheck {
        //日记总账核对
        public static List<CashYzzdz> Rjzyzzdz(Dictionary<string, string> p){
            // The run id keeps concurrent or repeated checks apart in the shared scratch table.
            // The same id drives the difference query, the read-back and the cleanup.
            string nid = yUtil.Guid.GuidTo16String();
            int CurrentYear = Convert.ToInt32(evriNo.System.Param.GetValue("Cashier", "CurrentYear"));
            int CurrentPeriod = Convert.ToInt32(evriNo.System.Param.GetValue("Cashier", "CurrentPeriod"));
            
            // In the journal row, Debit is the sum of positive bill amounts and Credit is the sum
            // of negated negative ones. For example, bills of +100 and -30 give Debit 100 and
            // Credit 30, and EndAmount is BeginAmount + 70. Accounts with no bills this month get
            // 0 for both.
            var sql = @"insert into cash_yzzdz(TID,NID,AccountID,AccountCode,AccountName,AccountFullName,CurrencyName,OrderStr,XM,BeginAmount,Debit,Credit,EndAmount)
	        select 1,'" + nid + @"',a.AccountID,a.AccountCode,a.AccountName,a.AccountFullName,a.CurrencyName
	        ,a.AccountCode || '_1','日记账' XM,a.BeginBalance BeginAmount
	        ,ifnull(b.Debit,0) Debit,ifnull(b.Credit,0) Credit,a.BeginBalance+ifnull(b.Debit,0)-ifnull(b.Credit,0) EndAmount
	        from (select t1.*,t2.Code AccountCode,t2.Name AccountName,t2.FullName AccountFullName,t3.Name CurrencyName
		        from cash_balance t1 left join bas_account t2 on t1.tid=t2.tid and t1.AccountID=t2.ID
		        left join bas_currency t3 on t1.tid=t3.tid and t2.CurrencyID=t3.ID
		        where t1.tid=1 and t1.year=" + CurrentYear + " and t1.period=" + CurrentPeriod;

            // km1 and km2 are optional inclusive bounds on account code, compared as text. An
            // empty value means no bound on that side.
            if (p.ContainsKey("km1") && p["km1"]!="") {
                sql += " and t2.Code>='" + Esc(p["km1"]) + "'";
            }
            if (p.ContainsKey("km2") && p["km2"] != "") {
                sql += " and t2.Code<='" + Esc(p["km2"]) + "'";
            }
            // This closes the subquery aliased a. Bills are matched on the calendar year and month
            // of CreateDate, not on a stored period.
            sql += @") a
	        left join (select AccountID,sum(case when Amount>0 then Amount else 0 end) Debit,sum(case when Amount<0 then -Amount else 0 end) Credit
	         from cash_cashierbill where tid=1 and cast(strftime('%Y',CreateDate) as INTEGER)=" + CurrentYear + " and cast(strftime('%m',CreateDate) as INTEGER)=" + CurrentPeriod + " group by AccountID)b on a.AccountID=b.AccountID";
            Pub.Lite.Update(sql);

            // Only base-currency ledger balances (currencyid 0) for accounts set up as cashier
            // accounts are taken. The descriptive columns are blank because the journal row above
            // already shows them.
            sql = @"insert into cash_yzzdz(TID,NID,AccountID,AccountCode,AccountName,AccountFullName,CurrencyName,OrderStr,XM,BeginAmount,Debit,Credit,EndAmount)
	        select 1,'" + nid + @"',a.AccountID,'','','','',b.Code || '_2' , '总账',a.BeginBalance,a.Debit,a.Credit,a.EndBalance from fin_balance a 
	        left join bas_account b on a.tid=b.tid and a.AccountID=b.ID
	        where a.tid=1 and a.year=" + CurrentYear + " and a.period=" + CurrentPeriod + @" and a.currencyid=0 
            and a.AccountID in(select AccountID from cash_account where tid=1)";
            if (p.ContainsKey("km1") && p["km1"] != "") {
                sql += " and b.Code>='" + Esc(p["km1"]) + "'";
            }
            if (p.ContainsKey("km2") && p["km2"] != "") {
                sql += " and b.Code<='" + Esc(p["km2"]) + "'";
            }
            Pub.Lite.Update(sql);

            // The difference is journal minus ledger, summed per account. For example, a journal
            // end of 500 and a ledger end of 480 give 20. If only one side has a row, the
            // difference equals that side, or its negation for the ledger.
            sql = @"insert into cash_yzzdz(TID,NID,AccountID,AccountCode,AccountName,AccountFullName,CurrencyName,OrderStr,XM,BeginAmount,Debit,Credit,EndAmount)
	        select a.TID,a.NID,a.AccountID,'','','','',b.Code || '_3','差额',a.BeginAmount,a.Debit,a.Credit,a.EndAmount
	        from(
	        select TID,NID,AccountID,sum(case XM when '日记账' then BeginAmount when '总账' then -BeginAmount else 0 end) BeginAmount,
	        sum(case XM when '日记账' then Debit when '总账' then -Debit else 0 end) Debit,
	        sum(case XM when '日记账' then Credit when '总账' then -Credit else 0 end) Credit,
	        sum(case XM when '日记账' then EndAmount when '总账' then -EndAmount else 0 end) EndAmount
	        from cash_yzzdz where nid='" + nid + @"' group by TID,NID,AccountID) a
	        left join bas_account b on a.tid=b.tid and a.AccountID=b.ID";
            Pub.Lite.Update(sql);

            // Rows are read back before the delete, so the cleanup never affects the returned
            // list.
            sql = "select * from cash_yzzdz where tid =1 and nid ='"+nid+ "' order by OrderStr";
            var li = evriNo.Ado.List<peltaNor.Cashier.CashYzzdz>(sql);

            sql = "delete from cash_yzzdz where tid =1 and nid ='"+nid+"'";
            Pub.Lite.Update(sql);

            return li;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal. Null becomes an
        /// empty string.
        /// </summary>
        private static string Esc(string s) {
            return s == null ? "" : s.Replace("'", "''");
        }
    }
}
