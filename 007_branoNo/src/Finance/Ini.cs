/*
 * Maintains opening balances in fin_balini and posts them into fin_balance for the start period.
 * ListGroup and Gets read them for display, while SaveAll, SaveItem and Import delete the affected
 * rows and insert new ones. Check tests that amounts converted at each currency's exchange rate
 * net to zero and that year-to-date debit and credit agree. IniPost runs Check and refuses once
 * fin_balance has rows; IniUnPost empties fin_balance only when no other period, movement or
 * posted voucher exists. Num reduces caller text to an integer literal before it enters SQL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using yUtil;
using yPub;
using peltaNor;
using peltaNor.Basic;
using peltaNor.Finance;
using evriNo;

namespace branoNo.Finance
{
    public class Ini
    {

        /// <summary>
        /// 获取科目分组
        /// </summary>
        public static DataTable ListGroup(Dictionary<string, string> p)
        {

            // Returns one row per detail account (Detail=1) in the requested currency. The left
            // join keeps accounts with no opening rows, whose sums become 0 through ifnull. Amount
            // is multiplied by the account's DC value, DcName shows 借 for DC 1 and 贷 otherwise,
            // and DetailDesc is a tick when the account has a DetailID.
            string sql = @"select b.ID AccountID,b.Code AcctCode,b.FullName AcctName,c.Name CurrencyName,b.DC 
		        ,case b.DC when 1 then '借' else '贷' end DcName 
		        ,b.CurrencyID,sum(b.DC*ifnull(a.Amount,0.00)) Amount,sum(ifnull(a.YtdDebit,0.00)) YtdDebit,sum(ifnull(a.YtdCredit,0.00)) YtdCredit
		        ,b.DetailID AcctDetailID,b.Detail AcctDetail
		        ,case when b.DetailID=0 then '' else '√' end DetailDesc
		        from bas_account b left join fin_balini a on a.AccountID=b.ID and a.CurrencyID=b.CurrencyID
		        left join bas_currency c on b.currencyid=c.ID
		        where b.Detail=1 and b.currencyid=" + Num(p["currencyid"]) + @"
		        group by b.ID,b.Code,b.FullName,c.Name,b.DC,b.CurrencyID,b.DetailID,b.Detail
                order by b.Code";

            DataTable dt = Pub.Lite.GetDataTable(sql);
            return dt;
        }


        /// <summary>
        /// 获取所有的期初余额
        /// </summary>
        public static DataTable Gets(Dictionary<string, string> p)
        {
            // Reads opening rows of tid 1 with their item detail and account direction. Each
            // filter below is added only when its key is in p, and DetailID_NotZero acts by
            // presence alone, without its value being read.
            string sql = @"select t1.ID,t1.TID,t1.AccountID,t1.CurrencyID,t1.DetailID,t1.Amount Amount,t1.TransNo,t1.YtdDebit YtdDebit,t1.YtdCredit YtdCredit
	            ,t2.DetailMx, t2.Description DetailDesc, t3.DC, case t3.DC when 1 then '借' else '贷' end DcName
	            from fin_BalIni t1 left join bas_itemdetail t2 on t1.DetailID=t2.ID and t1.tid=t2.tid 
	            left join bas_account t3 on t1.AccountID=t3.ID and t1.tid=t3.tid
	            where t1.tid=1";

            if (p.ContainsKey("DetailID_NotZero" ))
            {
                sql += " and t1.DetailID<>0";
            }

            if (p.ContainsKey("AccountID"))
            {
                sql += " and t1.AccountID=" + Num(p["AccountID"]);
            }

            if (p.ContainsKey("CurrencyID"))
            {
                sql += " and t1.CurrencyID=" + Num(p["CurrencyID"]);
            }

            DataTable dt = Pub.Lite.GetDataTable(sql);
            return dt;
        }

        /// <summary>
        /// 保存科目期初余额
        /// </summary>
        public static string SaveAll(string CurrencyID,List<Balini> list)
        {
            // Replaces the account-level rows (DetailID 0) of one currency and leaves item-level
            // rows alone. No field of the list items is set here, so each Balini must already
            // carry its ids. An empty list just clears the rows, and the method returns "" on
            // completion.
            string sql = "delete from fin_balIni  where DetailID=0 and CurrencyID=" + Num(CurrencyID);
            Pub.Lite.Update(sql);

            foreach (Balini o in list)
            {
                Ado.Insert<Balini>(o);
            }

            return "";
        }

        /// <summary>
        /// 保存核算项期初余额
        /// </summary>
        public static string SaveItem(int AccountID,int CurrencyID,List<Balini> list)
        {
            // This is the counterpart of SaveAll for item-level rows. It deletes rows with
            // DetailID above 0 for one account and currency, then inserts the list.
            string sql = "delete from fin_balIni  where AccountID="+AccountID.ToString()+@" and DetailID>0 and CurrencyID=" + CurrencyID.ToString();
            Pub.Lite.Update(sql);

            foreach (Balini o in list)
            {
                Ado.Insert<Balini>(o);
            }

            return "";
        }

        /// <summary>
        /// 期初过账
        /// </summary>
        public static string IniPost(object p)
        {
            string rtn = Check();
            if (rtn != "")
                return rtn;

            // Any row in fin_balance means the openings were already posted.
            if (Pub.Lite.GetInt("select count(1) from fin_balance") > 0)
            {
                return "期初已经过账,不能重复过账!";
            }

            string Year = evriNo.System.Param.GetValue("Finance", "StartYear");
            string Period = evriNo.System.Param.GetValue("Finance", "StartPeriod");

            //汇总外币账户记录(按人民币t1.AccountID,t1.CurrencyID,t1.DetailID分组,汇总列Amount,YtdDebit,YtdCredit)
            string sql = @"insert into fin_balance(TID, Year, Period, AccountID, DetailID, CurrencyID, BeginBalance, Debit, Credit, YtdDebit, YtdCredit, EndBalance)
                select 1," + Year + "," + Period + @",t1.AccountID,t1.DetailID,t1.CurrencyID,sum(t1.Amount),0,0,sum(t1.YtdDebit),sum(t1.YtdCredit),0
                from fin_balini t1 left join bas_account t2 on t1.AccountID = t2.ID group by t1.AccountID,t1.CurrencyID,t1.DetailID";
            // The first insert writes one start-period row per account, currency and detail,
            // summing Amount into BeginBalance and carrying year-to-date totals. TID is written as
            // 1, and EndBalance as 0 until the final update.
            Pub.Lite.Update(sql);

            //汇总人民币账户记录(按t1.AccountID,t1.DetailID分组,汇总列外币汇非人民币率乘回)
            sql = @"insert into fin_balance(TID, Year, Period, AccountID, DetailID, CurrencyID, BeginBalance, Debit, Credit, YtdDebit, YtdCredit, EndBalance)
                select 1," + Year + "," + Period + @",AccountID,DetailID,0,sum(t1.BeginBalance * t2.ExchangeRate),sum(t1.Debit * t2.ExchangeRate)
                ,sum(t1.Credit * t2.ExchangeRate),sum(t1.YtdDebit * t2.ExchangeRate)
		        ,sum(t1.YtdCredit * t2.ExchangeRate),sum(t1.EndBalance * t2.ExchangeRate)
                from fin_balance t1 inner join bas_currency t2 on t1.CurrencyID = t2.ID group by AccountID,DetailID";
            // The second insert reads the rows just written and adds a currency-0 row per account
            // and detail, converting each currency at its ExchangeRate. For example, 100 at rate 7
            // plus 50 at rate 1 gives BeginBalance 750. The inner join drops rows whose currency
            // has no bas_currency entry. This step must follow the first insert, or there is
            // nothing to sum.
            Pub.Lite.Update(sql);

            // This applies to every fin_balance row. All of them are start-period rows here,
            // because posting is refused when the table is not empty.
            sql = "update fin_balance set EndBalance = BeginBalance + Debit - Credit";
            Pub.Lite.Update(sql);

            return rtn;
        }



        /// <summary>
        /// 期初平衡检测
        /// </summary>
        public static string Check()
        {
            string rtn = "";

            // Converts each opening row at its currency's rate and rounds the sums to two places.
            // A positive net Amount means debits exceed credits, so 12.5 gives " 借方多:12.5", while
            // -12.5 gives the 贷方多 message with 12.5.
            string sql = "select round(sum(t1.Amount*t2.ExchangeRate),2) Amount,round(sum(t1.YtdDebit*t2.ExchangeRate),2) YtdDebit,round(sum(t1.YtdCredit*t2.ExchangeRate),2) YtdCredit from fin_balini t1 inner join bas_currency t2 on t1.CurrencyID=t2.ID";
            DataRow dr = Pub.Lite.GetDataRow(sql);
            IniCheck o = (IniCheck)yDataTable.ToObject(dr, (new IniCheck()).GetType());
            if (o.Amount > 0)
            {
                rtn += " 借方多:" + o.Amount.ToString(); ;
            }
            else if (o.Amount < 0)
            {
                rtn += " 贷方多:" + (-o.Amount).ToString(); ;
            }

            // When year-to-date debit and credit differ, both totals are appended to the message.
            if (o.YtdDebit != o.YtdCredit)
            {
                rtn += "借方累计:" + o.YtdDebit.ToString();
                rtn += "贷方累计:" + o.YtdCredit.ToString();
            }

            return rtn;
        }

        /// <summary>
        /// 反过账
        /// </summary>
        public static string IniUnPost(object p)
        {
            string rtn = "";

            string Year = evriNo.System.Param.GetValue("Finance", "StartYear");
            string Period = evriNo.System.Param.GetValue("Finance", "StartPeriod");

            //检测其他期间
            string sql = "select count(1) from fin_balance where Year<>" + Year + " or Period<> " + Period;
            // Rows for any year or period other than the start one block the reversal.
            int i = Pub.Lite.GetInt(sql);
            if (i > 0)
            {
                return "非启用期间已经有数据,不能执行期初反过账!";
            }

            //检测发生额
            sql = "select ifnull(sum(abs(Debit)+abs(Credit)),0) from fin_balance";
            // ifnull turns an empty table into 0; any debit or credit movement blocks the
            // reversal.
            decimal Amount = Pub.Lite.GetDecimal(sql);
            if (Amount > 0)
            {
                return "启用期间已经有发生额,不能执行期初反过账!";
            }

            //检测是否已经有凭证过账
            sql = "select count(1) from fin_voucher where posted = 1";
            int k = Pub.Lite.GetInt(sql);
            if (k > 0)
            {
                return "已经有凭证过账,不能执行期初反过账!";
            }

            //执行反过账
            sql = "delete from fin_balance";
            // Removes every fin_balance row, both the per-currency rows and the converted
            // currency-0 rows.
            Pub.Lite.Update(sql);

            return rtn;
        }

        /// <summary>
        /// 删除期初数据
        /// </summary>
        public static string Dels (Dictionary<string,object>p)
        {
            // Sends an HTTP DELETE with p to this endpoint. A response code of "0" returns "", and
            // any other code returns the response's msg text.
            string url = "/finance/ini/dels";
            Dictionary<string, object> dct = yUtil.Http.HttpDeleteDict(url, p);

            if (dct["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return dct["msg"].ToString();
            }
        }


        /// <summary>
        /// 导入科目余额
        /// </summary>
        public static string Import(int CurrencyID, DataTable dt)
        {


            // These column headers are required; a missing one rejects the whole table.
            string[] s = { "科目代码", "科目名称", "核算项目", "借方",  "贷方" };
            foreach (string c1 in s)
            {
                if (!dt.Columns.Contains(c1))
                {
                    return "缺少【" + c1 + "】列！";
                }
            }

            // A null account or one with ID 0 stops the import and reports the code. Because this
            // runs before the delete below, existing rows stay as they were.
            foreach (DataRow dr in dt.Rows)
            {
                Account acc = evriNo.Basic.Account.FirstByCode(dr["科目代码"].ToString());
                if (acc == null || acc.ID == 0)
                {
                    return "科目代码不正确：" + dr["科目代码"]?.ToString();
                }
            }

            // Account codes are checked first; importing then replaces every opening row for the
            // currency, including item-level rows. A failure partway through leaves only the rows
            // inserted so far.
            string sql = "delete from fin_balIni where CurrencyID=" + CurrencyID.ToString();
            Pub.Lite.Update(sql);

            foreach (DataRow dr in dt.Rows)
            {
                Balini o = new Balini();
                o.CurrencyID = CurrencyID;

                Account acc = evriNo.Basic.Account.FirstByCode(dr["科目代码"].ToString());
                // Every code was found by the check above. Accounts where Detail is 0 are skipped
                // without being imported.
                if (acc.Detail==0)
                {
                    continue;
                }
                o.AccountID = acc.ID;

                string DetailDesc = dr["核算项目"].ToString();
                // The row's item-detail text is turned into its id.
                int DetailID = branoNo.Basic.ItemDetail.GetDetailIDByDesc(DetailDesc);
                o.DetailID = DetailID;

                string sJf = dr["借方"].ToString();
                string sDf = dr["贷方"].ToString();
                // Empty debit or credit cells count as 0; non-numeric cells throw an exception.
                // Rows whose net amount is 0 are not stored.
                decimal Jf = sJf.Trim() == "" ? 0 : Convert.ToDecimal(sJf);
                decimal Df = sDf.Trim() == "" ? 0 : Convert.ToDecimal(sDf);

                // Amount is debit minus credit: debit 500 and credit 200 store 300, and a
                // credit-only 80 stores -80.
                o.Amount = Jf - Df;

                if (o.Amount != 0)
                {
                    Ado.Insert<Balini>(o);
                }
            }

            return "";
        }

        /// <summary>
        /// Returns the parsed integer as text, or "0" when v is null, empty or not a whole number.
        /// For example, "12" stays "12" and "12a" becomes "0".
        /// </summary>
        private static string Num(string v)
        {
            long n;
            return long.TryParse(v, out n) ? n.ToString() : "0";
        }

    }

    /// <summary>
    /// Receives the single row of Check's sum query; the property names match its column aliases so
    /// yDataTable.ToObject can fill them.
    /// </summary>
    public class IniCheck
    {
        public decimal Amount { get; set; }
        public decimal YtdDebit { get; set; }
        public decimal YtdCredit { get; set; }
    }
}
