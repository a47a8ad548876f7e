/*
 * Builds accounting ledger reports as rows in SQLite tables (fin_zflz_tmp, fin_mxflz_tmp,
 * fin_hsxmzz_tmp, fin_hsxmmxz_tmp), drawing on fin_balance, fin_voucher, fin_vouchermx and
 * bas_account. Every row carries a run key NID, so concurrent runs stay apart in the same table.
 * Options arrive as a string dictionary: start and end year and period, currency, account code
 * bounds or prefix, an item ID, and "0"/"1" flags. Each Generate method walks the period range one
 * period at a time, inserts opening, movement and total rows, then adds balances, debit/credit
 * direction labels and account codes and names. GenerateMxflz, GenerateHsxmzz and GenerateHsxmmxz
 * each pair with a Get method that must run afterwards with the same NID; it reads the rows in
 * report order and then deletes them.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using System.Data;
using System.Data.SQLite;
using peltaNor.Finance;

namespace evriNo.Finance
{
    /// <summary>
    /// The class has only static methods and no fields, so the methods share data only through the
    /// *_tmp tables keyed by NID. Text that goes inside quoted SQL literals is passed through
    /// SqlText first.
    /// </summary>
    public class Ledger
    {
        /// <summary>
        /// Fills fin_zflz_tmp for run p["NID"] with one opening row (Kind 0) per account and detail
        /// item, plus a period-total row (Kind 1) and a year-to-date row (Kind 2) for each period
        /// up to Year2/Period2. It then rolls child amounts up to parent accounts, adds directions
        /// and names, and keeps only levels Kmjb..Kmjb2. Keys NID, TID, Year, Period, Year2,
        /// Period2, CurrencyID, Kmjb and Kmjb2 must be present, or the dictionary indexer throws.
        /// The method returns true whenever it reaches the end.
        /// </summary>
        public static bool GenerateZflz(Dictionary<string, string> p)
        {
            // Most later statements reuse this list, so it has to carry TID, NID and CurrencyID
            // for the inserts, updates and deletes further down that name them.
            List<SQLiteParameter> ps = new List<SQLiteParameter>();
            ps.Add(new SQLiteParameter("NID", p["NID"]));
            ps.Add(new SQLiteParameter("TID", p["TID"]));
            ps.Add(new SQLiteParameter("Year", p["Year"]));
            ps.Add(new SQLiteParameter("Period", p["Period"]));
            ps.Add(new SQLiteParameter("CurrencyID", p["CurrencyID"]));

            // The left join lists every account of the tenant even when it has no balance row.
            // Such an account gets DetailID 0 and zero amounts. EndAmt2 holds the signed opening
            // balance, and EndAmt stays 0 until the direction step fills it.
            string sql = "insert into fin_zflz_tmp(TID,NID,AccountID,DetailID,FLevel,Year,Period,Kind,Explanation,Debit,Credit,DCDesc,EndAmt,EndAmt2)" + Environment.NewLine +
		        "select @TID,@NID,a.ID,ifnull(b.DetailID,0),a.FLevel,@Year,@Period,0,'期初余额',0,0,'',0,ifnull(b.BeginBalance,0)" + Environment.NewLine +
		        "from bas_account a left join fin_balance b on a.tid=b.tid and a.ID=b.AccountID and b.Year=@Year and b.Period=@Period and b.CurrencyID=@CurrencyID" + Environment.NewLine +
		        "where a.tid=@TID";
            // Kemu is a lower bound on the account code, compared as text.
            if (p.ContainsKey("Kemu"))
            {
                sql += " and a.Code>=@Kemu";
                ps.Add(new SQLiteParameter("Kemu", p["Kemu"]));
            }
            // Appending "z" to the upper bound keeps the sub-accounts of the bound code. With
            // Kemu2 "1002" the bound is "1002z", which still admits "100201" because every digit
            // sorts before "z".
            if (p.ContainsKey("Kemu2"))
            {
                sql += " and a.Code<=@Kemu2";
                ps.Add(new SQLiteParameter("Kemu2", p["Kemu2"] + "z"));
            }
            // Unless checkJykm is present with a value other than "0", only accounts with FStatus
            // 100 are included.
            if (!p.ContainsKey("checkJykm") || p["checkJykm"] == "0")
            {
                sql += " and a.FStatus=100";
            }
            // The opening rows for the start period must exist before the loop adds the movement
            // rows beside them.
            yPub.Pub.Lite.Update(sql, ps.ToArray());

            //计算本期和本年累计
            int year =  Convert.ToInt32(p["Year"]);
            int period =  Convert.ToInt32(p["Period"]);
            int year2 =  Convert.ToInt32(p["Year2"]);
            int period2 =  Convert.ToInt32(p["Period2"]);

            // Comparing year*100+period lets the range cross a year end. From year 1 period 11 to
            // year 2 period 2 the key runs 111, 112, 201, 202, so the body runs for those four
            // periods.
            while (year * 100 + period <= year2 * 100 + period2)
            {
                // For each period, the Kind 1 row takes that period's Debit and Credit from
                // fin_balance, and the Kind 2 row below takes YtdDebit and YtdCredit. Both carry
                // the period's EndBalance as EndAmt2.
                ps.Add(new SQLiteParameter("Year", year));
                ps.Add(new SQLiteParameter("Period", period));
                //本期
                sql = "insert into fin_zflz_tmp(TID,NID,AccountID,DetailID,FLevel,Year,Period,Kind,Explanation,Debit,Credit,DCDesc,EndAmt,EndAmt2)" + Environment.NewLine +
		        "select @TID,@NID,a.ID,ifnull(b.DetailID,0),a.FLevel,@Year,@Period,1,'本期合计',ifnull(b.Debit,0),ifnull(b.Credit,0),'',0,ifnull(b.EndBalance,0)" + Environment.NewLine +
		        "from bas_account a left join fin_balance b on a.tid=b.tid and a.ID=b.AccountID and b.Year=@Year and b.Period=@Period and b.CurrencyID=@CurrencyID" + Environment.NewLine +
		        "where a.tid=@TID";
                if (p.ContainsKey("Kemu"))
                {
                    sql += " and a.Code>=@Kemu";
                    ps.Add(new SQLiteParameter("Kemu", p["Kemu"]));
                }
                if (p.ContainsKey("Kemu2"))
                {
                    sql += " and a.Code<=@Kemu2";
                    ps.Add(new SQLiteParameter("Kemu2", p["Kemu2"] + "z"));
                }
                if (!p.ContainsKey("checkJykm") || p["checkJykm"] == "0")
                {
                    sql += " and a.FStatus=100";
                }
                yPub.Pub.Lite.Update(sql, ps.ToArray());
                //本年累计
                sql = "insert into fin_zflz_tmp(TID,NID,AccountID,DetailID,FLevel,Year,Period,Kind,Explanation,Debit,Credit,DCDesc,EndAmt,EndAmt2)" + Environment.NewLine +
		        "select @TID,@NID,a.ID,ifnull(b.DetailID,0),a.FLevel,@Year,@Period,2,'本年累计',ifnull(b.YtdDebit,0),ifnull(b.YtdCredit,0),'',0,ifnull(b.EndBalance,0)" + Environment.NewLine +
		        "from bas_account a left join fin_balance b on a.tid=b.tid and a.ID=b.AccountID and b.Year=@Year and b.Period=@Period and b.CurrencyID=@CurrencyID" + Environment.NewLine +
		        "where a.tid=@TID";
                if (p.ContainsKey("Kemu"))
                {
                    sql += " and a.Code>=@Kemu";
                    ps.Add(new SQLiteParameter("Kemu", p["Kemu"]));
                }
                if (p.ContainsKey("Kemu2"))
                {
                    sql += " and a.Code<=@Kemu2";
                    ps.Add(new SQLiteParameter("Kemu2", p["Kemu2"] + "z"));
                }
                if (!p.ContainsKey("checkJykm") || p["checkJykm"] == "0")
                {
                    sql += " and a.FStatus=100";
                }
                yPub.Pub.Lite.Update(sql, ps.ToArray());
                // Period 12 is followed by period 1 of the next year.
                period++;
                if (period > 12)
                {
                    year++;
                    period = 1;
                }
            }

            //计算未过账本期及本年累计
            if (p.ContainsKey("checkWgz") && p["checkWgz"] == "1")
            {
                // When checkWgz is "1", unposted vouchers (Posted 0) are summed per year, period,
                // account and detail item. Debit lines (DC 1) and credit lines (DC -1) are
                // totalled separately from AmountFor.
                sql = "select a.Year,a.Period,b.AccountID,b.DetailID,cast(sum(case when b.DC=1 then cast(b.AmountFor as real) else 0 end) as varchar) Debit," +
                    "cast(sum(case when b.DC=-1 then cast(b.AmountFor as real) else 0 end) as varchar) Credit  " + Environment.NewLine +
	            "from fin_voucher a left join fin_vouchermx b on a.tid=b.tid and a.ID=b.PID" + Environment.NewLine +
	            "where a.tid=@TID and a.Posted=0";
                // A CurrencyID of "0" drops the currency filter, so unposted lines of every
                // currency count.
                if (p["CurrencyID"] != "0")
                {
                    sql += " and b.CurrencyID =@CurrencyID";
                }
                sql += " group by a.Year,a.Period,b.AccountID,b.DetailID";

                // The query reuses ps, which supplies @TID and @CurrencyID, and reads the grouped
                // rows as ZflzTmp items.
                List<ZflzTmp> Zflzs = Ado.List<ZflzTmp>(sql, ps);
                foreach (ZflzTmp z in Zflzs)
                {
                    List<SQLiteParameter> ps2 = new List<SQLiteParameter>();
                    ps2.Add(new SQLiteParameter("Debit", z.Debit));
                    ps2.Add(new SQLiteParameter("Credit", z.Credit));
                    ps2.Add(new SQLiteParameter("NID", p["NID"]));
                    ps2.Add(new SQLiteParameter("AccountID", z.AccountID));
                    ps2.Add(new SQLiteParameter("DetailID", z.DetailID));
                    ps2.Add(new SQLiteParameter("Year", z.Year));
                    ps2.Add(new SQLiteParameter("Period", z.Period));
                    //本期
                    sql = "update fin_zflz_tmp set Debit=Debit+@Debit,Credit=Credit+@Credit,EndAmt2=EndAmt2+@Debit-@Credit where nid=@NID and accountid=@AccountID and detailid=@DetailID" + Environment.NewLine +
		            "and year=@Year and period=@Period and kind=1";
                    // Each unposted group is added to the Kind 1 row of its own period, and
                    // EndAmt2 moves by debit minus credit.
                    yPub.Pub.Lite.Update(sql, ps2.ToArray());
                    //本年累计
                    sql = "update fin_zflz_tmp set Debit=Debit+@Debit,Credit=Credit+@Credit,EndAmt2=EndAmt2+@Debit-@Credit where nid=@NID and accountid=@AccountID and detailid=@DetailID" + Environment.NewLine +
		            "and year=@Year and period>=@Period and kind=2";
                    // The same amounts go into the Kind 2 rows of that period and every later
                    // period of the same year. For example, an unposted debit of 50 in period 3
                    // raises the year-to-date rows of periods 3, 4 and later by 50. Only rows
                    // inserted above can change, so a group with no matching row adds nothing.
                    yPub.Pub.Lite.Update(sql, ps2.ToArray());
                }

            }


            //计算科目余额统计
            sql = "select max(FLevel) from fin_zflz_tmp where nid='" + SqlText(p["NID"]) + "'";
            int MaxLevel = 1;
            MaxLevel = yPub.Pub.Lite.GetInt(sql);
            // Levels are processed deepest first, so a parent total written on one pass is summed
            // into its own parent on the next. For example, level-3 children with debits 10 and 20
            // set their level-2 parent to 30, and that 30 then joins its siblings in the level-1
            // total.
            for (int level = MaxLevel; level > 1; level--)
            {
                // This query groups the rows of one level by their parent account (PID in
                // bas_account), year, period and kind.
                sql = "select b.PID,a.year,a.period,a.kind,sum(cast(a.Debit as real)) Debit,sum(cast(a.Credit as real)) Credit,sum(cast(a.EndAmt2 as real)) EndAmt2 " + Environment.NewLine +
		        "from fin_zflz_tmp a left join bas_account b on a.tid=b.tid and a.AccountID=b.ID " + Environment.NewLine +
		        "where a.nid='" + SqlText(p["NID"]) + "' and a.FLevel=" + level + " group by b.pid,a.year,a.period,a.kind";
                DataTable dt = yPub.Pub.Lite.GetDataTable(sql);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr = dt.Rows[i];
                    // The parent's Debit, Credit and EndAmt2 are replaced by the children's sums,
                    // not added to. This applies to every parent row of that year, period and
                    // kind, whatever its DetailID.
                    sql = "update fin_zflz_tmp " + Environment.NewLine +
                        "set Debit=" + dr["Debit"] + ",Credit=" + dr["Credit"] + ",EndAmt2=" + dr["EndAmt2"] + Environment.NewLine +
			            "where nid='" + SqlText(p["NID"]) + "' and AccountID=" + dr["PID"] + " and year=" + dr["year"] + " and period=" + dr["period"] + " and kind=" + dr["kind"];
                    yPub.Pub.Lite.Update(sql);
                }
            }
            //计算无明细项目的科目合计
            sql = "insert into fin_zflz_tmp(TID,NID,AccountID,DetailID,FLevel,Year,Period,Kind,Explanation,Debit,Credit,DCDesc,EndAmt,EndAmt2)" + Environment.NewLine +
		        "select @TID,@NID,AccountID,0,0,Year,Period,Kind,Explanation,sum(cast(Debit as real)),sum(cast(Credit as real)),'',0,sum(EndAmt2)" + Environment.NewLine +
		        "from fin_zflz_tmp where NID=@NID and DetailID>0 " + Environment.NewLine +
                "and AccountID || '|0' not in(select AccountID || '|' || DetailID from fin_zflz_tmp where NID=@NID)" + Environment.NewLine +
                "group by AccountID,Year,Period,Kind,Explanation";
            // This adds a DetailID 0 summary row for each account that has only detail-item rows.
            // The key AccountID || '|0' is checked against every AccountID || '|' || DetailID of
            // the run, so account 5 with rows 5|3 and 5|7 but no 5|0 gets one 5|0 row per year,
            // period, kind and explanation, holding their sums. The FLevel of 0 is replaced from
            // bas_account further down.
            yPub.Pub.Lite.Update(sql, ps.ToArray());
            // Unless checkHSXMMX is present with a value other than "0", detail-item rows are
            // deleted, leaving the DetailID 0 rows.
            if (!p.ContainsKey("checkHSXMMX") || p["checkHSXMMX"] == "0")
            {
                sql = "delete from fin_zflz_tmp where nid=@NID and DetailID>0";
                yPub.Pub.Lite.Update(sql, ps.ToArray());
            }
            // With checkBxs "1", rows whose debit, credit and signed balance are all zero are
            // removed.
            if (p.ContainsKey("checkBxs") && p["checkBxs"] == "1")
            {
                sql = "delete from fin_zflz_tmp where nid=@NID and Debit=0 and Credit=0 and EndAmt2=0";
                yPub.Pub.Lite.Update(sql, ps.ToArray());
            }
            // EndAmt keeps the size of EndAmt2 and DCDesc its sign: 120 gives 120 with '借', -120
            // gives 120 with '贷', and 0 gives '平'.
            sql = "update fin_zflz_tmp set EndAmt = abs(EndAmt2), DCDesc =case when EndAmt2> 0 then '借' when EndAmt2<0 then '贷' else '平' end" + Environment.NewLine +
            "where NID =@NID";
            yPub.Pub.Lite.Update(sql, ps.ToArray());
            // FLevel, AccountCode and AccountName are copied from bas_account. This also gives the
            // summary rows inserted with FLevel 0 their real level.
            sql = "update fin_zflz_tmp " + Environment.NewLine +
		            "set FLevel=(select FLevel from bas_account where fin_zflz_tmp.AccountID=bas_account.ID)" + Environment.NewLine +
                "	,AccountCode=(select Code from bas_account where fin_zflz_tmp.AccountID=bas_account.ID)" + Environment.NewLine +
                "	,AccountName=(select FullName from bas_account where fin_zflz_tmp.AccountID=bas_account.ID)" + Environment.NewLine +
		        "where  NID=@NID";
            yPub.Pub.Lite.Update(sql, ps.ToArray());
            // With checkHSXMMX "1", the detail rows kept above get the item's code and description
            // appended after an underscore.
            if (p.ContainsKey("checkHSXMMX") && p["checkHSXMMX"] == "1")
            {
                sql = "update  fin_zflz_tmp" + Environment.NewLine +
		            "set AccountCode=AccountCode || '_' || (select Code from bas_itemdetail where fin_zflz_tmp.DetailID=bas_itemdetail.ID)" + Environment.NewLine +
                "    ,AccountName=AccountName || '_' || (select ifnull(Description,'') from bas_itemdetail where fin_zflz_tmp.DetailID=bas_itemdetail.ID)" + Environment.NewLine +
                "where NID=@NID and DetailID<>0";
                yPub.Pub.Lite.Update(sql, ps.ToArray());
            }
            // Only rows whose level lies from Kmjb through Kmjb2 remain. This step comes last so
            // the roll-up could still use the deeper levels.
            sql = "delete from fin_zflz_tmp where nid =@NID and(FLevel <@Kmjb or FLevel >@Kmjb2)";
            ps.Add(new SQLiteParameter("Kmjb", p["Kmjb"]));
            ps.Add(new SQLiteParameter("@Kmjb2", p["Kmjb2"]));
            yPub.Pub.Lite.Update(sql, ps.ToArray());

            return true;
        }

        /// <summary>
        /// Fills fin_mxflz_tmp for run nid with a detailed ledger over every account whose code
        /// starts with p["AccountCode"]. It writes one opening row (Kind 0), one row per voucher
        /// line (Kind 1) in the range, a running balance, and per-period total (Kind 1001) and
        /// year-to-date (Kind 2001) rows. Tenant 1 is fixed in the queries.
        /// </summary>
        public static bool GenerateMxflz(string nid, Dictionary<string, string> p)
        {
            nid = SqlText(nid);
            SQLiteConnection conn = yPub.Pub.Lite.NewConnection();
            // Every statement below goes through the *T methods with this connection and
            // transaction, so later reads see rows inserted earlier in the same transaction.
            SQLiteTransaction trans = conn.BeginTransaction();
            int year = Convert.ToInt32(p["Year"]);
            int period = Convert.ToInt32(p["Period"]);
            int year2 = Convert.ToInt32(p["Year2"]);
            int period2 = Convert.ToInt32(p["Period2"]);
            int CurrencyID = Convert.ToInt32(p["CurrencyID"]);
            string AccountCode = SqlText(p["AccountCode"]);
            DataTable dt;
            string sql;
            //添加期初余额
            sql = "select StartDate from sys_perioddate where tid=1 and Year=" + year.ToString() + " and Period=" + period.ToString();
            string BeginDate = yPub.Pub.Lite.GetStrT(sql, conn, trans);
            BeginDate = Convert.ToDateTime(BeginDate).ToString("yyyy-MM-dd");
            // LIKE with AccountCode followed by % sums the account itself and every account whose
            // code starts with it; ifnull turns an empty result into 0.
            sql = "select ifnull(sum(cast(t1.BeginBalance as real)),0) from fin_balance t1 left join bas_account t2 on t1.AccountID=t2.ID and t1.tid=t2.tid" + Environment.NewLine +
		    "where t1.tid=1 and t1.CurrencyID=" + CurrencyID.ToString() + " and t2.Code like '" + AccountCode + "%' and t1.Year=" + year.ToString() + " and t1.Period=" + period.ToString();
            Decimal BeginBalance = yPub.Pub.Lite.GetDecimalT(sql, conn, trans);
            // The Kind 0 row carries the opening balance in EndAmt2 with zero debit and credit.
            // Its VoucherID and VoucherEID of 0 keep it apart from voucher lines in the keyed
            // updates below.
            sql = "insert into fin_mxflz_tmp(TID,NID,Year,Period,Kind,FIndex,VoucherID,VoucherEID,CreateDate,Explanation,Debit,Credit,EndAmt2) " + Environment.NewLine +
		    "values(1,'" + nid + "','" + year.ToString() + "','" + period.ToString() + "',0,0,0,0,'" + BeginDate + "','期初余额',0,0," + BeginBalance.ToString() + ")";
           yPub.Pub.Lite.UpdateT(sql, conn, trans);
            // Each voucher line of a matching account becomes a Kind 1 row, with VoucherEID set to
            // the line's FIndex. PzZh is the voucher type name, '-' and the voucher code, and DfKm
            // is the code and name of the line's AccountID2 account. DC 1 puts Amount in Debit and
            // DC -1 in Credit.
            sql = "insert into fin_mxflz_tmp(TID,NID,Year,Period,Kind,FIndex,VoucherID,VoucherEID,CreateDate,PzZh,Explanation,DfKm,Debit,Credit)" + Environment.NewLine +
		     "select 1,'" + nid + "',t1.Year,t1.Period,1,1,t1.ID,t2.FIndex,t1.CreateDate" + Environment.NewLine +
		    ",t3.Name || '-' || t1.Code,t2.Explanation" + Environment.NewLine +
		    ",t5.Code || ' ' || t5.Name,case when t2.DC=1 then t2.Amount else 0 end,case when t2.DC=-1 then t2.Amount else 0 end" + Environment.NewLine +
		     "from fin_voucher t1 left join fin_vouchermx t2 on t1.ID=t2.PID and t1.tid=t2.tid" + Environment.NewLine +
		     "left join bas_voucher_type t3 on t1.VoucherTypeID=t3.ID and t1.tid=t3.tid" + Environment.NewLine +
		     "left join bas_account t4 on t2.AccountID=t4.ID and t1.tid=t4.tid" + Environment.NewLine +
		     "left join bas_account t5 on t2.AccountID2=t5.ID and t1.tid=t5.tid" + Environment.NewLine +
		     "where t1.tid=1 and t4.Code like '" + AccountCode + "%' and t1.Year*100+t1.Period>=" + year.ToString() + "*100+" + period.ToString() + " and t1.Year*100+t1.Period<=" + year2.ToString() + "*100+" + period2.ToString();
            // Unless checkWgz is present with a value other than "0", only posted vouchers are
            // included.
            if (!p.ContainsKey("checkWgz") || p["checkWgz"] == "0")
            {
                sql += "  and t1.Posted=1";
            }
            yPub.Pub.Lite.UpdateT(sql, conn, trans);
            // Sorting by CreateDate then Kind places the opening row before vouchers of the same
            // date.
            sql = "select * from fin_mxflz_tmp where NID='" + nid + "' order by CreateDate,Kind,VoucherID,VoucherEID";

            dt = yPub.Pub.Lite.GetDataTableT(sql, conn, trans);
            Decimal EndAmt2=0;
            // Each row gets a sequence number FIndex and the balance after it. Kind 0 resets the
            // balance and Kind 1 adds debit minus credit, so an opening 1000 followed by a debit
            // of 200 and a credit of 50 gives 1000, 1200 and 1150.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                if (dr["Kind"].ToString() == "0")
                {
                    EndAmt2 = Convert.ToDecimal(dr["EndAmt2"]);
                }
                else if (dr["Kind"].ToString() == "1")
                {
                    EndAmt2 += Convert.ToDecimal(dr["Debit"]) - Convert.ToDecimal(dr["Credit"]);
                }
                // The update finds the row by Kind, VoucherID and VoucherEID within the run.
                sql = "update fin_mxflz_tmp set FIndex =" + (i + 1).ToString() + ", EndAmt2 =" + EndAmt2.ToString() + " where NID ='" + nid + "' and Kind =" + dr["Kind"] + " and VoucherID = " + dr["VoucherID"] + " and VoucherEID =" + dr["VoucherEID"];
                yPub.Pub.Lite.UpdateT(sql, conn, trans);
            }

            // YtdDebit minus Debit of the start period gives the year-to-date debit before that
            // period. For example, a YtdDebit of 500 with a period Debit of 120 gives 380. This
            // sums AccountCode and all accounts whose code starts with it.
            sql = "select ifnull(sum(cast(t1.YtdDebit as real)-cast(t1.Debit as real)),0) from fin_balance t1 left join bas_account t2 on t1.AccountID=t2.ID and t1.tid=t2.tid " + Environment.NewLine +
		    "where t1.tid=1 and t1.CurrencyID=" + CurrencyID.ToString() + " and t2.Code like '" + AccountCode + "%' and t1.Year=" + year.ToString() + " and t1.Period=" + period.ToString();
            Decimal YtdDebit = yPub.Pub.Lite.GetDecimalT(sql, conn, trans);
            sql = "select ifnull(sum(cast(t1.YtdCredit as real)-cast(t1.Credit as real)),0) from fin_balance t1 left join bas_account t2 on t1.AccountID=t2.ID and t1.tid=t2.tid " + Environment.NewLine +
		    "where t1.tid=1 and t1.CurrencyID=" + CurrencyID.ToString() + " and t2.Code like '" + AccountCode + "%' and t1.Year=" + year.ToString() + " and t1.Period=" + period.ToString();
            Decimal YtdCredit = yPub.Pub.Lite.GetDecimalT(sql, conn, trans);
            // year1 and period1 walk the range, while year and period keep the start, which the
            // year-to-date insert compares against.
            int year1 = year, period1 = period;
            while (year1 < year2 || (year1 == year2 && period1 <= period2))
            {
                // The summary rows are dated with the period's EndDate from sys_perioddate.
                string BillDate = yPub.Pub.Lite.GetStrT("select EndDate from sys_perioddate where Year =" + year1.ToString() + " and Period =" + period1.ToString(), conn, trans);
                BillDate = Convert.ToDateTime(BillDate).ToString("yyyy-MM-dd");

                // The Kind 1001 row sums the period's Kind 1 debits and credits. It takes EndAmt2
                // from the latest row of that period with Kind below 1000, which leaves out
                // summary rows; "latest" means CreateDate, then VoucherID, then VoucherEID, all
                // descending. A period with no opening or voucher row gets no total row, because
                // that subquery is then empty and the join yields nothing.
                sql = "insert into fin_mxflz_tmp(TID, NID,Year,Period,Kind,FIndex,VoucherID,VoucherEID,CreateDate,Explanation,Debit,Credit,EndAmt2)" + Environment.NewLine +
			    "select 1,'" + nid + "'," + year1.ToString() + "," + period1.ToString() + ",1001,1,0,0,'" + BillDate + "','本期合计',Debit,Credit,t2.EndAmt2 from " + Environment.NewLine +
			    "(select sum(cast(Debit as real)) Debit,sum(cast(Credit as real)) Credit from fin_mxflz_tmp where Kind=1 and NID='" + nid + "' and Year=" + year1.ToString() + " and Period=" + period1.ToString() + ") t1" + Environment.NewLine +
 			    "	,(select EndAmt2 from fin_mxflz_tmp where NID='" + nid + "' and Year=" + year1.ToString() + " and Period=" + period1.ToString() + " and Kind<1000 " + Environment.NewLine +
			    "order by CreateDate desc,VoucherID desc,VoucherEID desc limit 1) t2";
                yPub.Pub.Lite.UpdateT(sql, conn, trans);
                // The year-to-date total sums every Kind 1 row of this year up to this period and,
                // in the start year, adds the amount from before the start period.
                sql = "insert into fin_mxflz_tmp(TID, NID,Year,Period,Kind,FIndex,VoucherID,VoucherEID,CreateDate,Explanation,Debit,Credit,EndAmt2)" + Environment.NewLine +
			     "select 1,'" + nid + "'," + year1.ToString() + "," + period1.ToString() + ",2001,1,0,0,'" + BillDate + "','本年累计',Debit,Credit,t2.EndAmt2 from " + Environment.NewLine +
			     "(select sum(Debit)+" + (year1 == year ? YtdDebit : 0m).ToString() + " Debit,sum(Credit)+" + (year1 == year ? YtdCredit : 0m).ToString() + " Credit from fin_mxflz_tmp where Kind=1 and NID='" + nid + "'" + Environment.NewLine +
			     "and Year=" + year1.ToString() + " and Year*100+Period<=" + year1.ToString() + "*100+" + period1.ToString() + ") t1" + Environment.NewLine +
			     ",(select EndAmt2 from fin_mxflz_tmp where NID='" + nid + "' and Year=" + year1.ToString() + " and Period=" + period1.ToString() + " and Kind<1000 " + Environment.NewLine +
			     "order by CreateDate desc,VoucherID desc,VoucherEID desc limit 1) t2";
                yPub.Pub.Lite.UpdateT(sql, conn, trans);
                // Period 13 rolls over to period 1 of the next year.
                period1++;
                if (period1 == 13)
                {
                    year1++;
                    period1 = 1;
                }
            }
            // Direction and absolute amount are set after the summary inserts so that they cover
            // those rows too.
            sql = "update fin_mxflz_tmp set EndAmt=abs(EndAmt2),DCDesc=case when EndAmt2>0 then '借' when EndAmt2<0 then '贷' else '平' end" + Environment.NewLine +
		    "where NID='" + nid + "'";
            yPub.Pub.Lite.UpdateT(sql, conn, trans);
            //计算没有摘要的内容
            sql = "select * from fin_mxflz_tmp where NID='" + nid + "' and VoucherID>0 and VoucherEID>0 and Explanation=''";
            dt = yPub.Pub.Lite.GetDataTableT(sql, conn, trans);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                // Candidates are the voucher's lines with FIndex up to this line's and a non-empty
                // explanation, highest FIndex first. A line without text therefore gets the
                // nearest text at or above it.
                sql = "select Explanation from fin_vouchermx where PID=" + dr["VoucherID"] + " and FIndex<=" + dr["VoucherEID"] + " and Explanation!='' order by FIndex desc";
                string Explanation = yPub.Pub.Lite.GetStrT(sql, conn, trans);
                sql = "update fin_mxflz_tmp set Explanation ='" + SqlText(Explanation) + "' where NID ='" + nid + "' and VoucherID = " + dr["VoucherID"] + " and VoucherEID =" + dr["VoucherEID"];
                yPub.Pub.Lite.UpdateT(sql, conn, trans);
            }
            // This is the only commit, and the connection is closed right after it.
            trans.Commit();
            conn.Close();
            return true;
        }

        public static DataTable GetMxflz(string nid)
        {
            // The rows come back ordered by year, period, kind and voucher keys, so each period's
            // lines precede its 1001 and 2001 summary rows. They are then deleted, so a second
            // call for the same nid returns an empty table.
            nid = SqlText(nid);
            string sql = "select * from fin_mxflz_tmp where NID ='" + nid + "' order by Year,Period,Kind,VoucherID,VoucherEID";
            DataTable dt = yPub.Pub.Lite.GetDataTable(sql);
            sql = "delete from fin_mxflz_tmp where NID ='" + nid + "'";
            yPub.Pub.Lite.Update(sql);
            return dt;
        }

        /// <summary>
        /// 核算项目总账
        /// </summary>
        /// <param name="nid"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool GenerateHsxmzz(string nid, Dictionary<string, string> p)
        {
            // Builds fin_hsxmzz_tmp for run nid from fin_balance, for detail item p["Hsxm"] and
            // account codes from Kemu through Kemu2 plus "z". Raw TypeID 0 rows are written per
            // period, merged into TypeID 1 rows per period and account, optionally totalled as
            // TypeID 2, and then deleted.
            nid = SqlText(nid);
            int Period1_Sub1 = Convert.ToInt32(p["Year"]);
            int Period1_Sub2 = Convert.ToInt32(p["Period"]);
            int Period2_Sub1 = Convert.ToInt32(p["Year2"]);
            int Period2_Sub2 = Convert.ToInt32(p["Period2"]);
            int CurrencyID = Convert.ToInt32(p["CurrencyID"]);
            int DetailID = Convert.ToInt32(p["Hsxm"]);
            string AccountCode1 = SqlText(p["Kemu"]);
            string AccountCode2 = SqlText(p["Kemu2"]);
            string sql = "";
            int Period_Sub1 = Period1_Sub1;
            int Period_Sub2 = Period1_Sub2;
            while (Period_Sub1 < Period2_Sub1 || (Period_Sub1 == Period2_Sub1 && Period_Sub2 <= Period2_Sub2))
            {
                // The period label is the year, a dot and a two-digit period, so period 3 gives a
                // label ending ".03". The label goes into the SQL without quotes.
                string Period = Period_Sub1.ToString() + "." + Period_Sub2.ToString().PadLeft(2, '0');
                // One TypeID 0 row per account holds the summed opening, period and year-to-date
                // amounts of the chosen item, stored as text through the varchar casts.
                sql = "insert into fin_hsxmzz_tmp(NID,TypeID,Period,AccountID,BeginAmt2,Debit,Credit,YtdDebit,YtdCredit)" + Environment.NewLine +
				    "select '" + nid + "',0," + Period + ",AccountID,cast(ifnull(sum(cast(BeginBalance as real)),0) as varchar) as FAmt" + Environment.NewLine +
				    ",cast(ifnull(sum(cast(Debit as real)),0) as varchar),cast(ifnull(sum(cast(Credit as real)),0) as varchar)" + Environment.NewLine +
                    ",cast(ifnull(sum(cast(YtdDebit as real)),0) as varchar),cast(ifnull(sum(cast(YtdCredit as real)),0) as varchar)" + Environment.NewLine +
				    "from fin_balance t1 left join bas_account t2 on t1.AccountID=t2.ID and t1.tid=t2.tid" + Environment.NewLine +
				    "where t1.tid=1 and t1.Year=" + Period_Sub1.ToString() + " and t1.Period=" + Period_Sub2.ToString() + " and t1.CurrencyID=" + CurrencyID.ToString() + Environment.NewLine +
				    "and t1.DetailID = " + DetailID.ToString() + Environment.NewLine +
				    "and t2.Code>='" + AccountCode1 + "' and t2.Code<='" + AccountCode2 + "z'" + Environment.NewLine +
				    "group by AccountID";

                yPub.Pub.Lite.Update(sql);
                //根据未过账的流水账统计本期发生
                if (p.ContainsKey("checkWgz") && p["checkWgz"] == "1")
                {
                    // With checkWgz "1", the period's unposted voucher lines add a second TypeID 0
                    // row per account. The period's unposted sums fill both the period and the
                    // year-to-date columns, and BeginAmt2 is left unset here.
                    sql = "insert into fin_hsxmzz_tmp(NID,TypeID,Period,AccountID,Debit,Credit,YtdDebit,YtdCredit)" + Environment.NewLine +
					    "select '" + nid + "',0," + Period + ",t2.AccountID" + Environment.NewLine +
					    ",cast(sum(case when t2.DC=1 then cast(AmountFor as real) else 0 end) as varchar)" + Environment.NewLine +
					    ",cast(sum(case when t2.DC=-1 then cast(AmountFor as real) else 0 end) as varchar)" + Environment.NewLine +
					    ",cast(sum(case when t2.DC=1 then cast(AmountFor as real) else 0 end) as varchar)" + Environment.NewLine +
					    ",cast(sum(case when t2.DC=-1 then cast(AmountFor as real) else 0 end) as varchar)" + Environment.NewLine +
					    "from fin_voucher t1 left join fin_vouchermx t2 on t1.ID=t2.PID and t1.tid=t2.tid" + Environment.NewLine +
					    "left join bas_account t3 on t2.AccountID=t3.ID and t1.tid=t3.tid" + Environment.NewLine +
					    "where t1.tid=1 and t1.Year=" + Period_Sub1.ToString() + " and t1.Period=" + Period_Sub2.ToString() + " and t1.Posted=0 and t2.CurrencyID=" + CurrencyID.ToString() + Environment.NewLine +
					    "and t2.DetailID = " + DetailID.ToString() + Environment.NewLine +
					    "and t3.Code>='" + AccountCode1 + "' and t3.Code<='" + AccountCode2 + "z'" + Environment.NewLine +
					    "group by t2.AccountID";
                    yPub.Pub.Lite.Update(sql);
                }

                Period_Sub2++;
                if (Period_Sub2 == 13)
                {
                    Period_Sub2 = 1;
                    Period_Sub1++;
                }
            }
            //统计分会计期间的合计值
            sql = "insert into fin_hsxmzz_tmp(NID,TypeID,Period,AccountID,BeginAmt2,Debit,Credit,YtdDebit,YtdCredit)" + Environment.NewLine +
				"select NID,1,Period,AccountID,sum(BeginAmt2),sum(Debit),sum(Credit),sum(YtdDebit),sum(YtdCredit)" + Environment.NewLine +
					"from fin_hsxmzz_tmp where NID='" + nid + "' and TypeID=0" + Environment.NewLine +
					"group by Period,AccountID";
            // Summing TypeID 0 rows per period and account merges the balance row and the unposted
            // row into one TypeID 1 row. For example, a period debit of 300 plus 40 unposted gives
            // 340.
            yPub.Pub.Lite.Update(sql);

            //统计总计
            if (p.ContainsKey("checkHj") && p["checkHj"] == "1")
            {
                // With checkHj set to "1", a grand total row labelled '合计' with AccountID 0 is
                // added across all periods and accounts.
                // Opening balances come from the first period and year-to-date totals from the last.
                string PeriodFirst = Period1_Sub1.ToString() + "." + Period1_Sub2.ToString().PadLeft(2, '0');
                string PeriodLast = Period2_Sub1.ToString() + "." + Period2_Sub2.ToString().PadLeft(2, '0');
                sql = "insert into fin_hsxmzz_tmp(NID,TypeID,Period,AccountID,BeginAmt2,Debit,Credit,YtdDebit,YtdCredit)" + Environment.NewLine +
				    "select NID,2,'合计',0,sum(case when Period=" + PeriodFirst + " then BeginAmt2 else 0 end),sum(Debit),sum(Credit)" +
				    ",sum(case when Period=" + PeriodLast + " then YtdDebit else 0 end),sum(case when Period=" + PeriodLast + " then YtdCredit else 0 end)" + Environment.NewLine +
				    "from fin_hsxmzz_tmp where NID='" + nid + "' and TypeID=0";
                yPub.Pub.Lite.Update(sql);
            }
            // The raw rows are removed only after both summary inserts have read them.
            sql = "delete from fin_hsxmzz_tmp where NID='" + nid + "' and TypeID=0";
            yPub.Pub.Lite.Update(sql);
            //更新科目代码和科目名称
            sql = "update fin_hsxmzz_tmp" + Environment.NewLine +
				"set Code=(select Code from bas_account where fin_hsxmzz_tmp.AccountID=bas_account.ID)" + Environment.NewLine +
                "    ,Name=(select FullName from bas_account where fin_hsxmzz_tmp.AccountID=bas_account.ID)" + Environment.NewLine +
                "where NID='" + nid + "'";
            // Code and Name are looked up in bas_account by AccountID.
            yPub.Pub.Lite.Update(sql);
            //更新余额
            sql = "update fin_hsxmzz_tmp set EndAmt2=BeginAmt2+Debit-Credit where NID='" + nid + "'";
            // EndAmt2 is opening plus debit minus credit. For example, 500 + 200 - 800 gives -100,
            // which the next step shows as 100 with direction '贷'.
            yPub.Pub.Lite.Update(sql);
            //更新余额方向
            sql = "update fin_hsxmzz_tmp set BeginDC=(case when BeginAmt2>0 then '借' when BeginAmt2<0 then '贷' else '平' end)," + Environment.NewLine +
				"BeginAmt=abs(BeginAmt2) where NID='" + nid + "'";
            // Opening and closing amounts each get an absolute value and a direction label, '借'
            // for positive, '贷' for negative and '平' for zero.
            yPub.Pub.Lite.Update(sql);
            sql = "update fin_hsxmzz_tmp set EndDC=(case when EndAmt2>0 then '借' when EndAmt2<0 then '贷' else '平' end)," + Environment.NewLine +
				"EndAmt=abs(EndAmt2) where NID='" + nid + "'";
            yPub.Pub.Lite.Update(sql);
            return true;
        }

        /// <summary>
        /// 核算项目总账
        /// </summary>
        /// <param name="nid"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        public static DataTable GetHsxmzz(string nid, Dictionary<string, string> p)
        {
            // The ORDER BY text comes from p["Orderby"] after Regex.Replace strips every character
            // that is not a word character, comma or space. A missing key throws
            // KeyNotFoundException, and a null value becomes an empty string. The rows are deleted
            // after reading, so the result can be fetched once.
            nid = SqlText(nid);
            string sql = "select * from fin_hsxmzz_tmp where NID='" + nid + "'  order by " + Regex.Replace(p["Orderby"] ?? "", @"[^\w, ]", "");
            DataTable dt = yPub.Pub.Lite.GetDataTable(sql);
            sql = "delete from fin_hsxmzz_tmp where NID='" + nid + "'";
            yPub.Pub.Lite.Update(sql);
            return dt;
        }

        /// <summary>
        /// 核算项目明细账
        /// </summary>
        /// <param name="nid"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool GenerateHsxmmxz(string nid, Dictionary<string, string> p)
        {
            // Builds a detailed ledger in fin_hsxmmxz_tmp for one detail item and the account code
            // range. It writes an opening row (TypeID 0) per account and voucher-line rows (TypeID
            // 1) per period, optionally adds period and year-to-date totals (TypeID 10 and 100),
            // then sets a running balance, codes, names, directions and missing explanations.
            nid = SqlText(nid);
            DataTable dt;
            int Period1_Sub1 = Convert.ToInt32(p["Year"]);
            int Period1_Sub2 = Convert.ToInt32(p["Period"]);
            int Period2_Sub1 = Convert.ToInt32(p["Year2"]);
            int Period2_Sub2 = Convert.ToInt32(p["Period2"]);
            int CurrencyID = Convert.ToInt32(p["CurrencyID"]);
            int HsxmID = Convert.ToInt32(p["Hsxm"]);
            string AccountCode1 = SqlText(p["Kemu"]);
            string AccountCode2 = SqlText(p["Kemu2"]);
            string sql;
            // The start label is built from the raw strings, padding period "3" to "03"; inside
            // the loop it is rebuilt from the counters in the same form.
            string Period = SqlText(p["Year"] + "." + p["Period"].PadLeft(2, '0'));
            //生成期初余额行
            sql = "insert into fin_hsxmmxz_tmp(NID,TypeID,Period,Explanation,AccountID,EndAmt2)" + Environment.NewLine +
			"select '" + nid + "',0,'" + Period + "','期初余额',AccountID" + Environment.NewLine +
			",ifnull(sum(cast(BeginBalance as real)),0)" + Environment.NewLine +
			"from fin_balance t1 left join bas_account t2 on t1.AccountID=t2.ID and t1.tid=t2.tid" + Environment.NewLine +
			"where t1.tid=1 and t1.Year=" + Period1_Sub1.ToString() + " and t1.Period=" + Period1_Sub2.ToString() + " and t1.CurrencyID=" + CurrencyID.ToString() + Environment.NewLine +
			"and t1.DetailID=" + HsxmID.ToString() + " and t2.Code>='" + AccountCode1 + "' and t2.Code<='" + AccountCode2 + "z' group by t1.AccountID";
            // The opening row's EndAmt2 is each account's summed BeginBalance for the item at the
            // start period.
            yPub.Pub.Lite.Update(sql);

            Decimal EndAmt2;
            //统计本期流水账
            int i = Period1_Sub1;
            int j = Period1_Sub2;
            while (i < Period2_Sub1 || (i == Period2_Sub1 && j <= Period2_Sub2))
            {
                Period = i.ToString() + "." + j.ToString().PadLeft(2, '0');
                // Voucher lines become TypeID 1 rows, with PzmxIndex taken from the line's FIndex
                // and VoucherEID from the line's ID. DC decides whether AmountFor goes to Debit or
                // Credit.
                sql = "insert into fin_hsxmmxz_tmp(NID,TypeID,Period,CreateDate,Pzzh,PzmxIndex,Explanation,AccountID,Debit,Credit,VoucherID,VoucherEID)" + Environment.NewLine +
			    "select '" + nid + "',1,'" + Period + "',t1.CreateDate" + Environment.NewLine +
			    ",t4.Name || ' - ' || t1.Code,t2.FIndex" + Environment.NewLine +
                ",t2.Explanation,t2.AccountID" + Environment.NewLine +
			    ",case when t2.DC=1 then AmountFor else 0 end" + Environment.NewLine +
			    ",case when t2.DC=-1 then AmountFor else 0 end,t1.ID,t2.ID" + Environment.NewLine +
			    "from fin_voucher t1 left join fin_vouchermx t2 on t1.ID=t2.PID and t1.tid=t2.tid" + Environment.NewLine +
			    "left join bas_account t3 on t2.AccountID=t3.ID and t1.tid=t3.tid" + Environment.NewLine +
			    "left join bas_voucher_type t4 on t1.VoucherTypeID=t4.ID and t1.tid=t4.tid" + Environment.NewLine +
			    "where t1.tid=1 and t1.Year=" + i.ToString() + " and t1.Period=" + j.ToString() + " and t2.CurrencyID=" + CurrencyID.ToString() + Environment.NewLine +
			    "and t2.DetailID=" + HsxmID.ToString() + " and t3.Code>='" + AccountCode1 + "' and t3.Code<='" + AccountCode2 + "z'";
                // Only posted vouchers are kept when checkWgz is present and "0"; when the key is
                // missing, unposted vouchers are included too.
                if (p.ContainsKey("checkWgz") && p["checkWgz"] == "0")
                {
                    sql += " and t1.Posted=1";
                }
                yPub.Pub.Lite.Update(sql);
                //统计本期合计
                if (p.ContainsKey("checkHj") && p["checkHj"] == "1")
                {
                    // The TypeID 10 total sums the TypeID 1 and 2 rows of the current period per
                    // account. Its EndAmt2 here is only a sum and is overwritten by the
                    // running-balance pass below.
                    sql = "insert into fin_hsxmmxz_tmp(NID,TypeID2,TypeID,Period,Explanation,AccountID,Name,Debit,Credit,EndAmt2,Pzzh)" + Environment.NewLine +
			        "select '" + nid + "',1,10,'" + Period + "'" + Environment.NewLine +
				    ",'本期合计',AccountID,'',ifnull(sum(cast(Debit as real)),0),ifnull(sum(cast(Credit as real)),0),ifnull(sum(cast(EndAmt2 as real)),0),''" + Environment.NewLine +
				    "from fin_hsxmmxz_tmp where NID='" + nid + "' and TypeID in(1,2) and Period='" + Period + "'" + Environment.NewLine +
				    "group by AccountID";
                    yPub.Pub.Lite.Update(sql);
                    // The TypeID 100 total covers this year's labels from i.01 up to the current
                    // label. Because periods have two digits, text comparison keeps the order:
                    // ".03" lies between ".01" and ".12" of the same year.
                    sql = "insert into fin_hsxmmxz_tmp(NID,TypeID2,TypeID,Period,Explanation,AccountID,Name,Debit,Credit,EndAmt2,Pzzh)" + Environment.NewLine +
				    "select '" + nid + "',1,100,'" + Period + "'" + Environment.NewLine +
					",'本年累计',AccountID,'',ifnull(sum(cast(Debit as real)),0),ifnull(sum(cast(Credit as real)),0),ifnull(sum(cast(EndAmt2 as real)),0),''" + Environment.NewLine +
					"from fin_hsxmmxz_tmp where NID='" + nid + "' and TypeID in(1,2) and Period>='" + i.ToString() + ".01' and Period<='" + Period + "'" + Environment.NewLine +
					"group by AccountID";
                    yPub.Pub.Lite.Update(sql);
                }
                // Period 13 rolls over to period 1 of the next year.
                j++;
                if (j == 13)
                {
                    j = 1;
                    i++;
                }
            }
            //得到本年累计
            sql = "select t1.AccountID,sum(cast(t1.YtdDebit as real)-cast(t1.Debit as real)) YtdDebit,sum(cast(t1.YtdCredit as real)-cast(t1.Credit as real)) YtdCredit" + Environment.NewLine +
			"from fin_balance t1 left join bas_account t2 on t1.AccountID=t2.ID and t1.tid=t2.tid" + Environment.NewLine +
			"where t1.tid=1 and t1.CurrencyID=" + CurrencyID.ToString() + " and t1.Year=" + Period1_Sub1.ToString() + " and t1.Period=" + Period1_Sub2.ToString() + Environment.NewLine +
			" and t1.DetailID=" + HsxmID.ToString() + Environment.NewLine +
			"and t2.Code>='" + AccountCode1 + "' and t2.Code<='" + AccountCode2 + "z' group by t1.AccountID";
            // This reads the start period per account, as the opening-row query does, to get the
            // amounts booked earlier in the start year.
            dt = yPub.Pub.Lite.GetDataTable(sql);
            foreach (DataRow dr in dt.Rows)
            {
                sql = "update fin_hsxmmxz_tmp" + Environment.NewLine +
			        "set Debit=Debit+" + dr["YtdDebit"] + ",Credit=Credit+" + dr["YtdCredit"] + Environment.NewLine +
                "where NID='" + nid + "' and TypeID=100 and Period<'" + (Period1_Sub1 + 1).ToString() + "' and AccountID=" + dr["AccountID"];
                // The earlier amount is added to the TypeID 100 rows whose label sorts below the
                // next year's number as text, which limits it to rows of the start year.
                yPub.Pub.Lite.Update(sql);
            }
            //计算余额
            sql = "select * from  fin_hsxmmxz_tmp where NID='" + nid + "' order by AccountID,Period,TypeID2,TypeID,CreateDate,PzZh,PzmxIndex";
            // Rows are taken per account and period label, then by TypeID2, TypeID, date, voucher
            // number and line index; the running balance follows this order.
            dt = yPub.Pub.Lite.GetDataTable(sql);
            EndAmt2 = 0;
            // TypeID 0 resets the balance, TypeID 1 and 2 add debit minus credit, and any other
            // TypeID, such as the totals, keeps the current value. A total therefore shows the
            // balance reached by the rows before it. FIndex numbers the rows across all accounts.
            for (i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                if (dr["TypeID"].ToString() == "0")
                {
                    EndAmt2 = Convert.ToDecimal(dr["EndAmt2"]);
                }
                else if (dr["TypeID"].ToString() == "1")
                {
                    EndAmt2 = EndAmt2 + Convert.ToDecimal(dr["Debit"]) - Convert.ToDecimal(dr["Credit"]);
                }
                else if (dr["TypeID"].ToString() == "2")
                {
                    EndAmt2 = EndAmt2 + Convert.ToDecimal(dr["Debit"]) - Convert.ToDecimal(dr["Credit"]);
                }
                // The update finds the row by period label, TypeID2, account, TypeID, voucher
                // number text and line index.
                sql = "update fin_hsxmmxz_tmp set EndAmt2 =" + EndAmt2.ToString() + ", FIndex =" + (i + 1).ToString() + Environment.NewLine +
				" where NID ='" + nid + "' and Period ='" + SqlText(dr["Period"]) + "' and TypeID2 =" + dr["TypeID2"] + " and AccountID =" + dr["AccountID"] + " and TypeID =" + dr["TypeID"] +
                " and PzZh ='" + SqlText(dr["PzZh"]) + "' and PzmxIndex =" + dr["PzmxIndex"];
                yPub.Pub.Lite.Update(sql);
            }
            //更新科目代码和科目名称
            sql = "update fin_hsxmmxz_tmp " + Environment.NewLine +
				"set Code=(select Code from bas_account where fin_hsxmmxz_tmp.AccountID=bas_account.ID)" + Environment.NewLine +
                "    ,Name=(select FullName from bas_account where fin_hsxmmxz_tmp.AccountID=bas_account.ID)" + Environment.NewLine +
                "where NID='" + nid + "'";
            // Code and Name are looked up in bas_account by AccountID.
            yPub.Pub.Lite.Update(sql);
            //更新余额方向
            sql = "update fin_hsxmmxz_tmp set EndDC=(case when EndAmt2>0 then '借' when EndAmt2<0 then '贷' else '平' end)," + Environment.NewLine +
				"EndAmt=abs(EndAmt2) where NID='" + nid + "'";
            // EndAmt keeps the size of EndAmt2, and EndDC its sign as '借', '贷' or '平'.
            yPub.Pub.Lite.Update(sql);
            //更新无摘要的内容
            sql = "select * from fin_hsxmmxz_tmp where NID='" + nid + "' and VoucherID>0 and VoucherEID>0 and Explanation=''";
            dt = yPub.Pub.Lite.GetDataTable(sql);
            for (i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                // Candidates are the voucher's lines with ID up to this line's ID and a non-empty
                // explanation, highest FIndex first.
                sql = "select Explanation from fin_vouchermx where PID=" + dr["VoucherID"] + " and ID<=" + dr["VoucherEID"] + " and Explanation!='' order by FIndex desc";
                string Explanation = yPub.Pub.Lite.GetStr(sql);
                sql = "update fin_hsxmmxz_tmp set Explanation ='" + SqlText(Explanation) + "' where NID ='" + nid + "' and VoucherID = " + dr["VoucherID"] + " and VoucherEID =" + dr["VoucherEID"];
                yPub.Pub.Lite.Update(sql);
            }
            return true;
        }

        /// <summary>
        /// 核算项目明细账
        /// </summary>
        /// <param name="nid"></param>
        /// <returns></returns>
        public static DataTable GetHsxmmxz(string nid)
        {
            nid = SqlText(nid);
            string sql;
            // The result is ordered by account code, period label, TypeID2, TypeID, date and
            // voucher number. The rows are deleted right after reading, so the result can be
            // fetched once.
            sql = "select * from fin_hsxmmxz_tmp where NID='" + nid + "' order by Code,Period,TypeID2,Code,TypeID,CreateDate,Pzzh";
            DataTable dt = yPub.Pub.Lite.GetDataTable(sql);
            sql = "delete from fin_hsxmmxz_tmp where NID='" + nid + "'";
            yPub.Pub.Lite.Update(sql);
            return dt;
        }

        /// <summary>
        /// Returns an empty string for null; otherwise returns the value's text with each single
        /// quote doubled (it's becomes it''s), the form a quoted SQL literal needs. Callers place
        /// the result between quotes.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }
    }
}
