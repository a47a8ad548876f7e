/*
 * Closes and reopens accounting periods for the current tenant (Pub.TID). When Pub.SjkLjfs is
 * "API", both methods only forward the parameters to a server endpoint and return its reply.
 * Otherwise they work on the local database through Pub.Lite. Closing checks the current period's
 * vouchers, computes closing balances, copies them forward as the next period's opening rows and
 * advances the CurrentYear/CurrentPeriod parameters. Unclosing steps back one period: it deletes
 * the current period's balance rows, unposts its vouchers and moves the parameters back, so both
 * must keep the same year/period arithmetic and sys_param keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using peltaNor.Finance;
using yUtil;
using yPub;


namespace evriNo.Finance
{
    public class End
    {
        /// <summary>
        /// 期末结账
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, object> Closing(Dictionary<string,string> p)
        {
            // In API mode nothing below runs; the checks and balance work are left to the server
            // endpoint.
            if (Pub.SjkLjfs == "API")
            {
                string api = "/finance/end/closing";
                Dictionary<string,object> recordset = Http.HttpGetDictParams(api,p);
                return recordset;
            }
            else
            {
                string year = evriNo.System.Param.GetValue("Finance", "CurrentYear");
                string period = evriNo.System.Param.GetValue("Finance", "CurrentPeriod");
                // Round-tripping through int turns stored text such as "03" into "3", so the SQL
                // built below sees plain numbers.
                year = Convert.ToInt32(year).ToString();
                period = Convert.ToInt32(period).ToString();
                int newYear = Convert.ToInt32(year);
                int newPeriod = Convert.ToInt32(period) + 1;
                // Period 12 rolls over: year Y, period 12 gives newPeriod 13, which is reset here
                // to period 1 of year Y+1.
                if (newPeriod >= 13)
                {
                    newPeriod = 1;
                    newYear++;
                }
                //判断是否有没过账的凭证,如果有,返回:本期有未过账的凭证,不能进行结账
                string strSql = "select 1 from fin_voucher where tid="+Pub.TID.ToString()+" and Posted=0 and Year=" + year + " and Period=" + period;
                string noPost = yPub.Pub.Lite.GetStr(strSql);
                // Any unposted voucher in the period makes the query return "1", and the close
                // stops before anything is written.
                if (noPost == "1") return R.FailDct("本期有未过账的会计凭证,不能结账!");
                //取出凭证字和凭证号
                //分凭证字依次读取凭证,判断凭证号是否连贯,如果出断号,是否允许继续结账
                if(p["CheckBreak"].ToLower() == "true")
                {
                    strSql = "select * from fin_voucher where tid=" + Pub.TID.ToString() + " and year=" + year + " and period=" + period+" group by code" ;
                    peltaNor.Finance.Voucher[] vchList = Ado.List<peltaNor.Finance.Voucher>(strSql).ToArray();
                    int iLen = vchList.Length;
                    if(iLen > 0)
                    {
                        // Codes are expected to run 1..n, so when the last code equals the row
                        // count the scan is skipped. Example: codes 1, 2, 4 give iLen 3 and a last
                        // code of 4, and the loop stops at i=3 with 凭证有断号:3.
                        if(vchList[iLen-1].Code != iLen)
                        {
                            for (int i = 1; i <= iLen; i++)
                            {
                                if(i != vchList[i - 1].Code)
                                {
                                    return R.FailDct("凭证有断号:" + i.ToString());
                                }
                            }
                        }
                    }
                }
                //借贷不平不允许结账
                strSql = "select concat(a.Year,'-',a.Period,'-',a.VchType,'-',a.Code,':借贷不平衡') from\r\n\t\t            (select t1.Year,t1.Period,t3.Name as VchType,t1.Code,sum(t2.DC*t2.Amount) as Total from fin_voucher t1 \r\n\t\t            left join fin_vouchermx t2 on t1.ID=t2.PID and t1.tid=t2.tid\r\n\t\t            left join bas_voucher_type t3 on t1.VoucherTypeID=t3.ID and t1.tid=t3.tid\r\n\t\t            where t1.tid=" + Pub.TID.ToString() +" and t1.Year="+year+" and t1.Period="+period+"\r\n\t\t            group by t1.Year,t1.Period,t3.Name,t1.Code) a where a.Total<>0";
                // Each voucher's lines are summed as DC*Amount, so a balanced voucher totals 0;
                // any returned text longer than one character is returned as the failure message.
                string strMsg = yPub.Pub.Lite.GetStr(strSql);
                if (strMsg.Length >1) return R.FailDct(strMsg);
                //计算本期余额
                strSql = "update fin_balance set EndBalance=BeginBalance+Debit-Credit";
                strSql = strSql + " where tid="+Pub.TID.ToString()+" and Year=" + year + " and Period=" + period;
                int ret = yPub.Pub.Lite.Update(strSql);
                //本期结转下期
                if (newPeriod != 1)
                {
                    strSql = " insert into fin_balance(tid,Year,Period,AccountID,DetailID,CurrencyID,BeginBalance,Debit,Credit,YtdDebit,YtdCredit,EndBalance)";
                    strSql = strSql + " select tid,"+newYear.ToString()+ ","+newPeriod.ToString()+",AccountID,DetailID,CurrencyID,EndBalance,0,0,YtdDebit,YtdCredit,EndBalance from fin_balance where tid="+Pub.TID.ToString()+" and Year="+year+" and Period="+period;
                }
                else
                {
                    //下期为新年度第一期,累计发生额为0
                    strSql = " insert into fin_balance(tid,Year,Period,AccountID,DetailID,CurrencyID,BeginBalance,Debit,Credit,YtdDebit,YtdCredit,EndBalance)";
                    strSql = strSql + " select tid," + newYear.ToString() + "," + newPeriod.ToString() + ",AccountID,DetailID,CurrencyID,EndBalance,0,0,0,0,EndBalance from fin_balance where tid="+Pub.TID.ToString()+" and Year=" + year + " and Period=" + period;
                }
                ret = yPub.Pub.Lite.Update(strSql);
                // If no rows were copied, the close stops here with the EndBalance update already
                // applied and the period parameters unchanged.
                if (ret < 1) return R.FailDct("结账失败");
                // The parameters are advanced last, so a failed copy leaves the system on the old
                // period; these update counts are not checked.
                strSql = "update sys_param set Value='"+newYear.ToString()+"' where tid="+Pub.TID.ToString()+" and FType='Finance' and FKey='CurrentYear'";
                ret = yPub.Pub.Lite.Update(strSql);
                strSql = "update sys_param set Value='" + newPeriod.ToString() + "' where tid="+Pub.TID.ToString()+" and FType='Finance' and FKey='CurrentPeriod'";
                ret = yPub.Pub.Lite.Update(strSql);
                return R.SuccessDct("ok");
            }
        }

        /// <summary>
        /// 反结账
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, object> Unclosing(Dictionary<string,string> p)
        {
            if (Pub.SjkLjfs == "API")
            {
                string api = "/finance/end/unclosing";
                Dictionary<string, object> recordset = Http.HttpGetDictParams(api, p);
                return recordset;
            }
            else
            {
                string year = evriNo.System.Param.GetValue("Finance", "CurrentYear");
                string period = evriNo.System.Param.GetValue("Finance", "CurrentPeriod");
                string startYear = evriNo.System.Param.GetValue("Finance", "StartYear");
                string startPeriod = evriNo.System.Param.GetValue("Finance", "StartPeriod");
                //系统启用期间不能进行反结账
                if (year == startYear && period == startPeriod) return R.FailDct("启用期间不能反结账!");
                year = Convert.ToInt32(year).ToString();
                period = Convert.ToInt32(period).ToString();
                int newYear = Convert.ToInt32(year);
                int newPeriod = Convert.ToInt32(period) - 1;
                // Period 1 steps back to period 12 of the previous year, mirroring the rollover in
                // Closing.
                if (newPeriod <= 0)
                {
                    newPeriod = 12;
                    newYear--;
                }
                //删除下一期期初余额表,如果删除失败提示(非最后一期不能反结账!)
                string strSql = "delete from fin_balance where tid="+Pub.TID.ToString()+" and Year=" + year + " and Period=" + period;
                int ret = yPub.Pub.Lite.Update(strSql);
                if (ret < 1) return R.FailDct("反结账失败");
                //反过账所有当前期间(下期)的凭证
                strSql = "update fin_voucher set Posted=0,PostUserID=0 where tid="+Pub.TID.ToString()+" and Year=" + year + " and Period=" + period;
                ret = yPub.Pub.Lite.Update(strSql);
                //调整当前期间
                strSql = "update sys_param set Value='" + newYear.ToString() + "' where tid=" + Pub.TID.ToString() + " and FType='Finance' and FKey='CurrentYear'";
                ret = yPub.Pub.Lite.Update(strSql);
                strSql = "update sys_param set Value='" + newPeriod.ToString() + "' where tid=" + Pub.TID.ToString() + " and FType='Finance' and FKey='CurrentPeriod'";
                ret = yPub.Pub.Lite.Update(strSql);
                return R.SuccessDct("ok");
            }
        }

    }
}
