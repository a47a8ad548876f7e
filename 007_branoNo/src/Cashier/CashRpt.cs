/*
 * Builds the cash position report, one line per cashier account, for the range date1 to date2
 * given in p. Per-account totals from cash_cashierbill are merged in memory into the account list:
 * the sum before date1, then debit and credit totals and counts within the range. The opening
 * balance is the account's IniAmount plus the sum before date1.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

namespace branoNo.Cashier {
    public class CashRpt {
        public static List<peltaNor.Cashier.CashZjtcb> Zjtcb(Dictionary<string, string> p) {
            string sql = @"select a.*,b.Code AccountCode,b.Name AccountName,c.Name CurrencyName from cash_account a 
	        left join bas_account b on a.tid=b.tid and a.AccountID=b.ID
	        left join bas_currency c on a.tid=c.tid and b.CurrencyID=c.ID
	        where a.tid=1 order by b.Code";
            var li = evriNo.Ado.List<peltaNor.Cashier.CashZjtcb>(sql);

            // p must hold date1 and date2, or the indexer throws. CreateDate is compared to these
            // values as strings, so they must use the same stored format.
            sql = @"select AccountID,ifnull(sum(Amount),0) BeforeAmount from cash_cashierbill where tid=1 and CreateDate<'" + Esc(p["date1"]) + "' group by AccountID";
            var li2 = evriNo.Ado.List<peltaNor.Cashier.CashZjtcb>(sql);
            // Matching is a nested loop on AccountID. Accounts with no earlier bills keep the
            // default BeforeAmount.
            foreach (var a in li) { 
                foreach (var b in li2) {
                    if (a.AccountID == b.AccountID) {
                        a.BeforeAmount = b.BeforeAmount;
                    }
                }
            }
            
            // The range is inclusive at both ends. Positive amounts count as debits and negative
            // ones as credits.
            sql = @"select AccountID,sum(case when Amount>0 then Amount else 0 end) Debit,sum(case when Amount<0 then -Amount else 0 end) Credit
	        ,sum(case when Amount>0 then 1 else 0 end) DebitCount,sum(case when Amount<0 then 1 else 0 end) CreditCount
	        from cash_cashierbill where tid=1 and CreateDate>='" + Esc(p["date1"]) + "' and CreateDate<='" + Esc(p["date2"]) + "' group by AccountID";
            var li3 = evriNo.Ado.List<peltaNor.Cashier.CashZjtcb>(sql);
            foreach (var a in li) { 
                foreach (var b in li3) {
                    if (a.AccountID == b.AccountID) {
                        a.Debit = b.Debit;
                        a.Credit = b.Credit;
                        a.DebitCount = b.DebitCount;
                        a.CreditCount = b.CreditCount;
                    }
                }
            }

            // For example, IniAmount 1000 and BeforeAmount 200 give BeginAmount 1200. With Debit
            // 500 and Credit 300, EndAmount is 1400.
            foreach (var a in li) {
                a.BeginAmount = a.IniAmount + a.BeforeAmount;
                a.EndAmount = a.BeginAmount + a.Debit - a.Credit;
            }
            
            return li;
        }

        private static string Esc(string s) {
            return s == null ? "" : s.Replace("'", "''");
        }
    }
}
