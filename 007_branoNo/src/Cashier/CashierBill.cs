/*
 * Lists, saves and deletes cashier bills, which are signed cash movements per account. Save and
 * Delete refuse any bill dated before the open cashier period in sys_param. This protects months
 * that CashEnd has already closed. List adds a running balance that starts from the account's
 * opening amount.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;

namespace branoNo.Cashier {
    /// <summary>
    /// 出纳账
    /// </summary>
    public class CashierBill {
        public static List<peltaNor.Cashier.Cashierbill> List(Dictionary<string, string> p) {
            // p must supply AccountID and date1. The account is fetched for its IniAmount and
            // name.
            int AccountID=Convert.ToInt32(p["AccountID"]);
            var cashAccount=branoNo.Cashier.CashAccount.Get(AccountID);
            // Opening balance is the sum of all amounts dated before date1, plus the account's
            // IniAmount.
            var sql = "select ifnull(sum(Amount),0) from cash_cashierbill where accountid=" + AccountID + " and CreateDate<'" + Esc(p["date1"]) + "'";
            var t2 = yPub.Pub.Lite.GetDecimal(sql);
            t2 += cashAccount.IniAmount;//期初金额
            var li2 = new List<peltaNor.Cashier.Cashierbill>();
            // A synthetic first row carries that opening balance, labelled as the prior day's
            // balance.
            var st2 = new peltaNor.Cashier.Cashierbill();
            st2.AccountID = cashAccount.AccountID;
            st2.AccountName = cashAccount.AccountName;
            st2.Explanation = "上日余额";
            st2.EndAmount = t2;
            li2.Add(st2);

            var li = evriNo.Cashier.CashierBill.List(p);
            // The running balance follows the order of the returned list. For example, an opening
            // of 500 followed by +100 and -40 gives 600, then 560.
            for (int i = 0; i <li.Count; i++){
                t2 += li[i].Amount;
                li[i].EndAmount = t2;
            }

            return li2.Concat(li).ToList();
        }

		public static peltaNor.Cashier.Cashierbill Get(int id) {
			string sql = "select * from cash_cashierbill where id="+ id;
			var st = evriNo.Ado.Item<peltaNor.Cashier.Cashierbill>(sql);
			return st;
		}

		/// <summary>
		/// Periods are ranked as year*100+month so that one integer comparison orders them. For
		/// example, year 10 month 12 gives 1012, which sorts below year 11 month 1 at 1101.
		/// </summary>
		public static string Save(peltaNor.Cashier.Cashierbill item) {
            //用出纳系统参数的年月信息判定是否可以保存
            int CurrentYear =Convert.ToInt32( evriNo.System.Param.GetValue("Cashier", "CurrentYear"));
            int CurrentPeriod = Convert.ToInt32(evriNo.System.Param.GetValue("Cashier", "CurrentPeriod"));
            //如果是编辑订单,也判定一下原单的年月信息
            if (item.ID > 0) {
                // For an edit, the stored date is checked as well, so a closed-period bill cannot
                // be moved into the open period.
                var t1 =Get(item.ID);
                int year1 = t1.CreateDate.Year;
                int period1 = t1.CreateDate.Month;
                if(year1 * 100 + period1 < CurrentYear * 100 + CurrentPeriod){
                    return "以前期间的单不能修改";
                }
            }
            int year2 = item.CreateDate.Year;
            int period2 = item.CreateDate.Month;
            if (year2 * 100 + period2 < CurrentYear * 100 + CurrentPeriod) {
                return "以前期间的单不能保存";
            }

            int id =evriNo.Ado.Save<peltaNor.Cashier.Cashierbill>(item);
            if (id > 0) {
                return "";
            } else {
                return "保存失败!";
            }
		}

        /// <summary>
        /// Returns the next sequence number for this account on this date: the highest FIndex plus
        /// 1, or 1 when there are no bills yet.
        /// </summary>
        public static int Index(int AccountID, string date) {
            string sql = "select ifnull(max(FIndex)+1,1) from cash_cashierbill where AccountID="+AccountID+" and CreateDate='"+Esc(date)+"'";
            int id = yPub.Pub.Lite.GetInt(sql);
            return id;
        }

		public static string Delete(int id){
            //判定一下原单的年月信息
            var t1 = Get(id);
            // Delete applies the same closed-period rule as Save, using the stored bill's date.
            int year1 = t1.CreateDate.Year;
            int period1 = t1.CreateDate.Month;

            //用出纳系统参数的年月信息判定是否可以删除
            int CurrentYear = Convert.ToInt32(evriNo.System.Param.GetValue("Cashier", "CurrentYear"));
            int CurrentPeriod = Convert.ToInt32(evriNo.System.Param.GetValue("Cashier", "CurrentPeriod"));
            
            if (year1 * 100 + period1 < CurrentYear * 100 + CurrentPeriod) {
                return "以前期间的单不能删除!";
            }

            string sql = "delete from cash_cashierbill where id=" + id;
            // An affected-row count of 0 means that no bill had this id.
            int n=yPub.Pub.Lite.Update(sql);
            if (n > 0) {
                return "";
            } else {
                return "删除失败!";
            }
		}

        private static string Esc(string s) {
            return s == null ? "" : s.Replace("'", "''");
        }

    }
}
