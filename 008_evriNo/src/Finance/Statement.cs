/*
 * Evaluates the formula cells of one financial report and writes the numbers into a matching data
 * table, then saves each data row back through Ado.Update. RptCompute loads the format rows, data
 * rows and parameters for a report ID, normalises the parameters into a dictionary, and sends each
 * formula column of each row to ComputeCell. ComputeCell replaces each ACCT, BQSY, SQSY, CASH and
 * SUM call in the formula text with a number computed by the matching method, then adds and
 * subtracts the remaining terms through GetCell. The shared parameter dictionary must hold tid,
 * Year, Period, Period2, PeriodS, Currency and UnPostedVch, and CASH also reads Year2. RptTextSet
 * follows the same load-and-save path but copies the fixed text columns instead of computing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using yPub;
using yUtil;
namespace evriNo.Finance
{
    /// <summary>
    /// 财务报表计算及报表数据管理
    /// </summary>
    public class Statement
    {
        /// <summary>
        /// 资产负债表、利润表、变动表、现金流量表的计算
        /// </summary>
        /// <param name="ID">报表种类：1000资产负债表、2000利润表、2001利润分配表、3000现金流量表</param>
        public static DataTable RptCompute(int ID)
        {
            // All three queries filter on the same report ID. Row i of the format table is paired
            // with row i of the data table, so both must list the same rows in the same order.
            string sql = "select * from fin_rptformat where id=" + ID.ToString();
            DataTable formatTable = Pub.Lite.GetDataTable(sql);
            sql = "select * from fin_rptdata where id=" + ID.ToString();
            DataTable dataTable = Pub.Lite.GetDataTable(sql);
            sql = "select * from fin_rptparam where id=" + ID.ToString();
            DataTable paras = Pub.Lite.GetDataTable(sql);
            Dictionary<string, string> pp = new Dictionary<string, string>();
            foreach (DataRow r in paras.Rows)
            {
                // If a key repeats among the parameter rows, the last row wins.
                pp[r["FKey"].ToString()] = r["Value"].ToString();
            }
            // Keys that are present are rewritten as plain integers, so "03" becomes "3" before
            // being put into SQL text. A value that is not an integer makes Convert.ToInt64 throw.
            // Absent keys are skipped here, but later lookups of them throw KeyNotFoundException.
            foreach (string k in new string[] { "Year", "Year2", "Period", "Period2", "Currency" })
            {
                if (pp.ContainsKey(k))
                {
                    pp[k] = Convert.ToInt64(pp[k]).ToString();
                }
            }
            // PeriodS is the earliest period that has balance rows for the year, or 1 when there
            // are none. ACCT uses it for the opening-balance codes.
            sql = "select ifnull(min(Period),1) from fin_balance where tid =" + Pub.TID.ToString() + " and Year = " + pp["Year"];
            string s = Pub.Lite.GetStr(sql);
            pp["PeriodS"] = s;
            pp["tid"] = Pub.TID.ToString();
            // Rows are computed top to bottom, and each result is written into dataTable at once.
            // A formula that refers to an earlier row sees its new value, while one that refers to
            // a later row sees the value loaded from fin_rptdata.
            for (int i = 0; i < formatTable.Rows.Count; i++)
            {
                //计算第i行
                switch (ID)
                {
                    // Report 1000 computes four columns and reports 2000 and 2001 compute two.
                    // Report 3000 computes only FC. Any other ID computes nothing, but its rows
                    // are still saved below.
                    case 1000:
                        ComputeCell(i, "FC", formatTable, dataTable, pp);
                        ComputeCell(i, "FD", formatTable, dataTable, pp);
                        ComputeCell(i, "FG", formatTable, dataTable, pp);
                        ComputeCell(i, "FH", formatTable, dataTable, pp);
                        break;
                    case 2000: //利润表
                        ComputeCell(i, "FC", formatTable, dataTable, pp);
                        ComputeCell(i, "FD", formatTable, dataTable, pp);
                        break;
                    case 2001://利润分配表
                        ComputeCell(i, "FC", formatTable, dataTable, pp);
                        ComputeCell(i, "FD", formatTable, dataTable, pp);
                        break;
                    case 3000://现金流量表
                        ComputeCell(i, "FC", formatTable, dataTable, pp);
                        break;
                }

            }
            // Each data row, including cells that had no formula, is mapped to an RptData object
            // and passed to Ado.Update. The same table is returned so the caller gets the computed
            // values.
            foreach (DataRow r in dataTable.Rows)
            {
                Type t = new peltaNor.Finance.RptData().GetType();
                peltaNor.Finance.RptData m = (peltaNor.Finance.RptData)yDataTable.ToObject(r, t);
                Ado.Update<peltaNor.Finance.RptData>(m);
            }
            return dataTable;
        }
        /// <summary>
        /// 计算报表的一个单元格
        /// </summary>
        public static void ComputeCell(int Row, string Col, DataTable fmts, DataTable data, Dictionary<string, string> pp)
        {
            // The same row index is used for the format table and the data table.
            DataRow fmtRow = fmts.Rows[Row];
            string str = fmtRow[Col].ToString();
            // Only text that begins with "=" is a formula. Empty and plain text cells leave the
            // data cell unchanged.
            if (str == "") return;
            if (str.Substring(0, 1) != "=") return;
            //替换科目 
            while (str.IndexOf("ACCT") >= 0)
            {
                int a = str.IndexOf("ACCT");
                int b = str.IndexOf(")");
                string str1 = str.Substring(a, b - a + 1);
                string str2 = ACCT(pp, str);
                // Replace swaps every identical copy of the call text at once, so a repeated call
                // is computed only once. Its numeric result contains no function name, so the loop
                // ends.
                str = str.Replace(str1, str2);
            }
            //本期损益
            while (str.IndexOf("BQSY") >= 0)
            {
                int a = str.IndexOf("BQSY");
                int b = str.IndexOf(")");
                string str1 = str.Substring(a, b - a + 1);
                // BQSY gets the whole remaining formula and reads its first two quoted strings, as
                // ACCT does.
                string str2 = BQSY(pp, str);
                str = str.Replace(str1, str2);
            }
            //上期损益
            while (str.IndexOf("SQSY") >= 0)
            {
                int a = str.IndexOf("SQSY");
                int b = str.IndexOf(")");
                string str1 = str.Substring(a, b - a + 1);
                // SQSY parses the formula the same way as BQSY, but for the previous year.
                string str2 = SQSY(pp, str);
                str = str.Replace(str1, str2);
            }
            //现金
            while (str.IndexOf("CASH") >= 0)
            {
                int a = str.IndexOf("CASH");
                int b = str.IndexOf(")");
                string str1 = str.Substring(a, b - a + 1);
                // CASH reads the cash flow item code and direction from the first two quoted
                // strings of the formula.
                string str2 = CASH(pp, str);
                str = str.Replace(str1, str2);
            }
            //批量数据合计
            while (str.IndexOf("SUM") >= 0)
            {
                int a = str.IndexOf("SUM");
                int b = str.IndexOf(")");
                string str1 = str.Substring(a, b - a + 1);
                // SUM receives only the call text, for example SUM(C3:C7), because it parses the
                // range from fixed positions.
                string str2 = SUM(data, pp, str1);
                str = str.Replace(str1, str2);
            }
            decimal s = 0;
            #region 计算
            // A function result can be negative, so "=C3-ACCT(...)" can become "=C3--50". This
            // step turns it into "=C3+50".
            str = str.Replace("--", "+");
            // The formula without "=" is split on "+", and each piece is split on "-". The first
            // part of each piece is added and the rest are subtracted. For "=C3+50-D4-10" the
            // result is C3+50-D4-10. A leading minus, as in "-50", gives an empty first part,
            // which GetCell reads as 0. Parentheses, multiplication and division are not
            // supported.
            string[] ss = str.Substring(1).Split('+');
            foreach (var x in ss)
            {
                string[] xx = x.Split('-');
                for (int i = 0; i < xx.Length; i++)
                {
                    string a = xx[i];
                    string cell = GetCell(data, a);
                    decimal s1 = Convert.ToDecimal(cell);
                    if (i == 0)
                    {
                        s += s1;
                    }
                    else
                    {
                        s -= s1;
                    }
                }
            }
            #endregion
            // Math.Round on a decimal rounds half to even, so 2.345 becomes 2.34.
            s = Math.Round(s, 2);
            str = s.ToString();
            // The result is stored at the same row and column, so later formulas that refer to
            // this cell read the new value.
            data.Rows[Row][Col] = str;
        }
        /// <summary>
        /// 计算会计科目 
        /// </summary>
        public static string ACCT(Dictionary<string, string> pp, string str)
        {
            string re = "0";
            #region 找出会计科目
            // The first quoted string is an account code, or a "from:to" range of codes. Single
            // quotes are doubled so the codes can go inside SQL string literals.
            int a = str.IndexOf('"');
            int b = str.IndexOf('"', a + 1);
            string acct = str.Substring(a + 1, b - a - 1);
            a = acct.IndexOf(":");
            string acct1 = "";
            string acct2 = "";
            if (a < 0)
            {
                acct1 = acct;
                acct2 = acct;
            }
            else
            {
                acct1 = acct.Substring(0, a);
                acct2 = acct.Substring(a + 1);
            }
            acct1 = acct1.Replace("'", "''");
            acct2 = acct2.Replace("'", "''");
            // The second quoted string, read after the first closing quote, selects the measure to
            // sum.
            str = str.Substring(b + 1);
            a = str.IndexOf('"');
            b = str.IndexOf('"', a + 1);
            //列是什么
            string gl = str.Substring(a + 1, b - a - 1);
            string value = "";
            // Each measure code maps to a SQL expression over fin_balance (t1) and bas_account
            // (t2). The NC/NCFS and QM/QMFS pairs split on the sign of DC times the balance, as
            // absolute values. For example, DC=-1 and EndBalance=-200 give 200>0, so QM counts 200
            // and QMFS counts 0.
            switch (gl)
            {
                //取值字段
                case "JFNC":
                    value = "BeginBalance+Debit-Credit-YtdDebit+YtdCredit";
                    break;
                case "DFNC":
                    value = "-(BeginBalance-YtdDebit+YtdCredit+Debit-Credit)";
                    break;
                case "NC":
                    value = "case when t2.DC*t1.BeginBalance>0 then abs(t1.BeginBalance) else 0 end";
                    break;
                case "NCFS":
                    value = "case when t2.DC*t1.BeginBalance<0 then abs(t1.BeginBalance) else 0 end";
                    break;
                case "JFQC":
                    value = "BeginBalance";
                    break;
                case "DFQC":
                    value = "-BeginBalance";
                    break;
                case "JF":
                    value = "Debit";
                    break;
                case "DF":
                    value = "Credit";
                    break;
                case "JFLJ":
                    value = "YtdDebit";
                    break;
                case "DFLJ":
                    value = "YtdCredit";
                    break;
                case "JFQM":
                    value = "EndBalance";
                    break;
                case "DFQM":
                    value = "-EndBalance";
                    break;
                case "QM":
                    value = "case when t2.DC*t1.EndBalance>0 then abs(t1.EndBalance) else 0 end";
                    break;
                case "QMFS":
                    value = "case when t2.DC*t1.EndBalance<0 then abs(t1.EndBalance) else 0 end";
                    break;

            }
            #endregion 找出会计科目
            // A measure code not listed in the switch gives 0 without querying.
            if (value == "") return "0";
            #region 余额表的正式数
            string sql = "select ifnull(sum(" + value + "),0) from fin_balance t1 left join bas_account t2 on t1.AccountID=t2.ID and t1.tid=t2.tid";
            sql += " where t1.TID=" + pp["tid"] + " and t1.Year=" + pp["Year"] + " and t1.DetailID=0";
            // Opening codes use PeriodS and closing codes use Period2. JF and DF use the range
            // from Period to Period2. JFQC, DFQC, JFLJ and DFLJ read the single period Period.
            if (gl == "JFNC" || gl == "DFNC" || gl == "NC" || gl == "NCFS")
            {
                sql += " and t1.Period=" + pp["PeriodS"];
            }
            else if (gl == "JFQM" || gl == "DFQM" || gl == "QM" || gl == "QMFS")
            {
                sql += " and t1.Period=" + pp["Period2"];
            }
            else if(gl == "JF" || gl == "DF")
            {
                sql += " and t1.Period>=" + pp["Period"] + " and t1.Period<=" + pp["Period2"];
            }
            else 
            {
                sql += " and t1.Period=" + pp["Period"];
            }
            sql += " and t1.CurrencyID=" + pp["Currency"];
            // The letter "z" is added to the upper bound so that, in string comparison, subaccount
            // codes that start with the upper code are included. For example, "1001:1012" covers
            // "101205", because "101205" <= "1012z".
            sql += " and t2.Code>='" + acct1 + "' and t2.Code<='" + acct2 + "z'";
            re = Pub.Lite.GetDecimal(sql).ToString();
            #endregion
            // Convert.ToBoolean accepts "true" or "false" in any case. Any other text throws.
            bool t=Convert.ToBoolean(pp["UnPostedVch"]);
            if (t)//需要包含所有未记帐的凭证
            {
                // QM and QMFS are fully recomputed by ACCT_M, which merges balances and unposted
                // vouchers per account before splitting by sign. The balance result above is
                // discarded for these codes.
                if (gl == "QM" || gl == "QMFS")
                {
                    return ACCT_M(pp, acct1, acct2, gl);
                }
                #region 借方期末余额以外的其他任意余额
                if ( gl == "JFQM" || gl== "DFQM" )
                {
                    // Adds DC*Amount of unposted voucher lines in the year up to Period2. For DFQM
                    // it is negated to match the "-EndBalance" sign.
                    sql="select ifnull(sum(t2.DC*t2.Amount),0) from fin_voucher t1 left join fin_vouchermx t2 on t1.ID=t2.PID and t1.tid=t2.tid left join bas_account t3 on t2.AccountID=t3.ID and t1.tid=t3.tid  where t1.TID=" + pp["tid"] + " and t1.Posted=0 and t1.Year=" + pp["Year"] + " and t1.Period<=" + pp["Period2"] + " and t3.Code>='" + acct1 + "' and t3.Code<='" + acct2 + "z'";
                    sql += " and t2.CurrencyID=" + pp["Currency"];
                    decimal s1 = Pub.Lite.GetDecimal(sql);
                    if (gl == "DFQM") s1 = -s1;
                    decimal s2 = Convert.ToDecimal(re);
                    s2 += s1;
                    re = s2.ToString();
                }
                else if (gl == "JF" || gl == "JFLJ")
                {
                    // Adds unposted debit lines (DC=1). JF covers Period to Period2, while JFLJ
                    // covers periods 1 to Period. NC, NCFS, JFNC, DFNC, JFQC and DFQC get no
                    // unposted adjustment.
                    sql = "select ifnull(sum(t2.Amount),0) from fin_voucher t1 left join fin_vouchermx t2 on t1.ID=t2.PID and t1.tid=t2.tid left join bas_account t3 on t2.AccountID=t3.ID and t1.tid=t3.tid  where t2.DC=1 and t1.TID=" + pp["tid"] + " and t1.Posted=0 and t1.Year=" + pp["Year"] + " and t1.Period>=" + (gl == "JF" ? pp["Period"] : "1") + " and t1.Period<=" + (gl == "JF" ? pp["Period2"] : pp["Period"]) + " and t3.Code>='" + acct1 + "' and t3.Code<='" + acct2 + "z'";
                    sql += " and t2.CurrencyID=" + pp["Currency"];
                    string s1 = Pub.Lite.GetStr(sql);
                    decimal s11 = Convert.ToDecimal(s1);
                    decimal s2 = Convert.ToDecimal(re);
                    s2 += s11;
                    re = s2.ToString();
                }
                else if (gl == "DF" || gl == "DFLJ")
                {
                    // Adds unposted credit lines (DC=-1) over the same period choice as the debit
                    // case above.
                    sql = "select ifnull(sum(t2.Amount),0) from fin_voucher t1 left join fin_vouchermx t2 on t1.ID=t2.PID and t1.tid=t2.tid left join bas_account t3 on t2.AccountID=t3.ID and t1.tid=t3.tid  where t2.DC=-1 and t1.TID=" + pp["tid"] + " and t1.Posted=0 and t1.Year=" + pp["Year"] + " and t1.Period>=" + (gl == "DF" ? pp["Period"] : "1") + " and t1.Period<=" + (gl == "DF" ? pp["Period2"] : pp["Period"]) + " and t3.Code>='" + acct1 + "' and t3.Code<='" + acct2 + "z'";
                    sql += " and t2.CurrencyID=" + pp["Currency"];
                    string s1 = Pub.Lite.GetStr(sql);
                    decimal s11 = Convert.ToDecimal(s1);
                    decimal s2 = Convert.ToDecimal(re);
                    s2 += s11;
                    re = s2.ToString();
                }
                #endregion
            }

            return re;
        }
        /// <summary>
        /// 期末余额处理，需要在第一次查询数据库后，重新统计所有未记凭证
        /// </summary>
        public static string ACCT_M(Dictionary<string, string> pp, string km1, string km2, string kind)
        {
            string sql;
            #region 合并借贷科目，余额
            // QM sums the accounts whose net balance is positive. The other branch sums the
            // absolute value of negative net balances.
            if (kind == "QM")
            {
                sql = "select ifnull(sum(case when EndBalance>0 then EndBalance else 0 end),0) ";
            }
            else
            {
                sql = "select ifnull(sum(case when EndBalance<0 then abs(EndBalance) else 0 end),0) ";
            }
            sql += " as EndBalance from(";
            // Per account, the posted closing balance at Period2 and the unposted voucher lines
            // are added, then multiplied by the account's dc. For example, dc=-1, balance -500 and
            // an unposted line of -100 give -600*-1=600, which counts under QM.
            sql += " select AccountID,dc,dc*sum(EndBalance) as EndBalance from(";
            sql += " select t1.AccountID,t2.dc,t1.EndBalance from fin_balance t1 left join bas_account t2 on t1.AccountID=t2.ID and t1.tid=t2.tid";
            sql += " where t1.TID=" + pp["tid"] + " and t1.Year=" + pp["Year"] + " and t1.Period=" + pp["Period2"];
            sql += " and t1.CurrencyID=" + pp["Currency"] + " and t1.DetailID=0 and t2.Code>='" + km1 + "' and t2.Code<='" + km2 + "z'";
            sql += " union all";
            sql += " select t2.AccountID,t3.dc,t2.DC*t2.Amount from fin_voucher t1 left join fin_vouchermx t2 on t1.ID=t2.PID and t1.tid=t2.tid left join bas_account t3 on t2.AccountID=t3.ID and t1.tid=t3.tid ";
            sql += " where t1.TID=" + pp["tid"] + " and t1.Posted=0 and t1.Year=" + pp["Year"] + " and t1.Period<=" + pp["Period2"];
            sql += " and t3.Code>='" + km1 + "' and t3.Code<='" + km2 + "z'";
            // A currency of "0" removes the currency filter for the voucher part only. The balance
            // part always filters on CurrencyID.
            if (pp["Currency"] != "0")
            {
                sql += " and t2.CurrencyID=" + pp["Currency"];
            }
            sql += " )a group by AccountID,dc) b";
            #endregion

            // The sum is returned as the text that GetStr produces, without being parsed here.
            string result = Pub.Lite.GetStr(sql);
            return result;
        }
        /// <summary>
        /// 计算本期金额(需要在计算期末数之后计算)
        /// </summary>
        public static string BQSY(Dictionary<string, string> pp, string str)
        {
            #region 找出会计科目
            string re = "0";
            // Measure codes other than JF, DF, JFLJ and DFLJ keep the default range of periods 1
            // to 12.
            int bMonth = 1;
            int eMonth = 12;
            int a = str.IndexOf('"');
            int b = str.IndexOf('"', a + 1);
            string acct = str.Substring(a + 1, b - a - 1);
            a = acct.IndexOf(":");
            string acct1 = "";
            string acct2 = "";
            if (a < 0)
            {
                acct1 = acct;
                acct2 = acct;
            }
            else
            {
                acct1 = acct.Substring(0, a);
                acct2 = acct.Substring(a + 1);
            }
            acct1 = acct1.Replace("'", "''");
            acct2 = acct2.Replace("'", "''");
            str = str.Substring(b + 1);
            a = str.IndexOf('"');
            b = str.IndexOf('"', a + 1);
            //列是什么
            string gl = str.Substring(a + 1, b - a - 1);
            switch (gl)
            {
                //取值字段
                case "JF":
                case "DF":
                    bMonth = Convert.ToInt32(pp["Period"]);
                    eMonth = Convert.ToInt32(pp["Period2"]);
                    break;
                case "JFLJ":
                case "DFLJ":
                    // JFLJ and DFLJ cover periods 1 to Period2, while JF and DF cover Period to
                    // Period2.
                    bMonth = 1;
                    eMonth = Convert.ToInt32(pp["Period2"]);
                    break;
            }
            #endregion 找出会计科目
            // Sums DC*AmountFor over voucher lines whose voucher has InternalTag 'JZSY', within
            // the year, the chosen periods and the account range. There is no currency filter.
            string sql = @"select ifnull(sum(t2.DC*cast(t2.AmountFor as real)),0) from fin_voucher t1 left join fin_vouchermx t2 on t1.ID=t2.PID and t1.tid=t2.tid 
		    left join bas_account t3 on t2.AccountID=t3.ID and t1.tid=t3.tid
		    where t1.TID=" + pp["tid"] + " and t1.Year=" + pp["Year"] + " and t1.Period >= " + bMonth.ToString() + " and t1.Period <= " + eMonth.ToString() + @"
             and t1.InternalTag='JZSY' and t3.Code>='" + acct1 + "' and t3.Code<='" + acct2 + "z'";
            // Only the text "false", in any case, limits the sum to posted vouchers. Any other
            // value includes unposted ones.
            if (pp["UnPostedVch"].ToLower() == "false")
            {
                sql += " and t1.Posted=1";
            }
            re = Pub.Lite.GetStr(sql);
            // For JF and JFLJ the sign is flipped.
            if (gl == "JF" || gl == "JFLJ")
            {
                decimal num = Convert.ToDecimal(re);
                re = (-num).ToString();
            }
            //取本年启用月以前的余额
            decimal totbal = 0;
            // Periods are compared as Year*100+month, so year 10, month 3 gives 1003. This keeps
            // the comparison in calendar order across years.
            int ipd1 = Convert.ToInt32(pp["Year"])*100 + bMonth;
            string s1 = evriNo.System.Param.GetValue("Finance", "StartYear");
            int iyr = Convert.ToInt32(s1);
             int ipd0 = iyr * 100;
             s1 = evriNo.System.Param.GetValue("Finance", "StartPeriod");
             int im = Convert.ToInt32(s1);
             ipd0 += im;
             // When the report period starts before the configured start period, the opening
             // year-to-date debit or credit from fin_balini is added. That query filters only on
             // tid and account range. For other codes totbal stays 0.
             if (ipd1 < ipd0)//本位期间在启用月以前
             {
                 if (gl == "JF" || gl == "JFLJ")
                 {
                     sql = "select ifnull(sum(cast(YtdDebit as real)),0) from fin_balini t1 left join bas_account t2 on t1.AccountID=t2.ID and t1.tid=t2.tid where t1.TID="+pp["tid"]+" and t2.Code>='" + acct1 + "' and t2.Code<='" + acct2 + "z'";
                     totbal = Pub.Lite.GetDecimal(sql);
                 }
                 if (gl == "DF" || gl == "DFLJ")
                 {
                     sql = "select ifnull(sum(cast(YtdCredit as real)),0) from fin_balini t1 left join bas_account t2 on t1.AccountID=t2.ID and t1.tid=t2.tid where t1.TID=" + pp["tid"] + " and t2.Code>='" + acct1 + "' and t2.Code<='" + acct2 + "z'";
                     totbal = Pub.Lite.GetDecimal(sql);
                 }
                 decimal num = Convert.ToDecimal(re);
                 num += totbal;
                 re = num.ToString();
             }
            return re;
        }
        /// <summary>
        /// 计算上期金额(需要在计算期末数之后计算)
        /// </summary>
        public static string SQSY(Dictionary<string, string> pp, string str)
        {
            #region 找出会计科目
            string re = "0";
            int bMonth = 1;
            int eMonth = 12;
            // The account range and measure code are parsed in the same way as in BQSY.
            int a = str.IndexOf('"');
            int b = str.IndexOf('"', a + 1);
            string acct = str.Substring(a + 1, b - a - 1);
            a = acct.IndexOf(":");
            string acct1 = "";
            string acct2 = "";
            if (a < 0)
            {
                acct1 = acct;
                acct2 = acct;
            }
            else
            {
                acct1 = acct.Substring(0, a);
                acct2 = acct.Substring(a + 1);
            }
            acct1 = acct1.Replace("'", "''");
            acct2 = acct2.Replace("'", "''");
            str = str.Substring(b + 1);
            a = str.IndexOf('"');
            b = str.IndexOf('"', a + 1);
            //列是什么
            string gl = str.Substring(a + 1, b - a - 1);
            switch (gl)
            {
                //取值字段
                case "JF":
                case "DF":
                    bMonth = Convert.ToInt32(pp["Period"]);
                    eMonth = Convert.ToInt32(pp["Period2"]);
                    break;
                case "JFLJ":
                case "DFLJ":
                    bMonth = 1;
                    eMonth = Convert.ToInt32(pp["Period2"]);
                    break;
            }
            #endregion 找出会计科目
            //取上年发生额
            int iyear = Convert.ToInt32(pp["Year"]);
            // The same voucher sum as in BQSY, but for Year minus 1.
            iyear--;
            string sql = @"select ifnull(sum(t2.DC*cast(t2.AmountFor as real)),0) from fin_voucher t1 left join fin_vouchermx t2 on t1.ID=t2.PID and t1.tid=t2.tid 
		    left join bas_account t3 on t2.AccountID=t3.ID and t1.tid=t3.tid
		    where t1.TID=" + pp["tid"] + " and t1.Year=" + iyear.ToString() + " and t1.Period >= " + bMonth.ToString() + " and t1.Period <= " + eMonth.ToString() + @"
             and t1.InternalTag='JZSY' and t3.Code>='" + acct1 + "' and t3.Code<='" + acct2 + "z'";
            if (pp["UnPostedVch"].ToLower() == "false")
            {
                sql += " and t1.Posted=1";
            }
            re = Pub.Lite.GetStr(sql);
            if (gl == "JF" || gl == "JFLJ")
            {
                decimal num = Convert.ToDecimal(re);
                re = (-num).ToString();
            }
            //取本年启用月以前的余额
            decimal totbal = 0;
            // The start-period test uses the previous year, so the fin_balini amounts are added
            // when last year's period is before the start.
            int ipd1 = iyear * 100 + bMonth;//上年本位期间
            string s1 = evriNo.System.Param.GetValue("Finance", "StartYear");
            int iyr = Convert.ToInt32(s1);
            int ipd0 = iyr * 100;
            s1 = evriNo.System.Param.GetValue("Finance", "StartPeriod");
            int im = Convert.ToInt32(s1);
            ipd0 += im;
            if (ipd1 < ipd0)//本位期间在启用月以前
            {
                if (gl == "JF" || gl == "JFLJ")
                {
                    sql = "select ifnull(sum(cast(YtdDebit as real)),0) from fin_balini t1 left join bas_account t2 on t1.AccountID=t2.ID and t1.tid=t2.tid where t1.TID="+pp["tid"]+" and t2.Code>='" + acct1 + "' and t2.Code<='" + acct2 + "z'";
                    totbal = Pub.Lite.GetDecimal(sql);
                }
                if (gl == "DF" || gl == "DFLJ")
                {
                    sql = "select ifnull(sum(cast(YtdCredit as real)),0) from fin_balini t1 left join bas_account t2 on t1.AccountID=t2.ID and t1.tid=t2.tid where t1.TID="+pp["tid"]+" and t2.Code>='" + acct1 + "' and t2.Code<='" + acct2 + "z'";
                    totbal = Pub.Lite.GetDecimal(sql);
                }
                decimal num = Convert.ToDecimal(re);
                num += totbal;
                re = num.ToString();
            }
            return re;
        }
        /// <summary>
        /// 计算现金流量项目
        /// </summary>
        public static string CASH(Dictionary<string, string> pp, string str)
        {
            string re = "0";
            int a = str.IndexOf('"');
            int b = str.IndexOf('"', a + 1);
            // The first quoted string must equal a bas_item Code exactly. There is no range here.
            string cashflowcode = str.Substring(a + 1, b - a - 1);
            cashflowcode = cashflowcode.Replace("'", "''");
            str = str.Substring(b + 1);
            a = str.IndexOf('"');
            b = str.IndexOf('"', a + 1);
            // The second quoted string is a direction, and only "DF" negates the sum.
            string fx = str.Substring(a + 1, b - a - 1);
            // The range is written as Year*100+Period, so it can span years. Year 5 period 11 to
            // Year2 6 period 2 gives 511 to 602.
            string sql = @"select ifnull(sum(t2.DC*cast(t2.Amount as real)),0) from fin_voucher t1 left join fin_vouchermx t2 on t1.ID=t2.PID and t1.tid=t2.tid 
		    left join bas_item t3 on t2.CashFlowItem=t3.ID and t1.tid=t3.tid left join bas_account t4 on t2.AccountID=t4.ID and t1.tid=t4.tid
		    where t1.TID=" + pp["tid"] + " and t1.Year * 100 + t1.Period >= " + pp["Year"] + " * 100 + " + pp["Period"] + @"
             and t1.Year*100+t1.Period<=" + pp["Year2"] + "*100+" + pp["Period2"] + " and t3.Code='" + cashflowcode + "'";
            // Unlike BQSY, unposted vouchers are included only when the value is "true", in any
            // case.
            if (pp["UnPostedVch"].ToLower() != "true")
            {
                sql += " and t1.Posted=1";
            }
            re = Pub.Lite.GetStr(sql);
            if (fx == "DF")
            {
                decimal a1 = Convert.ToDecimal(re);
                a1 = -a1;
                re = a1.ToString();
            }
            return re;
        }
        /// <summary>
        /// 批量数据 合计
        /// </summary>
        public static string SUM(DataTable dataGrid, Dictionary<string, string> pp, string str)
        {
            decimal re;
            re = 0;
            #region 计算
            // For "SUM(C3:C7)", s1 is the text from index 4 to the colon ("C3"), and s2 is the
            // text after the colon without the final ")" ("C7").
            int a = str.IndexOf(":");
            string s1 = str.Substring(4, a - 4);
            string s2 = str.Substring(a + 1, str.Length - a - 2);
            // The column letter comes from the start of the range only, and rows d1 to d2 are read
            // inclusively. If d1 > d2, the sum is 0.
            string c1 = s1.Substring(0, 1);
            int d1 = Convert.ToInt32(s1.Substring(1));
            int d2 = Convert.ToInt32(s2.Substring(1));
            for (int i = d1; i <= d2; i++)
            {
                string ff = c1 + i.ToString();
                string cell = GetCell(dataGrid, ff);
                decimal s11 = Convert.ToDecimal(cell);
                re += s11;
            }
            #endregion
            return re.ToString();
        }
        /// <summary>
        /// 返回单元格的值
        /// </summary>
        public static string GetCell(DataTable dataGrid, string str)
        {
            // An empty term, such as the one a leading minus leaves, counts as 0.
            if (str == "")
            {
                return "0";
            }
            string re = "0";
            decimal d1;
            // A numeric term, such as a function result, is returned as it is.
            if (decimal.TryParse(str, out d1))
            {
                return str;
            }
            // A reference such as "c3" maps to data row index 2 and column "FC". The letter is
            // upper-cased and row numbers are 1-based. An out-of-range row throws, and an empty
            // cell reads as 0.
            int iRow = Convert.ToInt32(str.Substring(1));
            iRow--;
            string f = "F" + str.Substring(0, 1).ToUpper();
            DataRow r1 = dataGrid.Rows[iRow];
            re = r1[f].ToString();
            if (re == "") re = "0";
            return re;
        }

        /// <summary>
        /// 资产负债表、利润表、变动表、现金流量表的无公式报表格式数据
        /// </summary>
        public static DataTable RptTextSet(int ID)
        {
            string sql = "select * from fin_rptformat where id=" + ID.ToString();
            DataTable formatTable = Pub.Lite.GetDataTable(sql);
            sql = "select * from fin_rptdata where id=" + ID.ToString();
            DataTable dataTable = Pub.Lite.GetDataTable(sql);
            // Copies label columns by row index from the format table to the data table. Report
            // 1000 copies FA, FB, FE and FF, and the other listed reports copy FA and FB.
            for (int i = 0; i < formatTable.Rows.Count; i++)
            {
                //计算第i行
                switch (ID)
                {
                    case 1000:
                        dataTable.Rows[i]["FA"] = formatTable.Rows[i]["FA"];
                        dataTable.Rows[i]["FB"] = formatTable.Rows[i]["FB"];
                        dataTable.Rows[i]["FE"] = formatTable.Rows[i]["FE"];
                        dataTable.Rows[i]["FF"] = formatTable.Rows[i]["FF"];
                        break;
                    case 2000: //利润表
                        dataTable.Rows[i]["FA"] = formatTable.Rows[i]["FA"];
                        dataTable.Rows[i]["FB"] = formatTable.Rows[i]["FB"];
                        break;
                    case 2001://利润分配表
                        dataTable.Rows[i]["FA"] = formatTable.Rows[i]["FA"];
                        dataTable.Rows[i]["FB"] = formatTable.Rows[i]["FB"];
                        break;
                    case 3000://现金流量表
                        dataTable.Rows[i]["FA"] = formatTable.Rows[i]["FA"];
                        dataTable.Rows[i]["FB"] = formatTable.Rows[i]["FB"];                       
                        break;
                }

            }
            // As in RptCompute, each data row is mapped to RptData, passed to Ado.Update, and the
            // table is returned.
            foreach (DataRow r in dataTable.Rows)
            {
                Type t = new peltaNor.Finance.RptData().GetType();
                peltaNor.Finance.RptData m = (peltaNor.Finance.RptData)yDataTable.ToObject(r, t);
                Ado.Update<peltaNor.Finance.RptData>(m);
            }
            return dataTable;
        }
    }
}
