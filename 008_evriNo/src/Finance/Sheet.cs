/*
 * Builds two account reports in the scratch table fin_balance_tmp: a balance table over a range of
 * periods (GenerateBalance) and a trial balance for one period (GenerateSSPHB). Each generator
 * reads ledger rows with tid = 1 from fin_balance and adds up opening, period and year-to-date
 * amounts per account, detail item and currency. It can then fold in unposted vouchers, roll leaf
 * figures up to parent accounts through bas_account, net each pair of sides into a debit or a
 * credit, fill in names and delete rows as the caller's options ask. All of this runs in one
 * transaction, which is rolled back and rethrown on any error. Rows are tagged and filtered by
 * NID, and the matching reader (GetBalance or GetSSPHB) must then be called with the same NID; it
 * returns the rows and deletes them, so a run can be read only once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using yPub;
using yUtil;
using peltaNor;

namespace evriNo.Finance {
    /// <summary>
    /// All methods are static, so a generate call passes data to its matching read only through the
    /// rows it leaves in fin_balance_tmp.
    /// </summary>
    public class Sheet {
        /// <summary>
        /// Fills fin_balance_tmp for p["Nid"] with a balance table for StartPeriod through
        /// EndPeriod, both given as Year*100+Period (year 2024, period 3 is 202403). Every key read
        /// from p must exist, because the Dictionary indexer throws otherwise; those reads happen
        /// inside the try, so a missing key rolls the transaction back. The method returns true on
        /// success and throws on failure, and never returns false.
        /// </summary>
        public static bool GenerateBalance(Dictionary<string, string> p) { //生成金额余额表
            // Every statement below runs on this connection and transaction through the ...T
            // helpers, so the whole build is committed or rolled back as one unit.
            SQLiteConnection conn = Pub.Lite.NewConnection();
            SQLiteTransaction trans = conn.BeginTransaction();
            try {
            DataTable dt;
            string strSql;
            // One parameter array is bound to every statement; StartPeriod and EndPeriod are
            // compared with Year * 100 + Period, computed for each ledger row.
            SQLiteParameter[] param = new SQLiteParameter[] {
                new SQLiteParameter("@Nid", DbType.String),
                new SQLiteParameter("@Tid", SqlDbType.BigInt),
                new SQLiteParameter("@StartPeriod", SqlDbType.BigInt),
                new SQLiteParameter("@EndPeriod", SqlDbType.BigInt),
                new SQLiteParameter("@CurrencyID", SqlDbType.BigInt),
                new SQLiteParameter("@Km", DbType.String),
                new SQLiteParameter("@Km2", DbType.String),
                new SQLiteParameter("@KmJb", SqlDbType.Int)
            };
            param[0].Value = p["Nid"];
            param[1].Value = p["Tid"];
            param[2].Value = p["StartPeriod"];
            param[3].Value = p["EndPeriod"];
            param[4].Value = p["CurrencyID"];
            param[5].Value = p["Km"];
            param[6].Value = p["Km2"];
            param[7].Value = p["KmJb"];
            // With CurrencyID equal to 99999999 no currency filter is applied to the seed rows;
            // any other value keeps only that currency.
            if (p["CurrencyID"] == "99999999") {
                // Seeds the key rows. GROUP BY gives one row per AccountID, DetailID and
                // CurrencyID even when a key appears in several periods, and the updates that
                // follow fill the amount columns.
                strSql = @"insert into fin_balance_tmp(NID, AccountID, DetailID, CurrencyID)        
                select @Nid,AccountID,DetailID,CurrencyID from fin_balance where tid =1 and Year * 100 + Period >=@StartPeriod and Year * 100 + Period <=@EndPeriod
                group by AccountID,DetailID,CurrencyID";
                Pub.Lite.UpdateT(strSql, param, conn, trans);
            } else {
                strSql = @"insert into fin_balance_tmp(NID, AccountID, DetailID, CurrencyID)
                select @Nid,AccountID,DetailID,CurrencyID from fin_balance where tid =1 and Year * 100 + Period >=@StartPeriod and Year * 100 + Period <=@EndPeriod
                and CurrencyID =@CurrencyID group by AccountID,DetailID,CurrencyID";
                Pub.Lite.UpdateT(strSql, param, conn, trans);
            }
            // Opening debit is the sum of the positive BeginBalance values in exactly StartPeriod,
            // taken by a correlated subquery per scratch row; ifnull gives 0 when the key has no
            // row in that period.
            strSql = @"update  fin_balance_tmp  set BeginDebit=(select ifnull(sum(case when BeginBalance>0 then cast(BeginBalance as real) else 0 end),0)
            from fin_balance a left join bas_account b 
		        on a.AccountID=b.ID and a.tid=b.tid where a.tid=1 and a.Year*100+a.Period=@StartPeriod
            and a.AccountID=fin_balance_tmp.AccountID and a.DetailID=fin_balance_tmp.DetailID and a.CurrencyID=fin_balance_tmp.CurrencyID)
            where NID=@Nid";
            Pub.Lite.UpdateT(strSql, param, conn, trans);
            // Opening credit is the same sum taken over the negative BeginBalance values with the
            // sign flipped, so a balance of -120 adds 120 here and nothing to BeginDebit.
            strSql = @"update  fin_balance_tmp  set BeginCredit=(select ifnull(sum(case when BeginBalance<0 then cast(-BeginBalance as real) else 0 end),0)
            from fin_balance a left join bas_account b 
		        on a.AccountID=b.ID and a.tid=b.tid where a.tid=1 and a.Year*100+a.Period=@StartPeriod
            and a.AccountID=fin_balance_tmp.AccountID and a.DetailID=fin_balance_tmp.DetailID and a.CurrencyID=fin_balance_tmp.CurrencyID)
            where NID=@Nid";
            Pub.Lite.UpdateT(strSql, param, conn, trans);
            // Period movement sums Debit and Credit over every period in the range; for example,
            // 202403 to 202405 adds the amounts of three periods.
            strSql = @"update fin_balance_tmp 
            set Debit=(select ifnull(sum(cast(Debit as real)),0) from fin_balance where tid=1 and Year*100+Period>=@StartPeriod and Year*100+Period<=@EndPeriod
		    and fin_balance_tmp.AccountID=fin_balance.AccountID and fin_balance_tmp.DetailID=fin_balance.DetailID and fin_balance_tmp.CurrencyID=fin_balance.CurrencyID)
		    ,Credit=(select ifnull(sum(cast(Credit as real)),0) from fin_balance where tid=1 and Year*100+Period>=@StartPeriod and Year*100+Period<=@EndPeriod 
            and fin_balance_tmp.AccountID=fin_balance.AccountID and fin_balance_tmp.DetailID=fin_balance.DetailID and fin_balance_tmp.CurrencyID=fin_balance.CurrencyID)
            where NID=@Nid";
            Pub.Lite.UpdateT(strSql, param, conn, trans);

            // Year-to-date starts from the YtdDebit and YtdCredit stored for StartPeriod, which
            // already include that period. The next statement adds to these values, so it must run
            // after this one.
            strSql = @"update  fin_balance_tmp 
            set YtdDebit=(select ifnull(sum(cast(YtdDebit as real)),0) from fin_balance where tid=1 and Year*100+Period=@StartPeriod
            and fin_balance.AccountID=fin_balance_tmp.AccountID and fin_balance.DetailID=fin_balance_tmp.DetailID and fin_balance.CurrencyID=fin_balance_tmp.CurrencyID)
            ,YtdCredit=(select ifnull(sum(cast(YtdCredit as real)),0) from fin_balance where tid=1 and Year*100+Period= @StartPeriod
            and fin_balance.AccountID=fin_balance_tmp.AccountID and fin_balance.DetailID=fin_balance_tmp.DetailID and fin_balance.CurrencyID=fin_balance_tmp.CurrencyID)
		    where NID=@Nid";
            Pub.Lite.UpdateT(strSql, param, conn, trans);
            // Adds the movement of the periods after StartPeriod up to EndPeriod. The start is
            // excluded so it is not counted twice: a Ytd debit of 500 at 202403 plus debits of 100
            // at 202404 and 50 at 202405 gives 650.
            strSql = @"update  fin_balance_tmp   
            set YtdDebit=YtdDebit+(select ifnull(sum(cast(Debit as real)),0) from fin_balance where tid=1 and Year*100+Period>@StartPeriod and Year*100+Period<=@EndPeriod
            and fin_balance.AccountID=fin_balance_tmp.AccountID and fin_balance.DetailID=fin_balance_tmp.DetailID and fin_balance.CurrencyID=fin_balance_tmp.CurrencyID)
            ,YtdCredit=YtdCredit+(select ifnull(sum(cast(Credit as real)),0) from fin_balance where tid=1 and Year*100+Period>@StartPeriod and Year*100+Period<=@EndPeriod
            and fin_balance.AccountID=fin_balance_tmp.AccountID and fin_balance.DetailID=fin_balance_tmp.DetailID and fin_balance.CurrencyID=fin_balance_tmp.CurrencyID)
		    where NID=@Nid";
            Pub.Lite.UpdateT(strSql, param, conn, trans);
            // With checkWGZ equal to "1", vouchers not yet posted (Posted = 0) in the range are
            // added on top of the ledger figures.
            if (p["checkWGZ"] == "1") {
                // Sums voucher lines per key into fin_vchmx_tmp from AmountFor: lines with DC = 1
                // count as debit and lines with DC = -1 as credit.
                strSql = @"insert into fin_vchmx_tmp(TID,NID,AccountID,DetailID,CurrencyID,Debit,Credit) 
			    select 1,@Nid,AccountID,DetailID,CurrencyID,sum(case when DC=1 then cast(AmountFor as real) else 0 end) Debit,sum(case when DC=-1 then cast(AmountFor as real) else 0 end) Credit FROM fin_vouchermx
			    where tid=1 and PID in(
			    select ID from fin_voucher where tid=1 and Posted=0 and Year*100+Period>=@StartPeriod and Year*100+Period<=@EndPeriod
			    ) group by AccountID,DetailID,CurrencyID";
                Pub.Lite.UpdateT(strSql, param, conn, trans);
                // Creates scratch rows for keys that appear only in unposted vouchers. Keys are
                // compared as the text AccountID|DetailID|CurrencyID, so existing keys are not
                // inserted again.
                strSql = @"insert into fin_balance_tmp(TID,NID,AccountID,DetailID,CurrencyID)
			        select 1,@Nid,AccountID,DetailID,CurrencyID from fin_vchmx_tmp
			        where NID=@Nid and AccountID || '|' || DetailID || '|' || CurrencyID not in(
			        select AccountID || '|' || DetailID || '|' || CurrencyID from fin_balance_tmp where NID=@Nid)";
                // This filter is appended after the closing parenthesis of the NOT IN subquery, so
                // it limits the voucher rows being inserted.
                if (p["CurrencyID"] != "99999999") {
                    strSql += " and CurrencyID=@CurrencyID";
                }
                Pub.Lite.UpdateT(strSql, param, conn, trans);
                strSql = @"select * from fin_vchmx_tmp where NID=@Nid";
                dt = Pub.Lite.GetDataTableT(strSql, param, conn, trans);
                // Each voucher total is added to both the period movement and the year-to-date
                // columns of its key; the amounts and key values are written into the SQL text
                // from the DataRow.
                foreach (DataRow dr in dt.Rows) {
                    strSql = @"update fin_balance_tmp  
			        set Debit=Debit+" + dr["Debit"] + ",Credit=Credit+" + dr["Credit"]
                          + @",YtdDebit=YtdDebit+" + dr["Debit"] + ",YtdCredit=YtdCredit+" + dr["Credit"] + @"
			        where NID=@Nid and AccountID=" + dr["AccountID"] + " and DetailID=" + dr["DetailID"] + " and CurrencyID==" + dr["CurrencyID"];
                    Pub.Lite.UpdateT(strSql, param, conn, trans);
                }
                // Clears this run's voucher totals so the staging table holds nothing for this NID
                // once the step is done.
                strSql = "delete from fin_vchmx_tmp where NID=@Nid";
                Pub.Lite.UpdateT(strSql, param, conn, trans);
            }

            // For an account and currency that have detail rows but no DetailID 0 row, inserts one
            // summary row with DetailID 0 holding the summed detail amounts. The NOT IN key ends
            // in '|0', so only a missing summary row triggers the insert.
            strSql = @"insert into fin_balance_tmp(TID,NID,AccountID,AccountCode,AccountName,DetailID,CurrencyID,CurrencyName,Flevel,BeginDebit,BeginCredit,Debit,Credit,YtdDebit,YtdCredit,EndCredit,EndDebit)
		    select 1,@Nid,AccountID,'','',0,CurrencyID,'',0,sum(cast(BeginDebit as real)),sum(cast(BeginCredit as real)),sum(cast(Debit as real)),sum(cast(Credit as real)),sum(cast(YtdDebit as real)),sum(cast(YtdCredit as real)),sum(cast(EndCredit as real)),sum(cast(EndDebit as real))
		    from fin_balance_tmp where NID=@Nid and DetailID>0 
		    and AccountID || '|' || CurrencyID || '|0' not in(select AccountID || '|' || CurrencyID || '|' || DetailID from fin_balance_tmp where NID=@Nid)
		    group by AccountID,CurrencyID";
            Pub.Lite.UpdateT(strSql, param, conn, trans);
            // Sums the detail rows of accounts whose bas_account entry has Detail = 1 and a
            // positive DetailID, one result per account and currency. DetailID is reported as 0 so
            // that the update below hits the summary row.
            strSql = @"select b.ID as AccountID,0 DetailID,a.CurrencyID,ifnull(sum(cast(a.BeginDebit as real)),0) as BeginDebit,ifnull(sum(cast(a.BeginCredit as real)),0) as BeginCredit,sum(cast(a.Debit as real)) as Debit,
		        sum(cast(a.Credit as real)) as Credit,sum(cast(a.YtdDebit as real)) as YtdDebit,sum(cast(a.YtdCredit as real)) YtdCredit 
				        from fin_balance_tmp a inner join (				
		        select ID from bas_account t1 where t1.Detail=1 and t1.DetailID>0) b
		        on a.AccountID=b.ID where a.NID=@Nid and a.DetailID>0 group by a.AccountID,a.CurrencyID";
            dt = Pub.Lite.GetDataTableT(strSql, param, conn, trans);
            // Overwrites the summary row's amounts rather than adding to them, so a summary row
            // read from fin_balance ends up equal to the sum of its detail rows.
            foreach (DataRow dr in dt.Rows) {
                strSql = @"update fin_balance_tmp 
		            set BeginDebit=" + dr["BeginDebit"] + ",BeginCredit=" + dr["BeginCredit"] + ",Debit=" + dr["Debit"] + ",Credit=" + dr["Credit"] + ",YtdDebit=" + dr["YtdDebit"] + ",YtdCredit=" + dr["YtdCredit"] + @"
				    where NID=@Nid and AccountID=" + dr["AccountID"] + @"  and DetailID=" + dr["DetailID"] + @" and CurrencyID=" + dr["CurrencyID"];
                Pub.Lite.UpdateT(strSql, param, conn, trans);
            }
            // Adds a row for every other account that shares the RootID of a level-2-or-deeper
            // Detail = 1 account, carrying the child's DetailID and CurrencyID, when that key is
            // not already present. A child with no such account gives a NULL key, which the
            // non-empty NOT IN list never accepts, so nothing is inserted for it.
            strSql = @"insert into fin_balance_tmp(TID,NID,AccountID,DetailID,CurrencyID)
		    select 1,@Nid,b.ID_P,a.DetailID,a.CurrencyID from fin_balance_tmp a left join (
		    select t1.ID,t1.Code,t2.ID ID_P,t2.Code Code_P from bas_account t1 left join bas_account t2 on t1.RootID=t2.RootID
		    where t1.FLevel>1 and t1.Detail=1 and t1.ID<>t2.ID 
		    )b on a.AccountID=b.ID
		    where NID=@Nid and b.ID_P || '|' || a.DetailID || '|' || a.CurrencyID  not in(
            select AccountID || '|' || DetailID || '|' || CurrencyID from fin_balance_tmp where NID=@Nid)";
            // The insert is grouped, so each parent key is inserted
            // only once even when several children map to it.
            if (p["CurrencyID"] != "99999999") {
                // This filter is placed after the NOT IN subquery, so it restricts the source rows
                // a; the GROUP BY appended next must come after it.
                strSql = strSql + " and a.CurrencyID=@CurrencyID";
            }
            strSql = strSql + " group by b.ID_P,a.DetailID,a.CurrencyID";
            Pub.Lite.UpdateT(strSql, param, conn, trans);
            // Removes the detail rows of accounts whose bas_account DetailID is 0, including
            // parent rows just created with a child's DetailID.
            strSql = "delete from fin_balance_tmp where NID=@Nid and DetailID<>0 and AccountID in(select ID from bas_account where tid=1 and DetailID=0)";
            Pub.Lite.UpdateT(strSql, param, conn, trans);
            // Rolls leaf figures up. Each row whose account is a Detail = 1 account above level 1
            // is matched to every account in its RootID whose Code is a prefix of its own, so a
            // leaf coded 10020101 counts toward both 1002 and 100201 directly. Rows of other
            // accounts find no parent and fall into the AccountID 0 group through ifnull.
            strSql = @"select ifnull(b.ID_P,0) as AccountID,a.DetailID,a.CurrencyID,ifnull(sum(cast(a.BeginDebit as real)),0) as BeginDebit,ifnull(sum(cast(a.BeginCredit as real)),0) as BeginCredit,sum(cast(a.Debit as real)) as Debit,sum(cast(a.Credit as real)) as Credit,sum(cast(a.YtdDebit as real)) as YtdDebit,sum(cast(a.YtdCredit as real)) YtdCredit 
		        from fin_balance_tmp a left join (
		        select t1.ID,t1.Code,t2.ID ID_P,t2.Code Code_P from bas_account t1 left join bas_account t2 on t1.RootID=t2.RootID
		        where t1.FLevel>1 and t1.Detail=1 and t1.ID<>t2.ID and t1.Code like t2.Code || '%'
		        )b on a.AccountID=b.ID where a.NID=@Nid group by b.ID_P,a.DetailID,a.CurrencyID";
            dt = Pub.Lite.GetDataTableT(strSql, param, conn, trans);
            // Replaces each ancestor row's amounts with the summed values. A group with no
            // matching scratch row, such as AccountID 0 or a detail key removed above, updates
            // nothing.
            foreach (DataRow dr in dt.Rows) {
                strSql = @"update fin_balance_tmp 
		            set BeginDebit=" + dr["BeginDebit"] + ",BeginCredit=" + dr["BeginCredit"] + ",Debit=" + dr["Debit"] + ",Credit=" + dr["Credit"] + ",YtdDebit=" + dr["YtdDebit"] + ",YtdCredit=" + dr["YtdCredit"] + @"
		            where  NID=@Nid and AccountID=" + dr["AccountID"] + @"  and DetailID=" + dr["DetailID"] + @" and CurrencyID=" + dr["CurrencyID"];
                Pub.Lite.UpdateT(strSql, param, conn, trans);
            }
            // Optional account-code range: Km is the lower bound and Km2 the upper, and each is
            // skipped when empty. Because this runs after the roll-up, a parent inside the range
            // keeps totals that include children outside it.
            if (p["Km"] != "" || p["Km2"] != "") {
                // This delete is limited to NID=@Nid, so rows of other runs are kept.
                strSql = @" delete from fin_balance_tmp where NID=@Nid and AccountID not in(select ID from bas_account where tid=1 ";
                if (p["Km"] != "") {
                    strSql += " and Code>= @Km";
                }
                if (p["Km2"] != "") {
                    strSql += " and Code<= @Km2";
                }
                strSql += ")";
                Pub.Lite.UpdateT(strSql, param, conn, trans);
            }
            // Nets the two opening sides into one figure: BeginDebit 300 and BeginCredit 500
            // become -200 and 0, and the next statement turns that into BeginCredit 200.
            strSql = @" update fin_balance_tmp set BeginDebit=BeginDebit-BeginCredit,BeginCredit=0 where NID=@Nid";
            Pub.Lite.UpdateT(strSql, param, conn, trans);
            strSql = @" update fin_balance_tmp set BeginCredit=-BeginDebit,BeginDebit=0 where NID=@Nid and BeginDebit<0";
            Pub.Lite.UpdateT(strSql, param, conn, trans);
            // The closing balance is the opening plus the period movement in signed form. With an
            // opening credit of 200, a debit of 50 and a credit of 10 it is 0 - 200 + 50 - 10 =
            // -160, which the next statement moves to EndCredit 160.
            strSql = @"update fin_balance_tmp set EndDebit=BeginDebit-BeginCredit+Debit-Credit where NID=@Nid";
            Pub.Lite.UpdateT(strSql, param, conn, trans);
            strSql = @"update fin_balance_tmp set EndCredit=-EndDebit,EndDebit=0 where NID=@Nid and EndDebit<0";
            Pub.Lite.UpdateT(strSql, param, conn, trans);
            // Level, code and name come from bas_account by AccountID; the level filter and the
            // detail suffix below both depend on them.
            strSql = @"update fin_balance_tmp 
		        set FLevel=(select FLevel from bas_account where ID=fin_balance_tmp.AccountID)
                ,AccountCode=(select Code from bas_account where ID=fin_balance_tmp.AccountID)
                ,AccountName=(select Name from bas_account where ID=fin_balance_tmp.AccountID)
		        where  NID=@Nid";
            Pub.Lite.UpdateT(strSql, param, conn, trans);
            strSql = @"update fin_balance_tmp
                set CurrencyName = (select Name from bas_currency where ID=fin_balance_tmp.CurrencyID)
                where NID =@Nid";
            Pub.Lite.UpdateT(strSql, param, conn, trans);
            // Overrides the looked-up currency name with a fixed label for rows with CurrencyID 0.
            strSql = "update fin_balance_tmp set CurrencyName = '综合本位币' where NID =@Nid and CurrencyID = 0";
            Pub.Lite.UpdateT(strSql, param, conn, trans);
            // Detail rows get the item detail's code and description appended after '_', so
            // account code 1122 with detail code C01 reads 1122_C01. This relies on AccountCode
            // having been filled above.
            strSql = @"update  fin_balance_tmp
		    set AccountCode=AccountCode || '_' || (select Code from bas_itemdetail where ID=fin_balance_tmp.DetailID)
            ,AccountName=AccountName || '_' || (select Description from bas_itemdetail where ID=fin_balance_tmp.DetailID)
		    where NID=@Nid and DetailID<>0";
            Pub.Lite.UpdateT(strSql, param, conn, trans);
            // Option filters: each flag set to "0" removes one class of rows. With checkMXKM "0"
            // the rows deeper than level KmJb go; with "1" the Detail = 0 accounts are removed
            // further down; any other value applies neither.
            if (p["checkMXKM"] == "0") {
                strSql = "delete from fin_balance_tmp where NID=@Nid and FLevel>@KmJb";
                Pub.Lite.UpdateT(strSql, param, conn, trans);
            }
            if (p["checkHSMX"] == "0") {
                strSql = "delete from fin_balance_tmp where NID =@Nid and DetailID <> 0";
                Pub.Lite.UpdateT(strSql, param, conn, trans);
            }
            // checkYEW0 "0" removes rows whose closing balance is zero on both sides, so it must
            // follow the EndDebit and EndCredit updates.
            if (p["checkYEW0"] == "0") {
                strSql = @" delete from fin_balance_tmp where NID=@Nid and EndDebit=0 and EndCredit=0";
                Pub.Lite.UpdateT(strSql, param, conn, trans);
            }
            // checkMYYW "0" drops rows with no opening balance and no period or year-to-date
            // movement.
            if (p["checkMYYW"] == "0") {
                strSql = @" delete from fin_balance_tmp where NID=@Nid and BeginDebit=0 and BeginCredit=0 and Debit=0 and Credit=0 and YtdDebit=0 and YtdCredit=0";
                Pub.Lite.UpdateT(strSql, param, conn, trans);
            }
            // checkBQMYYW "0" drops rows that have no movement in the chosen periods.
            if (p["checkBQMYYW"] == "0") {
                strSql = "delete from fin_balance_tmp where NID=@Nid and Debit=0 and Credit=0";
                Pub.Lite.UpdateT(strSql, param, conn, trans);
            }
            // checkBNMYYW "0" drops rows with neither period nor year-to-date movement.
            if (p["checkBNMYYW"] == "0") {
                strSql = @" delete from fin_balance_tmp where NID=@Nid and Debit=0 and Credit=0 and YtdDebit=0 and YtdCredit=0";
                Pub.Lite.UpdateT(strSql, param, conn, trans);
            }
            // checkJYKM "0" removes accounts whose FStatus is below 1.
            if (p["checkJYKM"] == "0") {
                strSql = @" delete from fin_balance_tmp where NID=@Nid and AccountID in(select ID from bas_account where FStatus<1)";
                Pub.Lite.UpdateT(strSql, param, conn, trans);
            }
            if (p["checkMXKM"] == "1") {
                strSql = @" delete from fin_balance_tmp where NID=@Nid and AccountID in(select ID from bas_account where Detail=0)";
                Pub.Lite.UpdateT(strSql, param, conn, trans);
            }
            // Commits all steps at once; the rows stay in fin_balance_tmp until GetBalance deletes
            // them.
            trans.Commit();
            conn.Close();
            return true;
            } catch {
                trans.Rollback();
                conn.Close();
                throw;
            }
        }

        /// <summary>
        /// Reads the rows GenerateBalance left for p["Nid"] and then deletes them, so a second call
        /// for the same NID finds no scratch rows. p must hold Nid, Tid and CurrencyID, and also
        /// checkMXKM unless CurrencyID is 99999999.
        /// </summary>
        public static DataTable GetBalance(Dictionary<string, string> p) {
            string strSql;
            DataTable dt;
            SQLiteParameter[] param = new SQLiteParameter[] {
            new SQLiteParameter("@Nid",DbType.String),
             new SQLiteParameter("@Tid",SqlDbType.BigInt),
             new SQLiteParameter("@CurrencyID",SqlDbType.BigInt)
            };
            param[0].Value = p["Nid"];
            param[1].Value = p["Tid"];
            param[2].Value = p["CurrencyID"];
            // For CurrencyID 99999999 the rows are returned as stored, ordered by AccountCode,
            // with no total row.
            if (p["CurrencyID"] == "99999999") {
                strSql = "select * from fin_balance_tmp b where b.NID=@Nid Order By AccountCode";
            } else {
                // Otherwise a total row is appended with UNION ALL. Its columns are matched by
                // position against b.* plus Description, so any change to the table's columns must
                // be mirrored here. The code 'ZZ' orders the total after codes that compare lower,
                // such as codes made of digits.
                if (p["checkMXKM"] == "1") {
                    // With checkMXKM "1" only leaf accounts (Detail = 1) are summed, so a leaf and
                    // its parents are not both counted. An aggregate without GROUP BY returns one
                    // row even when there is no input, so the total appears, as zeros, even when
                    // no other row does.
                    strSql = @"select b.*,a.Description from fin_balance_tmp b left join bas_itemdetail a on b.DetailID = a.ID and b.tid = a.tid where b.NID = @Nid
                            Union All          
                        Select 1,@Nid,0 AccountID,'ZZ' AccountCode,'合计' AccountName,0 DetailID,0 CurrencyID,'' CurrencyName,1 Flevel
          			            ,ifnull(sum(cast(BeginDebit as real)), 0) BeginDebit,ifnull(sum(cast(BeginCredit as real)), 0) BeginCredit,ifnull(sum(cast(Debit as real)), 0) Debit
          			            , ifnull(sum(cast(Credit as real)), 0) Credit, ifnull(sum(cast(YtdDebit as real)), 0) YtdDebit, ifnull(sum(cast(YtdCredit as real)), 0) YtdCredit
          			            , ifnull(Sum(cast(EndDebit as real)), 0) EndDebit, ifnull(Sum(cast(EndCredit as real)), 0) EndCredit,'' Description From fin_balance_tmp b
                        left join bas_account a on b.AccountID=a.ID
                        Where b.DetailID = 0 and b.CurrencyID =@CurrencyID AND a.Detail = 1 and b.NID =@Nid
                           Order By AccountCode,Description";
                } else {
                    // Without the leaf option the total sums the level-1 rows, which already hold
                    // their descendants' amounts from the roll-up.
                    strSql = @"select b.*,a.Description from fin_balance_tmp b left join bas_itemdetail a on b.DetailID = a.ID and b.tid = a.tid where b.NID = @Nid
                            Union All          
                        Select 1,@Nid,0 AccountID,'ZZ' AccountCode,'合计' AccountName,0 DetailID,0 CurrencyID,'' CurrencyName,1 Flevel
          			            ,ifnull(sum(cast(BeginDebit as real)), 0) BeginDebit,ifnull(sum(cast(BeginCredit as real)), 0) BeginCredit,ifnull(sum(cast(Debit as real)), 0) Debit
          			            , ifnull(sum(cast(Credit as real)), 0) Credit, ifnull(sum(cast(YtdDebit as real)), 0) YtdDebit, ifnull(sum(cast(YtdCredit as real)), 0) YtdCredit
          			            , ifnull(Sum(cast(EndDebit as real)), 0) EndDebit, ifnull(Sum(cast(EndCredit as real)), 0) EndCredit,'' Description From fin_balance_tmp b
                        Where b.DetailID = 0 and CurrencyID =@CurrencyID AND b.FLevel = 1 and b.NID =@Nid
                           Order By AccountCode,Description";
                }
            }
            dt = Pub.Lite.GetDataTable(strSql, param);
            // Deletes every row of this NID, so the returned table is the only copy once this
            // method returns.
            strSql = "delete from fin_balance_tmp where NID=@Nid";
            Pub.Lite.Update(strSql, param); //生成完成后，删除临时表的本账户记录！
            return dt;
        } //GetBalance(p)

        /// <summary>
        /// Builds a trial balance for one period into fin_balance_tmp under Nid. period1 and
        /// period2 are both Year * 100 + Period (2024 and 3 give 202403), so opening, movement and
        /// year-to-date all refer to that period. The flags are compared with the ints 0 and 1, and
        /// the method returns true or throws after rolling back.
        /// </summary>
        public static bool GenerateSSPHB(string Nid, int Year, int Period, int CurrencyID, int KmJb, int isWGZ, int isHSMX, int isMXKM, int isJYKM) { //生成总账-试算平衡表
            SQLiteConnection conn = Pub.Lite.NewConnection();
            SQLiteTransaction trans = conn.BeginTransaction();
            try {
            DataTable dt;
            int period1 = Year * 100 + Period;
            int period2 = Year * 100 + Period;
            SQLiteParameter[] param = new SQLiteParameter[] {
                new SQLiteParameter("@Nid", DbType.String)
            };
            param[0].Value = Nid;
            // Apart from Nid, every value is written into the SQL text directly rather than bound
            // as a parameter.
            string strSql = "";
            // CurrencyID 99999999 takes every currency; any other value limits the seed rows to
            // that currency.
            if (CurrencyID == 99999999) {
                strSql = @"insert into fin_balance_tmp(TID, NID, AccountID, DetailID, CurrencyID)        
                select 1,@Nid,AccountID,DetailID,CurrencyID from fin_balance where tid =1 and Year * 100 + Period >=" + period1 + @" and Year * 100 + Period <=" + period2 + @"
                group by AccountID,DetailID,CurrencyID";
            } else {
                strSql = @"insert into fin_balance_tmp(TID, NID, AccountID, DetailID, CurrencyID)      
                select 1,@Nid,AccountID,DetailID,CurrencyID from fin_balance where Tid =1 and Year * 100 + Period >=" + period1 + @" and Year * 100 + Period <=" + period2 + @"
                and CurrencyID =" + CurrencyID + @" group by AccountID,DetailID,CurrencyID";
            }
            Pub.Lite.UpdateT(strSql, param, conn, trans);

            // Opening balances are summed per key in SQL and split into debit or credit in C#
            // below.
            strSql = @"select a.AccountID,a.DetailID,a.CurrencyID,ifnull(sum(cast(BeginBalance as real)),0) as BeginBalance
		    from fin_balance a 
		    left join bas_account b on a.AccountID=b.ID and a.tid=b.tid where a.tid=1 and a.Year*100+a.Period=" + period1 + @"
            group by a.AccountID,a.DetailID,a.CurrencyID";
            dt = Pub.Lite.GetDataTableT(strSql, param, conn, trans);
            // A signed BeginBalance of -120 becomes BeginCredit 120 and BeginDebit 0, while a
            // positive one stays as debit. Keys that were not seeded, such as those of other
            // currencies, update no row.
            foreach (DataRow dr in dt.Rows) {
                decimal BeginCredit = 0;
                decimal BeginDebit = Convert.ToDecimal(dr["BeginBalance"]); 
                if (BeginDebit < 0) {
                    BeginCredit = -BeginDebit;
                    BeginDebit = 0;
                }
                strSql = @"update fin_balance_tmp
                set BeginDebit=" + BeginDebit + @",BeginCredit=" + BeginCredit + @"
                where NID=@Nid and AccountID=" + dr["AccountID"] + " and DetailID=" + dr["DetailID"] + " and CurrencyID=" + dr["CurrencyID"];
                Pub.Lite.UpdateT(strSql, param, conn, trans);
            }
            // Period movement per key; the update below writes these sums rather than adding them.
            strSql = @"select AccountID,DetailID,CurrencyID,sum(Debit) Debit,sum(Credit) Credit from fin_balance where tid=1 
		    and Year*100+Period>=" + period1 + @" and Year*100+Period<=" + period2 + " group by AccountID,DetailID,CurrencyID";
            dt = Pub.Lite.GetDataTableT(strSql, param, conn, trans);
            foreach (DataRow dr in dt.Rows) {
                strSql = @"update fin_balance_tmp
                set Debit=" + dr["Debit"] + ",Credit=" + dr["Credit"] + @"
                where NID=@Nid and AccountID=" + dr["AccountID"] + " and DetailID=" + dr["DetailID"] + " and CurrencyID=" + dr["CurrencyID"];
                Pub.Lite.UpdateT(strSql, param, conn, trans);
            }
            // Year-to-date values are copied from the stored ledger rows of the period itself.
            strSql = @"select AccountID,DetailID,CurrencyID,YtdDebit,YtdCredit from fin_balance where tid=1 and Year*100+Period=" + period2;
            dt = Pub.Lite.GetDataTableT(strSql, param, conn, trans);
            foreach (DataRow dr in dt.Rows) {
                strSql = @"update fin_balance_tmp set YtdDebit=" + dr["YtdDebit"] + ",YtdCredit=" + dr["YtdCredit"] + @"
                where NID=@Nid and AccountID=" + dr["AccountID"] + " and DetailID=" + dr["DetailID"] + " and CurrencyID=" + dr["CurrencyID"];
                Pub.Lite.UpdateT(strSql, param, conn, trans);
            }

            if (isWGZ == 1) {
                // Without a column list, the seven selected values are assigned to the columns of
                // fin_vchmx_tmp by position.
                strSql = @"insert into fin_vchmx_tmp select 1,@Nid,AccountID,DetailID,CurrencyID,
			    sum(case when DC=1 then AmountFor else 0 end) Debit,sum(case when DC=-1 then AmountFor else 0 end) Credit 
			    FROM fin_vouchermx
			     where tid=1 and PID in(
			    select ID from fin_voucher where tid=1 and Posted=0 and Year*100+Period>=" + period1 + @" and Year*100+Period<=" + period2 + @"
			    ) group by AccountID,DetailID,CurrencyID";
                Pub.Lite.UpdateT(strSql, param, conn, trans);
                // Adds keys found only in unposted vouchers; the currency filter appended after
                // the subquery restricts the voucher rows.
                strSql = @"insert into fin_balance_tmp(TID,NID,AccountID,DetailID,CurrencyID)
			     select 1,NID,AccountID,DetailID,CurrencyID from fin_vchmx_tmp
			     where NID=@Nid and AccountID|| '|' || DetailID || '|' || CurrencyID
			    not in(select AccountID || '|' || DetailID || '|' || CurrencyID
			    from fin_balance_tmp where NID=@Nid)";
                if (CurrencyID != 99999999) {
                    strSql = strSql + " and CurrencyID=" + CurrencyID;
                }
                Pub.Lite.UpdateT(strSql, param, conn, trans);
                strSql = @"select * from fin_vchmx_tmp where NID=@Nid";
                dt = Pub.Lite.GetDataTableT(strSql, param, conn, trans);
                // Each unposted total is added to Debit, Credit and both year-to-date columns of
                // its key.
                foreach (DataRow dr in dt.Rows) {
                    strSql = @"update fin_balance_tmp
                    set Debit=Debit+" + dr["Debit"] + ",Credit=Credit+" + dr["Credit"]
                     + @",YtdDebit=YtdDebit+" + dr["Debit"] + ",YtdCredit=YtdCredit+" + dr["Credit"] + @"
			        where NID=@Nid and AccountID=" + dr["AccountID"] + @" 
                    and DetailID=" + dr["DetailID"] + @" and CurrencyID=" + dr["CurrencyID"];
                    Pub.Lite.UpdateT(strSql, param, conn, trans);
                }
                // Clears this run's voucher staging rows.
                strSql = "delete from fin_vchmx_tmp where NID=@Nid";
                Pub.Lite.UpdateT(strSql, param, conn, trans);
            }
            //2.00生成末级科目总账
            strSql = @"insert into fin_balance_tmp(TID,NID,AccountID,AccountCode,AccountName,DetailID,CurrencyID,CurrencyName,Flevel,BeginDebit,BeginCredit,Debit,Credit,YtdDebit,YtdCredit,EndCredit,EndDebit)
		    select 1,@Nid,AccountID,'','',0,CurrencyID,'',0,sum(BeginDebit),sum(BeginCredit),sum(Debit),sum(Credit),sum(YtdDebit),sum(YtdCredit),sum(EndCredit),sum(EndDebit)
            from fin_balance_tmp where NID=@Nid and DetailID>0 
		    and AccountID || '|' || CurrencyID || '|0' not in(select AccountID || '|' || CurrencyID || '|' || DetailID from fin_balance_tmp where NID=@Nid)
		    group by AccountID,CurrencyID";
            Pub.Lite.UpdateT(strSql, param, conn, trans);
            // Parent rows here carry DetailID 0 only. The parent is any account with the same
            // RootID and tid whose Code is a prefix of the child's Code, and keys already present
            // are skipped.
            strSql = @"insert into fin_balance_tmp(TID, NID,AccountID,DetailID,CurrencyID)
		     select 1,@Nid,b.ID_P,0,a.CurrencyID from fin_balance_tmp a left join (
		    select t1.ID,t1.Code,t2.ID ID_P,t2.Code Code_P from bas_account t1 left join bas_account t2 
		    on t1.RootID=t2.RootID and t1.tid=t2.tid
		     where t1.tid=1 and t1.FLevel>1 and t1.Detail=1 and t1.ID<>t2.ID and t1.Code like t2.Code || '%'
		    )b on a.AccountID=b.ID 
		     where NID=@Nid and b.ID_P || '|' || a.DetailID || '|' || a.CurrencyID not in(
		    select AccountID || '|' || DetailID || '|' || CurrencyID from fin_balance_tmp 
		    where NID=@Nid)";
            if (CurrencyID != 99999999) {
                strSql = strSql + " and a.CurrencyID=" + CurrencyID;
            }
            // Grouping by parent and currency inserts one row per pair even when several children
            // or detail items map to it.
            strSql = strSql + " group by b.ID_P, a.CurrencyID";
            Pub.Lite.UpdateT(strSql, param, conn, trans);
            // Sums the scratch rows under each prefix ancestor; rows whose account has no such
            // ancestor form a group with a NULL AccountID.
            strSql = @"select b.ID_P as AccountID,a.DetailID,a.CurrencyID,sum(a.BeginDebit) as BeginDebit,
		    sum(a.BeginCredit) as BeginCredit,sum(a.Debit) as Debit,sum(a.Credit) as Credit,sum(a.YtdDebit) as YtdDebit,
		    sum(a.YtdCredit) YtdCredit from fin_balance_tmp a left join (
		    select t1.ID,t1.Code,t2.ID ID_P,t2.Code Code_P from bas_account t1 left join bas_account t2 
		    on t1.RootID=t2.RootID and t1.tid=t2.tid and t1.tid=1
		     where t1.FLevel>1 and t1.Detail=1 and t1.ID<>t2.ID and t1.Code like t2.Code || '%'
		    )b on a.AccountID=b.ID where a.NID=@Nid group by b.ID_P,a.DetailID,a.CurrencyID";
            dt = Pub.Lite.GetDataTableT(strSql, param, conn, trans);
            foreach (DataRow dr in dt.Rows) {
                // That NULL group is read as DBNull, whose ToString is empty, and it is skipped so
                // that no update with an empty AccountID is built.
                if (dr["AccountID"].ToString() == "") {
                    continue;
                }
                strSql = @"update fin_balance_tmp
                set BeginDebit=" + dr["BeginDebit"] + ",BeginCredit=" + dr["BeginCredit"] + ",Debit=" + dr["Debit"] + ",Credit=" + dr["Credit"] + @"
                ,YtdDebit=" + dr["YtdDebit"] + ",YtdCredit=" + dr["YtdCredit"] + @"
		         where NID=@Nid and AccountID=" + dr["AccountID"] + "  and DetailID=" + dr["DetailID"] + " and CurrencyID=" + dr["CurrencyID"];
                Pub.Lite.UpdateT(strSql, param, conn, trans);
            }
            // Nets the opening sides into one signed debit; the next statement moves a negative
            // result to credit.
            strSql = @"update fin_balance_tmp set BeginDebit=BeginDebit-BeginCredit,BeginCredit=0 where NID=@Nid";
            Pub.Lite.UpdateT(strSql, param, conn, trans);
            strSql = @"update fin_balance_tmp set BeginCredit=-BeginDebit,BeginDebit=0 where NID=@Nid and BeginDebit<0";
            Pub.Lite.UpdateT(strSql, param, conn, trans);
            // EndCredit is reset to 0 first, so a row with a non-negative closing balance keeps no
            // earlier credit.
            strSql = "update fin_balance_tmp set EndDebit=BeginDebit-BeginCredit+Debit-Credit,EndCredit=0 where NID=@Nid";
            Pub.Lite.UpdateT(strSql, param, conn, trans);
            strSql = "update fin_balance_tmp set EndCredit=-EndDebit,EndDebit=0 where NID=@Nid and EndDebit<0";
            Pub.Lite.UpdateT(strSql, param, conn, trans);
            // Account names here come from FullName, and only rows with tid = 1 are filled.
            strSql = @"update fin_balance_tmp
	        set FLevel=(select FLevel from bas_account where fin_balance_tmp.AccountID=bas_account.ID)
            ,AccountCode=(select Code from bas_account where fin_balance_tmp.AccountID=bas_account.ID)
            ,AccountName=(select FullName from bas_account where fin_balance_tmp.AccountID=bas_account.ID)
	        where NID=@Nid and tid=1";
            Pub.Lite.UpdateT(strSql, param, conn, trans);
            strSql = @"update fin_balance_tmp		    
            set CurrencyName=(select Name from bas_currency where fin_balance_tmp.CurrencyID=bas_currency.ID)
		    where NID=@Nid";
            Pub.Lite.UpdateT(strSql, param, conn, trans);
            // Rows with CurrencyID 0 get the fixed currency label in place of the looked-up name.
            strSql = "update fin_balance_tmp set CurrencyName='综合本位币' where NID=@Nid and CurrencyID=0";
            Pub.Lite.UpdateT(strSql, param, conn, trans);
            // Appends '_' and the item detail's code and description to detail rows.
            strSql = @"update  fin_balance_tmp
		     set AccountCode=AccountCode || '_' || (select Code from bas_itemdetail where fin_balance_tmp.DetailID=bas_itemdetail.ID)
             ,AccountName=AccountName || '_' || (select Description from bas_itemdetail where fin_balance_tmp.DetailID=bas_itemdetail.ID)
		     where NID=@Nid and DetailID<>0";
            Pub.Lite.UpdateT(strSql, param, conn, trans);
            // isHSMX 0 removes detail-item rows; isJYKM 0 removes accounts whose FStatus is below
            // 0.
            if (isHSMX == 0) {
                strSql = @"delete from fin_balance_tmp where NID=@Nid and DetailID<>0";
                Pub.Lite.UpdateT(strSql, param, conn, trans);
            }
            if (isJYKM == 0) {
                strSql = @"delete from fin_balance_tmp where NID=@Nid and AccountID in(select ID from bas_account where tid=1 and FStatus<0)";
                Pub.Lite.UpdateT(strSql, param, conn, trans);
            }
            // The total row is stored in the scratch table itself with no column list, so its
            // values must follow the table's column order. It takes AccountID 0, code 'ZZ' and
            // FLevel 1, and sums the DetailID 0 rows of the given CurrencyID: leaf accounts when
            // isMXKM is 1, level-1 accounts otherwise.
            if (isMXKM == 1) {
                strSql = @"insert into fin_balance_tmp Select 1,@Nid,0 AccountID,'ZZ' AccountCode,'合计' AccountName,0 DetailID,0 CurrencyID,
		        '' CurrencyName,1 FLevel,ifnull(sum(cast(BeginDebit as real)),0) BeginDebit,ifnull(sum(cast(BeginCredit as real)),0) BeginCredit,
		        ifnull(sum(cast(Debit as real)),0) Debit, ifnull(sum(cast(Credit as real)),0) Credit, ifnull(sum(cast(YtdDebit as real)),0) YtdDebit, 
		        ifnull(sum(cast(YtdCredit as real)),0) YtdCredit, ifnull(Sum(cast(EndDebit as real)),0) EndDebit, ifnull(Sum(cast(EndCredit as real)),0) EndCredit   
		        From fin_balance_tmp b   Where  b.DetailID =0 and CurrencyID=" + CurrencyID + " AND b.AccountID in\r\n" +
                     "		        (select ID from bas_account where tid=1 and Detail=1) and b.NID=@Nid";
                Pub.Lite.UpdateT(strSql, param, conn, trans);
            } else {
                strSql = @"insert into fin_balance_tmp Select 1,@Nid,0 AccountID,'ZZ' AccountCode,'合计' AccountName,0 DetailID,0 CurrencyID,
		        '' CurrencyName,1 FLevel,ifnull(sum(cast(BeginDebit as real)),0) BeginDebit,ifnull(sum(cast(BeginCredit as real)),0) BeginCredit,
		        ifnull(sum(cast(Debit as real)),0) Debit, ifnull(sum(cast(Credit as real)),0) Credit, ifnull(sum(cast(YtdDebit as real)),0) YtdDebit, 
		        ifnull(sum(cast(YtdCredit as real)),0) YtdCredit, ifnull(Sum(cast(EndDebit as real)),0) EndDebit, ifnull(Sum(cast(EndCredit as real)),0) EndCredit   
		        From fin_balance_tmp b   Where  b.DetailID =0 and CurrencyID=" + CurrencyID + " AND b.AccountID in\r\n" +
                     "		        (select ID from bas_account where tid=1 and FLevel=1) and b.NID=@Nid";
                Pub.Lite.UpdateT(strSql, param, conn, trans);
            }
            // isMXKM 1 keeps only leaf accounts and refreshes the names of rows with DetailID 0.
            if (isMXKM == 1) {
                strSql = @"delete from fin_balance_tmp where NID=@Nid and AccountID in(select ID from bas_account where tid=1 and Detail=0)";
                Pub.Lite.UpdateT(strSql, param, conn, trans);
                strSql = @"update fin_balance_tmp
                set AccountName=(select FullName from bas_account where fin_balance_tmp.AccountID=bas_account.ID)
                where NID=@Nid and DetailID=0";
                Pub.Lite.UpdateT(strSql, param, conn, trans);
            }
            // isMXKM 0 removes rows deeper than KmJb; the total row, with FLevel 1, survives
            // whenever KmJb is 1 or more.
            if (isMXKM == 0) {
                strSql = @"delete from fin_balance_tmp where NID=@Nid and FLevel>" + KmJb + "";
                Pub.Lite.UpdateT(strSql, param, conn, trans);
            }
            // Commits; the rows remain until GetSSPHB reads and deletes them.
            trans.Commit();
            conn.Close();
            return true;
            } catch {
                trans.Rollback();
                conn.Close();
                throw;
            }
        } //GenerateSSPHB

        /// <summary>
        /// Returns the trial balance rows for Nid, total row included, ordered by AccountCode and
        /// then DetailID. It deletes them afterwards, so each GenerateSSPHB run can be read only
        /// once.
        /// </summary>
        public static DataTable GetSSPHB(string Nid) {
            SQLiteParameter[] param = new SQLiteParameter[] {
                new SQLiteParameter("@Nid", DbType.String)
            };
            param[0].Value = Nid;
            string strSql = @"select * from fin_balance_tmp where NID =@Nid Order By AccountCode,DetailID";
            DataTable dt = Pub.Lite.GetDataTable(strSql, param);            
            strSql = "delete from fin_balance_tmp where NID =@Nid"; //查询数据集后立即删除临时表
            Pub.Lite.Update(strSql, param);
            return dt;
        }

    } //Sheet
} //evriNo.Finance
