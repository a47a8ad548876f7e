/*
 * Client-side access layer for accounting vouchers. Most methods wrap an HTTP endpoint under
 * /finance/voucher: they send ids, version numbers or whole objects, and map a reply whose "code"
 * is "0" to an empty string and any other reply to its "msg" text. Some methods branch on
 * Pub.SjkLjfs. With the value "API" they call the server; otherwise they run SQL on the local
 * SQLite store through Pub.Lite and Ado, where batch posting picks the current period's unposted
 * vouchers and VchPost and VchPostUpdate add each line into fin_balance inside one transaction.
 * For printing, Prints splits a row table by voucher ID, GetPrintPage turns each voucher into
 * positioned text items paged by the print set's row count, and TaoDa adds the fixed captions and
 * grid lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SQLite;

using peltaNor.Finance;
using yPub;
using yUtil;

namespace evriNo.Finance
{
    /// <summary>
    /// Stateless static facade. Several write calls carry the voucher's Ver alongside its Id so the
    /// receiving side can reject a change made against a stale copy.
    /// </summary>
    public class Voucher
    {
        /// <summary>
        /// Fetches the voucher list as typed objects. The query dictionary is passed through
        /// unchanged, so filter and paging keys are whatever the endpoint accepts.
        /// </summary>
        public static VoucherList[] VoucherList(Dictionary<string, string> p)
        {
            string str;

            VoucherList[] es = new VoucherList[] { };

            var SjkLjfs = Pub.SjkLjfs;
            var path = "/finance/voucher/list";

            str = Http.HttpGetDataStrParams(path, p);

            // An empty reply is turned into a zero-length array rather than being handed to the
            // JSON parser, so callers can iterate the result without a null check.
            if (str == "")
            {
                return es;
            }
            else
            {
                es = Json.FromJSON<VoucherList[]>(str);
                return es;
            }
        }
        /// <summary>
        /// Same endpoint as VoucherList, but the reply is returned as a DataTable, for grid binding
        /// or for Prints, which needs an ID column.
        /// </summary>
        public static DataTable List(Dictionary<string, string> p)
        {
            DataTable dt;

            var SjkLjfs = Pub.SjkLjfs;
            var path = "/finance/voucher/list";

            dt = Http.HttpGetTableParams(path, p);

            return dt;
        }
        /// <summary>
        /// Returns a default-constructed Voucher, not null, when id is zero or negative, when the
        /// reply is empty, or when deserialization throws. Callers therefore test a field such as
        /// ID rather than the reference.
        /// </summary>
        public static peltaNor.Finance.Voucher Get(int id)
        {
            peltaNor.Finance.Voucher e = new peltaNor.Finance.Voucher();
            var SjkLjfs = Pub.SjkLjfs;
            if (id > 0)
            {
                string path = "/finance/voucher/get?id=" + id;

                string str = Http.HttpGetDataStrParams(path, null);

                if (str != "")
                {
                    // A malformed reply is swallowed here, leaving e as the empty object created
                    // above.
                    try
                    { e = Json.FromJSON<peltaNor.Finance.Voucher>(str); }
                    catch { }

                }
            }
            return e;
        }
        /// <summary>
        /// Loads the detail lines of voucher id. Unlike VoucherList, there is no empty-reply guard
        /// before parsing.
        /// </summary>
        public static peltaNor.Finance.Vouchermx[] Mx(int id)
        {
            Dictionary<string, string> p = new Dictionary<string, string>();
            var SjkLjfs = Pub.SjkLjfs;
            p["id"] = id.ToString();

            string path = "/finance/voucher/mx";
            string str = Http.HttpGetDataStrParams(path, p);

            peltaNor.Finance.Vouchermx[] es = Json.FromJSON<peltaNor.Finance.Vouchermx[]>(str);

            return es;
        }
        /// <summary>
        /// Same detail query as Mx, returned as a DataTable.
        /// </summary>
        public static DataTable MxTable(int id)
        {
            Dictionary<string, string> p = new Dictionary<string, string>();

            var SjkLjfs = Pub.SjkLjfs;

            p["id"] = id.ToString();

            string path = "/finance/voucher/mx";
            DataTable dt = Http.HttpGetTableParams(path, p);
            return dt;
        }
        /// <summary>
        /// Fetches a single detail line. The keys identifying it come from the caller's dictionary.
        /// </summary>
        public static peltaNor.Finance.Vouchermx MxGet(Dictionary<string, string> p)
        {

            var SjkLjfs = Pub.SjkLjfs;
            string path = "/finance/voucher/mx/get";
            string str = Http.HttpGetDataStrParams(path, p);

            peltaNor.Finance.Vouchermx e = Json.FromJSON<peltaNor.Finance.Vouchermx>(str);

            return e;
        }

        /// <summary>
        /// Asks for the highest voucher number used so far for one voucher type, year and period.
        /// </summary>
        public static string MaxNumber(peltaNor.Finance.Voucher item)
        {
            var SjkLjfs = Pub.SjkLjfs;

            // If any of the three keys is unset (0), the method answers "0" without a request. For
            // example, a new voucher with VoucherTypeID 3, Year 0 and Period 5 gets "0".
            if (item.VoucherTypeID == 0 || item.Year == 0 || item.Period == 0) return "0";

            else
            {

                string path = "/finance/voucher/maxNumber?VoucherTypeID=" + item.VoucherTypeID + "&Year=" + item.Year + "&Period=" + item.Period;
                string str = Http.HttpJsonGetStr(path);
                return str;
            }
        }
        /// <summary>
        /// String overload of MaxNumber. The values go into the query string as given, with no zero
        /// check and no escaping.
        /// </summary>
        public static string MaxNumber(string VoucherTypeID, string Year, string Period)
        {
            var SjkLjfs = Pub.SjkLjfs;

            string path = "/finance/voucher/maxNumber?VoucherTypeID=" + VoucherTypeID + "&Year=" + Year + "&Period=" + Period;
            string str = Http.HttpJsonGetStr(path);


            return str;
        }
        /// <summary>
        /// 取会计期间(如2020-05)最大制单日期
        /// </summary>
        /// <param name="Year"></param>
        /// <param name="Period"></param>
        /// <returns></returns>
        public static string MaxCreateDate(string Year, string Period)
        {
            // The year and period are sent as query-string values, and the server's answer is
            // returned as raw text.
            var SjkLjfs = Pub.SjkLjfs;

            string path = "/finance/voucher/maxCreateDate?Year=" + Year + "&Period=" + Period;
            string str = Http.HttpJsonGetStr(path);


            return str;
        }
        /// <summary>
        /// Returns the server's reply text untouched. Unlike MxSave, it does not reduce the reply
        /// to "" or to an error message.
        /// </summary>
        public static string Save(object voucher)
        {
            var SjkLjfs = Pub.SjkLjfs;

            string result = Http.HttpPost("/finance/voucher/save", voucher);
            return result;
        }

        /// <summary>
        /// Returns "" when the server's code is "0", otherwise the server's message. Callers treat
        /// an empty string as success.
        /// </summary>
        public static string MxSave(object vouchermx)
        {
            var SjkLjfs = Pub.SjkLjfs;

            Dictionary<string, object> st = Http.HttpPostDict("/finance/voucher/mx/save", vouchermx);

            if (st["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return st["msg"].ToString();
            }
        }
        /// <summary>
        /// Fetches voucher totals for the filters in p and deserializes them as VoucherSummary
        /// records.
        /// </summary>
        public static VoucherSummary[] Summary(Dictionary<string, string> p)
        {

            var SjkLjfs = Pub.SjkLjfs;
            string path = "/finance/voucher/summary";
            string str = Http.HttpGetDataStrParams(path, p);

            VoucherSummary[] es = Json.FromJSON<VoucherSummary[]>(str);

            return es;
        }
        //损益结转汇总
        public static VoucherSummary[] IncomeSummary(Dictionary<string, string> p)
        {
            var SjkLjfs = Pub.SjkLjfs;

            string path = "/finance/voucher/incomeSummary";
            // Same shape as Summary but uses a separate endpoint, so the two can apply different
            // server-side rules to the same filter keys.
            string str = Http.HttpGetDataStrParams(path, p);

            VoucherSummary[] es = Json.FromJSON<VoucherSummary[]>(str);

            return es;
        }
        /// <summary>
        /// Posts many vouchers at once. When Isall is false, only vouchers created on or before
        /// Datebefore are included. In API mode the server does the work; otherwise vouchers are
        /// posted locally one by one. The result is a message string in both branches, and a
        /// success text is not empty here, unlike most methods in this class.
        /// </summary>
        public static string VoucherPostBath(bool Isall, string Datebefore)
        {
            if (Pub.SjkLjfs == "API")
            {
                Dictionary<string, object> p = new Dictionary<string, object>();

                p["Isall"] = Isall;
                p["Datebefore"] = Datebefore;
                // On success the server's "data" text is returned, and on failure its "msg". Both
                // are non-empty strings, so the caller shows the result rather than testing it.
                Dictionary<string, object> st = Http.HttpPostDict("/finance/voucher/postbatch", p);

                if (st["code"].ToString() == "0")
                {
                    return st["data"].ToString();
                }
                else
                {
                    return st["msg"].ToString();
                }
            }
            else
            {
                // The local branch limits posting to the period stored in the Finance parameters
                // CurrentYear and CurrentPeriod.
                var Year = evriNo.System.Param.GetValue("Finance", "CurrentYear");
                var Period= evriNo.System.Param.GetValue("Finance", "CurrentPeriod");
                var PostMustCheck= evriNo.System.Param.GetValue("Finance", "PostMustCheck");
                // Selects unposted vouchers of the current tenant in that period. Year and Period
                // are inserted as stored text.
                string str = "select * from fin_voucher where tid=" + Pub.TID + " and Posted=0 and Year="+ Year + 
                    " and Period="+ Period;
                // The PostMustCheck comparison ignores case, so "True" and "TRUE" also restrict
                // posting to audited vouchers.
                if (PostMustCheck.ToLower()=="true") {
                    str += " and Audited=1";
                }
                if (!Isall)
                {
                    // Single quotes in Datebefore are doubled so the value stays one SQL literal,
                    // and null becomes an empty literal. CreateDate is compared as text against
                    // this value.
                    str = str + " and CreateDate<='" + (Datebefore ?? "").Replace("'", "''") + "'";
                }
                List<peltaNor.Finance.Voucher> ds = Ado.List<peltaNor.Finance.Voucher>(str);
                int num = 0;//成功过账的记录
                // Each VchPost call has its own transaction. The loop stops at the first failure
                // and returns that message, so vouchers posted earlier in the loop stay posted.
                // For example, with 5 candidates and a failure on the third, 2 are committed.
                foreach (var item in ds)
                {
                    string msg = VchPost(item);
                    if (msg != "") return msg;
                    num++;
                }


                // When every voucher succeeds, both counts match. For example, 4 found and 4
                // posted.
                return "待过账凭证:" + ds.Count + "张，已过账凭证：" + num + "张。";
            }


        }
        /// <summary>
        /// Posts one voucher. First every line adds its amount to the balance table, then the
        /// voucher itself is flagged as posted, all in one transaction that a failure rolls back.
        /// </summary>
        public static string VchPost(peltaNor.Finance.Voucher voucher)
        {

            List<peltaNor.Finance.Vouchermx> ds = Vouchermx.GetsByPID(voucher.ID);
            string str;
            int num;
            // The connection and transaction are shared by every balance update and by the final
            // flag update, so a rollback at any point undoes all the balance changes made for this
            // voucher.
            SQLiteConnection conn = Pub.Lite.NewConnection();
            SQLiteTransaction tr = conn.BeginTransaction();
            // Each line updates the balance row in its own currency and, unless that already is
            // the base currency (CurrencyID 0), also the base currency row. Both rows must succeed,
            // or the method returns before the voucher flag is set.
            foreach (peltaNor.Finance.Vouchermx item in ds)
            {
                //原币
                string msg = VchPostUpdate(conn, tr, voucher, item, item.CurrencyID);

                if (msg != "")
                {
                    tr.Rollback();
                    return msg;
                }

                //本位币

                if (item.CurrencyID != 0) msg = VchPostUpdate(conn, tr, voucher, item, 0);
                // msg still holds the first call's result when CurrencyID is 0. Because that
                // result was already checked to be "", this test passes and no second row is
                // touched.
                if (msg != "")
                {
                    tr.Rollback();
                    return msg;
                }

            }


            // The Ver match makes the flag update hit zero rows if the voucher was changed after
            // it was loaded. Incrementing ver in the same update makes any other holder of the old
            // Ver fail in the same way.
            str = "update fin_voucher set ver=ver+1,posted=1,postuserid=" + Pub.FUserID
                 + " where tid=" + Pub.TID + " and id=" + voucher.ID + " and ver=" + voucher.Ver;

            // No matching row means a version mismatch or a missing voucher. In either case the
            // whole transaction, including the balance changes, is rolled back.
            num = Pub.Lite.UpdateT(str, conn, tr);
            if (num < 1)
            {
                tr.Rollback();
                return "过账失败";
            }
            // The flag update runs only after all detail lines have been applied, so a voucher is
            // never marked posted with only part of its amounts added to the balances.
            tr.Commit();
            conn.Close();
            return "";

        }
        /// <summary>
        /// Adds one detail line's amount to the fin_balance row keyed by tenant, year, period,
        /// account, detail and the given currency, then recomputes that row's closing balance. The
        /// caller supplies the transaction and does the rolling back. This method only reports a
        /// failure by returning a non-empty text.
        /// </summary>
        public static string VchPostUpdate(SQLiteConnection conn, SQLiteTransaction tr, peltaNor.Finance.Voucher voucher, peltaNor.Finance.Vouchermx vouchermx, int CurrencyID)
        {
            // Uses an insert-select guarded by NOT EXISTS, so the zero-filled balance row is
            // created only the first time a key appears. A second line for the same key adds to
            // the existing row instead of creating a duplicate.
            string str = "insert into fin_balance(TID,Year,Period,AccountID,DetailID,CurrencyID,BeginBalance,Debit,Credit,YtdDebit,YtdCredit,EndBalance)";
            str = str + " select " + Pub.TID + "," + voucher.Year + "," + voucher.Period + "," + vouchermx.AccountID + "," + vouchermx.DetailID +
                "," + CurrencyID + ",0,0,0,0,0,0 from dual";
            str = str + " where not exists(select * from fin_balance where tid=" + Pub.TID + " and Year=" + voucher.Year + " and Period=" + voucher.Period +
                " and AccountID=" + vouchermx.AccountID + " and DetailID=" + vouchermx.DetailID + " and CurrencyID=" + CurrencyID + ")";

            int num = Pub.Lite.UpdateT(str, conn, tr);


            // DC 1 is treated as debit. Any other value goes to the credit columns. The period
            // total and the year-to-date total receive the same amount.
            if (vouchermx.DC == 1)
            {
                str = "update fin_balance set Debit=Debit+" + vouchermx.Amount + ",YtdDebit=YtdDebit+" + vouchermx.Amount
                    + " where tid=" + Pub.TID + " and Year=" + voucher.Year + " and Period=" + voucher.Period + " and AccountID=" + vouchermx.AccountID + " and DetailID=" + vouchermx.DetailID + " and CurrencyID=" + CurrencyID;
            }
            else
            {
                str = "update fin_balance set Credit=Credit+" + vouchermx.Amount + ",YtdCredit=YtdCredit+" + vouchermx.Amount
                    + " where tid=" + Pub.TID + " and Year=" + voucher.Year + " and Period=" + voucher.Period + " and AccountID=" + vouchermx.AccountID + " and DetailID=" + vouchermx.DetailID + " and CurrencyID=" + CurrencyID;

            }
            // After the insert above, the row should exist. Zero affected rows is reported as a
            // failure so that VchPost rolls back.
            num = Pub.Lite.UpdateT(str, conn, tr);
            if (num < 1)
            {
                return "过账失败";
            }



            // Recomputes EndBalance for just this key as BeginBalance plus Debit minus Credit. For
            // example, BeginBalance 100, Debit 30 plus a new debit of 50, and Credit 10 give 100 +
            // 80 − 10 = 170. The inner join limits the update to rows whose account exists in
            // bas_account for the tenant.
            str = "update fin_balance t1 inner join bas_account t2 ";

            str = str + " on t1.AccountID=t2.ID and t1.tid=t2.tid and t1.tid=" + Pub.TID;
            str = str + " and t1.Year=" + voucher.Year + " and t1.Period=" + voucher.Period + " and t1.AccountID="
                + vouchermx.AccountID + " and t1.DetailID=" + vouchermx.DetailID
                + " and t1.CurrencyID=" + CurrencyID;

            str += " set t1.EndBalance=t1.BeginBalance+t1.Debit-t1.Credit";

            // The row count of this update is not checked, so a balance row without a matching
            // account keeps its previous EndBalance and posting still succeeds.
            Pub.Lite.UpdateT(str, conn, tr);


            return "";

        }
        /// <summary>
        /// Audits one voucher. Id and Ver go to the server, and the result follows the usual rule:
        /// "" on success, otherwise the server's message.
        /// </summary>
        public static string Audit(int Id, int Ver)
        {
            var SjkLjfs = Pub.SjkLjfs;

            Dictionary<string, object> p = new Dictionary<string, object>();
            p["Id"] = Id;
            p["Ver"] = Ver;
            Dictionary<string, object> ret = Http.HttpPostDict("/finance/voucher/audit", p);
            if (ret["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return ret["msg"].ToString();
            }

        }
        //批量审核
        public static Dictionary<string, object> BatchAudit(int[] Ids)
        {
            var SjkLjfs = Pub.SjkLjfs;

            // The whole id array is sent in one request, and the server's reply dictionary is
            // returned as is. Per-voucher outcomes, if any, are left to the caller to read.
            Dictionary<string, object> p = new Dictionary<string, object>();
            p["Ids"] = Ids;

            Dictionary<string, object> ret = Http.HttpPostDict("/finance/voucher/batchAudit", p);
            return ret;

        }
        /// <summary>
        /// Reverses Audit for one voucher, with the same Id and Ver payload and the same result
        /// rule.
        /// </summary>
        public static string UnAudit(int Id, int Ver)
        {
            var SjkLjfs = Pub.SjkLjfs;

            Dictionary<string, object> p = new Dictionary<string, object>();
            p["Id"] = Id;
            p["Ver"] = Ver;
            Dictionary<string, object> ret = Http.HttpPostDict("/finance/voucher/unaudit", p);
            if (ret["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return ret["msg"].ToString();
            }

        }
        //批量反审核
        public static Dictionary<string, object> BatchUnAudit(int[] Ids)
        {
            var SjkLjfs = Pub.SjkLjfs;

            Dictionary<string, object> p = new Dictionary<string, object>();
            // Batch counterpart of UnAudit. The raw reply dictionary is returned without
            // interpretation.
            p["Ids"] = Ids;

            Dictionary<string, object> ret = Http.HttpPostDict("/finance/voucher/batchUnaudit", p);
            return ret;


        }

        /// <summary>
        /// Sets the footnote text of voucher id. Unlike the other writes in this class, it uses a
        /// PUT request.
        /// </summary>
        public static string Footnote(int id, string footnote)
        {
            var SjkLjfs = Pub.SjkLjfs;
            string path = "/finance/voucher/footnote";
            Dictionary<string, object> p = new Dictionary<string, object>();
            p["id"] = id;
            p["footnote"] = footnote;
            Dictionary<string, object> ret = Http.HttpPutDict(path, p);

            if (ret["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return ret["msg"].ToString();
            }
        }
        /// <summary>
        /// Asks whether voucher id may still be edited.
        /// </summary>
        public static bool CanEdit(int id)
        {
            if (Pub.SjkLjfs == "API")
            {
                // In API mode the server's boolean answer is returned directly.
                string path = "/finance/voucher/canEdit?id=" + id;
                return Http.HttpJsonGetBool(path);
            }
            else
            {
                string str = "select 1 from fin_voucher where (Audited=0 and Posted=0) and tid=" + Pub.TID + " and ID=" + id;
                
                return false;
            }
        }
        /// <summary>
        /// Deletes voucher id, guarded by its version number.
        /// </summary>
        public static string Delete(int id, int ver)
        {
            if (Pub.SjkLjfs == "API")
            {
                string path = "/finance/voucher/delete";
                Dictionary<string, object> p = new Dictionary<string, object>();
                p["Id"] = id;
                p["Ver"] = ver;
                // Uses an HTTP DELETE carrying Id and Ver. The reply is mapped to "" on success,
                // otherwise to the server's message.
                Dictionary<string, object> ret = Http.HttpDeleteDict(path, p);

                if (ret["code"].ToString() == "0")
                {
                    return "";
                }
                else
                {
                    return ret["msg"].ToString();
                }
            }
            else
            {
                string str;
                str = "select SrcTable from fin_voucher where TID=" + Pub.TID + " and ID=" + id;


                return "";

            }
        }
        /// <summary>
        /// Posts one voucher through the server. This is the single-voucher path; VchPost is the
        /// local posting path.
        /// </summary>
        public static string Post(int Id, int Ver)
        {
            var SjkLjfs = Pub.SjkLjfs;

            Dictionary<string, object> p = new Dictionary<string, object>();
            p["Id"] = Id;
            p["Ver"] = Ver;
            Dictionary<string, object> ret = Http.HttpPostDict("/finance/voucher/post", p);
            if (ret["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return ret["msg"].ToString();
            }

        }
        /// <summary>
        /// The int-to-int map is sent as the request body unchanged, and the whole reply dictionary
        /// is returned for the caller to read.
        /// </summary>
        public static Dictionary<string, object> Posts(Dictionary<int, int> p)
        {
            var SjkLjfs = Pub.SjkLjfs;
            Dictionary<string, object> ret = Http.HttpPostDict("/finance/voucher/posts", p);
            return ret;

        }
        /// <summary>
        /// Reverses posting for one voucher, passing Id and Ver like Post.
        /// </summary>
        public static string UnPost(int Id, int Ver)
        {
            var SjkLjfs = Pub.SjkLjfs;

            Dictionary<string, object> p = new Dictionary<string, object>();
            p["Id"] = Id;
            p["Ver"] = Ver;
            Dictionary<string, object> ret = Http.HttpPostDict("/finance/voucher/unpost", p);
            if (ret["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return ret["msg"].ToString();
            }

        }
        /// <summary>
        /// Bulk counterpart of UnPost, with the same pass-through payload and reply as Posts.
        /// </summary>
        public static Dictionary<string, object> UnPosts(Dictionary<int, int> p)
        {
            var SjkLjfs = Pub.SjkLjfs;
            Dictionary<string, object> ret = Http.HttpPostDict("/finance/voucher/unposts", p);
            return ret;
        }
        /// <summary>
        /// Builds the print preview for every voucher in dt. Rows of one voucher must be adjacent
        /// and share the same ID column value. dt must hold at least one row, because the total
        /// page count is read from the last element of rets.
        /// </summary>
        public static peltaNor.Finance.PrintdataPage Prints(DataTable dt)
        {
            //拿出打印设置
            string str = "select * from fin_voucher_print_set where FDefault=1";
            // Only the print setting flagged FDefault=1 is used. Every layout value below comes
            // from this one record.
            peltaNor.Finance.VoucherPrintSet set = Ado.Item<peltaNor.Finance.VoucherPrintSet>(str);

            //单次打印的数据
            peltaNor.Finance.PrintdataPage pageData = new peltaNor.Finance.PrintdataPage();

            //记录dt中的row
            int row = 0;
            //页号
            int pageNo = 1;

            List<peltaNor.Finance.Printdata> rets = new List<peltaNor.Finance.Printdata>();

            // Each pass handles one voucher. For example, voucher A with 7 rows and voucher B with
            // 3 rows, with set.Rows = 5, give pages 1–2 for A and page 3 for B.
            while (true)
            {
                //找到记录
                DataTable dtPrint = GetPrintVoucher(dt, row);

                // The loop ends when GetPrintVoucher returns null, which happens when row has
                // passed the last row.
                if (dtPrint == null || dtPrint.Rows.Count == 0)
                {
                    //没有记录
                    break;
                }

                List<peltaNor.Finance.Printdata> retPage = GetPrintPage(dtPrint, set, pageNo);

                // An empty page list also ends the loop. Otherwise row would not advance and the
                // same voucher would be read again.
                if (retPage == null || retPage.Count == 0)
                {
                    break;
                }
                // Concat creates a new list, so rets grows by one voucher's items on each pass.
                rets = rets.Concat(retPage).ToList();

                //行偏移
                row += dtPrint.Rows.Count;
                // Page numbers continue across vouchers. The next voucher starts one past the last
                // page number used, not at 1.
                pageNo = retPage[retPage.Count - 1].Page + 1;
            }

            pageData.List = rets.ToArray();
            // The total page count equals the page number of the final item, because page numbers
            // only grow as items are appended.
            pageData.Pages = rets[rets.Count - 1].Page;
            pageData.PrintSet = set;

            return pageData;
        }

        //找到同一个ID的记录
        private static DataTable GetPrintVoucher(DataTable dt, int row)
        {

            // Clone copies the column schema without rows, so ImportRow below can add rows with
            // the same columns.
            DataTable dtPrint = dt.Clone();

            // Returning null past the end is the stop signal for the loop in Prints.
            if (row >= dt.Rows.Count) return null;

            //当前ID
            int id = Convert.ToInt32(dt.Rows[row]["ID"]);

            // Scans every remaining row, not only the adjacent ones. Prints then advances by the
            // count found, which is why same-ID rows must be contiguous.
            for (int i = row; i < dt.Rows.Count; i++)
            {
                //下一个ID
                int nextId = Convert.ToInt32(dt.Rows[i]["ID"]);
                if (id == nextId)
                {
                    dtPrint.ImportRow(dt.Rows[i]);
                }
            }

            return dtPrint;
        }



        //获取一张凭证的打印内容
        private static List<peltaNor.Finance.Printdata> GetPrintPage(DataTable dt, peltaNor.Finance.VoucherPrintSet set, int page)
        {
            //单次打印的数据
            List<peltaNor.Finance.Printdata> rets = new List<peltaNor.Finance.Printdata>();

            // One voucher can span several pages. For example, 7 rows with set.Rows = 5 give
            // ceil(7/5) = 2 pages, and 5 rows give exactly 1.
            int pages = Convert.ToInt32(Math.Ceiling((decimal)dt.Rows.Count / (decimal)set.Rows));//有多少页

            //表格部分合计宽度
            int width = set.Col1Width + set.Col2Width + set.Col3Width + set.Col4Width;

            // height is the full body height for set.Rows lines. It is used for every page,
            // including a short last page, so the totals and signatures stay at a fixed position.
            int height = set.Rows * set.RowHeight;

            // Each pass emits one page. Its page number is the starting page plus m, and the
            // header, signatures and optional template are repeated on every page.
            for (int m = 0; m < pages; m++)
            {
                peltaNor.Finance.Printdata t;

                //标题
                t = new peltaNor.Finance.Printdata();
                t.Page = page + m;
                t.FText = set.Title;
                t.Size = set.TitleFontSize;
                // The title is centred over the table width in a 200-wide box.
                t.FX = (width - 200) / 2;
                t.FY = set.Top;
                t.FW = 200;
                t.FH = 50;
                t.Align = "Bold";
                rets.Add(t);
            

                //公司名称设置为通用参数
                string cname = evriNo.System.Param.GetValue("General", "CompanyName");
                t = new peltaNor.Finance.Printdata();
                t.Page = page + m;
                t.FText = cname;
                t.Size = set.ContentFontSize;
                t.FX = set.Left + 70;
                t.FY = set.Top + 30;
                t.FW = 1000;
                t.FH = 50;
                rets.Add(t);

                //日期
                t = new peltaNor.Finance.Printdata();
                t.Page = page + m;
                // The date takes only the first 10 characters of CreateDate's text, which drops
                // any time part. Shorter text is kept whole.
                var str = dt.Rows[0]["CreateDate"].ToString();
                if (str.Length > 10) {
                    str = str.Substring(0, 10);
                }
                t.FText = "日期："+ str;
                t.Size = set.ContentFontSize;
                t.FX = width - 150;
                t.FY = set.Top;
                t.FW = 150;
                t.FH = 50;
                rets.Add(t);

                //编号
                t = new peltaNor.Finance.Printdata();
                t.Page = page + m;
                t.FText = "编号：" + dt.Rows[0]["PzZh"]?.ToString();
                t.Size = set.ContentFontSize;
                t.FX = width - 150;
                t.FY = set.Top + 15;
                t.FW = 150;
                t.FH = 50;
                rets.Add(t);

                //页
                t = new peltaNor.Finance.Printdata();
                t.Page = page + m;

                // Prints the page number within this voucher, for example 2/2, while t.Page holds
                // the page number across the whole print job.
                t.FText = "页号："+  (m + 1) + "/" + pages;

                t.Size = set.ContentFontSize;
                t.FX = width - 150;
                t.FY = set.Top + 30;
                t.FW = 150;
                t.FH = 50;
                rets.Add(t);


                // The first body line starts 48 units below set.Top plus the header height, and
                // top moves down one RowHeight per printed row.
                int top = set.Top + 48 + set.HeadHeight;

                //表格数据
                for (int i = 0; i < set.Rows; i++)
                {
                    //行偏移
                    int rowOffset = m * set.Rows + i;

                    //没到这一行
                    if (rowOffset >= dt.Rows.Count) break;

                    //摘要
                    t = new peltaNor.Finance.Printdata();
                    t.Page = page + m;
                    // The row index is m * set.Rows + i. For example, on the second page (m = 1)
                    // with 5 rows per page, i = 0 reads row 5. The loop breaks once the index
                    // passes the voucher's last row.
                    t.FText = dt.Rows[rowOffset]["Explanation"].ToString();
                    t.Size = set.ContentFontSize;
                    t.FX = set.Left + 1;
                    t.FY = top;
                    t.FW = set.Col1Width - 2;
                    t.FH = 50;
                    rets.Add(t);

                    //科目，格式为：编码名称(明细)
                    t = new peltaNor.Finance.Printdata();
                    t.Page = page + m;
                    // The account text is the code followed directly by the full name, with the
                    // detail description appended in parentheses only when it is not empty.
                    t.FText = dt.Rows[rowOffset]["AccountCode"].ToString() +
                        dt.Rows[rowOffset]["AccountFullName"].ToString();
                        //如果明细不为空，则加上（）
                    if (dt.Rows[rowOffset]["AccountDetailDesc"].ToString() != "") {
                        t.FText = t.FText + "(" + dt.Rows[rowOffset]["AccountDetailDesc"] + ")";
                            }
                    t.Size = set.ContentFontSize;
                    t.FX = set.Left + set.Col1Width + 1;
                    t.FY = top;
                    t.FW = set.Col2Width - 2;
                    t.FH = 50;
                    rets.Add(t);

                    //借
                    if (dt.Rows[rowOffset]["DC"].ToString() == "1")
                    {
                        // A DC value of "1" puts the Debit figure in column 3. Any other value
                        // puts the Credit figure in column 4, so each line fills exactly one
                        // amount column.
                        t = new peltaNor.Finance.Printdata();
                        t.Page = page + m;
                        t.FText = dt.Rows[rowOffset]["Debit"].ToString();
                        t.Size = set.ContentFontSize;
                        t.FX = set.Left + 1 + set.Col1Width + set.Col2Width;
                        t.FY = top;
                        t.FW = set.Col3Width - 2;
                        t.FH = 50;
                        t.Align = "R";
                        rets.Add(t);
                    }
                    else//贷
                    {
                        t = new peltaNor.Finance.Printdata();
                        t.Page = page + m;
                        t.FText = dt.Rows[rowOffset]["Credit"].ToString();
                        t.Size = set.ContentFontSize;
                        t.FX = set.Left + 1 + set.Col1Width + set.Col2Width + set.Col3Width;
                        t.FY = top;
                        t.FW = set.Col4Width - 2;
                        t.FH = 50;
                        t.Align = "R";
                        rets.Add(t);
                    }
                    // Each printed line moves the next one down by exactly RowHeight, matching the
                    // grid lines drawn by TaoDa.
                    top = top + set.RowHeight;
                }

                //附件打印在右下
                if (set.Attachments == 1)
                {
                    // The attachment count comes from the first row and is placed just right of
                    // the table, between the captions that TaoDa draws at the same x.
                    t = new peltaNor.Finance.Printdata();
                    t.Page = page + m;
                    t.FText = dt.Rows[0]["Attachments"].ToString() ;
                    t.Size = set.ContentFontSize;
                    t.FX = set.Left + width + 1;
                    t.FY = set.Top + 110;
                    t.FW = 100;
                    t.FH = 50;
                    rets.Add(t);
                }

                //最后一页，打印合计
                if (m + 1 == pages)
                {
                    // Totals appear only on the last page of a voucher. The amount is printed in
                    // words across the first two columns and as a figure in both the debit and
                    // credit columns.
                    t = new peltaNor.Finance.Printdata();
                    t.Page = page + m;
                    t.FText = RMB.ConvertSum(dt.Rows[0]["TotalAmount"].ToString());
                    t.Size = set.ContentFontSize;
                    t.FX = set.Left + 55;
                    // The totals band sits 10 units below the last body line, using the full body
                    // height even when the last page has fewer rows.
                    t.FY = set.Top + 47 + set.HeadHeight + height + 10;
                    t.FW = set.Col1Width + set.Col2Width - 55;
                    t.FH = 50;
                    rets.Add(t);

                    t = new peltaNor.Finance.Printdata();
                    t.Page = page + m;
                    t.FText = dt.Rows[0]["TotalAmount"].ToString();
                    t.Size = set.ContentFontSize;
                    t.FX = set.Left + set.Col1Width + set.Col2Width + 1;
                    t.FY = set.Top + 47 + set.HeadHeight + height + 10;
                    t.FW = set.Col3Width - 2;
                    t.FH = 50;
                    t.Align = "R";
                    rets.Add(t);

                    t = new peltaNor.Finance.Printdata();
                    t.Page = page + m;
                    t.FText = dt.Rows[0]["TotalAmount"].ToString();
                    t.Size = set.ContentFontSize;
                    t.FX = set.Left + set.Col1Width + set.Col2Width + set.Col3Width + 1;
                    t.FY = set.Top + 47 + set.HeadHeight + height + 10;
                    t.FW = set.Col4Width - 2;
                    t.FH = 50;
                    t.Align = "R";
                    rets.Add(t);
                }

                //核准：
                t = new peltaNor.Finance.Printdata();
                t.Page = page + m;
                t.FText = dt.Rows[0]["Approve"].ToString();
                t.Size = set.ContentFontSize;
                // Signature names come from the voucher's first row. The five slots are spaced by
                // a fifth of the table width, and each name is offset 50 units right of the
                // matching caption that TaoDa draws.
                t.FX = set.Left + 55;
                t.FY = set.Top + 47 + set.HeadHeight + height + set.EndHeight + 5;
                t.FW = 100;
                t.FH = 50;
                rets.Add(t);

                //过账：
                t = new peltaNor.Finance.Printdata();
                t.Page = page + m;
                t.FText = dt.Rows[0]["Poster"].ToString();
                t.Size = set.ContentFontSize;
                t.FX = set.Left + 55 + width / 5;
                t.FY = set.Top + 47 + set.HeadHeight + height + set.EndHeight + 5;
                t.FW = 100;
                t.FH = 50;
                rets.Add(t);

                //出纳
                t = new peltaNor.Finance.Printdata();
                t.Page = page + m;
                t.FText = dt.Rows[0]["Cashier"].ToString();
                t.Size = set.ContentFontSize;
                t.FX = set.Left + 55 + width / 5 * 2;
                t.FY = set.Top + 47 + set.HeadHeight + height + set.EndHeight + 5;
                t.FW = 100;
                t.FH = 50;
                rets.Add(t);

                //制单
                t = new peltaNor.Finance.Printdata();
                t.Page = page + m;
                t.FText = dt.Rows[0]["Biller"].ToString();
                t.Size = set.ContentFontSize;
                t.FX = set.Left + 55 + width / 5 * 3;
                t.FY = set.Top + 47 + set.HeadHeight + height + set.EndHeight + 5;
                t.FW = 100;
                t.FH = 50;
                rets.Add(t);

                //审核
                t = new peltaNor.Finance.Printdata();
                t.Page = page + m;
                t.FText = dt.Rows[0]["Checker"].ToString();
                t.Size = set.ContentFontSize;
                t.FX = set.Left + 55 + width / 5 * 4;
                t.FY = set.Top + 47 + set.HeadHeight + height + set.EndHeight + 5;
                t.FW = 100;
                t.FH = 50;
                rets.Add(t);

                //套打模板
                if (set.TaoDa == 0)
                {
                    // When TaoDa is 0, the captions and grid lines are printed as well. Otherwise
                    // only the data items are emitted, presumably for pre-printed forms.
                    List<peltaNor.Finance.Printdata> tds = TaoDa(set, page + m);

                    rets = rets.Concat(tds).ToList();
                }
            }
            return rets;
        }

        /// <summary>
        /// 打印预览套打
        /// </summary>
        private static List<peltaNor.Finance.Printdata> TaoDa(peltaNor.Finance.VoucherPrintSet set, int page)
        {
            // Builds the static part of one page: captions, column headings, signature labels and
            // grid lines. Nothing here depends on voucher data, so every page gets the same frame.
            List<peltaNor.Finance.Printdata> rets = new List<peltaNor.Finance.Printdata>();

            //表格部分合计宽度
            int width = set.Col1Width + set.Col2Width + set.Col3Width + set.Col4Width;
            //表格部分高度
            int height = set.Rows * set.RowHeight;

            peltaNor.Finance.Printdata t;
            //核算单位
            t = new peltaNor.Finance.Printdata();
            t.Page = page;
            t.FText = "核算单位：";
            t.Size = set.ContentFontSize;
            t.FX = set.Left;
            t.FY = set.Top + 30;
            t.FW = 100;
            t.FH = 50;
            rets.Add(t);


            //表头
            t = new peltaNor.Finance.Printdata();
            t.Page = page;
            t.FText = "摘  要";
            t.Size = set.ContentFontSize;
            // Each heading is placed 25 units left of its column's midpoint, roughly centring a
            // short caption in the column.
            t.FX = set.Left + set.Col1Width / 2 - 25;
            t.FY = set.Top + 25 + set.HeadHeight;
            t.FW = 100;
            t.FH = 50;
            rets.Add(t);

            t = new peltaNor.Finance.Printdata();
            t.Page = page;
            t.FText = "科  目";
            t.Size = set.ContentFontSize;
            t.FX = set.Left + set.Col1Width + set.Col2Width / 2 - 25;
            t.FY = set.Top + 25 + set.HeadHeight;
            t.FW = 100;
            t.FH = 50;
            rets.Add(t);

            t = new peltaNor.Finance.Printdata();
            t.Page = page;
            t.FText = "借  方";
            t.Size = set.ContentFontSize;
            t.FX = set.Left + set.Col1Width + set.Col2Width + set.Col3Width / 2 - 25;
            t.FY = set.Top + 25 + set.HeadHeight;
            t.FW = 100;
            t.FH = 50;
            rets.Add(t);

            t = new peltaNor.Finance.Printdata();
            t.Page = page;
            t.FText = "贷  方";
            t.Size = set.ContentFontSize;
            t.FX = set.Left + set.Col1Width + set.Col2Width + set.Col3Width + set.Col4Width / 2 - 25;
            t.FY = set.Top + 25 + set.HeadHeight;
            t.FW = 100;
            t.FH = 50;
            rets.Add(t);

            //关于附件
            if (set.Attachments == 1)
            {
                // The attachment captions are stacked vertically beside the table, leaving a gap
                // at Top+110 where GetPrintPage places the count.
                t = new peltaNor.Finance.Printdata();
                t.Page = page;
                t.FText = "附";
                t.Size = set.ContentFontSize;
                t.FX = set.Left + width + 1;
                t.FY = set.Top + 70;
                t.FW = 100;
                t.FH = 50;
                rets.Add(t);

                t = new peltaNor.Finance.Printdata();
                t.Page = page;
                t.FText = "件";
                t.Size = set.ContentFontSize;
                t.FX = set.Left + width + 1;
                t.FY = set.Top + 90;
                t.FW = 100;
                t.FH = 50;
                rets.Add(t);

                t = new peltaNor.Finance.Printdata();
                t.Page = page;
                t.FText = "张";
                t.Size = set.ContentFontSize;
                t.FX = set.Left + width + 1;
                t.FY = set.Top + 130;
                t.FW = 100;
                t.FH = 50;
                rets.Add(t);
            }


            //合计
            t = new peltaNor.Finance.Printdata();
            t.Page = page;
            t.FText = "合  计：";
            t.Size = set.ContentFontSize;
            t.FX = set.Left + 5;
            // The totals caption uses a fixed 30 for the header height instead of set.HeadHeight,
            // so it lines up with the totals row only when HeadHeight is 30.
            t.FY = set.Top + 47 + 30 + height + 10;
            t.FW = 100;
            t.FH = 50;
            rets.Add(t);
            rets.Add(t);

            //表尾
            t = new peltaNor.Finance.Printdata();
            t.Page = page;
            t.FText = "核准：";
            t.Size = set.ContentFontSize;
            t.FX = set.Left + 5;
            t.FY = set.Top + 47 + set.HeadHeight + height + set.EndHeight + 5;
            t.FW = 100;
            t.FH = 50;
            rets.Add(t);

            t = new peltaNor.Finance.Printdata();
            t.Page = page;
            t.FText = "过账：";
            t.Size = set.ContentFontSize;
            t.FX = set.Left + 5 + width / 5;
            t.FY = set.Top + 47 + set.HeadHeight + height + set.EndHeight + 5;
            t.FW = 100;
            t.FH = 50;
            rets.Add(t);

            t = new peltaNor.Finance.Printdata();
            t.Page = page;
            t.FText = "出纳：";
            t.Size = set.ContentFontSize;
            t.FX = set.Left + 5 + width / 5 * 2;
            t.FY = set.Top + 47 + set.HeadHeight + height + set.EndHeight + 5;
            t.FW = 100;
            t.FH = 50;
            rets.Add(t);

            t = new peltaNor.Finance.Printdata();
            t.Page = page;
            t.FText = "制单：";
            t.Size = set.ContentFontSize;
            t.FX = set.Left + 5 + width / 5 * 3;
            t.FY = set.Top + 47 + set.HeadHeight + height + set.EndHeight + 5;
            t.FW = 100;
            t.FH = 50;
            rets.Add(t);

            t = new peltaNor.Finance.Printdata();
            t.Page = page;
            t.FText = "审核：";
            t.Size = set.ContentFontSize;
            t.FX = set.Left + 5 + width / 5 * 4;
            t.FY = set.Top + 47 + set.HeadHeight + height + set.EndHeight + 5;
            t.FW = 100;
            t.FH = 50;
            rets.Add(t);

            //打印表格边框：上横线
            t = new peltaNor.Finance.Printdata();
            t.Page = page;
            // Items whose text is {line} describe rules rather than text. A zero FH gives a
            // horizontal line of length FW, and a zero FW gives a vertical line of length FH.
            t.FText = "{line}";
            t.Size = set.ContentFontSize;
            t.FX = set.Left;
            t.FY = set.Top + 47;
            t.FW = width;
            t.FH = 0;
            rets.Add(t);

            //横线grid
            t = new peltaNor.Finance.Printdata();
            t.Page = page;
            t.FText = "{line}";
            t.Size = set.ContentFontSize;
            t.FX = set.Left;
            t.FY = set.Top + 47 + set.HeadHeight;
            t.FW = width;
            t.FH = 0;
            rets.Add(t);

            //横线rows
            for (int i = 1; i <= set.Rows; i++)
            {
                // One horizontal line under each of the set.Rows body lines, at RowHeight steps
                // below the header, matching the row positions used in GetPrintPage.
                t = new peltaNor.Finance.Printdata();
                t.Page = page;
                t.FText = "{line}";
                t.Size = set.ContentFontSize;
                t.FX = set.Left;
                t.FY = set.Top + 47 + set.HeadHeight + i * set.RowHeight;
                t.FW = width;
                t.FH = 0;
                rets.Add(t);
            }

            //横线table
            t = new peltaNor.Finance.Printdata();
            t.Page = page;
            t.FText = "{line}";
            t.Size = set.ContentFontSize;
            t.FX = set.Left;
            // The bottom border sits below the totals band, whose height is EndHeight.
            t.FY = set.Top + 47 + set.HeadHeight + set.Rows * set.RowHeight + set.EndHeight;
            t.FW = width;
            t.FH = 0;
            rets.Add(t);

            //打印表格边框：竖线
            t = new peltaNor.Finance.Printdata();
            t.Page = page;
            t.FText = "{line}";
            t.Size = set.ContentFontSize;
            // The outer left border runs from the top border through the header, body and totals
            // band.
            t.FX = set.Left;
            t.FY = set.Top + 47;
            t.FW = 0;
            t.FH = set.HeadHeight + height + set.EndHeight;
            rets.Add(t);

            t = new peltaNor.Finance.Printdata();
            t.Page = page;
            t.FText = "{line}";
            t.Size = set.ContentFontSize;
            t.FX = set.Left + set.Col1Width;
            t.FY = set.Top + 47;
            t.FW = 0;
            // This divider stops at the end of the body, leaving the totals band open between the
            // first two columns, so the amount in words, which spans Col1Width + Col2Width − 55,
            // is not crossed by a line.
            t.FH = set.HeadHeight + height;
            rets.Add(t);

            t = new peltaNor.Finance.Printdata();
            t.Page = page;
            t.FText = "{line}";
            t.Size = set.ContentFontSize;
            t.FX = set.Left + set.Col1Width + set.Col2Width;
            t.FY = set.Top + 47;
            t.FW = 0;
            t.FH = set.HeadHeight + height + set.EndHeight;
            rets.Add(t);

            t = new peltaNor.Finance.Printdata();
            t.Page = page;
            t.FText = "{line}";
            t.Size = set.ContentFontSize;
            t.FX = set.Left + set.Col1Width + set.Col2Width + set.Col3Width;
            t.FY = set.Top + 47;
            t.FW = 0;
            t.FH = set.HeadHeight + height + set.EndHeight;
            rets.Add(t);

            t = new peltaNor.Finance.Printdata();
            t.Page = page;
            t.FText = "{line}";
            t.Size = set.ContentFontSize;
            t.FX = set.Left + width;
            t.FY = set.Top + 47;
            t.FW = 0;
            t.FH = set.HeadHeight + height + set.EndHeight;
            rets.Add(t);

            return rets;
        }

        //模板生成凭证
        public static string TplMakeVch(object obj)
        {
            var SjkLjfs = Pub.SjkLjfs;
            // Creates a voucher from a template object sent in the request body. The result is ""
            // on success, otherwise the server's message.
            Dictionary<string, object> ret = Http.HttpPostDict("/finance/voucher/TplMakeVch", obj);

            if (ret["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return ret["msg"].ToString();
            }
        }
        //文件上传
        public static string FileUpload(object obj)
        {
            var SjkLjfs = Pub.SjkLjfs;
            // Uploads a voucher attachment described by obj, with the same success rule of "" or
            // message.
            Dictionary<string, object> ret = Http.HttpPostDict("/finance/voucher/file/upload", obj);

            if (ret["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return ret["msg"].ToString();
            }
        }

        /// <summary>
        /// Lists the attachments of voucher id. The reply is parsed directly, with no empty-reply
        /// guard.
        /// </summary>
        public static VoucherFile[] FileList(int id)
        {
            Dictionary<string, string> p = new Dictionary<string, string>();
            var SjkLjfs = Pub.SjkLjfs;
            p["id"] = id.ToString();

            string path = "/finance/voucher/file/list";
            string str = Http.HttpGetDataStrParams(path, p);

            VoucherFile[] es = Json.FromJSON<VoucherFile[]>(str);

            return es;
        }

        /// <summary>
        /// Removes one attachment by its file id using an HTTP DELETE.
        /// </summary>
        public static string FileDelete(int fid) {
            string path;
            Dictionary<string, object> p;
            Dictionary<string, object> ret;
            var SjkLjfs = Pub.SjkLjfs;
            path = "/finance/voucher/file/delete";
            p = new Dictionary<string, object>();
            p["fid"] = fid;
            ret = Http.HttpDeleteDict(path, p);

            if (ret["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return ret["msg"].ToString();
            }
        }
        public static Dictionary<string, object> FileView(int fid)
        {
            string path;
            var SjkLjfs = Pub.SjkLjfs;
            // Only positive file ids trigger a request. Zero or negative ids return null, so
            // callers must check the result for null before reading it.
            if (fid > 0) {
                path = "/finance/voucher/file/view?fid="+ fid;
                Dictionary<string, object>  ret = Http.HttpJsonGetDict(path);
                return ret;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Writes the internal tag directly to the local store, without going through the API
        /// branch.
        /// </summary>
        public static string UpdateInternalTag(int id, string InternalTag)
        {

            string str;

            // Single quotes in the tag are doubled so it stays one SQL literal, and a null tag is
            // stored as an empty string.
            str = "update fin_voucher set InternalTag='" + (InternalTag ?? "").Replace("'", "''") + "' where ID=" + id;

            Pub.Lite.Update(str);

            // The result is always "". The outcome of the update is not reported to the caller.
            return "";

        }
    }
}
