/*
 * Keeps stock bills, a header row in jxc_stockbill plus line rows in jxc_stockbillmx, in the local
 * SQLite database scoped by the tenant id Pub.TID. It also keeps the received or shipped totals of
 * the purchase and sales order lines they came from in step. List and Get read with joined SQL.
 * Save and Delete each run one transaction that writes the bill, then call UpdateSrcBill to re-sum
 * every referenced order line, rolling back if a total would pass the ordered quantity; after a
 * commit both call Jskc.Check(null). CgddPushWgrkd and XsddPushXsckd build unsaved draft bills
 * whose Src fields let UpdateSrcBill find the order lines later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using yPub;
using yUtil;
using System.Windows.Forms;

namespace evriNo.Jxc
{
	public class Stockbill
	{
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b
        /// becomes a''b; null stays null, and concatenating null adds nothing, so the literal
        /// becomes ''.
        /// </summary>
        private static string Esc(string s)
        {
            return s == null ? null : s.Replace("'", "''");
        }

        /// <summary>
        /// Returns one row per bill line, not per bill: the left joins repeat header fields on
        /// every line, and a bill without lines still gives one row with empty line columns. p must
        /// hold TranType because it is read by indexer; every other key is optional.
        /// </summary>
        public static peltaNor.Jxc.StockbillVo[] List(Dictionary<string, string> p)
		{
            string sql = "select t1.ID,t1.Code,t1.Date, t1.FStatus, t3.Name Dept,t5.Name Supply\r\n" +
            "\t\t\t,t4.Code WlCode,t4.Name WlName,t4.Unit, cust.Name Cust, wl.Name Wanglai\r\n " +
            "\t\t\t,t2.Qty,t2.Price,t2.Amount,t2.SalePrice,t2.SaleAmount,t2.ID EID, t2.Note ENote\r\n" +
            "            ,t2.TaxRate,t2.TaxPrice,t2.Tax,t2.TaxAmount\r\n" +
            "\t\t\t,t1.AuditAt,t1.VoucherName,t8.Name Stock,t9.Name SP\r\n" +
            "\t\t\t,t11.BatchNo,t11.StartDate,t11.EndDate,cust.Name Cust\r\n" +
            "\t\t\t,t13.Name Stock2,t14.Name SP2, t1.CreateUserID, t1.AuditUserID\r\n" +
            "\t\t\t from jxc_stockbill t1 left join jxc_stockbillMx t2 on t1.ID=t2.PID and t1.tid=t2.tid\r\n" +
            "\t\t\t left join bas_department t3 on t1.DeptID=t3.ID and t1.tid=t3.tid\r\n" +
            "\t\t\t left join bas_WlItem t4 on t2.WlID=t4.ID and t1.tid=t4.tid\r\n" +
            "\t\t\t left join bas_supplier t5 on t1.SupplyID=t5.ID and t1.tid=t5.tid\t\t\t \r\n" +
            "\t\t\t left join bas_stock t8 on t2.StockID=t8.ID and t1.tid=t8.tid\r\n" +
            "\t\t\t left join bas_stockplace t9 on t2.SPID=t9.ID and t1.tid=t9.tid\r\n" +
            "\t\t\t left join bas_customer cust on t1.CustId=cust.ID and t1.tid=cust.tid\r\n" +
            "\t\t\t left join bas_wlbatchno t11 on t2.BatchNoID=t11.ID and t1.tid=t11.tid\r\n" +
            "\t\t\t left join bas_stock t13 on t2.Stock2ID=t13.ID and t1.tid=t13.tid\r\n" +
            "             left join bas_stockplace t14 on t2.SP2ID=t14.ID and t1.tid=t14.tid\r\n" +
            "             left join bas_wanglai wl on t1.WanglaiId=wl.ID and t1.tid=wl.tid";
            
            sql += " where t1.TID =" + Pub.TID.ToString() + " and t1.TranType ='" + Esc(p["TranType"]) + "'";
            // Dates are compared as text and both bounds are inclusive, so the bounds must sort
            // the same way as the stored Date values.
            if (p.ContainsKey("date1"))
            {
                sql += " and t1.Date>='" + Esc(p["date1"]) + "'";
            }
            if (p.ContainsKey("date2"))
            {
                sql += " and t1.Date<='" + Esc(p["date2"]) + "'";
            }
            if (p.ContainsKey("audited"))
            {
                // Only "1" and "0" add a filter; any other value lists both states. Status 100 is
                // the state that Save and Delete refuse to change.
                if( p["audited"]=="1")
                {
                    sql += " and t1.FStatus=100";
                }
                else if( p["audited"]=="0")
                {
                    sql += " and t1.FStatus!=100";
                }
            }
            if (p.ContainsKey("vchmake"))
            {
                // "1" keeps bills with VoucherID above 0 and "0" those with VoucherID 0; other
                // values add no filter.
                if( p["vchmake"]=="1")
                {
                    sql += " and t1.VoucherID>0";
                }
                else if( p["vchmake"]=="0")
                {
                    sql += " and t1.VoucherID=0";
                }
            }
            if (p.ContainsKey("SupplyID"))
            {
                int supplyId;
                // A value that fails to parse leaves supplyId at 0, so the query then asks for
                // SupplyID=0 instead of dropping the filter.
                int.TryParse(p["SupplyID"], out supplyId);
                sql += " and t1.SupplyID=" + supplyId.ToString();
            }
            if (p.ContainsKey("StockCode"))
            {
                sql += " and t8.Code='" + Esc(p["StockCode"]) + "'";
            }
            if (p.ContainsKey("WlCode"))
            {
                sql += " and t4.Code='" + Esc(p["WlCode"]) + "'";
            }

            // Sorting by bill code, then FIndex, keeps each bill's lines together and in entry
            // order before AfterFind post-processes the list.
            sql += " order by t1.Code,t2.FIndex";
            var li = Ado.List<peltaNor.Jxc.StockbillVo>(sql);
            li = peltaNor.Jxc.StockbillVo.AfterFind(li);
            return li.ToArray();
		}

		public static peltaNor.Jxc.Stockbill Get(int id)
        {
            // Id 0 means a new bill: no query runs, and a blank header with TID 1, status 1,
            // today's date and an empty line array is returned.
            if (id == 0)
            {
                peltaNor.Jxc.Stockbill x = new peltaNor.Jxc.Stockbill();
                x.TID = 1;
				x.FStatus = 1;
                x.Date = DateTime.Today;
                x.Mx = new peltaNor.Jxc.Stockbillmx[0];
                return x;
            }
            string sql = "select t1.*, t3.Name Dept,t4.Name CangGuanEmp,t5.Name Supply,wl.Name Wanglai, t8.Name Stock,t13.Name Stock2  from jxc_stockbill t1\r\n" +
            "            left join bas_department t3 on t1.DeptID=t3.ID and t1.tid=t3.tid \r\n" +
            "            left join bas_emp t4 on t1.CangGuanEmpID=t4.ID and t1.tid=t4.tid\r\n" +
            "            left join bas_supplier t5 on t1.SupplyID=t5.ID and t1.tid=t5.tid\r\n" +
            "            left join bas_stock t8 on t1.StockID=t8.ID and t1.tid=t8.tid\r\n" +
            "            left join bas_stock t13 on t1.Stock2ID=t13.ID and t1.tid=t13.tid\r\n" +
            "            left join bas_wanglai wl on t1.WanglaiID=wl.ID and t1.tid=wl.tid\r\n" +
            "            where t1.tid=" + Pub.TID.ToString() + " and t1.id=" + id.ToString();
            // The header is read first and passed through AfterGet; its lines are then loaded
            // separately by pid and attached to Mx.
            var item = Ado.Item<peltaNor.Jxc.Stockbill>(sql);
            item = peltaNor.Jxc.Stockbill.AfterGet(item);
            sql = "select t1.*,t2.Code WlCode, t2.Name WlName, t2.Model, t2.Unit,t3.Name Stock from jxc_stockbillmx t1 \r\n" +
            "            left join bas_wlitem t2 on t1.wlid=t2.id and t1.tid=t2.tid\r\n" +
            "            left join bas_stock t3 on t1.StockID=t3.ID\r\n" +
			"	        where t1.tid=" + Pub.TID.ToString() + " and t1.pid=" + id.ToString();
			var li = Ado.List<peltaNor.Jxc.Stockbillmx>(sql);
			item.Mx = li.ToArray();
			return item;            
		}

		/// <summary>
		/// fsign is stamped on every line as FSign. TID is always taken from Pub.TID and status
		/// reset to 1, whatever the caller set.
		/// </summary>
		public static R Save(peltaNor.Jxc.Stockbill item, int fsign)
		{
			var conn = Pub.Lite.NewConnection();
			var tr = conn.BeginTransaction();
			string FAction = "";
			peltaNor.Jxc.Stockbill old = new peltaNor.Jxc.Stockbill();
			item.TID = Pub.TID; item.FStatus = 1;
			// For an insert, old points at item itself, so UpdateSrcBill walks the new lines; for
			// an update, old is the stored bill, so its former lines are re-summed too.
			if (item.ID == 0)
			{
				FAction = "Insert";
				item.CreateUserID = Pub.FUserID;
				old = item;
			}
			else
			{
				FAction = "Update";
				// The stored copy is read before anything is written, so the original creator is
				// kept and a bill with status 100 is refused.
				var olds = Get(item.ID);
				item.CreateUserID = olds.CreateUserID;
				if (olds.FStatus == 100)
				{
					tr.Rollback(); conn.Close();
					return R.Fail("已审核的单据不能修改");
				}
				old = olds;
			}
			if (item.Code == null || item.Code == "")
			{
				// A blank code is filled by Cgdd.GetBillNo from the table name, TranType and the
				// current two-digit year followed by the two-digit month.
				string mt = DateTime.Now.ToString("yyMM");
				item.Code = Cgdd.GetBillNo("jxc_stockbill", item.TranType, mt);
			}
			var id = Ado.SaveT<peltaNor.Jxc.Stockbill>(item, tr);
			if (id <= 0)
			{
				tr.Rollback(); return R.Fail("保存失败");
			}
			// The id returned by SaveT is used only for inserts. On update every stored line is
			// deleted and the incoming ones are inserted again below, so line ids are not kept.
			if (item.ID == 0)
			{
				item.ID = id;
			}
			else
			{
				string sql = "delete from jxc_stockbillmx where tid=" + Pub.TID.ToString() + " and pid=" + item.ID.ToString();
				Pub.Lite.UpdateT(sql, tr);
			}
			int fi = 1;
			foreach (var mx in item.Mx)
			{
				// Each line is forced to insert with ID 0, tied to the header and renumbered from
				// 1: three lines get FIndex 1, 2 and 3 whatever they held before.
				mx.ID = 0; mx.TID = item.TID; mx.PID = item.ID; mx.FIndex = fi; mx.FSign = fsign;
				var mxid = Ado.SaveT<peltaNor.Jxc.Stockbillmx>(mx, tr);
				if (mxid <= 0)
				{
					tr.Rollback(); return R.Fail("保存失败");
				}
				fi = fi + 1;
			}
			if (FAction == "Update")
			{
				// Adds to the old lines every new line whose SrcTable and SrcID pair was not among
				// them. A source line dropped from the bill is then still re-summed, and its total
				// falls.
				List<peltaNor.Jxc.Stockbillmx> li = old.Mx.ToList();
				foreach (var mx in item.Mx)
				{
					bool bfind = false;
					foreach(var oldmx in old.Mx)
					{
						if( mx.SrcTable==oldmx.SrcTable && mx.SrcID == oldmx.SrcID)
						{
							bfind = true; break;
						}
					}
					if( bfind==false)
					{
						li.Add(mx);
					}
				}
				old.Mx = li.ToArray();
			}
			// Runs after the lines are written in the same transaction, so the sums read by
			// UpdateSrcBill already include this bill's new quantities.
			var res = UpdateSrcBill(old, tr);
			if (res != "")
			{
				tr.Rollback(); return R.Fail(res);
			}
			tr.Commit();
			conn.Close();
			// Reached only after a commit; every failure path returns before this call.
			Jskc.Check(null);
			return R.Success(item);			
		}
		/// <summary>
		/// For each line whose SrcTable is pur_ordermx or sal_ordermx, sums Qty over all of the
		/// tenant's stock bill lines that reference the same SrcID, across every bill, reading
		/// inside tr so uncommitted rows count. It stores the sum on the order line. Other SrcTable
		/// values are skipped. Returns "" on success, or a message at the first order line whose
		/// total exceeds its Qty, leaving rollback to the caller.
		/// </summary>
		public static string UpdateSrcBill(peltaNor.Jxc.Stockbill item, SQLiteTransaction tr)
        {
            string sql = "";
            foreach (var mx in item.Mx)
            {
                if( mx.SrcTable =="pur_ordermx")
                {
                    sql = "select * from pur_ordermx where tid =" + item.TID.ToString() + " and id =" + mx.SrcID.ToString();
                    peltaNor.Jxc.PurOrdermx one = Ado.ItemT<peltaNor.Jxc.PurOrdermx>(sql, tr);
                    sql = "select ifnull(sum(qty),0) from jxc_stockbillmx where tid =" + item.TID.ToString() + " and SrcTable = 'pur_ordermx' and srcid =" + mx.SrcID.ToString();
                    decimal tot = Pub.Lite.GetDecimalT(sql, tr);
                    // Example: ordered 10, other bills hold 6 and this one 4, so the total is 10,
                    // RkQty becomes 10 and RkClose 1. With 5 on this bill the total of 11 exceeds
                    // 10 and the save fails. A total below Qty reopens the line with RkClose 0.
                    if( one.Qty >= tot)
                    {
                        one.RkQty = tot;
                        if( one.RkQty >= one.Qty)
                        {
                            one.RkClose = 1;
                        }
                        else
                        {
                            one.RkClose = 0;
                        }
                        Ado.UpdateT<peltaNor.Jxc.PurOrdermx>(one, tr);
                    }
                    else
                    {
                        return "源单数量不够";
                    }
                }else if( mx.SrcTable == "sal_ordermx")
                {
                    sql = "select * from sal_ordermx where tid =" + item.TID.ToString() + " and id =" + mx.SrcID.ToString();
                    peltaNor.Jxc.SalOrdermx one = Ado.ItemT<peltaNor.Jxc.SalOrdermx>(sql, tr);
                    sql = "select ifnull(sum(qty),0) from jxc_stockbillmx where tid =" + item.TID.ToString() + " and SrcTable = 'sal_ordermx' and srcid =" + mx.SrcID.ToString();
                    decimal tot = Pub.Lite.GetDecimalT(sql, tr);
                    // Same rule for sales order lines, using CkQty and CkClose.
                    if (one.Qty >= tot)
                    {
                        one.CkQty = tot;
                        if (one.CkQty >= one.Qty)
                        {
                            one.CkClose = 1;
                        }
                        else
                        {
                            one.CkClose = 0;
                        }
                        Ado.UpdateT<peltaNor.Jxc.SalOrdermx>(one, tr);
                    }
                    else
                    {
                        return "源单数量不够";
                    }
                }
            }
            return "";
        }
        /// <summary>
        /// Audit state is changed by the server through HTTP PUT on a /jxc/dbd path, not in the
        /// local database; "" means the reply's code was "0", otherwise its msg is returned.
        /// </summary>
        public static string SubmitAudit(int id)
        {
            string path = "/jxc/dbd/submitAudit";
            Dictionary<string, object> p = new Dictionary<string, object>();
            p["id"] = id;
            var r2 = Http.HttpPutDict(path, p);
            if (r2["code"].ToString() == "0")
            {
                return "";
            }
            else { return r2["msg"].ToString(); }
        }
        /// <summary>
        /// Same reply handling as SubmitAudit, on the unaudit path.
        /// </summary>
        public static string UnAudit(int id)
        {
            string path = "/jxc/dbd/unaudit";
            Dictionary<string, object> p = new Dictionary<string, object>();
            p["id"] = id;
            var r2 = Http.HttpPutDict(path, p);
            if (r2["code"].ToString() == "0")
            {
                return "";
            }
            else { return r2["msg"].ToString(); }
        }

		/// <summary>
		/// The bill is loaded before deletion so its lines are still known. A bill with status 100
		/// is refused. Once header and lines are removed inside the transaction, UpdateSrcBill
		/// re-sums each referenced order line without this bill's quantities, which can reopen a
		/// closed order line.
		/// </summary>
		public static string Delete(int id)
		{
			var conn = Pub.Lite.NewConnection();
			var tr = conn.BeginTransaction();
			var old = Get(id);
			if (old.FStatus == 100)
			{
				tr.Rollback(); conn.Close();
				return "已审核不能删除!";
			}
			string sql = "delete from jxc_stockbill where TID=" + Pub.TID.ToString() + " and ID=" + id.ToString();
			Pub.Lite.UpdateT(sql, tr);
			sql = "delete from jxc_stockbillmx where TID=" + Pub.TID.ToString() + " and PID=" + id.ToString();
			Pub.Lite.UpdateT(sql, tr);
			var res = UpdateSrcBill(old, tr);
			if (res != "")
			{
				tr.Rollback(); return res;
			}
			tr.Commit();
			conn.Close();
			Jskc.Check(null);		
			return "";			
		}
        /// <summary>
        /// Builds an unsaved draft bill from chosen purchase order line ids. The first parent order
        /// supplies supplier, department, YwyEmpID and note. Any order that differs in the first
        /// three fields shows a message box and returns null. Eids must match at least one order,
        /// since dd_list[0] is read directly.
        /// </summary>
        public static peltaNor.Jxc.Stockbill CgddPushWgrkd(int[] Eids)
        {
            peltaNor.Jxc.Stockbill x = new peltaNor.Jxc.Stockbill();
            x.Date = DateTime.Today;
            x.FStatus = 1;
            string ids = string.Join<int>(",", Eids);
            string sqld = "select* from pur_order where tid =" + Pub.TID.ToString() + " and id in(\r\n" +
            "            select pid from pur_ordermx where tid =" + Pub.TID.ToString() + " and id in(" + ids + "))";
            var dd_list = Ado.List<peltaNor.Jxc.PurOrder>(sqld);
            x.SupplyID = dd_list[0].SupplyID; x.Supply = dd_list[0].Supply;
            x.DeptID = dd_list[0].DeptID; x.Dept = dd_list[0].Dept;
            x.YwyEmpID = dd_list[0].YwyEmpID; x.YwyEmp = dd_list[0].YwyEmp;
            x.Note = dd_list[0].Note;
            foreach (var dd in dd_list)
            {
                if (x.SupplyID != dd.SupplyID || x.DeptID != dd.DeptID ||
                    x.YwyEmpID != dd.YwyEmpID)
                {
                    MessageBox.Show("选择单据的供应商,部门,业务员需一致", "error");
                    return null;
                }
            }
            // Only lines with RkClose 0 on orders with status 100 are taken, and of those only
            // lines with quantity still left.
            sqld = "select c.Code, a.*,b.Code WlCode, b.Name WlName, b.Model, b.Unit from pur_ordermx a left join bas_wlitem b on a.wlid=b.id and a.tid=b.tid\r\n" +
	        "        left join pur_order c on a.pid=c.id and a.tid=c.tid\r\n" +
	        "        where a.tid=" + Pub.TID.ToString() + " and a.id in(" + ids + ") and a.RkClose=0 and c.FStatus=100";
            var mx_list = Ado.List<peltaNor.Jxc.PurOrdermx>(sqld);
            var result_mx = new List<peltaNor.Jxc.Stockbillmx>();
            foreach (var mx in mx_list)
            {
                if (mx.Qty > mx.RkQty)
                {
                    peltaNor.Jxc.Stockbillmx m = new peltaNor.Jxc.Stockbillmx();
                    m.WlID = mx.WlID; m.WlCode = mx.WlCode; m.WlName = mx.WlName;
                    m.Model = mx.Model; m.Unit = mx.Unit;
                    // Example: ordered 10, received 4, price 2.5 gives Qty 6 and Amount 15.
                    m.Qty = mx.Qty - mx.RkQty; m.Price = mx.Price;
                    m.Amount = m.Qty * m.Price;
                    m.Note = mx.Note;
                    // SrcTable and SrcID link the line back to its order line, so the
                    // UpdateSrcBill call in Save can raise that line's RkQty.
                    m.SrcTable = "pur_ordermx"; m.SrcType = "pur_order";
                    m.SrcBillNo = mx.Code;
                    m.SrcPID = mx.PID; m.SrcID = mx.ID;
                    result_mx.Add(m);
                }
            }
            x.Mx = result_mx.ToArray();
            return x;
        }

        /// <summary>
        /// Sales counterpart of CgddPushWgrkd. The customer must match instead of the supplier,
        /// open lines are judged by CkClose and CkQty, and the order price goes to SalePrice and
        /// SaleAmount.
        /// </summary>
        public static peltaNor.Jxc.Stockbill XsddPushXsckd(int[] Eids)
        {
            peltaNor.Jxc.Stockbill x = new peltaNor.Jxc.Stockbill();
            x.Date = DateTime.Today;
            x.FStatus = 1;
            string ids = string.Join<int>(",", Eids);
            string sqld = "select * from sal_order where tid =" + Pub.TID.ToString() + " and id in(\r\n" +
            "            select pid from sal_ordermx where tid =" + Pub.TID.ToString() + " and id in(" + ids + "))";
            var dd_list = Ado.List<peltaNor.Jxc.SalOrder>(sqld);
            x.CustID = dd_list[0].CustID; x.Cust = dd_list[0].Cust;
            x.DeptID = dd_list[0].DeptID; x.Dept = dd_list[0].Dept;
            x.YwyEmpID = dd_list[0].YwyEmpID; x.YwyEmp = dd_list[0].YwyEmp;
            x.Note = dd_list[0].Note;
            foreach (var dd in dd_list)
            {
                if (x.CustID != dd.CustID || x.DeptID != dd.DeptID ||
                    x.YwyEmpID != dd.YwyEmpID)
                {
                    MessageBox.Show("选择单据的客户,部门,业务员需一致", "error");
                    return null;
                }
            }
            sqld = "select c.Code, a.*,b.Code WlCode, b.Name WlName, b.Model, b.Unit from sal_ordermx a left join bas_wlitem b on a.wlid=b.id and a.tid=b.tid\r\n" +
	        "        left join sal_order c on a.pid=c.id and a.tid=c.tid\r\n" +
	        "        where a.tid=" + Pub.TID.ToString() + " and a.id in(" + ids + ") and a.CkClose=0 and c.FStatus=100";
            var mx_list = Ado.List<peltaNor.Jxc.SalOrdermx>(sqld);
            var result_mx = new List<peltaNor.Jxc.Stockbillmx>();
            foreach (var mx in mx_list)
            {
                if (mx.Qty > mx.CkQty)
                {
                    peltaNor.Jxc.Stockbillmx m = new peltaNor.Jxc.Stockbillmx();
                    m.WlID = mx.WlID; m.WlCode = mx.WlCode; m.WlName = mx.WlName;
                    m.Model = mx.Model; m.Unit = mx.Unit;
                    // Example: ordered 8, shipped 3, price 4 gives Qty 5 and SaleAmount 20, while
                    // Price and Amount keep their defaults.
                    m.Qty = mx.Qty - mx.CkQty; m.SalePrice = mx.Price;
                    m.SaleAmount = m.Qty * m.SalePrice;
                    m.Note = mx.Note;
                    m.SrcTable = "sal_ordermx"; m.SrcType = "sal_order";
                    m.SrcBillNo = mx.Code;
                    m.SrcPID = mx.PID; m.SrcID = mx.ID;
                    result_mx.Add(m);
                }
            }
            x.Mx = result_mx.ToArray();
            return x;
        }
    }
}
