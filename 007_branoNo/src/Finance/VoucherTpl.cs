/*
 * Manages voucher templates and their detail lines in fin_vouchertpl and fin_vouchertplmx. It also
 * reads the bill-type tables that define which source table and transaction type a template
 * serves. Save derives FTable, TranType and MxTable from the template's BillName and then rewrites
 * all its detail lines. Default keeps a single default template per FTable and TranType pair. Most
 * queries are scoped to Pub.TID.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using yPub;

namespace branoNo.Finance {
	//	模版
	public class VoucherTpl {
		/// <summary>
		/// p may be null. This list is not filtered by tenant, and BillName is an optional exact
		/// match.
		/// </summary>
		public static peltaNor.Finance.Vouchertpl[] List(Dictionary<string, string> p) {
			string sql = @"select * from fin_vouchertpl where 1=1";
			if (p != null && p.ContainsKey("BillName")) {
				sql += " and BillName='" + Esc(p["BillName"]) + "'";
			}
			sql += " order by BillName";

			var list = evriNo.Ado.List<peltaNor.Finance.Vouchertpl>(sql);
			return list.ToArray();
		}

		/// <summary>
		/// Empty or missing FTable and TranType mean no filter. Ordering by fdefault desc puts the
		/// default template first within each bill name.
		/// </summary>
		public static peltaNor.Finance.Vouchertpl[] Gets(Dictionary<string, string> p) {
			string sql = @"select * from fin_vouchertpl where TID=" + Pub.TID;
			if (p.ContainsKey("FTable") && p["FTable"] != "") {
				sql += " and FTable='" + Esc(p["FTable"]) + "'";
			}
			if (p.ContainsKey("TranType") && p["TranType"] != "") {
				sql += " and TranType='" + Esc(p["TranType"]) + "'";
			}
			sql += " order by BillName,fdefault desc";
			var list = evriNo.Ado.List<peltaNor.Finance.Vouchertpl>(sql);
			return list.ToArray();
		}

		//设为默认
		public static yUtil.R Default(int id) {
			// The template is read first so that its FTable and TranType can select the siblings
			// to clear.
			string sql = @"select * from fin_vouchertpl where tid=" + Pub.TID + " and id=" + id;
			var t = evriNo.Ado.Item<peltaNor.Finance.Vouchertpl>(sql);

			// After both updates, this template is the only one with FDefault 1 among the tenant's
			// templates with the same FTable and TranType.
			sql = @"update fin_vouchertpl set FDefault=1 where tid=" + Pub.TID + " and id=" + id;
			Pub.Lite.Update(sql);

			sql = @"update fin_vouchertpl set FDefault=0 where tid = " + Pub.TID + "  and id != " + id + " and FTable='" + Esc(t.FTable) + "' and TranType='" + Esc(t.TranType) + "'";
			Pub.Lite.Update(sql);

			return yUtil.R.Success("ok");
		}

		public static string Delete(int id) {
			//删除主表
			string sql = @"delete from fin_vouchertpl where tid=" + Pub.TID + " and id=" + id;
			// The header row is deleted first, then its detail lines by pid.
			Pub.Lite.Update(sql);

			//删除明细
			sql = @"delete from fin_vouchertplmx where tid=" + Pub.TID + " and pid=" + id;
			Pub.Lite.Update(sql);

			return "";
		}

		public static Dictionary<string, object> Restore(object vouchertpl) {
			var cs = Pub.SjkLjfs;
			string backupId = cs;
			// This sends the given object as an HTTP PUT and parses the JSON response into a
			// dictionary, which is returned as is.
			var rep = yUtil.Http.HttpPut("/finance/vouchertpl/restore", vouchertpl);

			var rst = new Dictionary<string, object>();
			rst = yUtil.Json.FromJSON<Dictionary<string, object>>(rep);

			return rst;
		}

		/// <summary>
		/// Loads the header and its detail lines, adding each line's account code and full name.
		/// The lines then pass through Vouchertplmx.AfterFind.
		/// </summary>
		public static peltaNor.Finance.Vouchertpl Get(int id) {
			string sql = @"select * from fin_vouchertpl where TID=" + Pub.TID + " and id=" + id;
			var st = evriNo.Ado.Item<peltaNor.Finance.Vouchertpl>(sql);

			//明细表
			sql = @"select t1.*,t2.Code AccountCode,t2.FullName AccountName from fin_vouchertplmx t1 
	        left join bas_account t2 on t1.AccountID=t2.ID and t1.tid=t2.tid
	        where t1.TID=" + Pub.TID + " and t1.pid=" + id;

			st.Mx = evriNo.Ado.List<peltaNor.Finance.Vouchertplmx>(sql);
			st.Mx = peltaNor.Finance.Vouchertplmx.AfterFind(st.Mx);

			return st;
		}

		public static yUtil.R Save(peltaNor.Finance.Vouchertpl vouchertpl) {
			vouchertpl.TID = Pub.TID;

			//取得该单据对应的表名
			string sql = @"select * from fin_vouchertpl_bill where tid=" + Pub.TID + " and BillName='" + Esc(vouchertpl.BillName) + "'";
			// An ID of 0 is treated as "no bill type with this BillName".
			var vouGeneral = evriNo.Ado.Item<peltaNor.Finance.VouchertplBill>(sql);
			if (vouGeneral.ID == 0) {
				return yUtil.R.Fail("单据类型不正确");
			}
			vouchertpl.FTable = vouGeneral.FTable;
			vouchertpl.TranType = vouGeneral.TranType;
			vouchertpl.MxTable = vouGeneral.MxTable;

			//保存主表
			if (vouchertpl.ID == 0) {
				// ID 0 means a new template, and the inserted ID is written back so the detail
				// lines can reference it.
				int id = evriNo.Ado.Insert<peltaNor.Finance.Vouchertpl>(vouchertpl);
				if (id <= 0) {
					return yUtil.R.Fail("保存失败");
				}
				vouchertpl.ID = id;
			} else {
				int r = evriNo.Ado.Update<peltaNor.Finance.Vouchertpl>(vouchertpl);
				if (r <= 0) {
					return yUtil.R.Fail("保存失败");
				}
				//删除明细
				sql = @"delete from fin_vouchertplmx where PID=" + vouchertpl.ID;
				Pub.Lite.Update(sql);
			}

			//保存明细表
			int fi = 1;
			foreach (peltaNor.Finance.Vouchertplmx mx in vouchertpl.Mx) {
				mx.TID = Pub.TID;
				mx.PID = vouchertpl.ID;
				mx.FIndex = fi++;
			}
			foreach (peltaNor.Finance.Vouchertplmx mx in vouchertpl.Mx) {
				evriNo.Ado.Insert<peltaNor.Finance.Vouchertplmx>(mx);
			}

			return yUtil.R.Success(vouchertpl);
		}

		public static List<peltaNor.Finance.VouchertplBill> BillList(Dictionary<string, string> p) {
			var sql = @"select * from fin_vouchertpl_bill where TID=" + Pub.TID + " order by BillName";
			var list = evriNo.Ado.List<peltaNor.Finance.VouchertplBill>(sql);
			return list;
		}

		/// <summary>
		/// Returns the fields of one bill kind, ordered by name.
		/// </summary>
		public static List<peltaNor.Finance.VouchertplBillField> BillFieldList(string kind) {
			var sql = @"select * from fin_vouchertpl_bill_field where TID=" + Pub.TID + " and Kind='" + Esc(kind) + "' order by Name";
			var li = evriNo.Ado.List<peltaNor.Finance.VouchertplBillField>(sql);
			return li;
		}

		private static string Esc(string s) {
			return s == null ? "" : s.Replace("'", "''");
		}
	}
}
