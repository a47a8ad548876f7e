/*
 * Reads, validates, saves, audits, posts and unposts accounting vouchers kept in a local SQLite
 * store, while some reads, file uploads and single-voucher posting and unposting go through HTTP
 * calls instead. Saving runs Prepare or TxPrepare first, which derives each entry's side and
 * amount from its Debit and Credit text, checks that the voucher balances, and fills in the header
 * fields and the next voucher code; Create or Update then writes the header and syncs the entries.
 * Posting adds each entry's amount into fin_balance rows keyed by year, period, account, detail
 * and currency, inside one transaction per voucher, and unposting subtracts it again. Template
 * generation builds one voucher from grouped sums over source documents and writes the new
 * voucher's ID back to those documents. The import readers turn spreadsheet rows into vouchers one
 * block at a time and pass them to Save, and the exporters map the List table into other column
 * layouts.
 */
using peltaNor.Finance;
using yPub;
using yUtil;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using System.Data.SQLite;
using System.IO;
using MiniExcelLibs;

namespace branoNo.Finance
{
    public class Voucher
    {
        /// <summary>
        /// Normalises a numeric string before it is spliced into SQL: it trims the text, parses it
        /// as a 64-bit integer with invariant culture and prints it back, so " 42 " becomes "42"
        /// and "+7" becomes "7". Null turns into an empty string, which long.Parse rejects with a
        /// FormatException, as it rejects any non-integer text; values outside the long range raise
        /// OverflowException. Callers therefore get an exception instead of a partial SQL fragment.
        /// </summary>
        private static string SqlInt(string s)
        {
            return long.Parse((s ?? "").Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Applies SqlInt to each comma-separated part, so "3, 5,,9" yields "3,5,9"; empty input
        /// yields an empty string.
        /// </summary>
        private static string SqlIntList(string s)
        {
            string[] parts = (s ?? "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // The Where filter is needed because RemoveEmptyEntries keeps parts made only of
            // spaces, and SqlInt would throw on them.
            return string.Join(",", parts.Where(x => x.Trim() != "").Select(x => SqlInt(x)));
        }

        /// <summary>
        /// 读取凭证信息数组客户端专用
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static VoucherList[] VoucherList(Dictionary<string, string> p)
        {
            string ljfs = Pub.SjkLjfs;
            string url = "/finance/voucher/list";
            // The filter dictionary is sent as request parameters; an empty response body maps to
            // an empty array instead of being passed to the JSON parser.
            string data = Http.HttpGetDataStrParams(url, p);
            if (data == "") return new VoucherList[] { };
            VoucherList[] r = Json.FromJSON<VoucherList[]>(data);
            return r;
        }

        /// <summary>
        /// 返回表格
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static DataTable List(Dictionary<string, string> p)
        {
            // Produces one row per voucher entry, and the left joins keep a voucher even when it
            // has no entries. QiJian is "year.period" and PzZh is the type name, a hyphen and the
            // code, which the exporters later split on '-'. Debit and Credit start as 0.00
            // placeholders and are filled from DC after the query.
            string sql = @"select  t1.ID,t1.Ver,t1.CreateDate,t1.Year || '.' || Period as QiJian ,t2.Name || '-' || t1.Code as PzZh,t1.FootNote,t1.Attachments,t1.Amount TotalAmount
		        ,e1.ID EID,e1.FIndex,e1.Explanation,e1.CashflowItem,e2.Code AccountCode,e2.Name as AccountName
		        ,e2.FullName as AccountFullName,e1.DetailID,ifnull(e5.Description,'') as AccountDetailDesc,ifnull(e5.Code,'') as AccountDetailCode
		        ,e4.Code CurrencyCode,e4.Name Currency,e1.AmountFor,e1.DC,e1.Amount,e1.ExchangeRate
                ,0.00 as Debit,0.00 as Credit
		        ,t4.Name Biller,t5.Name Checker,t6.Name Poster,t7.Name Approve,t8.Name Cashier,t1.Handler,e6.Code CashflowCode
		        ,t1.Audited, t1.Posted
		         from fin_voucher t1 
		         left join bas_voucher_type t2 on t1.VoucherTypeID=t2.ID and t1.tid=t2.tid
		         left join sys_user t4 on t1.CreateUserID=t4.ID and t1.tid=t4.tid
		         left join sys_user t5 on t1.AuditUserID=t5.ID and t1.tid=t5.tid
		         left join sys_user t6 on t1.PostUserID=t6.ID and t1.tid=t6.tid
		         left join sys_user t7 on t1.ApproveUserID=t7.ID and t1.tid=t7.tid
		         left join sys_user t8 on t1.CashUserID=t8.ID and t1.tid=t8.tid
		         left join fin_vouchermx e1 on t1.ID=e1.PID and t1.tid=e1.tid
		         left join bas_account e2 on e1.AccountID=e2.ID and t1.tid=e2.tid
		         left join bas_account e3 on e1.AccountID2=e3.ID and t1.tid=e3.tid
		         left join bas_currency e4 on e1.CurrencyID=e4.ID and t1.tid=e4.tid
		         left join bas_itemdetail e5 on e1.DetailID=e5.ID and t1.tid=e5.tid
		         left join bas_item e6 on e1.CashFlowItem=e6.ID and t1.tid=e6.tid
                 where t1.tid=1";

            // Periods are compared as Year*100+Period, so StartPeriod "202403" matches Year 2024
            // with Period 3 (2024*100+3=202403) and anything later; SqlInt throws if the value is
            // not an integer.
            if (p.ContainsKey("StartPeriod")) sql = sql + " and t1.Year*100+t1.Period>=" + SqlInt(p["StartPeriod"]);
            if (p.ContainsKey("EndPeriod")) sql = sql + " and t1.Year*100+t1.Period<=" + SqlInt(p["EndPeriod"]);
            
            if (p.ContainsKey("Audited"))
            {
                // Only the exact strings "0" and "1" add a condition, which is why the raw value
                // can be appended; any other value leaves audit status unfiltered. The Posted
                // filter below follows the same rule.
                if (p["Audited"] == "0" || p["Audited"] == "1")
                {
                    sql = sql + " and t1.Audited=" + p["Audited"];
                }
            }
            if (p.ContainsKey("Posted"))
            {
                if (p["Posted"] == "0" || p["Posted"] == "1")
                {
                    sql = sql + " and t1.Posted=" + p["Posted"];
                }
            }

            if (p.ContainsKey("HasBeiZhu"))
            {
                // HasBeiZhu "0" keeps vouchers whose FootNote is null or empty. Any other value
                // keeps only vouchers with a non-empty FootNote, and this also excludes nulls,
                // because a comparison with null is never true.
                if (p["HasBeiZhu"] == "0")
                {
                    sql += " and (t1.FootNote is null or t1.FootNote='')";
                }
                else
                {
                    sql += " and t1.FootNote<>''";
                }
            }

            if (p.ContainsKey("PZZ"))
            {
                // Matches the voucher type name exactly; single quotes are doubled so that a name
                // containing an apostrophe stays inside the SQL literal.
                sql = sql + " and t2.Name='" + (p["PZZ"] ?? "").Replace("'", "''") + "'";
            }
            if (p.ContainsKey("Pzh1"))
            {
                sql = sql + " and t1.Code>=" + SqlInt(p["Pzh1"]);
            }
            if (p.ContainsKey("Pzh2"))
            {
                sql = sql + " and t1.Code<=" + SqlInt(p["Pzh2"]);
            }

            if (p.ContainsKey("ZhaiYao"))
            {
                // Matches a substring of the entry explanation. Because the filter applies to
                // entry rows, a matching voucher returns only the entries that match. A percent
                // sign or underscore typed into the value acts as a LIKE wildcard.
                sql = sql + " and e1.Explanation like '%" + (p["ZhaiYao"] ?? "").Replace("'", "''") + "%'";
            }
            
            if (p.ContainsKey("IsCashFlow"))
            {
                // The key only has to be present; its value is never read.
                sql += " and e2.IsCashFlow=1";
            }

            if (p.ContainsKey("iCashFlow"))
            {
                // ifnull maps entries without a cash flow item to 0, so iCashFlow "0" selects
                // exactly those entries.
                sql = sql + " and ifnull(e1.CashflowItem,0)=" + SqlInt(p["iCashFlow"]);
            }

            if (p.ContainsKey("VoucherTypeID")) sql = sql + " and t1.VoucherTypeID=" + SqlInt(p["VoucherTypeID"]);

            if (p.ContainsKey("ID")) sql = sql + " and t1.ID=" + SqlInt(p["ID"]);
            // IDs is a comma list such as "4,7,9" and is normalised by SqlIntList; Prints builds
            // it from an int array.
            if (p.ContainsKey("IDs")) sql = sql + " and t1.ID in(" + SqlIntList(p["IDs"]) + ")";

            // Sorts vouchers by year, period, type and code, and then by FIndex, so each voucher's
            // entries stay adjacent and in entry order.
            sql = sql + " order by t1.Year,t1.Period,t2.ID,t1.Code,e1.FIndex";
            // An absent RecNum or "0" means no limit. Otherwise "limit 0,n" returns the first n
            // entry rows, so the last voucher in the result can be cut off partway through its
            // entries.
            if (p.ContainsKey("RecNum") && p["RecNum"] != "0")
            {
                sql = sql + " limit 0," + SqlInt(p["RecNum"]);
            }

            DataTable dt = Pub.Lite.GetDataTable(sql);

            // Copies Amount into Debit when DC is "1" and into Credit for any other DC; for
            // example, Amount 250 with DC -1 gives Debit 0.00 and Credit 250.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i]["DC"].ToString() == "1")
                {
                    dt.Rows[i]["Debit"] = dt.Rows[i]["Amount"];
                }
                else {
                    dt.Rows[i]["Credit"] = dt.Rows[i]["Amount"];
                }
            }

            return dt;
        }


        /// <summary>
        /// 读取记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static peltaNor.Finance.Voucher Get(int id)
        {
            // Loads one header by ID together with its type name, the names of the users in each
            // role, and PzZh. yDataTable.ToObject maps the row's columns onto a new Voucher.
            string sql = @"select t1.*,t2.Name FGroup,t3.Name CreateUser,t4.Name AuditUser,t5.Name PostUser,t6.Name ApproveUser,t7.Name CashUser  
		        ,t2.Name || '-' || t1.Code as PzZh
			        from fin_voucher t1 
		         left join bas_voucher_type t2 on t1.VoucherTypeID=t2.ID and t1.tid=t2.tid
		         left join sys_user t3 on t1.CreateUserID=t3.ID and t1.tid=t3.tid
		         left join sys_user t4 on t1.AuditUserID=t4.ID and t1.tid=t4.tid
		         left join sys_user t5 on t1.PostUserID=t5.ID and t1.tid=t5.tid
		         left join sys_user t6 on t1.ApproveUserID=t6.ID and t1.tid=t6.tid
		         left join sys_user t7 on t1.CashUserID=t7.ID and t7.tid=t7.tid
		         where t1.tid=1 and t1.ID=" + id.ToString();
            DataRow dr = Pub.Lite.GetDataRow(sql);
            peltaNor.Finance.Voucher r = (peltaNor.Finance.Voucher)yDataTable.ToObject(dr, new peltaNor.Finance.Voucher().GetType());
            return r;
        }


        /// <summary>
        /// Looks up a voucher by year, period, type and code. The import loops use the ID of the
        /// result to skip vouchers that are already stored.
        /// </summary>
        public static peltaNor.Finance.Voucher Get(int year, int period, int vouchertypeid, int code)
        {
            string sql = "select * from fin_voucher where Year=" + year.ToString() + " and Period=" + period.ToString()
                + " and VoucherTypeID=" + vouchertypeid.ToString() + " and Code=" + code.ToString();
            peltaNor.Finance.Voucher r = evriNo.Ado.Item<peltaNor.Finance.Voucher>(sql);
            return r;
        }


        /// <summary>
        /// Fetches a voucher's entries over HTTP, passing the id as a request parameter, and parses
        /// the JSON body into an array.
        /// </summary>
        public static peltaNor.Finance.Vouchermx[] Mx(int id)
        {
            string ljfs = Pub.SjkLjfs;
            string url = "/finance/voucher/mx";
            Dictionary<string, string> p = new Dictionary<string, string>();
            p["id"] = id.ToString();
            string data = Http.HttpGetDataStrParams(url, p);
            Vouchermx[] r = Json.FromJSON<Vouchermx[]>(data);
            return r;
        }

        public static DataTable MxTable(int id)
        {
            // Returns a voucher's entries for display. Debit and Credit are text columns: the side
            // that matches DC=1 or DC=-1 holds the amount and the other side is empty. NameDesc
            // adds the detail description in brackets, so full name "Bank" with description "A"
            // gives "Bank(A)", or just "Bank" when the description is empty.
            string sql = @"select  t2.ID,t2.FIndex,t2.Explanation,t2.AccountID,t3.Code AccountCode,t3.Name AccountName
		        ,t3.FullName AccountFullName,t3.DetailID as AccountDetailID
		        ,t2.DetailID,ifnull(t6.Description,'') AccountDetailDesc
		        ,t2.CurrencyID,t7.Name CurrencyName,t2.ExchangeRate,t2.AmountFor
		        ,case when t2.DC=1 then cast(t2.Amount as char) else '' end as Debit,case when t2.DC=-1 then cast(t2.Amount as char) else '' end as Credit
		        ,ifnull(t6.DetailMx,'') DetailMx
		        ,t2.SettleType,t5.Name SettleTypeName,t2.SettleNo,t2.TransNo,t2.CashFlowItem
                ,case when ifnull(t6.Description,'')='' then t3.FullName else t3.FullName || '(' || t6.Description || ')' end NameDesc
		         from fin_voucher t1 left join fin_vouchermx t2 on t1.ID=t2.PID and t1.tid=t2.tid
		         left join bas_account t3 on t2.AccountID=t3.ID and t1.tid=t3.tid
		         left join fin_settle t5 on t2.SettleType=t5.Code and t1.tid=t5.tid
		         left join bas_itemdetail t6 on t2.DetailID=t6.ID and t1.tid=t6.tid
		         left join bas_currency t7 on t2.CurrencyID=t7.ID and t1.tid=t7.tid
		         where t1.tid=1 and t1.ID=" + id.ToString() + @"
                 order by t2.FIndex";

            DataTable dt = Pub.Lite.GetDataTable(sql);
            return dt;

        }

        /// <summary>
        /// Each key present in p adds one equality filter; when p has none of these keys, the only
        /// condition is tid=1.
        /// </summary>
        public static peltaNor.Finance.Vouchermx MxGet(Dictionary<string, string> p)
        {
            string sql = "select * from fin_vouchermx where tid=1";
            if (p.ContainsKey("ID")) sql = sql + " and ID=" + SqlInt(p["ID"]);
            if (p.ContainsKey("PID")) sql = sql + " and PID=" + SqlInt(p["PID"]);
            if (p.ContainsKey("FIndex")) sql = sql + " and FIndex=" + SqlInt(p["FIndex"]);
            Vouchermx r = evriNo.Ado.Item<peltaNor.Finance.Vouchermx>(sql);
            return r;

        }

        /// <summary>
        /// 凭证最大号
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string MaxNumber(peltaNor.Finance.Voucher item)
        {
            // Returns the next free code for a type and period: ifnull gives 1 when the period has
            // no voucher of that type, and otherwise the result is max+1, so existing codes 1 to 7
            // give "8".
            string sql = "select ifnull(max(Code)+1,1) from fin_voucher where TID=1 and VoucherTypeID="
                + item.VoucherTypeID.ToString() + " and Year=" + item.Year.ToString() + " and Period=" + item.Period.ToString();
            string max = "";
            max = Pub.Lite.GetStr(sql);
            return max;
        }

        /// <summary>
        /// String overload of the same query. Each argument passes through SqlInt, so non-integer
        /// text throws before any SQL is built.
        /// </summary>
        public static string MaxNumber(string VoucherTypeID, string Year, string Period)
        {
            string sql = "select ifnull(max(Code)+1,1) from fin_voucher where TID=1 and VoucherTypeID="
                + SqlInt(VoucherTypeID) + " and Year=" + SqlInt(Year) + " and Period=" + SqlInt(Period);
            string max = "";
            max = Pub.Lite.GetStr(sql);
            return max;
        }

        /// <summary>
        /// Suggests a date for a new voucher: the latest CreateDate already used in the period.
        /// When the period has no vouchers, ifnull returns an empty string, and the period's
        /// StartDate from sys_perioddate is used instead.
        /// </summary>
        public static string MaxCreateDate(string Year, string Period)
        {
            Year = SqlInt(Year);
            Period = SqlInt(Period);
            string sql = "select ifnull(max(CreateDate),'') from fin_voucher where TID=1 and Year=" + Year + " and Period=" + Period;
            string max = "";
            max = Pub.Lite.GetStr(sql);

            if (max == "")
            {
                sql = "select StartDate from sys_perioddate where TID=1 and Year=" + Year + " and Period=" + Period;
                max = Pub.Lite.GetStr(sql);
            }

            return max;
        }

        /// <summary>
        /// 保存记录
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static R Save(peltaNor.Finance.Voucher item)
        {
            // Prepare both validates item and rewrites it (side, amounts, Year, Period, Code), so
            // it must run before the insert or update. A non-empty message stops the save before
            // anything is written.
            string msg = Prepare(item);
            if (msg != "") return R.Fail(msg);
            // An ID of 0 marks a voucher that has not been stored yet.
            if (item.ID == 0)
            {
                return Create(item);
            }
            else
            {
                return Update(item);
            }
        }

        /// <summary>
        /// Follows the same flow as Save, but every step that takes tr runs inside the caller's
        /// transaction, so the caller's commit or rollback decides whether the voucher is kept.
        /// </summary>
        public static R TxSave(peltaNor.Finance.Voucher item, SQLiteTransaction tr)
        {
            string msg = TxPrepare(item, tr);
            if (msg != "") return R.Fail(msg);
            if (item.ID == 0)
            {
                return TrCreate(item, tr);
            }
            else
            {
                return TrUpdate(item, tr);
            }
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static R Update(peltaNor.Finance.Voucher item)
        {
            // SrcTable is read from the stored row and overwrites the incoming value, so the
            // stored link to a source table is kept whatever SrcTable the caller sent.
            string sql = @"select SrcTable from fin_voucher where TID =1 and ID =" + item.ID.ToString();
            string srcTable = Pub.Lite.GetStr(sql);
            item.SrcTable = srcTable;
            // Ver is raised after Prepare has copied the old value into OldVer, so when Ado.Update
            // runs the object holds both the previous version and the new one.
            item.Ver = item.Ver + 1;
            item.TID = Pub.TID;
            int iok = evriNo.Ado.Update<peltaNor.Finance.Voucher>(item);

            // A count of zero or less means no header row changed; in that case the entries are
            // left untouched.
            if (iok <= 0) return R.Fail("保存失败！");

            //更新关联表
            if (srcTable != "")
            {
                // Source documents linked to this voucher get their display name refreshed as type
                // name, hyphen and code, because a save can change the type or the code.
                sql = @"select Name from bas_voucher_type where tid =1 and id =" + item.VoucherTypeID.ToString();
                string VoucherTypeName = Pub.Lite.GetStr(sql);
                string VoucherName = VoucherTypeName + "-" + item.Code.ToString();
                sql = "update " + srcTable + " set VoucherName='" + VoucherName + "' where TID =1 and VoucherID=" + item.ID.ToString();
                Pub.Lite.Update(sql);
            }


            //删除明细
            sql = "select * from fin_vouchermx where pid=" + item.ID.ToString() + " order by findex desc";
            // Syncs the entries by matching stored entries to incoming ones by ID. A match is
            // updated, a stored entry with no match is deleted, and incoming entries left over are
            // inserted. For example, stored IDs 10, 11 and 12 with incoming IDs 10, 12 and 0
            // update 12 and 10, delete 11 and insert the new entry.
            List<Vouchermx> list = evriNo.Ado.List<peltaNor.Finance.Vouchermx>(sql);
            List<Vouchermx> itemlist = item.Details.ToList();

            // Stored entries are visited in descending FIndex order because of the query's
            // ordering; for each one, the incoming list is scanned for the same ID.
            for (int i = 0; i < list.Count; i++)
            {
                bool find = false;
                for (int j = 0; j < itemlist.Count; j++)
                {
                    if (list[i].ID == itemlist[j].ID)
                    {
                        find = true;
                        //更新
                        itemlist[j].TID = Pub.TID;
                        itemlist[j].PID = item.ID;
                        evriNo.Ado.Update<peltaNor.Finance.Vouchermx>(itemlist[j]);
                        // Removing the matched entry stops it from being inserted again in the
                        // loop below and shortens later scans.
                        itemlist.RemoveAt(j);
                        break;
                    }
                }

                if (!find)
                {
                    sql = "delete from fin_vouchermx where pid=" + item.ID.ToString() + " and id=" + list[i].ID.ToString();
                    Pub.Lite.Update(sql);
                }
            }

            //新增
            for (int i = 0; i < itemlist.Count; i++)
            {
                // Each entry left here has an ID not found among the stored entries, such as 0 for
                // a new line, and is inserted under this voucher with the current TID.
                itemlist[i].TID = Pub.TID;
                itemlist[i].PID = item.ID;
                evriNo.Ado.Insert<peltaNor.Finance.Vouchermx>(itemlist[i]);
            }

            return R.Success(item);
        }

        /// <summary>
        /// Transactional version of Update with the same steps. Every read and write goes through
        /// tr, so the header, the source-table name and the entry sync commit or roll back
        /// together.
        /// </summary>
        public static R TrUpdate(peltaNor.Finance.Voucher item, SQLiteTransaction tr)
        {
            string sql = @"select SrcTable from fin_voucher where TID =1 and ID =" + item.ID.ToString();
            string srcTable = Pub.Lite.GetStrT(sql, tr);
            item.SrcTable = srcTable;
            item.Ver = item.Ver + 1;
            item.TID = Pub.TID;
            int iok = evriNo.Ado.UpdateT<peltaNor.Finance.Voucher>(item, tr);

            if (iok <= 0) return R.Fail("保存失败！");

            //更新关联表
            if (srcTable != "")
            {
                sql = @"select Name from bas_voucher_type where tid =1 and id =" + item.VoucherTypeID.ToString();
                string VoucherTypeName = Pub.Lite.GetStrT(sql, tr);
                string VoucherName = VoucherTypeName + "-" + item.Code.ToString();
                sql = "update " + srcTable + " set VoucherName='" + VoucherName + "' where TID =1 and VoucherID=" + item.ID.ToString();
                Pub.Lite.UpdateT(sql, tr);
            }


            //删除明细
            sql = "select * from fin_vouchermx where pid=" + item.ID.ToString() + " order by findex desc";
            List<Vouchermx> list = evriNo.Ado.ListT<peltaNor.Finance.Vouchermx>(sql, tr);
            List<Vouchermx> itemlist = item.Details.ToList();

            for (int i = 0; i < list.Count; i++)
            {
                bool find = false;
                for (int j = 0; j < itemlist.Count; j++)
                {
                    if (list[i].ID == itemlist[j].ID)
                    {
                        find = true;
                        //更新
                        itemlist[j].TID = Pub.TID;
                        itemlist[j].PID = item.ID;
                        evriNo.Ado.UpdateT<peltaNor.Finance.Vouchermx>(itemlist[j], tr);
                        itemlist.RemoveAt(j);
                        break;
                    }
                }

                if (!find)
                {
                    sql = "delete from fin_vouchermx where pid=" + item.ID.ToString() + " and id=" + list[i].ID.ToString();
                    Pub.Lite.UpdateT(sql, tr);
                }
            }

            //新增
            for (int i = 0; i < itemlist.Count; i++)
            {
                itemlist[i].TID = Pub.TID;
                itemlist[i].PID = item.ID;
                evriNo.Ado.InsertT<peltaNor.Finance.Vouchermx>(itemlist[i], tr);
            }

            return R.Success(item);
        }
        /// <summary>
        /// 新增记录
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static R Create(peltaNor.Finance.Voucher item)
        {
            // The header is inserted first because its new ID becomes every entry's PID. An ID
            // below 1 counts as a failed insert, and then no entries are written.
            int id = evriNo.Ado.Insert<peltaNor.Finance.Voucher>(item);

            if (id < 1) return R.Fail("新增失败！");

            // The new ID is stored on item, so the caller receives the saved voucher with its ID
            // set.
            item.ID = id;
            for (int i = 0; i < item.Details.Count; i++)
            {
                item.Details[i].PID = id;
                evriNo.Ado.Insert<peltaNor.Finance.Vouchermx>(item.Details[i]);
            }

            return R.Success(item);
        }

        public static R TrCreate(peltaNor.Finance.Voucher item, SQLiteTransaction tr)
        {
            // Transactional version of Create, used by TxSave.
            int id = evriNo.Ado.InsertT<peltaNor.Finance.Voucher>(item, tr);

            if (id < 1) return R.Fail("新增失败！");

            item.ID = id;
            for (int i = 0; i < item.Details.Count; i++)
            {
                item.Details[i].PID = id;
                evriNo.Ado.InsertT<peltaNor.Finance.Vouchermx>(item.Details[i], tr);
            }

            return R.Success(item);
        }

        /// <summary>
        /// 保存前处理
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string Prepare(peltaNor.Finance.Voucher item)
        {
            // Checks run in order and the first failure returns its message; an empty string means
            // item was accepted and rewritten in place.
            if (item.VoucherTypeID == 0) return "凭证字必录";
            // An unset DateTime has year 1, so this catches a missing date.
            if (item.CreateDate.Year < 1000) return "日期必录";
            // A balancing voucher needs at least one debit line and one credit line; the actual
            // count appears in the message.
            if (item.Details.Count < 2) return "至少需要两条明细记录，只有" + item.Details.Count.ToString() + "条记录";
            // The first entry's explanation becomes the header explanation once all checks pass.
            string explanation = item.Details[0].Explanation;
            decimal amountsum = 0;
            decimal amount2sum = 0;
            for (int i = 0; i < item.Details.Count; i++)
            {
                // Entries are renumbered 1 to n in list order, replacing any FIndex the caller
                // sent.
                item.Details[i].FIndex = i + 1;
                if (item.Details[i].AccountID == 0) return "第" + (i + 1).ToString() + "行会计科目不正确";
                // CheckDetailID requires an entry's detail to match the structure its account
                // requires.
                string msg = CheckDetailID(item.Details[i].AccountID, item.Details[i].DetailID);
                if (msg != "") return msg;

                //计算金额 item.details[i].DC和amount是客户端输入的信息不可靠，按debit和credit算出来
                decimal debit = 0;
                decimal credit = 0;
                // Empty or unparsable text leaves the value at 0, because TryParse sets its out
                // argument to 0 on failure, so a blank side counts as no amount. Parsing uses the
                // current culture.
                decimal.TryParse(item.Details[i].Debit, out debit);
                decimal.TryParse(item.Details[i].Credit, out credit);

                // A line may carry an amount on only one side.
                if (debit != 0 && credit != 0)
                {
                    string msg1 = string.Format("第{0}行借方和贷方不能同时有金额", i + 1);
                    return msg1;
                }

                // A non-zero Debit or Credit decides the side and overwrites DC and Amount. For
                // example, Debit "120.50" with a blank Credit gives DC 1 and Amount 120.50, and
                // adds 120.50 to the debit total.
                if (debit != 0 || credit != 0)
                {
                    if (debit != 0)
                    {
                        item.Details[i].DC = 1;
                        item.Details[i].Amount = debit;
                        amountsum += debit;
                    }
                    else
                    {
                        item.Details[i].DC = -1;
                        item.Details[i].Amount = credit;
                        amount2sum += credit;
                    }
                }
                else
                {
                    // When both texts are zero or blank, the entry's existing DC and Amount are
                    // accepted only if DC is 1 or -1 and Amount is non-zero. Entries built in
                    // code, such as those from TplMakeVch, take this path.
                    if (item.Details[i].DC == 1 && item.Details[i].Amount != 0)
                    {
                        amountsum += item.Details[i].Amount;
                    }
                    else if (item.Details[i].DC == -1 && item.Details[i].Amount != 0)
                    {
                        amount2sum += item.Details[i].Amount;
                    }
                    else
                    {
                        string msg2 = string.Format("第{0}行金额不正确", i + 1);
                        return msg2;
                    }
                }


            

                //原币不能为0
                if (item.Details[i].CurrencyID == 0)
                {
                    // An entry without a currency is set to currency 1 at rate 1, with AmountFor
                    // equal to Amount, so it passes the rate check below.
                    item.Details[i].CurrencyID = 1;
                    item.Details[i].ExchangeRate = 1;
                    item.Details[i].AmountFor = item.Details[i].Amount;
                }

                // The comparison is exact in decimal: rate 6.5 with AmountFor 10 requires Amount
                // 65, and 65.01 fails. Entries that already have a currency keep the rate and
                // AmountFor that were sent.
                if (item.Details[i].ExchangeRate * item.Details[i].AmountFor != item.Details[i].Amount)
                {
                    string msg3 = string.Format("第{0}行原币*汇率≠金额", i + 1);
                    return msg3;
                }
            }

            // Both totals are rounded to two places before they are compared; Math.Round on
            // decimal rounds half to even by default, so 10.125 becomes 10.12.
            amountsum = Math.Round(amountsum, 2);
            amount2sum = Math.Round(amount2sum, 2);

            // The debit total must equal the credit total; for example, 100.00 against 99.99
            // fails, and both totals appear in the message.
            if (amountsum != amount2sum)
            {
                string msg4 = string.Format("借方金额{0}，贷方金额{1}，借贷不平衡", amountsum, amount2sum);
                return msg4;
            }

            // Header fields are derived from the entries: Amount is the debit total and MxCount is
            // the number of entries.
            item.Explanation = explanation;
            item.Amount = amountsum;
            item.MxCount = item.Details.Count;
            // The period is the calendar month of CreateDate, so a voucher dated in March falls in
            // period 3 of that year.
            item.Year = item.CreateDate.Year;
            item.Period = item.CreateDate.Month;
            item.TransDate = item.CreateDate;
            // CreateUserID is set to the current user on every save, including updates.
            item.CreateUserID = Pub.FUserID;
            // OldVer keeps the version as it was before Update or TrUpdate increments Ver.
            item.OldVer = item.Ver;

            // A code of 0 asks for the next free code, and this step must stay after the Year and
            // Period assignments because the lookup filters on them. A non-zero code is kept as
            // sent, which is how the importers store the codes from their files.
            if (item.Code == 0)
            {
                GetMaxCode(item);
            }

            return "";
        }

        /// <summary>
        /// Applies the same rules as Prepare. Only the code lookup runs inside the transaction,
        /// through TrGetMaxCode; CheckDetailID still reads through Pub.Lite without tr.
        /// </summary>
        public static string TxPrepare(peltaNor.Finance.Voucher item, SQLiteTransaction tr)
        {
            if (item.VoucherTypeID == 0) return "凭证字必录";
            if (item.CreateDate.Year < 1000) return "日期必录";
            if (item.Details.Count < 2) return "至少需要两条明细记录，只有" + item.Details.Count.ToString() + "条记录";
            string explanation = item.Details[0].Explanation;
            decimal amountsum = 0;
            decimal amount2sum = 0;
            for (int i = 0; i < item.Details.Count; i++)
            {
                item.Details[i].FIndex = i + 1;
                if (item.Details[i].AccountID == 0) return "第" + (i + 1).ToString() + "行会计科目不正确";
                string msg = CheckDetailID(item.Details[i].AccountID, item.Details[i].DetailID);
                if (msg != "") return msg;

                //计算金额 item.details[i].DC和amount是客户端输入的信息不可靠，按debit和credit算出来
                decimal debit = 0;
                decimal credit = 0;
                decimal.TryParse(item.Details[i].Debit, out debit);
                decimal.TryParse(item.Details[i].Credit, out credit);

                if (debit != 0 && credit != 0)
                {
                    string msg1 = string.Format("第{0}行借方和贷方不能同时有金额", i + 1);
                    return msg1;
                }

                if (debit != 0 || credit != 0)
                {
                    if (debit != 0)
                    {
                        item.Details[i].DC = 1;
                        item.Details[i].Amount = debit;
                        amountsum += debit;
                    }
                    else
                    {
                        item.Details[i].DC = -1;
                        item.Details[i].Amount = credit;
                        amount2sum += credit;
                    }
                }
                else
                {
                    if (item.Details[i].DC == 1 && item.Details[i].Amount != 0)
                    {
                        amountsum += item.Details[i].Amount;
                    }
                    else if (item.Details[i].DC == -1 && item.Details[i].Amount != 0)
                    {
                        amount2sum += item.Details[i].Amount;
                    }
                    else
                    {
                        string msg2 = string.Format("第{0}行金额不正确", i + 1);
                        return msg2;
                    }
                }

                //原币不能为0
                if (item.Details[i].CurrencyID == 0)
                {
                    item.Details[i].CurrencyID = 1;
                    item.Details[i].ExchangeRate = 1;
                    item.Details[i].AmountFor = item.Details[i].Amount;
                }

                if (item.Details[i].ExchangeRate * item.Details[i].AmountFor != item.Details[i].Amount)
                {
                    string msg3 = string.Format("第{0}行原币*汇率≠金额", i + 1);
                    return msg3;
                }
            }

            amountsum = Math.Round(amountsum, 2);
            amount2sum = Math.Round(amount2sum, 2);

            if (amountsum != amount2sum)
            {
                string msg4 = string.Format("借方金额{0}，贷方金额{1}，借贷不平衡", amountsum, amount2sum);
                return msg4;
            }

            item.Explanation = explanation;
            item.Amount = amountsum;
            item.MxCount = item.Details.Count;
            item.Year = item.CreateDate.Year;
            item.Period = item.CreateDate.Month;
            item.TransDate = item.CreateDate;
            item.CreateUserID = Pub.FUserID;
            item.OldVer = item.Ver;

            if (item.Code == 0)
            {
                TrGetMaxCode(item, tr);
            }

            return "";
        }


        /// <summary>
        /// 保存前获取可新增的记录最大号
        /// </summary>
        /// <param name="item"></param>
        public static void GetMaxCode(peltaNor.Finance.Voucher item)
        {
            // Uses the same max+1 rule as MaxNumber: a period with no voucher of this type gives
            // 1, and a highest code of 14 gives 15.
            string sql = "select ifnull(max(Code)+1,1) from fin_voucher where Year=" + item.Year.ToString()
                + " and Period=" + item.Period.ToString() + " and VoucherTypeID=" + item.VoucherTypeID.ToString();
            item.Code = Pub.Lite.GetInt(sql);
        }

        public static void TrGetMaxCode(peltaNor.Finance.Voucher item, SQLiteTransaction tr)
        {
            string sql = "select ifnull(max(Code)+1,1) from fin_voucher where Year=" + item.Year.ToString()
                + " and Period=" + item.Period.ToString() + " and VoucherTypeID=" + item.VoucherTypeID.ToString();
            item.Code = Pub.Lite.GetIntT(sql, tr);
        }

        /// <summary>
        /// 检查核算项目
        /// </summary>
        /// <param name="accountid"></param>
        /// <param name="detailid"></param>
        /// <returns></returns>
        public static string CheckDetailID(int accountid, int detailid)
        {
            // Checks an entry's detail against its account. The account's DetailID points to a
            // detail record whose DetailMx gives the required layout, and the entry's own detail
            // record supplies the actual values.
            string sql = "select DetailID from bas_account where id =" + accountid.ToString();
            int mxid = Pub.Lite.GetInt(sql);
            // An account without detail accounting accepts only entries without a detail.
            if (mxid == 0 && detailid == 0) return "";

            // If exactly one of the two is zero, the entry has a detail where none is allowed, or
            // lacks one where it is required.
            if ((mxid == 0 && detailid != 0) || (mxid != 0 && detailid == 0))
            {
                return "核算项目不正确";
            }

            sql = "select DetailMx from bas_itemdetail where id =" + mxid.ToString();
            //EAS:3:99/4:12/
            string mxIdDetail = Pub.Lite.GetStr(sql);

            sql = "select DetailMx from bas_itemdetail where id =" + detailid.ToString();
            string detail = Pub.Lite.GetStr(sql);

            // DetailMx is split into '/'-separated segments of type and value joined by ':', and
            // both strings must have the same number of segments.
            string[] mxIdDetailArr = mxIdDetail.Split('/');
            string[] detailArr = detail.Split('/');

            if (mxIdDetailArr.Length != detailArr.Length)
                return "核算项目不正确";

            for (int i = 0; i < mxIdDetailArr.Length; i++)
            {
                var mxIdDetailArr1 = mxIdDetailArr[i].Split(':');
                var detailArr1 = detailArr[i].Split(':');
                // Segments are compared by position: the item type before ':' must match, and the
                // entry's value after ':' must not be "0". For example, an entry "3:57/4:12"
                // passes against an account layout whose segments start with "3" and "4" in that
                // order, while "3:57/4:0" fails.
                if (mxIdDetailArr1[0] != detailArr1[0] || detailArr1[1] == "0")
                {
                    return "核算项目不正确";
                }
            }

            return "";
        }


        /// <summary>
        /// 修改凭证分录
        /// </summary>
        /// <param name="vouchermx"></param>
        public static string MxSave(peltaNor.Finance.Vouchermx vouchermx)
        {
            // Writes one entry exactly as given, without going through Prepare, and returns an
            // empty string whatever the update count is.
            int iok = evriNo.Ado.Update<peltaNor.Finance.Vouchermx>(vouchermx);
            return "";
        }

        /// <summary>
        /// 科目汇总表
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public static DataTable Summary(string start, string end)
        {
            // Both dates are compared as text against CreateDate. Appending " 23:59:59" to the end
            // date makes entries stamped later on that day count as well.
            string con = " and t1.CreateDate>='" + (start ?? "").Replace("'", "''") + "' and t1.CreateDate<='" + (end ?? "").Replace("'", "''") + " 23:59:59'";
            string sql = @"select t2.AccountID,t3.Code,t3.FullName,sum(case when t2.DC=1 then cast(t2.Amount as real) else 0 end) Debit,
		    sum(case when t2.DC=-1 then cast(t2.Amount as real) else 0 end) Credit 
		    from fin_voucher t1 left join fin_vouchermx t2 on t1.ID=t2.PID and t1.tid=t2.tid
		    left join bas_account t3 on t2.AccountID=t3.ID and t1.tid=t3.tid
		    where t1.tid=1";

            sql += con;
            // The second query adds a single total row with Code 'zzzz', which the ordering by
            // Code places after account codes that sort below it. The same date condition is
            // appended to both halves, so the total covers the same entries as the rows per
            // account.
            sql += @"group by t3.Code,t3.FullName,t2.AccountID 
		    union all 
		    select null,'zzzz' as Code,'合计',sum(case when t2.DC=1 then cast(t2.Amount as real) else 0 end) Debit,
		    sum(case when t2.DC=-1 then cast(t2.Amount as real) else 0 end) Credit 
		    from fin_voucher t1 left join fin_vouchermx t2 on t1.ID=t2.PID and t1.tid=t2.tid
		    left join bas_account t3 on t2.AccountID=t3.ID and t1.tid=t3.tid
		    where t1.tid=1";

            sql += con;

            sql += " order by Code";
            DataTable dt = Pub.Lite.GetDataTable(sql);

            return dt;
        }

        /// <summary>
        /// 损益结转汇总表
        /// </summary>
        /// <param name="p"></param>
        public static VoucherSummary[] IncomeSummary(Dictionary<string, string> p)
        {
            // Nets each account, detail and currency for the current period as
            // round(sum(DC*AmountFor),2), which is original-currency debits minus credits; for
            // example, debit 300 and credit 120 give 180. It includes accounts whose Code starts
            // with p["SunYiLeiKeMu"] and excludes the one equal to p["YiQianSunYiKeMu"]. All four
            // keys must be present in p, otherwise the dictionary indexer throws
            // KeyNotFoundException.
            string sql1 = @"select b.AccountID,c.Code,c.FullName,b.DetailID,ifnull(d.DetailMx,'') as DetailMx, d.Description as DetailDesc,b.CurrencyID, e.Name CurrencyName, e.ExchangeRate
	        ,c.DC,round(sum(b.DC*cast(b.AmountFor as real)),2) as Amount
	        from fin_voucher a left join fin_vouchermx b on a.ID=b.PID and a.tid=b.tid 
	        left join bas_account c on b.AccountID=c.ID and a.tid=c.tid
	        left join bas_itemdetail d on b.DetailID=d.ID and a.tid=d.tid 
	        left join bas_currency e on b.CurrencyID=e.ID and a.tid=e.tid
	        where a.tid=1" +
                " and a.Year=" + SqlInt(p["CurrentYear"]) + " and a.Period=" + SqlInt(p["CurrentPeriod"]) +
                @" and c.Code like '" + (p["SunYiLeiKeMu"] ?? "").Replace("'", "''") + @"%'
            and c.Code != '" + (p["YiQianSunYiKeMu"] ?? "").Replace("'", "''") + @"'
	        group by b.AccountID,c.Code,b.DetailID,d.DetailMx,c.DC,b.CurrencyID";

            DataTable dt = Pub.Lite.GetDataTable(sql1);

            Type type = (new VoucherSummary()).GetType();
            // The array is sized to the row count and filled by yDataTable.ToObjects, one
            // VoucherSummary per row.
            VoucherSummary[] r = new VoucherSummary[dt.Rows.Count];

            DataTable dataTable = dt;
            Type type2 = type;
            yDataTable.ToObjects(dataTable, type2, r);


            return r;
        }

        /// <summary>
        /// 批量过账
        /// </summary>
        /// <param name="Isall"></param>
        /// <param name="Datebefore"></param>
        /// <returns></returns>
        public static string VoucherPostBath(bool Isall, string Datebefore)
        {
            // The current year, the current period and the PostMustCheck switch come from system
            // parameters, so only unposted vouchers of that period are candidates.
            string CurrentYear = evriNo.System.Param.GetValue("Finance", "CurrentYear");
            string CurrentPeriod = evriNo.System.Param.GetValue("Finance", "CurrentPeriod");
            string PostMustCheck = evriNo.System.Param.GetValue("Finance", "PostMustCheck");

            string sql = "select * from fin_voucher where tid=" + Pub.TID + " and Posted=0 and Year="
                    + CurrentYear + " and Period=" + CurrentPeriod;

            // When PostMustCheck is "true" in any letter case, unaudited vouchers are left out of
            // the selection rather than causing a failure.
            if (PostMustCheck.ToLower() == "true")
            {
                sql += " and Audited=1";
            }

            if (!Isall)
            {
                // Unless Isall is set, only vouchers whose CreateDate is no later than Datebefore
                // are posted, compared as text.
                sql = sql + " and CreateDate<='" + (Datebefore ?? "").Replace("'", "''") + "'";
            }

            List<peltaNor.Finance.Voucher> vchlist = evriNo.Ado.List<peltaNor.Finance.Voucher>(sql);
            int poststatus = 0;
            // Each voucher posts in its own transaction, so the first failure returns its message
            // while vouchers posted before it stay posted.
            foreach (peltaNor.Finance.Voucher voucher in vchlist)
            {
                string msg = VchPost(voucher);
                if (msg != "") return msg;
                poststatus++;
            }
            return "待过账凭证:" + vchlist.Count.ToString() + "张，已过账凭证：" + poststatus.ToString() + "张。";
        }

        /// <summary>
        /// 单张凭证过账
        /// </summary>
        /// <param name="voucher"></param>
        /// <returns></returns>
        public static string VchPost(peltaNor.Finance.Voucher voucher)
        {
            string sql = "";

            // One connection and one transaction cover every balance change and the posted flag of
            // this voucher, so a failure on any entry undoes the whole voucher.
            SQLiteConnection conn = Pub.Lite.NewConnection();
            SQLiteTransaction tr = conn.BeginTransaction();

            // Entries are read through GetsByPID, not through tr.
            List<Vouchermx> list = evriNo.Finance.Vouchermx.GetsByPID(voucher.ID);
            decimal chkamount = 0;
            foreach (Vouchermx vouchermx in list)
            {
                // Every entry's account must have AccountDetail equal to 1; otherwise the
                // transaction is rolled back, which also undoes entries already applied.
                if (vouchermx.AccountDetail == 1)
                {
                }
                else
                {
                    tr.Rollback();
                    return "会计科目不正确,凭证ID:" + voucher.ID.ToString();
                }
                // Running signed sum of DC times Amount; a balanced voucher nets to zero, for
                // example +100 for a debit and -100 for a credit give 0.
                chkamount = chkamount + vouchermx.DC * vouchermx.Amount;
                // Each entry is booked under its own CurrencyID and, when that ID is non-zero, a
                // second time under CurrencyID 0, so the CurrencyID 0 rows receive every entry for
                // that account and detail.
                string msg = VchPostUpdate(conn, tr, voucher, vouchermx, vouchermx.CurrencyID);
                if (msg != "")
                {
                    tr.Rollback();
                    return msg;
                }
                if (vouchermx.CurrencyID != 0) msg = VchPostUpdate(conn, tr, voucher, vouchermx, 0);
                if (msg != "")
                {
                    tr.Rollback();
                    return msg;
                }
            }

            // The rounded net must be zero; otherwise all balance changes made so far are rolled
            // back.
            if (Math.Round(chkamount, 2) != 0)
            {
                tr.Rollback();
                return "借贷不平衡,凭证ID:" + voucher.ID.ToString();
            }

            //修改过账状况
            sql = "update fin_voucher set ver=ver+1,posted=1,postuserid=" + Pub.FUserID.ToString()
                + " where tid=" + Pub.TID.ToString() + " and id=" + voucher.ID.ToString()
                + " and ver=" + voucher.Ver.ToString();

            // The ver condition acts as an optimistic check: if the voucher's Ver changed after it
            // was read, no row matches, iok is 0 and the whole posting rolls back.
            int iok = Pub.Lite.UpdateT(sql, conn, tr);
            if (iok < 1)
            {
                tr.Rollback();
                return "过账失败";
            }

            // The commit runs only after every entry and the header update have succeeded.
            tr.Commit();
            conn.Close();
            return "";
        }

        /// <summary>
        /// 更新fin_balance,两个步骤都在循环中执行，其中多币价账户中的本位币科目CurrencyID=0
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="tr"></param>
        /// <param name="voucher"></param>
        /// <param name="vouchermx"></param>
        /// <param name="CurrencyID"></param>
        /// <returns></returns>
        public static string VchPostUpdate(SQLiteConnection conn, SQLiteTransaction tr, peltaNor.Finance.Voucher voucher, Vouchermx vouchermx, int CurrencyID)
        {
            // Looks for the fin_balance row that matches the voucher's year and period and the
            // entry's account and detail, under the currency passed in.
            string sql = "select 1 from fin_balance where tid=" + Pub.TID.ToString()
                + " and Year=" + voucher.Year.ToString() + " and Period=" + voucher.Period.ToString()
                + " and AccountID=" + vouchermx.AccountID.ToString()
                + " and DetailID=" + vouchermx.DetailID.ToString()
                + " and CurrencyID=" + CurrencyID.ToString();

            string hasrecord = Pub.Lite.GetStrT(sql, conn, tr);
            int iok = 0;
            // A missing row is created with every amount at zero, so the update below always has a
            // row to change.
            if (hasrecord != "1")
            {
                //插入记录
                sql = "insert into fin_balance(TID,Year,Period,AccountID,DetailID,CurrencyID,BeginBalance,Debit,Credit,YtdDebit,YtdCredit,EndBalance)";

                sql = sql + @" values(" + Pub.TID.ToString()
                    + "," + voucher.Year.ToString()
                    + "," + voucher.Period.ToString()
                    + "," + vouchermx.AccountID.ToString()
                    + "," + vouchermx.DetailID.ToString()
                    + "," + CurrencyID.ToString()
                    + ",0,0,0,0,0,0)";
                iok = Pub.Lite.UpdateT(sql, conn, tr);
                if (iok < 1) return "过账失败";
            }

            //更新记录
            if (vouchermx.DC == 1)
            {
                // DC 1 adds Amount to the period and year-to-date debit columns; any other DC adds
                // it to the credit columns. The amount goes into the SQL text through decimal
                // ToString.
                sql = @"update fin_balance set Debit=Debit+" + vouchermx.Amount.ToString() + ",YtdDebit=YtdDebit+" + vouchermx.Amount.ToString();
            }
            else
            {
                sql = @"update fin_balance set Credit=Credit+" + vouchermx.Amount.ToString() + ",YtdCredit=YtdCredit+" + vouchermx.Amount.ToString();
            }

            sql = sql + @" where tid=" + Pub.TID.ToString()
                + " and Year=" + voucher.Year.ToString()
                + " and Period=" + voucher.Period.ToString() 
                + " and AccountID=" + vouchermx.AccountID.ToString()
                + " and DetailID=" + vouchermx.DetailID.ToString()
                + " and CurrencyID=" + CurrencyID.ToString();

            iok = Pub.Lite.UpdateT(sql, conn, tr);
            if (iok < 1) return "过账失败";

            // EndBalance is recomputed from the row's own columns; for example, BeginBalance 500,
            // Debit 200 and Credit 50 give 650.
            sql = @"update fin_balance";
            sql += " set EndBalance=BeginBalance+Debit-Credit";

            sql = sql + " where tid=" + Pub.TID.ToString()
                + " and Year=" + voucher.Year.ToString()
                + " and Period=" + voucher.Period.ToString()
                + " and AccountID=" + vouchermx.AccountID.ToString()
                + " and DetailID=" + vouchermx.DetailID.ToString()
                + " and CurrencyID=" + CurrencyID.ToString();

            iok = Pub.Lite.UpdateT(sql, conn, tr);
            if (iok < 1) return "过账失败";

            return "";
        }


        /// <summary>
        /// 凭证审核
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="Ver"></param>
        /// <returns></returns>
        public static R Audit(int Id, int Ver)
        {
            // Audits one voucher only while it is still unaudited and its Ver matches. On success
            // Ver is incremented, the current user is recorded as auditor, and the number of
            // affected rows is returned.
            string sql = "update fin_voucher set ver=ver+1,Audited=1,AuditUserID=" + Pub.FUserID.ToString() + " where Audited=0 and tid=1 and id ="
                + Id.ToString() + " and Ver=" + Ver.ToString();
            int iok = Pub.Lite.Update(sql);
            if (iok > 0)
            {
                return R.Success(iok);
            }

            return R.Fail("审核失败！");
        }

        /// <summary>
        /// 批量凭证审核
        /// </summary>
        /// <param name="Ids"></param>
        /// <returns></returns>
        public static R BatchAudit(int[] Ids)
        {
            // Audits every listed voucher that is still unaudited. Ver is not checked, IDs that
            // are already audited are skipped, and the call succeeds if at least one row changed;
            // for example, IDs 5 and 6 with 6 already audited give a count of 1.
            string StrIds = String.Join<int>(",", Ids);
            string sql = "update fin_voucher set ver=ver+1,Audited=1,AuditUserID=" + Pub.FUserID.ToString() + " where Audited=0 and tid=1 and id in("
                + StrIds + ")";
            int iok = Pub.Lite.Update(sql);
            if (iok > 0)
            {
                return R.Success(iok);
            }

            return R.Fail("审核失败！");
        }


        /// <summary>
        /// 凭证反审核
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="Ver"></param>
        /// <returns></returns>
        public static R UnAudit(int Id, int Ver)
        {
            // Reverses an audit only while the voucher is unposted and its Ver matches, and clears
            // AuditUserID; it uses the same failure text as Audit.
            string sql = "update fin_voucher set ver=ver+1,Audited=0,AuditUserID=0 where Audited=1 and Posted = 0 and tid=1 and id ="
                + Id.ToString() + " and Ver=" + Ver.ToString();
            int iok = Pub.Lite.Update(sql);
            if (iok > 0)
            {
                return R.Success(iok);
            }

            return R.Fail("审核失败！");
        }

        public static R BatchUnAudit(int[] Ids)
        {
            // Batch form of UnAudit without the Ver check. Posted or unaudited IDs are skipped,
            // and the call succeeds if at least one row changed.
            string StrIds = String.Join<int>(",", Ids);
            string sql = "update fin_voucher set ver=ver+1,Audited=0,AuditUserID=0 where Audited=1 and Posted = 0 and tid=1 and id in("
                + StrIds + ")";
            int iok = Pub.Lite.Update(sql);
            if (iok > 0)
            {
                return R.Success(iok);
            }

            return R.Fail("审核失败！");
        }

        /// <summary>
        /// 修改备注
        /// </summary>
        /// <param name="id"></param>
        /// <param name="footnote"></param>
        public static string Footnote(int id, string footnote)
        {
            // Updates only the footnote, by ID, with quotes doubled. It does not check audit or
            // post status and does not increment Ver.
            string sql = "update fin_voucher set FootNote='" + (footnote ?? "").Replace("'", "''") + "' where ID=" + id.ToString();
            int iok = Pub.Lite.Update(sql);
            if (iok > 0) return "";
            return "修改备注失败";
        }


        /// <summary>
        /// 检查凭证是否能修改
        /// </summary>
        /// <param name="id"></param>
        public static bool CanEdit(int id)
        {
            // Returns true only when a row with this ID and Pub.TID has Audited and Posted both at
            // 0; any other value from GetInt gives false.
            string sql = "select 1 from fin_voucher where (Audited=0 and Posted=0) and tid=" + Pub.TID.ToString() + " and ID=" + id.ToString();
            int flag = Pub.Lite.GetInt(sql);
            if (flag == 1) return true;
            return false;
        }

        /// <summary>
        /// 删除凭证
        /// </summary>
        /// <param name="id"></param>
        /// <param name="ver"></param>
        /// <param name="ignore">强制删除</param>
        /// <returns></returns>
        public static string Delete(int id, int ver, bool ignore = false)
        {
            // SrcTable and SrcField are read first because the header row is deleted below.
            string sql = "select SrcTable from fin_voucher where TID=" + Pub.TID.ToString() + " and ID=" + id.ToString();

            string srcTable = Pub.Lite.GetStr(sql);

            sql = "select SrcField from fin_voucher where TID=" + Pub.TID.ToString() + " and ID=" + id.ToString();
            string srcField = Pub.Lite.GetStr(sql);

            // A non-empty SrcField blocks the deletion unless ignore is true.
            if (srcField != "" && !ignore)
            {
                return "业务生成的特殊凭证,不可以直接删除!";
            }

            // The header and its entries are deleted by separate statements without a transaction,
            // and the method returns an empty string once the SrcField guard has passed.
            sql = "delete from fin_voucher where TID=" + Pub.TID.ToString() + " and ID=" + id.ToString();
            int iok = Pub.Lite.Update(sql);

            sql = "delete from fin_vouchermx where TID=" + Pub.TID.ToString() + " and PID=" + id.ToString();
            iok = Pub.Lite.Update(sql);

            //关联表去除凭证字
            if (srcTable != "")
            {
                // Linked source documents are released by clearing VoucherID and VoucherName,
                // after which TplMakeVch's VoucherID>0 check no longer blocks them.
                sql = "update " + srcTable + " set VoucherID = 0, VoucherName = '' where TID =" + Pub.TID.ToString() + " and VoucherID = " + id.ToString();
                iok = Pub.Lite.Update(sql);
            }

            return "";
        }


        /// <summary>
        /// 凭证过账
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="Ver"></param>
        /// <returns></returns>
        public static string Post(int Id, int Ver)
        {
            string ljfs = Pub.SjkLjfs;

            // Posts a single voucher through the HTTP endpoint, sending Id and Ver. A reply "code"
            // of "0" means success; otherwise the reply's "msg" is returned.
            Dictionary<string, object> p = new Dictionary<string, object>();
            p["Id"] = Id;
            p["Ver"] = Ver;
            Dictionary<string, object> data = Http.HttpPostDict("/finance/voucher/post", p);
            if (data["code"].ToString() == "0") return "";

            return data["msg"].ToString();
        }

        /// <summary>
        /// 批量过账
        /// </summary>
        /// <param name="Ids"></param>
        /// <returns></returns>
        public static R Posts(int[] Ids)
        {
            // Uses the same selection as VoucherPostBath, narrowed to the given IDs. IDs outside
            // the current period, already posted, or unaudited while PostMustCheck is on are
            // dropped without notice, so the pending count can be lower than Ids.Length.
            string CurrentYear = evriNo.System.Param.GetValue("Finance", "CurrentYear");
            string CurrentPeriod = evriNo.System.Param.GetValue("Finance", "CurrentPeriod");
            string PostMustCheck = evriNo.System.Param.GetValue("Finance", "PostMustCheck");

            string sql = "select * from fin_voucher where tid=" + Pub.TID + " and Posted=0 and Year="
                    + CurrentYear + " and Period=" + CurrentPeriod;

            if (PostMustCheck.ToLower() == "true") sql += " and Audited=1";

            string con = String.Join<int>(",", Ids);

            sql = sql + " and id in(" + con + ")";

            List<peltaNor.Finance.Voucher> vchlist = evriNo.Ado.List<peltaNor.Finance.Voucher>(sql);
            int poststatus = 0;

            // Stops at the first voucher that fails; vouchers posted before it remain posted.
            foreach (peltaNor.Finance.Voucher voucher in vchlist)
            {
                string msg = VchPost(voucher);
                if (msg != "") return R.Fail(msg);
                poststatus++;
            }
            return R.Success("待过账凭证:" + vchlist.Count.ToString() + "张，已过账凭证：" + poststatus.ToString() + "张。");
        }
        #region 凭证反过账
        /// <summary>
        /// 凭证反过账
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="Ver"></param>
        /// <returns></returns>
        public static string UnPost(int Id, int Ver)
        {
            string ljfs = Pub.SjkLjfs;

            // Unposts a single voucher through its own endpoint and reads the reply the same way
            // as Post.
            Dictionary<string, object> p = new Dictionary<string, object>();
            p["Id"] = Id;
            p["Ver"] = Ver;
            Dictionary<string, object> data = Http.HttpPostDict("/finance/voucher/unpost", p);
            if (data["code"].ToString() == "0") return "";

            return data["msg"].ToString();
        }

        /// <summary>
        /// 批量凭证反过账
        /// </summary>
        /// <param name="Ids"></param>
        /// <returns></returns>
        public static R UnPosts(int[] Ids)
        {
            // Selects posted vouchers of the current period among the given IDs and unposts each
            // one with VchUnPost, stopping at the first failure.
            string CurrentYear = evriNo.System.Param.GetValue("Finance", "CurrentYear");
            string CurrentPeriod = evriNo.System.Param.GetValue("Finance", "CurrentPeriod");
            string PostMustCheck = evriNo.System.Param.GetValue("Finance", "PostMustCheck");

            string sql = "select * from fin_voucher where tid=" + Pub.TID + " and Posted=1 and Year="
                    + CurrentYear + " and Period=" + CurrentPeriod;

            string con = String.Join<int>(",", Ids);

            sql = sql + " and id in(" + con + ")";

            List<peltaNor.Finance.Voucher> vchlist = evriNo.Ado.List<peltaNor.Finance.Voucher>(sql);
            int poststatus = 0;

            foreach (peltaNor.Finance.Voucher voucher in vchlist)
            {
                string msg = VchUnPost(voucher);
                if (msg != "") return R.Fail(msg);
                poststatus++;
            }
            return R.Success("待反过账凭证:" + vchlist.Count.ToString() + "张，已反过账凭证：" + poststatus.ToString() + "张。");
        }

        /// <summary>
        /// 单张凭证反过账
        /// </summary>
        /// <param name="voucher"></param>
        /// <returns></returns>
        public static string VchUnPost(peltaNor.Finance.Voucher voucher)
        {
            string sql = "";

            // Uses one transaction per voucher, so every subtraction and the cleared posted flag
            // commit together or roll back together.
            SQLiteConnection conn = Pub.Lite.NewConnection();
            SQLiteTransaction tr = conn.BeginTransaction();

            List<Vouchermx> list = evriNo.Finance.Vouchermx.GetsByPID(voucher.ID);
           
            foreach (Vouchermx vouchermx in list)
            {
                // Each entry is subtracted from its own currency's row and from the CurrencyID 0
                // row. No row is created here, so a missing row makes the update fail and the
                // voucher roll back.
                string msg = VchUnPostUpdate(conn, tr, voucher, vouchermx, vouchermx.CurrencyID);
                if (msg != "")
                {
                    tr.Rollback();
                    return msg;
                }
                msg = VchUnPostUpdate(conn, tr, voucher, vouchermx, 0);
                if (msg != "")
                {
                    tr.Rollback();
                    return msg;
                }
            }

            //修改过账状况
            sql = "update fin_voucher set ver=ver+1,posted=0,postuserid=0 where tid=" + Pub.TID.ToString() + " and id=" + voucher.ID.ToString()
                + " and ver=" + voucher.Ver.ToString();

            // Clears the posted flag and PostUserID under the same Ver check that posting uses.
            int iok = Pub.Lite.UpdateT(sql, conn, tr);
            if (iok < 1)
            {
                tr.Rollback();
                return "反过账失败";
            }

            tr.Commit();
            conn.Close();
            return "";
        }

        /// <summary>
        /// 反过账更新fin_balance,两个步骤都在循环中执行，其中多币价账户中的本位币科目CurrencyID=0
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="tr"></param>
        /// <param name="voucher"></param>
        /// <param name="vouchermx"></param>
        /// <param name="CurrencyID"></param>
        /// <returns></returns>
        public static string VchUnPostUpdate(SQLiteConnection conn, SQLiteTransaction tr, peltaNor.Finance.Voucher voucher, Vouchermx vouchermx, int CurrencyID)
        {
            string sql = "";
            //更新记录
            if (vouchermx.DC == 1)
            {
                // Subtracts the entry's Amount from the period and year-to-date debit or credit
                // columns, choosing the side by DC as VchPostUpdate does. Zero affected rows means
                // the balance row does not exist.
                sql = @"update fin_balance set Debit=Debit-" + vouchermx.Amount.ToString() + ",YtdDebit=YtdDebit-" + vouchermx.Amount.ToString();
            }
            else
            {
                sql = @"update fin_balance set Credit=Credit-" + vouchermx.Amount.ToString() + ",YtdCredit=YtdCredit-" + vouchermx.Amount.ToString();
            }

            sql = sql + @" where tid=" + Pub.TID.ToString()
                + " and Year=" + voucher.Year.ToString()
                + " and Period=" + voucher.Period.ToString()
                + " and AccountID=" + vouchermx.AccountID.ToString()
                + " and DetailID=" + vouchermx.DetailID.ToString()
                + " and CurrencyID=" + CurrencyID.ToString();

            int iok = Pub.Lite.UpdateT(sql, conn, tr);
            if (iok < 1) return "反过账失败";

            // EndBalance is recomputed the same way; for example, Begin 500, Debit reduced from
            // 200 to 0 and Credit 50 give 450.
            sql = @"update fin_balance";
            sql += " set EndBalance=BeginBalance+Debit-Credit";

            sql = sql + " where tid=" + Pub.TID.ToString()
                + " and Year=" + voucher.Year.ToString()
                + " and Period=" + voucher.Period.ToString()
                + " and AccountID=" + vouchermx.AccountID.ToString()
                + " and DetailID=" + vouchermx.DetailID.ToString()
                + " and CurrencyID=" + CurrencyID.ToString();

            iok = Pub.Lite.UpdateT(sql, conn, tr);
            if (iok < 1) return "反过账失败";

            return "";
        }

        #endregion
        /// <summary>
        /// 批量打印
        /// </summary>
        /// <param name="Ids"></param>
        public static PrintdataPage Prints(int[] Ids)
        {
            // Calls List with an IDs filter, so the printed rows have the same columns and
            // ordering as the voucher list.
            string str = string.Join(",", Ids);

            Dictionary<string, string> p = new Dictionary<string, string>();
            p["IDs"] = str;

            //读取打印数据
            DataTable dt = branoNo.Finance.Voucher.List(p);

            return evriNo.Finance.Voucher.Prints(dt);
        }

        /// <summary>
        /// 批量生成凭证
        /// </summary>
        /// <param name="Tplid">模板ID</param>
        /// <param name="ids">单据ID列表</param>
        /// <param name="FTable">来源表名</param>
        /// <param name="TranType"></param>
        /// <returns></returns>
        public static string TplMakeVch(int Tplid, List<int> ids, string FTable, string TranType)
        {
            // Builds one voucher from several source documents using a template. Each template
            // line sums an amount expression over the documents, grouped by the columns that feed
            // its account's detail types, and each non-zero sum becomes an entry. All checks, the
            // save and the write-back to the documents run in one transaction.
            string sql = "";
            //读取模板
            if (Tplid == 0)
            {
                // When Tplid is 0, the template for this source table and transaction type is
                // chosen, and sorting FDefault descending puts the default template first.
                sql = "select ID from fin_vouchertpl where tid=" + Pub.TID.ToString() + " and FTable='" + (FTable ?? "").Replace("'", "''") + "' and TranType='" + (TranType ?? "").Replace("'", "''") + "' order by FDefault desc limit 1";
                Tplid = Pub.Lite.GetInt(sql);
            }

            if (Tplid == 0)
            {
                return "凭证模板不存在!";
            }

            SQLiteConnection conn = Pub.Lite.NewConnection();
            SQLiteTransaction tr = conn.BeginTransaction();

            //生成凭证
            peltaNor.Finance.Voucher voucher = new peltaNor.Finance.Voucher();
            voucher.Details = new List<Vouchermx>();
            // Today's date is used unless the template names a DateField.
            voucher.CreateDate = DateTime.Today;

            //默认为记账凭证

            sql = "select * from bas_voucher_type where tid=" + Pub.TID + " and fdefault=1";
            // The voucher type is the one flagged fdefault=1; its Name is later used to build
            // VoucherName.
            peltaNor.Basic.VoucherType accountType = evriNo.Ado.Item<peltaNor.Basic.VoucherType>(sql);
            voucher.VoucherTypeID = accountType.ID;

            Vouchertpl vouchertpl = evriNo.Finance.VoucherTpl.TxGet(tr, Tplid);

            string idstr = string.Join(",", ids);
            //检查单据是否已审核
            sql = "select count(1) from " + vouchertpl.FTable + " where tid=" + Pub.TID
                + " and id in(" + idstr + ") and FStatus!=100";
            // Every document must have FStatus 100; any document with another status is counted
            // and stops generation.
            int ini100 = Pub.Lite.GetIntT(sql, tr);
            if (ini100 > 0)
            {
                tr.Rollback();
                conn.Close();
                return "单据未审核";
            }

            //检查单据是否已生成凭证

            sql = "select count(1) from " + vouchertpl.FTable + " where tid=" + Pub.TID
                            + " and id in(" + idstr + ") and VoucherID>0";
            // Documents already linked to a voucher, with VoucherID>0, stop generation.
            int iinvch = Pub.Lite.GetIntT(sql, tr);
            if (iinvch > 0)
            {
                tr.Rollback();
                conn.Close();
                return "不能重复生成凭证";
            }

            //读取单据日期
            if (vouchertpl.DateField != "")
            {
                // The voucher takes the latest DateField value among the documents, read through
                // Pub.Lite.GetStr without tr.
                sql = "select " + vouchertpl.DateField + " from " + vouchertpl.FTable + " where tid=" + Pub.TID
                    + " and id in(" + idstr + ") order by " + vouchertpl.DateField + " desc limit 1";
                string maxDate = Pub.Lite.GetStr(sql);
                voucher.CreateDate = Convert.ToDateTime(maxDate);

            }

            // Each template line can produce several entries, one for each distinct group of
            // detail values.
            foreach (Vouchertplmx vouchertplmx in vouchertpl.Mx)
            {
                //单据表mxtable左连接，分录，明细分组汇总
                Dictionary<int, string> detaillistbymx = new Dictionary<int, string>();// 辅助核算ID/分组汇总字段
                Dictionary<int, string> detaillist = new Dictionary<int, string>();// 辅助核算ID/辅助核算值

                string groupby = "";

                //辅助核算

                if (vouchertplmx.DetailMx != "")
                {
                    // DetailMx holds '/'-separated pairs of type ID and expression joined by ':'.
                    // detaillist keeps the full expression for SELECT and GROUP BY, and
                    // detaillistbymx keeps the part after the first '.', which is the result
                    // column name. For example, "3:h.CustID" maps 3 to "h.CustID" and 3 to
                    // "CustID"; without a dot, IndexOf returns -1 and the whole text is kept.
                    string[] detailarr = vouchertplmx.DetailMx.Split('/');
                    foreach (string detailitem in detailarr)
                    {
                        string[] itarr = detailitem.Split(':');

                        int id = Convert.ToInt32(itarr[0]);
                        detaillist[id] = itarr[1];

                        int ix = itarr[1].IndexOf(".");

                        detaillistbymx[id] = itarr[1].Substring(ix + 1);
                    }
                }

                //根据vouchertplmx.DetailMx生成核算项目对应的字段

                List<peltaNor.Basic.Itemdetailmx> detailmx = evriNo.Basic.ItemDetailmx.Gets(vouchertplmx.AccountID, 0);

                // Every item type of the line's account must have a mapping in DetailMx, otherwise
                // the transaction is rolled back. The mapped expressions are joined into
                // groupcolumns in the order of the account's types.
                Dictionary<int, string> detailgroup = new Dictionary<int, string>(); //核算项目ItemTypeID对应的字段

                string groupcolumns = "";
                foreach (peltaNor.Basic.Itemdetailmx dm in detailmx)
                {
                    if (detaillistbymx.ContainsKey(dm.ItemTypeID))
                    {
                        detailgroup[dm.ItemTypeID] = detaillistbymx[dm.ItemTypeID];
                        if (groupcolumns != "")
                        {
                            groupcolumns += ",";
                        }
                        groupcolumns += detaillist[dm.ItemTypeID];
                    }
                    else
                    {
                        tr.Rollback();
                        return "核算项目设置不正确";
                    }
                }

                // The column name after the first '.' of the amount expression becomes the alias
                // of its sum, so "b.Amount" is read back as column "Amount".
                int ix1 = vouchertplmx.Amount.IndexOf(".");
                string amountcolumn = vouchertplmx.Amount.Substring(ix1 + 1);

                sql = "select ";

                if (groupcolumns != "")
                {
                    sql = sql + groupcolumns + ",";
                }

                // The documents are aliased h and their detail rows b, joined on pid. Only listed
                // documents that still have no voucher contribute, and ifnull turns an empty sum
                // into 0.
                sql = sql + "ifnull(sum(" + vouchertplmx.Amount + "),0) " + amountcolumn + " from " + vouchertpl.FTable + " h left join ";
                sql = sql + vouchertpl.MxTable + " b on h.id=b.pid and h.tid=b.tid where h.tid=" + Pub.TID.ToString() + " and h.id in(" + idstr + ") and h.VoucherID=0";

                if (vouchertpl.TranType != "")
                {
                    //按业务类型过滤
                    sql = sql + " and h.TranType='" + vouchertpl.TranType + "'";
                }

                // Without detail columns, the query returns a single total row.
                if (groupcolumns != "")
                {
                    //分组汇总
                    sql = sql + " group by " + groupcolumns;
                }

                DataTable dt = Pub.Lite.GetDataTableT(sql, tr);

                foreach (DataRow dr in dt.Rows)
                {
                    decimal amount = Convert.ToDecimal(dr[amountcolumn]);

                    int detailid = 0;

                    if (groupcolumns != "")
                    {
                        // The row's value for each item type is collected into a map from type ID
                        // to value, and ItemDetail.GetDetailID resolves that combination to a
                        // detail ID.
                        Dictionary<uint, uint> detailitems = new Dictionary<uint, uint>();
                        foreach (KeyValuePair<int, string> detailitem in detailgroup)
                        {
                            detailitems[Convert.ToUInt32(detailitem.Key)] = Convert.ToUInt32(dr[detailitem.Value.ToString()]);
                        }
                        detailid = Basic.ItemDetail.GetDetailID(detailitems);
                    }

                    Vouchermx vouchermx = new Vouchermx();
                    vouchermx.Explanation = vouchertplmx.Explanation;
                    vouchermx.AccountID = vouchertplmx.AccountID;
                    vouchermx.DetailID = detailid;
                    vouchermx.DC = vouchertplmx.DC;
                    vouchermx.Amount = amount;
                    // Zero sums are dropped, so a group that nets to zero adds no entry.
                    if (amount != 0)
                    {
                        voucher.Details.Add(vouchermx);
                    }
                }
            }

            // Fewer than two entries leaves nothing to balance, for example when every sum came
            // out as zero.
            if (voucher.Details == null || voucher.Details.Count < 2)
            {
                tr.Rollback();
                conn.Close();
                return "没有符合条件的单据";
            }

            voucher.SrcTable = vouchertpl.FTable;

            // These entries have no Debit or Credit text, so TxPrepare accepts their DC and Amount
            // as given, which requires the template's DC to be 1 or -1. TxPrepare also assigns the
            // next code.
            R r = TxSave(voucher, tr);
            if (r.Code != 0)
            {
                tr.Rollback();
                conn.Close();
                return r.Msg;
            }

            int VoucherID = voucher.ID;
            // VoucherName uses the same type name, hyphen and code form as Update and List.
            string VoucherName = accountType.Name + "-" + voucher.Code.ToString();

            sql = "update " + vouchertpl.FTable + " set VoucherID=" + VoucherID.ToString() 
                + ", VoucherName ='" + VoucherName + "'" 
                + " where tid=" + Pub.TID.ToString() + " and id in(" + idstr + ") and VoucherID=0";
            // Links the documents to the new voucher. The VoucherID=0 condition matches the check
            // made earlier in the same transaction.
            Pub.Lite.UpdateT(sql, tr);
            tr.Commit();
            conn.Close();
            return "";
        }

        #region 附件处理
        /// <summary>
        /// 文件上传
        /// </summary>
        /// <param name="obj"></param>
        public static string FileUpload(object obj)
        {
            // Uploads through the HTTP endpoint; a reply "code" of "0" means success, otherwise
            // the reply's "msg" is returned.
            string ljfs = Pub.SjkLjfs;
            string url = "/finance/voucher/file/upload";
            Dictionary<string, object> data = Http.HttpPostDict(url, obj);
            if (data["code"].ToString() == "0")
            {
                return "";
            }

            return data["msg"].ToString();
        }

        public static DataTable FileList(int id)
        {
            // Lists a voucher's attachment rows by PID.
            string sql = "select * from fin_voucher_file where PID=" + id.ToString();
            DataTable dt = Pub.Lite.GetDataTable(sql);
            return dt;
        }

        public static string FileDelete(int fid, int pid, string FileName)
        {
            //物理删除文件
            string filepath = AppDomain.CurrentDomain.BaseDirectory + "upload\\voucher\\" + pid.ToString() + "\\" + FileName;
            // Attachment files are stored under the application folder in upload\voucher\<pid>\.
            // File.Delete does not throw when the file is already missing from an existing folder,
            // so the row is still removed in that case.
            File.Delete(filepath);

            //删除数据
            string sql = "delete from fin_voucher_file where id=" + fid.ToString();
            Pub.Lite.Update(sql);
            return "";
        }

        public static Dictionary<string, object> FileView(int fid)
        {
            string ljfs = Pub.SjkLjfs;
            string url;
            // A request is made only for a positive fid; otherwise null is returned without any
            // call.
            if (fid > 0)
            {
                url = "/finance/voucher/file/view?fid=" + fid.ToString();
                Dictionary<string, object> data = Http.HttpJsonGetDict(url);
                return data;
            }

            return null;
        }

        #endregion

        public static string ImportUft(DataTable dt)
        {
            // Imports vouchers from a table whose column headers are the Chinese names listed
            // here; every listed column must exist before any row is read.
            string[] cols = new string[] { "制单日期", "凭证字号", "摘要","科目编码","辅助项","借方","贷方"};
            foreach (string colname in cols)
            {
                if (!dt.Columns.Contains(colname))
                {
                    return "缺少列：" + colname;
                }
            }

            int row = 0;
            // Reads one voucher block at a time, starting at row. The loop ends at the end of the
            // table, at a blank voucher number, or when the reader shows an error and returns
            // null; in that last case later vouchers are not imported and the method still returns
            // an empty string.
            while (true)
            {
                peltaNor.Finance.Voucher vch = GetVoucherFromDataTableUft(dt, row);
                if (vch == null || vch.Details == null || vch.Details.Count == 0)
                {
                    break;
                }
                //判断是否存在
                peltaNor.Finance.Voucher v1 = Get(vch.Year, vch.Period, vch.VoucherTypeID, vch.Code);
                // A voucher with the same year, period, type and code already stored is skipped.
                // Its block length is Details.Count because the reader adds one entry per row.
                if (v1.ID > 0)
                {
                    row += vch.Details.Count;
                    continue;
                }

                // Save runs Prepare, which keeps the file's code because it is non-zero. The first
                // voucher that fails stops the import, and vouchers saved before it remain.
                R r = Save(vch);
                if (r.Code != 0)
                {
                    return r.Msg;
                }

                row = row + vch.Details.Count;

            }

            return "";
        }

        /// <summary>
        /// 预览
        /// </summary>
        /// <returns></returns>
        public static peltaNor.Finance.Voucher GetVoucherFromDataTableUft(DataTable dt, int row)
        {
            // Reads rows starting at row while "凭证字号" keeps the same value, turning each row into
            // an entry. The value is split on '-' into the type name and the code, so a type name,
            // '-' and "12" give code 12.
            if (row >= dt.Rows.Count) return null;

            peltaNor.Finance.Voucher voucher = new peltaNor.Finance.Voucher();

            string pzzh = dt.Rows[row]["凭证字号"].ToString();

            if (pzzh == "") return null;

            string[] arrpzzh = pzzh.Split('-');

            peltaNor.Basic.VoucherType vouchertype = evriNo.Basic.VoucherType.Get(new Dictionary<string, string>() { { "Name", arrpzzh[0] } });

            if (vouchertype == null)
            {
                MessageBox.Show("凭证字【" + arrpzzh[0] + "】不存在！","error");
                return null;
            }

            // Indexing [1] throws if the value contains no '-', and Convert.ToInt32 throws if the
            // part after it is not a number.
            int CODE = Convert.ToInt32(arrpzzh[1]);

            voucher.Ver = 0;
            DateTime createdate = Convert.ToDateTime(dt.Rows[row]["制单日期"]);
            voucher.Year = createdate.Year;
            voucher.Period = createdate.Month;
            voucher.VoucherTypeID = vouchertype.ID;
            voucher.Code = CODE;
            // These header fields are set here, but Prepare inside Save later recomputes
            // Explanation, Amount, Year, Period and CreateUserID from the entries and the date.
            voucher.Explanation = dt.Rows[row]["摘要"].ToString();
            voucher.CreateDate = Convert.ToDateTime(dt.Rows[row]["制单日期"]);
            voucher.TransDate = voucher.CreateDate;
            voucher.SerialNum = 0;
            voucher.Attachments = 0;
            voucher.CreateUserID = Pub.FUserID;
            voucher.AuditUserID = 0;
            voucher.Audited = 0;
            voucher.PostUserID = 0;
            voucher.Posted = 0;
            voucher.CashUserID = 0;
            voucher.FrameworkUserID = 0;
            voucher.ApproveUserID = 0;
            voucher.Handler = "";
            voucher.Reference = "";
            voucher.InternalTag = "";
            List<Vouchermx> details = new List<Vouchermx>();

            while (true)
            {
                Vouchermx detail = new Vouchermx();
                detail.Explanation = dt.Rows[row]["摘要"].ToString();
                string code = dt.Rows[row]["科目编码"].ToString();

                // The file's account codes have no dots, so they are regrouped into the stored
                // form before the lookup; for example, "10020101" becomes "1002.01.01".
                code = KmbmAddDot(code);

                var subject = evriNo.Basic.Account.FirstDetailByCode(code);
                if (subject == null)
                {
                    MessageBox.Show(pzzh + "会计科目【" + code + "】不存在!", "error");
                    return null;
                }
                detail.AccountID = subject.ID;

                string aux = dt.Rows[row]["辅助项"].ToString();
                // A blank auxiliary cell leaves DetailID at its default. A non-blank cell must
                // resolve when the account requires a detail, otherwise the import stops here.
                if (aux != "")
                {
                    detail.DetailID = GetDetailIDUft(subject, aux);
                    if (subject.DetailID != 0 && detail.DetailID == 0)
                    {
                        MessageBox.Show(pzzh + ",辅助项不正确：" + aux, "error");
                        return null;
                    }
                }
                // The amounts stay as text; Prepare later parses them and sets DC and Amount.
                detail.Debit = dt.Rows[row]["借方"].ToString();
                detail.Credit = dt.Rows[row]["贷方"].ToString();

                details.Add(detail);

                row++;
                if (row >= dt.Rows.Count) break;
                // A change of voucher number or the end of the table closes the block. The caller
                // advances by Details.Count itself, so the row variable here is not passed back.
                if (pzzh != dt.Rows[row]["凭证字号"].ToString()) break;
            }

            voucher.Details = details;

            return voucher;
        }

        public static int GetDetailIDUft(peltaNor.Basic.Account account, string aux)
        {
            // Resolves a single auxiliary name in three steps: the account's detail layout gives
            // an item type, the type gives the table that holds its items, and the item ID found
            // by Name forms the one-segment detail type ID, ':', item ID (for example "3:57"),
            // which ItemDetail.GetDetailID resolves. If no item has that name, the result is 0.
            if (account.DetailID == 0) return 0;

            // Only one ItemTypeID value is read from the account's layout.
            string sql = "select ItemTypeID from bas_itemdetailmx where detailid=" + account.DetailID.ToString();

            int ItemTypeID = Pub.Lite.GetInt(sql);

            sql = "select FTable from bas_itemtype where id=" + ItemTypeID.ToString();
            string FTable = Pub.Lite.GetStr(sql);

            sql = "select ID from " + FTable + " where Name='" + aux.Replace("'", "''") + "'";

            int itemid = Pub.Lite.GetInt(sql);

            if (itemid == 0) return 0;

            string detail = ItemTypeID.ToString() + ":" + itemid.ToString();

            int detailid = branoNo.Basic.ItemDetail.GetDetailID(detail);
            return detailid;
        }

        /// <summary>
        /// 科目编码格式化
        /// </summary>
        /// <param name="kmbm"></param>
        /// <returns></returns>
        public static string KmbmAddDot(string kmbm)
        {
            // Inserts dots into a plain account code using a 4-2-2-2-2 digit split: "1122" stays
            // as it is, "112201" becomes "1122.01", and "112201030405" becomes "1122.01.03.04.05".
            // Any other length gives an empty string, including a code that already has dots, such
            // as "1122.01" with 7 characters.
            int lv = kmbm.Length;
            string display = "";
            switch (lv)
            {
                case 4:
                    display = kmbm;
                    break;
                case 6:
                    display = kmbm.Substring(0, 4) + "." + kmbm.Substring(4, 2);
                    break;
                case 8:
                    display = kmbm.Substring(0, 4) + "." + kmbm.Substring(4, 2) + "." + kmbm.Substring(6, 2);
                    break;
                case 10:
                    display = kmbm.Substring(0, 4) + "." + kmbm.Substring(4, 2) + "." + kmbm.Substring(6, 2) + "." + kmbm.Substring(8, 2);
                    break;
                case 12:
                    display = kmbm.Substring(0, 4) + "." + kmbm.Substring(4, 2) + "." + kmbm.Substring(6, 2) + "." + kmbm.Substring(8, 2) + "." + kmbm.Substring(10, 2);
                    break;
                default:
                    break;
            }
            return display;

        }
        public static string ImportKing(DataTable dt)
        {
            // Uses the same import loop as ImportUft, reading blocks with
            // GetVoucherFromDataTableKing.
            string[] cols = new string[] { "FDate", "FGroupID", "FNumber", "FAttachments", "FExplanation"
                , "FAccountNum", "FItem", "FDebit", "FCredit"};
            foreach (string colname in cols)
            {
                if (!dt.Columns.Contains(colname))
                {
                    return "缺少列：" + colname;
                }
            }

            int row = 0;
            while (true)
            {
                peltaNor.Finance.Voucher vch = GetVoucherFromDataTableKing(dt, row);
                if (vch == null || vch.Details == null || vch.Details.Count == 0)
                {
                    break;
                }
                //判断是否存在
                peltaNor.Finance.Voucher v1 = Get(vch.Year, vch.Period, vch.VoucherTypeID, vch.Code);
                if (v1.ID > 0)
                {
                    row += vch.Details.Count;
                    continue;
                }

                R r = Save(vch);
                if (r.Code != 0)
                {
                    return r.Msg;
                }

                row = row + vch.Details.Count;

            }

            return "";
        }

        public static peltaNor.Finance.Voucher GetVoucherFromDataTableKing(DataTable dt, int row)
        {
            if (row >= dt.Rows.Count) return null;

            peltaNor.Finance.Voucher voucher = new peltaNor.Finance.Voucher();
            // A block is keyed by FGroupID as the type name and FNumber as the code, and ends when
            // either value changes. Account codes are used as written, without KmbmAddDot.
            string VoucherTypeName = dt.Rows[row]["FGroupID"].ToString();

            if (VoucherTypeName == "") return null;

            peltaNor.Basic.VoucherType vouchertype = evriNo.Basic.VoucherType.Get(new Dictionary<string, string>() { { "Name", VoucherTypeName } });

            if (vouchertype == null)
            {
                MessageBox.Show("凭证字【" + VoucherTypeName + "】不存在！", "error");
                return null;
            }

            int CODE = Convert.ToInt32(dt.Rows[row]["FNumber"].ToString());

            voucher.Ver = 0;
            DateTime createdate = Convert.ToDateTime(dt.Rows[row]["FDate"]);
            voucher.Year = createdate.Year;
            voucher.Period = createdate.Month;
            voucher.VoucherTypeID = vouchertype.ID;
            voucher.Code = CODE;
            voucher.Explanation = dt.Rows[row]["FExplanation"].ToString();
            voucher.CreateDate = Convert.ToDateTime(dt.Rows[row]["FDate"]);
            voucher.TransDate = voucher.CreateDate;
            voucher.SerialNum = 0;
            // FAttachments must hold numeric text; Convert.ToInt32 throws FormatException on blank
            // or non-numeric text.
            voucher.Attachments = Convert.ToInt32(dt.Rows[row]["FAttachments"].ToString());
            voucher.CreateUserID = Pub.FUserID;
            voucher.AuditUserID = 0;
            voucher.Audited = 0;
            voucher.PostUserID = 0;
            voucher.Posted = 0;
            voucher.CashUserID = 0;
            voucher.FrameworkUserID = 0;
            voucher.ApproveUserID = 0;
            voucher.Handler = "";
            voucher.Reference = "";
            voucher.InternalTag = "";
            List<Vouchermx> details = new List<Vouchermx>();

            while (true)
            {

                Vouchermx detail = new Vouchermx();

                detail.Explanation = dt.Rows[row]["FExplanation"].ToString();
                string code = dt.Rows[row]["FAccountNum"].ToString();
                var subject = evriNo.Basic.Account.FirstDetailByCode(code);
                if (subject == null)
                {
                    MessageBox.Show("会计科目：" + code + ",不存在！", "error");
                    return null;
                }
                detail.AccountID = subject.ID;

                string aux = dt.Rows[row]["FItem"].ToString();
                if (aux != "")
                {
                    // Auxiliary text that can contain several items is resolved by GetDetailID.
                    detail.DetailID = GetDetailID(subject, aux);
                    if (subject.DetailID != 0 && detail.DetailID == 0)
                    {
                        MessageBox.Show(VoucherTypeName + CODE.ToString() + ",辅助项不正确：" + aux, "error");
                        return null;
                    }
                }
                detail.Debit = dt.Rows[row]["FDebit"].ToString();
                detail.Credit = dt.Rows[row]["FCredit"].ToString();

                details.Add(detail);

                row++;
                if (row >= dt.Rows.Count) break;
                if (VoucherTypeName != dt.Rows[row]["FGroupID"].ToString()) break;
                if (CODE.ToString() != dt.Rows[row]["FNumber"].ToString()) break;

            }

            voucher.Details = details;

            return voucher;

        }

        public static string ImportKisMini(DataTable dt)
        {
            // Uses the same import loop again, with GetVoucherFromDataTableKisMini and its ten
            // required columns.
            string[] cols = new string[] { "日期", "凭证字号", "摘要"
                , "科目代码", "往来单位", "部门", "职员", "自定义项目", "借方金额", "贷方金额"};
            foreach (string colname in cols)
            {
                if (!dt.Columns.Contains(colname))
                {
                    return "缺少列：" + colname;
                }
            }

            int row = 0;
            while (true)
            {
                peltaNor.Finance.Voucher vch = GetVoucherFromDataTableKisMini(dt, row);
                if (vch == null || vch.Details == null || vch.Details.Count == 0)
                {
                    break;
                }
                //判断是否存在
                peltaNor.Finance.Voucher v1 = Get(vch.Year, vch.Period, vch.VoucherTypeID, vch.Code);
                if (v1.ID > 0)
                {
                    row += vch.Details.Count;
                    continue;
                }

                R r = Save(vch);
                if (r.Code != 0)
                {
                    return r.Msg;
                }

                row = row + vch.Details.Count;

            }

            return "";
        }

        public static peltaNor.Finance.Voucher GetVoucherFromDataTableKisMini(DataTable dt, int row)
        {
            if (row >= dt.Rows.Count) return null;

            peltaNor.Finance.Voucher voucher = new peltaNor.Finance.Voucher();
            string pzzh = dt.Rows[row]["凭证字号"].ToString();

            if (pzzh == "") return null;

            string[] arrpzzh = pzzh.Split('-');

            peltaNor.Basic.VoucherType vouchertype = evriNo.Basic.VoucherType.Get(new Dictionary<string, string>() { { "Name", arrpzzh[0] } });

            if (vouchertype == null)
            {
                MessageBox.Show("凭证字【" + arrpzzh[0] + "】不存在！", "error");
                return null;
            }

            int CODE = Convert.ToInt32(arrpzzh[1]);

            voucher.Ver = 0;
            DateTime createdate = Convert.ToDateTime(dt.Rows[row]["日期"]);
            voucher.Year = createdate.Year;
            voucher.Period = createdate.Month;
            voucher.VoucherTypeID = vouchertype.ID;
            voucher.Code = CODE;
            voucher.Explanation = dt.Rows[row]["摘要"].ToString();
            voucher.CreateDate = Convert.ToDateTime(dt.Rows[row]["日期"]);
            voucher.TransDate = voucher.CreateDate;
            voucher.SerialNum = 0;
            voucher.Attachments = 0;
            voucher.CreateUserID = Pub.FUserID;
            voucher.AuditUserID = 0;
            voucher.Audited = 0;
            voucher.PostUserID = 0;
            voucher.Posted = 0;
            voucher.CashUserID = 0;
            voucher.FrameworkUserID = 0;
            voucher.ApproveUserID = 0;
            voucher.Handler = "";
            voucher.Reference = "";
            voucher.InternalTag = "";
            List<Vouchermx> details = new List<Vouchermx>();

            while (true)
            {

                Vouchermx detail = new Vouchermx();

                detail.Explanation = dt.Rows[row]["摘要"].ToString();
                string code = dt.Rows[row]["科目代码"].ToString();

                // Codes get their dots from KmbmAddDot before the lookup, while the error message
                // shows the code as written in the file.
                string dotcode = KmbmAddDot(code);

                var subject = evriNo.Basic.Account.FirstDetailByCode(dotcode);
                if (subject == null)
                {
                    MessageBox.Show("科目代码不正确：" + code, "error");
                    return null;
                }
                detail.AccountID = subject.ID;

                string aux1 = dt.Rows[row]["往来单位"].ToString();
                string aux2 = dt.Rows[row]["部门"].ToString();
                string aux3 = dt.Rows[row]["职员"].ToString();
                string aux4 = dt.Rows[row]["自定义项目"].ToString();

                // The four auxiliary cells are joined into one name, so a row with only one of
                // them filled uses that cell's text.
                string aux = aux1 + aux2 + aux3 + aux4;

                if (aux != "")
                {
                    detail.DetailID = GetDetailIDKisMini(subject, aux);
                    if (subject.DetailID != 0 && detail.DetailID == 0)
                    {
                        MessageBox.Show(pzzh + ",辅助项不正确：" + aux, "error");
                        return null;
                    }
                }
                detail.Debit = dt.Rows[row]["借方金额"].ToString();
                detail.Credit = dt.Rows[row]["贷方金额"].ToString();

                details.Add(detail);

                row++;
                if (row >= dt.Rows.Count) break;
                // A blank "凭证字号" on a following row keeps that row in the current voucher, so
                // files that fill the number only on each voucher's first row are grouped
                // correctly; only a different non-blank number ends the block.
                if (dt.Rows[row]["凭证字号"].ToString() != "")
                {
                    if (pzzh != dt.Rows[row]["凭证字号"].ToString()) break;
                }

            }

            voucher.Details = details;

            return voucher;
        }

        public static int GetDetailIDKisMini(peltaNor.Basic.Account account, string aux)
        {
            // Resolves the name the same way as GetDetailIDUft, for a single item type.
            if (account.DetailID == 0) return 0;

            string sql = "select ItemTypeID from bas_itemdetailmx where detailid=" + account.DetailID.ToString();

            int ItemTypeID = Pub.Lite.GetInt(sql);

            sql = "select FTable from bas_itemtype where id=" + ItemTypeID.ToString();
            string FTable = Pub.Lite.GetStr(sql);

            sql = "select ID from " + FTable + " where Name='" + aux.Replace("'", "''") + "'";

            int itemid = Pub.Lite.GetInt(sql);

            if (itemid == 0) return 0;

            string detail = ItemTypeID.ToString() + ":" + itemid.ToString();

            int detailid = branoNo.Basic.ItemDetail.GetDetailID(detail);
            return detailid;
        }


        public static string Import(DataTable dt)
        {
            // Imports the layout that Export writes; every column required here is one of the
            // columns Export creates.
            string[] cols = new string[] { "凭证日期", "凭证字", "凭证号", "科目代码", "原币金额", "借方","贷方"
                ,"凭证摘要", "附件数", "汇率", "分录序号", "核算项目" };
            foreach (string colname in cols)
            {
                if (!dt.Columns.Contains(colname))
                {
                    return "缺少列：" + colname;
                }
            }

            int row = 0;
            while (true)
            {
                peltaNor.Finance.Voucher vch = GetVoucherFromDataTable(dt, row);
                if (vch == null || vch.Details == null || vch.Details.Count == 0)
                {
                    break;
                }
                //判断是否存在
                peltaNor.Finance.Voucher v1 = Get(vch.Year, vch.Period, vch.VoucherTypeID, vch.Code);
                if (v1.ID > 0)
                {
                    row += vch.Details.Count;
                    continue;
                }

                R r = Save(vch);
                if (r.Code != 0)
                {
                    return r.Msg;
                }

                row = row + vch.Details.Count;

            }

            return "";
        }

        /// <summary>
        /// 预览
        /// </summary>
        /// <returns></returns>
        public static peltaNor.Finance.Voucher GetVoucherFromDataTable(DataTable dt, int row)
        {
            if (row >= dt.Rows.Count) return null;

            peltaNor.Finance.Voucher voucher = new peltaNor.Finance.Voucher();
            // The type name and the code come from separate columns, and a block ends when either
            // one changes on the next row.
            string VoucherTypeName = dt.Rows[row]["凭证字"].ToString();

            if (VoucherTypeName == "") return null;

            peltaNor.Basic.VoucherType vouchertype = evriNo.Basic.VoucherType.Get(new Dictionary<string, string>() { { "Name", VoucherTypeName } });

            if (vouchertype == null)
            {
                MessageBox.Show("凭证字【" + VoucherTypeName + "】不存在！", "error");
                return null;
            }

            int CODE = Convert.ToInt32(dt.Rows[row]["凭证号"].ToString());

            voucher.Ver = 0;
            DateTime createdate = Convert.ToDateTime(dt.Rows[row]["凭证日期"]);
            voucher.Year = createdate.Year;
            voucher.Period = createdate.Month;
            voucher.VoucherTypeID = vouchertype.ID;
            voucher.Code = CODE;
            voucher.Explanation = dt.Rows[row]["凭证摘要"].ToString();
            voucher.CreateDate = Convert.ToDateTime(dt.Rows[row]["凭证日期"]);
            voucher.TransDate = voucher.CreateDate;
            voucher.SerialNum = 0;
            // 附件数 must hold numeric text, like FAttachments in the King reader.
            voucher.Attachments = Convert.ToInt32(dt.Rows[row]["附件数"].ToString());
            voucher.CreateUserID = Pub.FUserID;
            voucher.AuditUserID = 0;
            voucher.Audited = 0;
            voucher.PostUserID = 0;
            voucher.Posted = 0;
            voucher.CashUserID = 0;
            voucher.FrameworkUserID = 0;
            voucher.ApproveUserID = 0;
            voucher.Handler = "";
            voucher.Reference = "";
            voucher.InternalTag = "";
            List<Vouchermx> details = new List<Vouchermx>();

            while (true)
            {

                Vouchermx detail = new Vouchermx();

                detail.Explanation = dt.Rows[row]["凭证摘要"].ToString();
                string code = dt.Rows[row]["科目代码"].ToString();
                var subject = evriNo.Basic.Account.FirstDetailByCode(code);
                if (subject == null)
                {
                    MessageBox.Show("会计科目：" + code + ",不存在！", "error");
                    return null;
                }
                detail.AccountID = subject.ID;

                string aux = dt.Rows[row]["核算项目"].ToString();
                if (aux != "")
                {
                    detail.DetailID = GetDetailID(subject, aux);
                    if (subject.DetailID != 0 && detail.DetailID == 0)
                    {
                        MessageBox.Show(VoucherTypeName + CODE.ToString() + ",辅助项不正确：" + aux, "error");
                        return null;
                    }
                }
                detail.Debit = dt.Rows[row]["借方"].ToString();
                detail.Credit = dt.Rows[row]["贷方"].ToString();

                details.Add(detail);

                row++;
                if (row >= dt.Rows.Count) break;
                if (VoucherTypeName != dt.Rows[row]["凭证字"].ToString()) break;
                if (CODE.ToString() != dt.Rows[row]["凭证号"].ToString()) break;

            }

            voucher.Details = details;

            return voucher;

        }

        public static int GetDetailID(peltaNor.Basic.Account account, string aux)
        {
            // Builds a detail string of several segments from comma-separated auxiliary items and
            // resolves it with ItemDetail.GetDetailID. An account without detail returns 0 without
            // any lookup.
            if (account.DetailID == 0) return 0;

            string sql = "";

            string[] auxarr = aux.Split(',');
            string FDetailStr = "";

            foreach (string item in auxarr)
            {
                if (FDetailStr != "") FDetailStr += "/";
                int ItemTypeID = 0;
                int Value = 0;
                // Each item is either type name, "---", code, "---", name, using the first and
                // third parts, or type name, ':', name. The type name locates the bas_itemtype
                // row, whose FTable holds the items searched by Name. For example,
                // "TypeA---01---X,TypeB:Y" can give "3:57/4:12".
                if (item.IndexOf("---") > -1)
                {
                    string[] kv = item.Split(new string[] { "---" }, StringSplitOptions.RemoveEmptyEntries);
                    sql = "select * from bas_itemtype where name='" + kv[0].Replace("'", "''") + "'";
                    DataRow dr = Pub.Lite.GetDataRow(sql);
                    ItemTypeID = Convert.ToInt32(dr["ID"]);
                    string FTable = dr["FTable"].ToString();
                    
                    sql = "select ID from " + FTable + " where Name='" + kv[2].Replace("'", "''") + "'";
                    Value = Pub.Lite.GetInt(sql);
                }
                else
                {
                    string[] kv = item.Split(':');
                    sql = "select * from bas_itemtype where name='" + kv[0].Replace("'", "''") + "'";
                    DataRow dr = Pub.Lite.GetDataRow(sql);
                    ItemTypeID = Convert.ToInt32(dr["ID"]);
                    string FTable = dr["FTable"].ToString();

                    sql = "select ID from " + FTable + " where Name='" + kv[1].Replace("'", "''") + "'";
                    Value = Pub.Lite.GetInt(sql);
                }

                // An unknown name only shows a message; the segment is still added, with value 0.
                if (Value == 0)
                {
                    MessageBox.Show("辅助核算不正确：" +aux);
                }
                FDetailStr = FDetailStr + ItemTypeID.ToString() + ":" + Value.ToString();
                
            }

            int id = branoNo.Basic.ItemDetail.GetDetailID(FDetailStr);
            
            return id;
        }

        public static string Export(DataTable dt)
        {
            // Writes the List table to a file the user chooses. Cancelling the dialog writes
            // nothing, and the method returns an empty string in both cases.
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Excel文件(*.xlsx)|*.xlsx|Excel文件(*.xls)|*.xls|所有文件(*.*)|*.*";

            if (dlg.ShowDialog() == DialogResult.OK)             
            {
                string path = dlg.FileName;

                DataTable newdt = new DataTable();
                string[] cols = new string[] { "凭证日期", "凭证字", "凭证号", "科目代码", "科目名称", "币别代码", "币别名称"
                    , "原币金额", "借方", "贷方", "凭证摘要", "附件数", "汇率", "分录序号", "核算项目" };
                foreach (string col in cols)
                {
                    newdt.Columns.Add(col);
                }

                foreach (DataRow item in dt.Rows)
                {
                    DataRow dr = newdt.NewRow();

                    dr["凭证日期"] = item["CreateDate"];
                    // PzZh is split on '-': the first part is written as the voucher type and the
                    // second as the voucher number.
                    dr["凭证字"] = item["PzZh"].ToString().Split('-')[0];
                    dr["凭证号"] = item["PzZh"].ToString().Split('-')[1];
                    dr["科目代码"] = item["AccountCode"];
                    dr["科目名称"] = item["AccountFullName"];
                    dr["币别代码"] = "RMB";
                    dr["币别名称"] = item["Currency"];
                    dr["原币金额"] = item["AmountFor"];
                    dr["借方"] = item["Debit"];
                    dr["贷方"] = item["Credit"];
                    dr["凭证摘要"] = item["Explanation"];
                    dr["附件数"] = item["Attachments"];
                    dr["汇率"] = item["ExchangeRate"];
                    dr["分录序号"] = item["FIndex"];
                    dr["核算项目"] = item["AccountDetailDesc"];

                    newdt.Rows.Add(dr);
                }

                // Passing true writes the column names as the header row, which gives the names
                // that Import checks for.
                MiniExcel.SaveAs(path, newdt, true, "Sheet1", ExcelType.UNKNOWN);
            }

            return "";
        }

        public static string ExportUft(DataTable dt)
        {
            // Fills only some of a wider column layout; the columns that are not set stay empty.
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Excel文件(*.xlsx)|*.xlsx|Excel文件(*.xls)|*.xls|所有文件(*.*)|*.*";

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string path = dlg.FileName;

                DataTable newdt = new DataTable();
                string[] cols = new string[] { "制单日期", "凭证类别","凭证编号","来源类型","差异凭证","附单据数","摘要","科目编码" ,"科目","币种",
                    "数量","单价","借贷方向","原币","本币","票据号","票据日期","业务单号","业务日期","到期日","业务员编码","业务员","银行帐号",
                    "结算方式","往来单位编码","往来单位","部门编码","部门","存货编码","存货","人员编码","人员","项目编码","项目",
                    "扩展辅助1编码","扩展辅助1","扩展辅助2编码","扩展辅助2","扩展辅助3编码","扩展辅助3",
                    "扩展辅助4编码","扩展辅助4","扩展辅助5编码","扩展辅助5","扩展辅助6编码","扩展辅助6",
                    "扩展辅助7编码","扩展辅助7","扩展辅助8编码","扩展辅助8","扩展辅助9编码","扩展辅助9",
                    "扩展辅助10编码","扩展辅助10"};
                foreach (string col in cols)
                {
                    newdt.Columns.Add(col);
                }

                foreach (DataRow item in dt.Rows)
                {
                    DataRow dr = newdt.NewRow();

                    dr["制单日期"] = item["CreateDate"];
                    dr["凭证类别"] = "记账凭证";
                    dr["凭证编号"] = item["PzZh"].ToString().Split('-')[1];
                    dr["摘要"] = item["Explanation"];
                    // Dots are removed from account codes, the reverse of KmbmAddDot, so
                    // "1002.01.01" becomes "10020101".
                    dr["科目编码"] = item["AccountCode"].ToString().Replace(".","");
                    dr["科目"] = item["AccountFullName"];
                    dr["币种"] = "人民币";
                    // DC "1" is written as the debit direction and any other value as the credit
                    // direction.
                    dr["借贷方向"] = item["DC"].ToString() == "1" ? "借方" : "贷方";
                    dr["本币"] = Convert.ToDecimal(item["AmountFor"]);
                    dr["往来单位编码"] = item["AccountDetailCode"];
                    // The counterpart column gets the second ':'-separated part of the detail
                    // description, and only when ':' appears after the first character; for
                    // example, "X:Y" gives "Y".
                    if (item["AccountDetailDesc"].ToString().IndexOf(':') > 0)
                    {
                        dr["往来单位"] = item["AccountDetailDesc"].ToString().Split(':')[1];
                    }
                    

                    newdt.Rows.Add(dr);
                }

                MiniExcel.SaveAs(path, newdt, true, "凭证导入导出", ExcelType.UNKNOWN);
            }

            return "";
        }

        public static string ExportKing(DataTable dt)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "Excel文件(*.xlsx)|*.xlsx|Excel文件(*.xls)|*.xls|所有文件(*.*)|*.*";

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string path = dlg.FileName;

                DataTable newdt = new DataTable();
                // Fills the date, year, period, group, number, account, currency, amount and
                // explanation columns; the rest stay empty.
                string[] cols = new string[] { "FDate", "FYear","FPeriod",
                    "FGroupID","FNumber"
                    ,"FAccountNum","FAccountName","FCurrencyNum","FCurrencyName","FAmountFor"
                    ,"FDebit","FCredit"
                    ,"FPreparerID","FCheckerID","FApproveID","FCashierID","FHandler","FSettleTypeID","FSettleNo"
                    ,"FExplanation","FQuantity","FMeasureUnitID","FUnitPrice","FReference","FTransDate","FTransNo"
                    ,"FAttachments","FSerialNum","FObjectName","FParameter","FExchangeRate","FEntryID"
                    ,"FItem","FPosted","FInternalInd","FCashFlow"};

                foreach (string col in cols)
                {
                    newdt.Columns.Add(col);
                }

                foreach (DataRow item in dt.Rows)
                {
                    DataRow dr = newdt.NewRow();

                    dr["FDate"] = item["CreateDate"];
                    // FYear and FPeriod come from the year and month of CreateDate, the same way
                    // Prepare derives Year and Period.
                    dr["FYear"] = Convert.ToDateTime(item["CreateDate"]).Year;
                    dr["FPeriod"] = Convert.ToDateTime(item["CreateDate"]).Month;
                    // FGroupID is the same fixed voucher type name on every row, and FNumber is
                    // the code part of PzZh.
                    dr["FGroupID"] = "记";
                    dr["FNumber"] = item["PzZh"].ToString().Split('-')[1];

                    dr["FExplanation"] = item["Explanation"];
                    dr["FAccountNum"] = item["AccountCode"];
                    dr["FAccountName"] = item["AccountName"];
                    dr["FCurrencyNum"] = "RMB";
                    dr["FCurrencyName"] = "人民币";
                    dr["FAmountFor"] = Convert.ToDecimal(item["AmountFor"]);
                    dr["FDebit"] = Convert.ToDecimal(item["Debit"]);
                    dr["FCredit"] = Convert.ToDecimal(item["Credit"]);

                    newdt.Rows.Add(dr);
                }

                MiniExcel.SaveAs(path, newdt, true, "Page1", ExcelType.UNKNOWN);
            }

            return "";
        }


    }
}
