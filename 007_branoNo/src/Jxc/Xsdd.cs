/*
 * Handles sales orders, each a sal_order header with sal_ordermx lines, read, saved and deleted
 * under the current tenant Pub.TID. List returns one flat row per line with customer, item and
 * attribute names, and Get returns a header with its lines as an array. Save and Delete refuse an
 * order whose stored FStatus is 100, and Save rewrites the lines with fresh sequence numbers.
 * Submitting for audit and reversing an audit are done by an HTTP PUT to a service, whose code and
 * msg fields are turned into an empty-string-or-message result.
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
    /// 销售订单
    /// </summary>
    public class Xsdd
    {
        /// <summary>
        /// Returns one row per order line, with the newest orders first. An order with no lines
        /// still appears once, with its line columns empty.
        /// </summary>
        public static SalOrderVo[] List(Dictionary<string, string> p)
        {
            string sql =
            @"select a.ID,b.FIndex,a.Code,a.CreateAt,a.DeptID,a1.Name Dept,a.CustID
			,a.Note, a.FStatus, b.Note ENote, b.ID EID
			,a2.Name Cust,b2.Description Aux			
			,b.WlID,b1.Code WlCode,b1.Name WlName,b1.Unit,b.Qty,b.Price,b.Amount
			,b.CkQty,b.CkClose
			,a3.Name CreateUser,a.AuditUserID,a4.Name AuditUser,a.AuditAt
			 from sal_order a left join sal_ordermx b on a.ID=b.PID and a.tid=b.tid
			 left join bas_department a1 on a.DeptID=a1.ID and a.tid=a1.tid             
			 left join bas_customer a2 on a.CustID=a2.ID and a.tid=a2.tid
			 left join sys_user a3 on a.CreateUserID=a3.ID and a.tid=a3.tid
			 left join sys_user a4 on a.AuditUserID=a4.ID and a.tid=a4.tid
			 left join bas_WlItem b1 on b.WlID=b1.ID and a.tid=b1.tid
			 left join bas_auxattr_wl b2 on b.AuxID=b2.ID and a.tid=b2.tid";
            sql += " where a.tid =" + Pub.TID.ToString();
            // date1 and date2 bound the creation time. date2 is extended to 23:59:59 so that the
            // whole end day is included, and quotes are doubled to keep each value inside its
            // literal.
            if (p.ContainsKey("date1"))
            {
                sql += " and a.CreateAt>='" + (p["date1"] ?? "").Replace("'", "''") + "'";
            }
            if (p.ContainsKey("date2"))
            {
                sql += " and a.CreateAt<='" + (p["date2"] ?? "").Replace("'", "''") + " 23:59:59'";
            }
            if (p.ContainsKey("audited"))
            {
                if (p["audited"] == "1")
                {
                    sql += " and a.FStatus=100";
                }
                else if (p["audited"] == "0")
                {
                    sql += " and a.FStatus!=100";
                }
            }
            // The filter key is named rkclose, but it tests the line's CkClose flag. Values other
            // than "1" or "0" add no filter.
            if (p.ContainsKey("rkclose"))
            {
                if (p["rkclose"] == "1")
                {
                    sql += " and b.CkClose=1";
                }
                else if (p["rkclose"] == "0")
                {
                    sql += " and b.CkClose=0";
                }
            }
            sql += " order by a.CreateAt desc";
            List<SalOrderVo> list = evriNo.Ado.List<SalOrderVo>(sql);
            list = SalOrderVo.AfterFind(list);
            return list.ToArray();
        }

        /// <summary>
        /// 物流销售订单，查询
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static SalOrder Get(int id)
        {
            string sql;
            // Id 0 returns an unsaved blank order with status 1, the current time and an empty
            // line array, without querying the database.
            if (id == 0)
            {
                SalOrder item0 = new SalOrder();
                item0.FStatus = 1;
                item0.CreateAt = DateTime.Now;
                item0.Mx = new SalOrdermx[0];
                return item0;
            }

            sql = @"select a.*,a1.Name Dept,a2.Name Cust,a3.Name YwyEmp from sal_order a
            left join bas_department a1 on a.DeptID=a1.ID and a.tid=a1.tid             
			 left join bas_customer a2 on a.CustID=a2.ID and a.tid=a2.tid
            left join bas_emp a3 on a.YwyEmpID=a3.ID and a.tid=a3.tid
            where a.tid=" + Pub.TID.ToString() + " and a.id=" + id.ToString();

            SalOrder item = evriNo.Ado.Item<SalOrder>(sql);
            item = SalOrder.AfterGet(item);
            // 取出明细数据
            sql = @"select t1.*,t2.Code WlCode, t2.Name WlName, t2.Model, t2.Unit, t2.AuxID WlAuxID from sal_ordermx t1 left join bas_wlitem t2 on t1.wlid=t2.id and t1.tid=t2.tid
            where t1.tid =" + Pub.TID.ToString() + " and t1.pid = " + id.ToString();
            // The lines are fetched by PID and attached as Mx. No order by is given, so their
            // order is whatever the query returns.
            List<SalOrdermx> list = evriNo.Ado.List<SalOrdermx>(sql);
            item.Mx = list.ToArray();
            return item;
        }

        /// <summary>
        /// Saves the order header and then rewrites all its lines. Status is reset to 1 on every
        /// save, so a saved order is never audited; an audited order is refused, as in Delete.
        /// </summary>
        public static string Save(SalOrder item)
        {
            string sql = "";
            item.TID = Pub.TID;
            // Status is reset to 1 here, before the stored copy is checked, so refusal depends
            // only on the stored FStatus.
            item.FStatus = 1;
            int n;
            if (item.ID == 0)
            {
                item.CreateUserID = Pub.FUserID; //新增的时候，当前用户才是单据用户
                item.CreateAt = DateTime.Now;
            }
            else
            {
                SalOrder vo = Get(item.ID);
                if (vo.FStatus == 100)
                {
                    return "已经审核的单据不能修改";
                }
                // Creator and creation time come from the stored order, so an edit keeps the
                // original values.
                item.CreateUserID = vo.CreateUserID;
                item.CreateAt = vo.CreateAt;
            }
            if (item.Code == null || item.Code == "")
            {
                string ts = DateTime.Now.ToString("yyMM");
                // A missing code is generated from the sal_order table name and the current yyMM
                // stamp.
                item.Code = evriNo.Jxc.Cgdd.GetBillNo("sal_order", "", ts);
            }
            // A result of zero or less means the header was not saved, and no lines are touched.
            n = evriNo.Ado.Save(item);
            if (n <= 0)
            {
                return "保存失败";
            }
            else
            {
                // An existing order loses all its old lines before the new ones go in. For a new
                // order, the save result n is used as its ID.
                if (item.ID > 0)
                {
                    sql = "delete from sal_ordermx where tid=" + Pub.TID.ToString() + " and pid=" + item.ID.ToString();
                    Pub.Lite.Update(sql);
                }
                else
                {
                    item.ID = n;
                }
                // k renumbers the lines in array order and replaces any FIndex the caller sent;
                // with three lines, FIndex becomes 1, 2 and 3.
                int k = 1;
                foreach (SalOrdermx mx in item.Mx)
                {
                    mx.ID = 0;
                    mx.TID = item.TID;
                    mx.PID = item.ID;
                    mx.FIndex = k;
                    evriNo.Ado.Save(mx);
                    k++;
                }
                return "";
            }
        }


        public static string SubmitAudit(int id)
        {
            string service = "/sale/xsdd/submitAudit";
            var p = new Dictionary<string, object>();
            p["id"] = id;
            // The response is read as a dictionary in which code 0 means success; otherwise its
            // msg text is returned as the error.
            var parms = Http.HttpPutDict(service, p);
            if (parms["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return parms["msg"].ToString();
            }
        }


        public static string UnAudit(int id)
        {
            string service = "/sale/xsdd/unaudit";
            var p = new Dictionary<string, object>();
            p["id"] = id;
            // Uses the same request and response handling as SubmitAudit, on the unaudit service
            // path.
            var parms = Http.HttpPutDict(service, p);
            if (parms["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return parms["msg"].ToString();
            }
        }


        public static string Delete(int id)
        {
            SalOrder item = Get(id);
            if (item.FStatus == 100)
            {
                return "已经审核的单据不能删除";
            }

            // The header and the lines are deleted in two separate statements, header first.
            string sql = "delete from sal_order where TID=" + Pub.TID.ToString() + " and ID=" + id.ToString();
            Pub.Lite.Update(sql);

            sql = "delete from sal_ordermx where TID=" + Pub.TID.ToString() + " and PID=" + id.ToString();
            Pub.Lite.Update(sql);

            return "";
        }
    }
}
