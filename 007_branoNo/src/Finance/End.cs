/*
 * Closes and reopens finance periods, keeping the current year and period as Finance parameters in
 * sys_param. Closing refuses while the period has unposted vouchers, numbering gaps (when asked)
 * or unbalanced vouchers. It then sets ending balances, copies them into the next period as
 * openings and advances the parameters. Unclosing deletes the current period's balance rows, marks
 * its vouchers unposted and moves the parameters back one period.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using evriNo;
using peltaNor;
using peltaNor.Finance;
using yPub;
using yUtil;

namespace branoNo.Finance
{
    public class End
    {
        /// <summary>
        /// 月结或年结
        /// </summary>
        public static Dictionary<string, object> Closing(Dictionary<string, string> p)
        {
            string CurrentYear = evriNo.System.Param.GetValue("Finance", "CurrentYear");
            string CurrentPeriod = evriNo.System.Param.GetValue("Finance", "CurrentPeriod");

            // Period 12 of year Y gives 13, which rolls over to period 1 of year Y+1.
            int NextYear = Convert.ToInt32(CurrentYear);
            int NextPeriod = Convert.ToInt32(CurrentPeriod) + 1;
            if (NextPeriod >= 13)
            {
                NextPeriod = 1;
                NextYear += 1;
            }

            #region "结账检查"
            // Any unposted voucher (Posted=0) in the current period stops the close before
            // anything is written.
            string sql = "select 1 from fin_voucher where tid=" + Pub.TID.ToString() + " and Posted=0 and Year=" + CurrentYear + " and Period=" + CurrentPeriod;
            string rtn = Pub.Lite.GetStr(sql);
            if (rtn == "1")
            {
                return R.FailDct("本期有未过账的会计凭证,不能结账!");
            }

            // p must hold a CheckBreak key; the gap check runs only when its value reads "true" in
            // any letter case.
            if (p["CheckBreak"].ToLower() == "true")
            {
                //检查凭证断号
                sql = "select * from fin_voucher where tid=" + Pub.TID.ToString() + " and year=" + CurrentYear + " and period=" + CurrentPeriod + " group by code";
                // The query returns one row per distinct code. If n codes run 1 to n, the last
                // equals n and the scan is skipped. For codes 1, 2, 4 the count is 3 but the last
                // code is 4, so the loop reports 3.
                peltaNor.Finance.Voucher[] vchs = Ado.List<peltaNor.Finance.Voucher>(sql).ToArray();
                int coct = vchs.Length;
                if (coct > 0)
                {
                    if (coct != vchs[coct - 1].Code)
                    {
                        for (int n = 1; n <= coct; n++)
                        {
                            if (n != vchs[n - 1].Code)
                            {
                                return R.FailDct("凭证有断号:" + n.ToString());
                            }
                        }
                    }
                }
            }

            //检查结账不平
            sql = @"select a.Year || '-' || a.Period || '-' || a.VchType || '-' || a.Code || ':借贷不平衡' from
	        (select t1.Year,t1.Period,t3.Name as VchType,t1.Code,round(sum(t2.DC*cast(t2.Amount as real)),2) as Total from fin_voucher t1 
	        left join fin_vouchermx t2 on t1.ID=t2.PID and t1.tid=t2.tid
	        left join bas_voucher_type t3 on t1.VoucherTypeID=t3.ID and t1.tid=t3.tid
	        where t1.tid=" + Pub.TID.ToString() + " and t1.Year=" + CurrentYear + " and t1.Period=" + CurrentPeriod + @"
	        group by t1.Year,t1.Period,t3.Name,t1.Code) a where a.Total<>0";
            // The query sums DC times Amount per voucher, rounded to two places. Each nonzero
            // total yields Year-Period-Type-Code text, and a result longer than one character
            // becomes the failure message.
            string str1 = Pub.Lite.GetStr(sql);
            if (str1.Length > 1)
                return R.FailDct(str1);
            #endregion

            #region "计算本期余额"
            // Ending balance is opening plus debit minus credit, e.g. 100 + 30 - 10 = 120; the
            // copy below reads these EndBalance values.
            sql = "update fin_balance set EndBalance=BeginBalance+Debit-Credit";
            sql += " where tid=" + Pub.TID.ToString() + " and Year=" + CurrentYear + " and Period=" + CurrentPeriod;
            int v1 = Pub.Lite.Update(sql);
            #endregion

            #region "生成下期余额"

            // Both branches open the next period with the prior ending balance and zero debit and
            // credit. Year-to-date totals carry forward within a year and reset to 0 when period 1
            // starts a new year.
            if (NextPeriod != 1)
            {
                sql = " insert into fin_balance(tid,Year,Period,AccountID,DetailID,CurrencyID,BeginBalance,Debit,Credit,YtdDebit,YtdCredit,EndBalance)";
                sql += " select tid," + NextYear.ToString() + "," + NextPeriod.ToString() + ",AccountID,DetailID,CurrencyID,EndBalance,0,0,YtdDebit,YtdCredit,EndBalance from fin_balance where tid=" + Pub.TID.ToString() + " and Year=" + CurrentYear + " and Period=" + CurrentPeriod;
            }
            else
            {
                sql = " insert into fin_balance(tid,Year,Period,AccountID,DetailID,CurrencyID,BeginBalance,Debit,Credit,YtdDebit,YtdCredit,EndBalance)";
                sql += " select tid," + NextYear.ToString() + "," + NextPeriod.ToString() + ",AccountID,DetailID,CurrencyID,EndBalance,0,0,0,0,EndBalance from fin_balance where tid=" + Pub.TID.ToString() + " and Year=" + CurrentYear + " and Period=" + CurrentPeriod;
            }
            v1 = Pub.Lite.Update(sql);
            #endregion
            // v1 counts the rows copied forward. With none, the parameters stay on the current
            // period, though the ending balances set above remain.
            if (v1 < 1)
                return R.FailDct("结账失败");

            #region "切换当前期间"

            sql = "update sys_param set Value='" + NextYear.ToString() + "' where tid=" + Pub.TID.ToString() + " and FType='Finance' and FKey='CurrentYear'";
            v1 = Pub.Lite.Update(sql);

            sql = "update sys_param set Value='" + NextPeriod.ToString() + "' where tid=" + Pub.TID.ToString() + " and FType='Finance' and FKey='CurrentPeriod'";
            v1 = Pub.Lite.Update(sql);

            #endregion

            return R.SuccessDct("ok");
        }

        /// <summary>
        /// 反结账
        /// </summary>
        public static Dictionary<string, object> Unclosing(Dictionary<string, string> p)
        {
            string CurrentYear = evriNo.System.Param.GetValue("Finance", "CurrentYear");
            string CurrentPeriod = evriNo.System.Param.GetValue("Finance", "CurrentPeriod");

            string StartYear = evriNo.System.Param.GetValue("Finance", "StartYear");
            string StartPeriod = evriNo.System.Param.GetValue("Finance", "StartPeriod");
            if (CurrentYear == StartYear && CurrentPeriod == StartPeriod)
                return R.FailDct("启用期间不能反结账!"); 

            #region "计算上期"
            // Period 1 of year Y steps back to period 12 of year Y-1.
            int CYear = Convert.ToInt32(CurrentYear);
            int CPeriod = Convert.ToInt32(CurrentPeriod) - 1;
            if (CPeriod <= 0)
            {
                CPeriod = 12;
                CYear -= 1;
            }
            #endregion

            #region "删除本期余额"
            // These rows were created by Closing from the previous period's ending balances. If
            // none are deleted, the method stops before vouchers or parameters change.
            string sql = "delete from fin_balance where tid=" + Pub.TID.ToString() + " and Year=" + CurrentYear + " and Period=" + CurrentPeriod;
            int v1 = Pub.Lite.Update(sql);
            #endregion
            if (v1 < 1)
                return R.FailDct("反结账失败");

            #region "还原凭证Posted"

            sql = "update fin_voucher set Posted=0,PostUserID=0 where tid=" + Pub.TID.ToString() + " and Year=" + CurrentYear + " and Period=" + CurrentPeriod;
            v1 = Pub.Lite.Update(sql);
            #endregion

            #region "设置本期状态"

            // The previous period's balance rows keep the EndBalance values Closing wrote; only
            // the parameters move back.
            sql = "update sys_param set Value='" + CYear.ToString() + "' where tid=" + Pub.TID.ToString() + " and FType='Finance' and FKey='CurrentYear'";
            v1 = Pub.Lite.Update(sql);

            sql = "update sys_param set Value='" + CPeriod.ToString() + "' where tid=" + Pub.TID.ToString() + " and FType='Finance' and FKey='CurrentPeriod'";
            v1 = Pub.Lite.Update(sql);

            #endregion


            return R.SuccessDct("ok");
        }

    }
}
