/*
 * Reads, saves and deletes purchase orders, each a pur_order header with pur_ordermx lines, scoped
 * to the current tenant Pub.TID. CgddList flattens headers and lines into one row per line for a
 * filtered listing, while CgddGet loads one header with its lines as a nested array. Save and
 * Delete look up the stored order first and refuse one whose FStatus is 100; otherwise Save writes
 * the header and replaces its lines. Save and Delete return an empty string on success and a
 * message on refusal or failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using peltaNor.Jxc;
using evriNo;
using yPub;
using yUtil;
namespace branoNo.Jxc
{
    /// <summary>
    /// 采购订单
    /// </summary>
    public class Cgdd
    {
        /// <summary>
        /// Builds one row per order line. The left join from pur_order keeps an order that has no
        /// lines, with its line columns empty. The recognised keys in p are date1, date2, audited
        /// and rkclose; other keys are ignored.
        /// </summary>
        public static PurOrderVo[] CgddList(Dictionary<string, string> p)
        {
            string sql =
            @"select a.TID,a.ID,a.CreateAt,a.Code,a.DeptID,a1.Name Dept,a.SupplyID,a2.Name Supply
			,a.CreateUserID,a3.Name CreateUser,a.AuditUserID,a4.Name AuditUser,a.AuditAt
			,b.FIndex,b.WlID,b1.Code WlCode,b1.Name WlName,b1.Model,b1.Unit,b.Qty
			,b.Price,b.Amount,b.Note,a.FStatus
			,b.RkQty,b.RkClose, b.ID EID
			 from pur_order a left join pur_ordermx b on a.ID=b.PID and a.tid=b.tid
			 left join bas_department a1 on a.DeptID=a1.ID and a.tid=a1.tid               
			 left join bas_supplier a2 on a.SupplyID=a2.ID and a.tid=a2.tid
			 left join sys_user a3 on a.CreateUserID=a3.ID and a.tid=a3.tid
			 left join sys_user a4 on a.AuditUserID=a4.ID and a.tid=a4.tid
			 left join bas_WlItem b1 on b.WlID=b1.ID and a.tid=b1.tid";
            // Every query is limited to the current tenant, and each join also matches tid so that
            // names come from the same tenant.
            sql += " where a.tid =" + Pub.TID.ToString();
            if (p.ContainsKey("date1"))
            {
                // Single quotes are doubled so that the value stays inside the SQL string literal.
                sql += " and a.CreateAt>='" + (p["date1"] ?? "").Replace("'", "''") + "'";
            }
            if (p.ContainsKey("date2"))
            {
                // Appending 23:59:59 makes a date2 given as a day include orders created at any
                // time that day, not only at its midnight.
                sql += " and a.CreateAt<='" + (p["date2"] ?? "").Replace("'", "''") + " 23:59:59'";
            }
            if (p.ContainsKey("audited"))
            {
                // FStatus 100 marks an audited order. An audited value other than "1" or "0" adds
                // no filter.
                if (p["audited"] == "1")
                {
                    sql += " and a.FStatus=100";
                }
                else if (p["audited"] == "0")
                {
                    sql += " and a.FStatus!=100";
                }
            }
            if (p.ContainsKey("rkclose"))
            {
                if (p["rkclose"] == "1")
                {
                    sql += " and b.RkClose=1";
                }
                else if (p["rkclose"] == "0")
                {
                    sql += " and b.RkClose=0";
                }
            }
            // Sorting by code and then FIndex keeps each order's lines together and in line order.
            sql += " order by a.Code,b.FIndex";
            List<PurOrderVo> list = evriNo.Ado.List<PurOrderVo>(sql);
            list = PurOrderVo.AfterFind(list);
            return list.ToArray();
        }

        /// <summary>
        /// 物流采购订单，查询
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static PurOrder CgddGet(int id)
        {
            string sql;
            // Id 0 yields a blank new order without touching the database: status 1, created now,
            // and an empty line array so callers can iterate Mx without a null check.
            if (id == 0)
            {
                PurOrder item0 = new PurOrder();
                item0.FStatus = 1;
                item0.CreateAt = DateTime.Now;
                item0.Mx = new PurOrdermx[0];
                return item0;
            }

            String sqlPurOrder = @"select a.* 
            ,a1.Name Dept,a2.Name Supply,a3.Name CreateUser,a4.Name AuditUser ,a5.Name YwyEmp
            from pur_order a
            left join bas_department a1 on a.DeptID=a1.ID and a.tid=a1.tid               
			 left join bas_supplier a2 on a.SupplyID=a2.ID and a.tid=a2.tid
			 left join sys_user a3 on a.CreateUserID=a3.ID and a.tid=a3.tid
			 left join sys_user a4 on a.AuditUserID=a4.ID and a.tid=a4.tid
             left join bas_emp a5 on a.YwyEmpID=a5.ID and a.tid=a5.tid
            where a.tid=" + Pub.TID.ToString() + " and a.id=" + id.ToString();

            PurOrder item = evriNo.Ado.Item<PurOrder>(sqlPurOrder);
            item = PurOrder.AfterGet(item);
            // 取出明细数据
            sql = @"select t1.*,t2.Code WlCode, t2.Name WlName, t2.Model, t2.Unit, t2.AuxID WlAuxID              
            from pur_ordermx t1 left join bas_wlitem t2 on t1.wlid=t2.id and t1.tid=t2.tid 
	        where t1.tid=" + Pub.TID.ToString() + " and t1.pid=" + id.ToString();
            // The lines are loaded separately and attached as Mx. No order by is given, so they
            // come in whatever order the query returns.
            List<PurOrdermx> list = evriNo.Ado.List<PurOrdermx>(sql);
            item.Mx = list.ToArray();

            

            return item;
        }

        /// <summary>
        /// Saves the purchase order header and rewrites its lines. Status is reset to 1 on each
        /// save; an audited order is refused, as in Delete.
        /// </summary>
        public static string Save(PurOrder item)
        {
            string sql = "";
            // Status goes back to 1 before the stored order is checked, so the check below depends
            // on the stored FStatus, not the incoming one.
            item.FStatus = 1;
            item.TID = Pub.TID;
            int n;
            if (item.ID == 0)
            {
                item.CreateUserID = Pub.FUserID; //新增的时候，当前用户才是单据用户
                item.CreateAt = DateTime.Now;
            }
            else
            {
                // For an existing order the creator and creation time are taken from the stored
                // copy, so an edit cannot change them.
                PurOrder vo = evriNo.Jxc.Cgdd.CgddGet(item.ID);
                if (vo.FStatus == 100)
                {
                    return "已经审核的单据不能修改";
                }
                item.CreateUserID = vo.CreateUserID;
                item.CreateAt = vo.CreateAt;
            }
            // An empty code is replaced by a bill number built from the table name and the current
            // month's yyMM stamp.
            if (item.Code == null || item.Code == "")
            {
                string ts = DateTime.Now.ToString("yyMM");
                item.Code = evriNo.Jxc.Cgdd.GetBillNo("pur_order", "", ts);
            }

            // n is read as the header save result: zero or less means failure, and for a new order
            // it becomes the new ID.
            n = evriNo.Ado.Save(item);
            if (n <= 0)
            {
                return "保存失败";
            }
            else
            {
                // For an existing order all old lines are deleted before reinsertion, so the saved
                // line set is exactly item.Mx. A new order has no old lines, so its ID is taken
                // from n instead.
                if (item.ID > 0)
                {
                    sql = "delete from pur_ordermx where tid=" + Pub.TID.ToString() + " and pid=" + item.ID.ToString();
                    Pub.Lite.Update(sql);
                }
                else
                {
                    item.ID = n;
                }
                foreach (PurOrdermx mx in item.Mx)
                {
                    // Resetting ID to 0 makes each line a fresh insert, and TID and PID tie it to
                    // this header. FIndex is left as the caller sent it.
                    mx.ID = 0;
                    mx.TID = item.TID;
                    mx.PID = item.ID;
                    evriNo.Ado.Save(mx);
                }
                return "";
            }
        }


        public static string Delete(int id)
        {
            PurOrder item = CgddGet(id);
            if (item.FStatus == 100)
            {
                return "已经审核的单据不能删除";
            }

            // The header is removed before its lines, and both deletes are limited to the current
            // tenant.
            string sql = "delete from pur_order where TID=" + Pub.TID.ToString() + " and ID=" + id.ToString();
            Pub.Lite.Update(sql);

            sql = "delete from pur_ordermx where TID=" + Pub.TID.ToString() + " and PID=" + id.ToString();
            Pub.Lite.Update(sql);

            return "";
        }


    }
}
