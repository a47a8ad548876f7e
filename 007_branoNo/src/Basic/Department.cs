/*
 * Handles department records. Reads and writes go directly to bas_department through Pub.Lite and
 * evriNo.Ado. Disable, enable, submit-for-audit and unaudit are PUT requests to
 * /basic/department/... endpoints, and their code/msg reply becomes an empty string or an error
 * message. ListVo, List and Get filter on the literal tid=1, Gets has no tid condition, and Delete
 * uses Pub.TID. Edit keeps the creation fields from the stored row, resets FStatus to 1 and then
 * calls ItemDetail.UpdateDescriptionCode for the department item type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using evriNo;
using peltaNor;
using peltaNor.Basic;
using yPub;
using yPub.Enums;
using yUtil;

namespace branoNo.Basic
{
    public static class Department
    {
        /// <summary>
        /// 查一个，子项也未，子项状态
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static DataTable ListVo(string ID)
        {
            // Selects the department whose ID matches together with its direct children (rows
            // whose PID equals that ID). Each row gets its auditing user's name from sys_user,
            // joined on matching tid. For example, ID "7" gives "t1.ID=7 or t1.PID=7"; a
            // non-numeric ID throws FormatException.
            var szsql = @"select t1.*,t2.Name AuditUserName,'' StatusName
		     from bas_department t1 left join sys_user t2 on t1.AuditUserID=t2.ID and t1.tid=t2.tid
		     where t1.tid=1  and (t1.ID="+Convert.ToInt32(ID)+ " or t1.PID="+Convert.ToInt32(ID)+")";
            var tb = Pub.Lite.GetDataTable(szsql);
            // StatusName is selected as an empty column so that the table already has it when it
            // goes through StatusEnum.TableSetStatusName.
            tb = StatusEnum.TableSetStatusName(tb);
          
            return tb;
        }
        /// <summary>
        /// 部门
        /// </summary>
        /// <param name="p">前端界面传递过来的参数字典</param>
        /// <returns></returns>
        public static DataTable List(Dictionary<string, string> p)
        {
            DataTable tb;

            // p is not read. Every tid 1 department is returned, ordered by Code.
            string szsql = "select * from bas_department where tid=1 order by Code";
            tb = Pub.Lite.GetDataTable(szsql);
            
            return tb;
        }


        public static peltaNor.Basic.Department[] Gets(Dictionary<string, string> p)
        {
            // Has no where clause, so departments of every tid are read, ordered by code, and
            // converted with Department.FromDataTable.
            string szsql = "select * from bas_department order by code";
            var tb = Pub.Lite.GetDataTable(szsql);
            var item = peltaNor.Basic.Department.FromDataTable(tb);
            return item;
        }

        /// <summary>
        /// 一个部门
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static peltaNor.Basic.Department Get(Dictionary<string, string> p)
        {
            // Optional Detail, ID and Code keys narrow the query as in Customer.Get. The trailing
            // "limit 1" keeps the result to a single row even when several match.
            var szsql = "select * from bas_department where tid=1";
            if (p.ContainsKey("Detail"))
            {
                szsql += " and Detail=" + Convert.ToInt32(p["Detail"]);
            }
            if (p.ContainsKey("ID"))
            {
                szsql += " and ID=" + Convert.ToInt32(p["ID"]);
            }
            if (p.ContainsKey("Code"))
            {
                szsql += " and Code='" + p["Code"]?.Replace("'", "''") + "'";
            }
            szsql += " limit 1";
            var item = evriNo.Ado.Item<peltaNor.Basic.Department>(szsql);
            return item;
        }
        /// <summary>
        /// 部门新增
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string Add(peltaNor.Basic.Department item)
        {
            // Sets FStatus 1 and stamps creator, updater and both times from the current user and
            // DateTime.Now. A returned row count of 0 or less gives the failure message.
            item.FStatus = 1;
            item.CreateAt = DateTime.Now;
            item.CreateUserID = Pub.FUserID;
            item.UpdateAt = DateTime.Now;
            item.UpdateUserID = Pub.FUserID;
            var iRow = evriNo.Ado.Insert<peltaNor.Basic.Department>(item);
            if (iRow > 0)
                return "";
            else
                return "新增失败";
        }
        /// <summary>
        /// 部门修改
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string Edit(peltaNor.Basic.Department item)
        {
            // The stored row is read by id so that CreateAt and CreateUserID survive the update.
            var szsql = "select * from bas_department where id=" + item.ID;
            var oldItem = evriNo.Ado.Item<peltaNor.Basic.Department>(szsql);
            item.FStatus = 1;
            item.CreateAt = oldItem.CreateAt;
            item.CreateUserID = oldItem.CreateUserID;
            item.UpdateAt = DateTime.Now;
            item.UpdateUserID = Pub.FUserID;
            // The update count is kept in iRow, but the method goes on to refresh description
            // codes and returns an empty string whatever that count is.
            var iRow = evriNo.Ado.Update<peltaNor.Basic.Department>(item);
            // Passes the department's EM_itemtype value, cast to int, together with the department
            // ID.
            ItemDetail.UpdateDescriptionCode((int)EM_itemtype.部门, item.ID);
            return "";
        }
        /// <summary>
        /// 删除部门
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string Delete(int id)
        {
            var szsql = "";
            // The row is read within Pub.TID so that its FStatus can be checked; a value of 100
            // blocks the delete.
            peltaNor.Basic.Account item = evriNo.Ado.Item<peltaNor.Basic.Account>("select * from bas_department where TID=" + Pub.TID.ToString() + " and ID=" + id);
            if (item.FStatus == 100) return "已经审核的部门不能删除";
            // Here CheckUse receives 0 as its last argument, and any non-empty result is returned
            // as the refusal.
            var sz1 = ItemUse.CheckUse("bas_department", "ID", Pub.TID, id, 0); if (sz1 != "") return sz1;
            szsql = "delete from bas_department where TID=" + Pub.TID.ToString() + " and ID = " + id.ToString();
            // A count below 1 means no row matched TID and ID, and a failure message is returned.
            var iRow = Pub.Lite.Update(szsql);
            if (iRow < 1) return "部门删除失败";
            return "";
        }
        /// <summary>
        /// 禁用
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string Disable(int id)
        {
            // The reply must contain code and msg. A code of "0" means success and becomes an
            // empty string; otherwise msg is returned.
            var FApiUrl = "";
            var sjk = Pub.SjkLjfs;
            Dictionary<string, object> p = new Dictionary<string, object>();
            Dictionary<string, object> dct;
            FApiUrl = "/basic/department/disable";
            p["id"] = id;
            dct = yUtil.Http.HttpPutDict(FApiUrl, p);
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
        /// 启用
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string Enable(int id)
        {
            // Uses the same id payload and reply handling as Disable, sent to the enable endpoint.
            var FApiUrl = "";
            var sjk = Pub.SjkLjfs;
            Dictionary<string, object> p = new Dictionary<string, object>();
            Dictionary<string, object> dct;
            FApiUrl = "/basic/department/enable";
            p["id"] = id;
            dct = yUtil.Http.HttpPutDict(FApiUrl, p);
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
        /// 提交审核
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string SubmitAudit(int id)
        {
            // Uses the same id payload and reply handling as Disable, sent to the submitAudit
            // endpoint.
            var FApiUrl = "";
            var sjk = Pub.SjkLjfs;
            Dictionary<string, object> p = new Dictionary<string, object>();
            Dictionary<string, object> dct;
            FApiUrl = "/basic/department/submitAudit";
            p["id"] = id;
            dct = yUtil.Http.HttpPutDict(FApiUrl, p);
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
        /// 反审
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string UnAudit(int id)
        {
            // Uses the same id payload and reply handling as Disable, sent to the unaudit
            // endpoint.
            var FApiUrl = "";
            var sjk = Pub.SjkLjfs;
            Dictionary<string, object> p = new Dictionary<string, object>();
            Dictionary<string, object> dct;
            FApiUrl = "/basic/department/unaudit";
            p["id"] = id;
            dct = yUtil.Http.HttpPutDict(FApiUrl, p);
            if (dct["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return dct["msg"].ToString();
            }
        }
    }
}
