/*
 * Maintains the table of cashier accounts and the cashier module's initial posting. The read
 * methods join each row in cash_account to its account code and name and to its currency name.
 * SaveAll replaces the whole table in one pass. IniPost and IniUnPost turn the sys_param flag
 * IniAudit on and off. IniPost creates the start-period rows in cash_balance, which the month-end
 * closing code then carries forward. IniUnPost removes those rows again, but only while no later
 * period exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using yPub;

namespace branoNo.Cashier {
    /// <summary>
    /// 出纳科目表
    /// </summary>
    public class CashAccount {
		/// <summary>
		/// Returns this tenant's accounts with code, name, full name and currency name, ordered by
		/// account code.
		/// </summary>
		public static peltaNor.Cashier.CashAccount[] List(Dictionary<string, string> p){
			string sql = @"select a.*,b.Code AccountCode,b.Name AccountName,b.FullName AccountFullName,c.Name CurrencyName from cash_account a 
	        left join bas_account b on a.tid=b.tid and a.AccountID=b.ID
	        left join bas_currency c on a.tid=c.tid and b.CurrencyID=c.ID
	        where a.tid=" + Pub.TID + " order by b.Code";
			var list = evriNo.Ado.List<peltaNor.Cashier.CashAccount>(sql);
			return list.ToArray();
		}
		/// <summary>
		/// Returns the same rows untyped as a DataTable, with every column of both joined tables.
		/// </summary>
		public static DataTable ListVo(Dictionary<string, string> p) {
			string sql = @"select * from cash_account a left join bas_account b on a.tid=b.tid and a.AccountID=b.ID
	        where a.tid=" + Pub.TID + " order by b.Code";
			var dt=yPub.Pub.Lite.GetDataTable(sql);
			return dt;
		}
		/// <summary>
		/// Looks the row up by AccountID alone; the table name carries no tenant filter here.
		/// </summary>
		public static peltaNor.Cashier.CashAccount Get(int AccountID) {
			string sql = "select * from cash_account where AccountID="+ AccountID;
			var st = evriNo.Ado.Item<peltaNor.Cashier.CashAccount>(sql);
			return st;
		}
        public static string SaveAll(peltaNor.Cashier.CashAccount[] list) {
            // The delete has no where clause, so the passed array becomes the entire contents of
            // cash_account.
            string sql = "delete from cash_account";
            Pub.Lite.Update(sql);

            foreach (var r in list){           
                var r2 = evriNo.Ado.Insert<peltaNor.Cashier.CashAccount>(r);   
            }

			return "";
		}

        //初始化过账
        public static string IniPost(){
            int StartYear = Convert.ToInt32(evriNo.System.Param.GetValue("Cashier", "StartYear"));
            int StartPeriod = Convert.ToInt32(evriNo.System.Param.GetValue("Cashier", "StartPeriod"));

            string sql = "select value from sys_param where ftype = 'Cashier' and fkey = 'IniAudit'";
            string IniAudit = Pub.Lite.GetStr(sql);
            // Only the exact string "true" blocks a repeat. Any other value, including a missing
            // row, lets the posting run.
            if (IniAudit == "true") {
                return "出纳系统已经初始化,不能重复操作";
            }

            // Creates one balance row per cashier account for the start period. The row has zero
            // movement, and the opening IniAmount serves as both begin and end balance, with YTD
            // taken from the account. For example, IniAmount 1000 gives begin 1000 and end 1000.
            sql = @"insert into cash_balance(TID, Year, Period, AccountID, BeginBalance, Debit, Credit, YtdDebit, YtdCredit, EndBalance)
            select TID,"+ StartYear + ","+ StartPeriod + @", t1.AccountID,t1.IniAmount,0,0,t1.YtdDebit,t1.YtdCredit,t1.IniAmount
             from cash_account t1 where t1.TID =1";
            Pub.Lite.Update(sql);

            //修改系统参数表
            sql = @"update sys_param set value = 'true' where tid =1 and ftype = 'Cashier' and fkey = 'IniAudit'";
            Pub.Lite.Update(sql);
            
            return "";
        }
        
        //初始化反过账
        public static string IniUnPost() {
            int StartYear = Convert.ToInt32(evriNo.System.Param.GetValue("Cashier", "StartYear"));
            int StartPeriod = Convert.ToInt32(evriNo.System.Param.GetValue("Cashier", "StartPeriod"));
            string sql = "select value from sys_param where ftype = 'Cashier' and fkey = 'IniAudit'";
            string IniAudit = Pub.Lite.GetStr(sql);
            if (IniAudit == "false") {
                return @"出纳系统尚未初始化,无需反初始化";
            }

            // Closing inserts a row for the next period, so any row outside the start period means
            // a month has been closed. Unposting would then orphan that row.
            sql = @"select count(1) from cash_balance where TID =1 and(Year<> " + StartYear + " or Period<> " + StartPeriod + ")";
            int n = Pub.Lite.GetInt(sql);
            if (n > 0) {
                return "非启用期间已经有数据,不能执行反初始化!";
            }

            // Clears every balance row for tenant 1, then resets the flag so that IniPost can run
            // again.
            sql = @"delete from cash_balance where TID =1";
            Pub.Lite.Update(sql);

            sql = @"update sys_param set value = 'false' where tid =1 and ftype = 'Cashier' and fkey = 'IniAudit'";
            Pub.Lite.Update(sql);

            return "";
        }
    }
}
