/*
 * Reads and writes currency rows in bas_currency through Pub.Lite and Ado, and most queries are
 * limited to the current TID. Results come back as a typed array, a DataTable, a single mapped
 * Currency or a raw DataRow. Add and Edit stamp status and audit fields before writing, and Edit
 * does so only after it checks the stored row's status. The state changes (disable, enable,
 * submit, unaudit) are all handed to Status with the table name. Write methods return an empty
 * string on success.
 */
using System;
using System.Collections.Generic;
using System.Data;
using peltaNor.Basic;
using evriNo.Basic;
using yPub;
namespace branoNo.Basic
{
    public static class Currency
    {
        #region 业务方法
        //取得对像
        public static peltaNor.Basic.Currency[] Gets(Dictionary<string, string> p)
        {
            string sql = "select * from bas_currency where TID=" + Pub.TID.ToString();
            DataTable dt = Pub.Lite.GetDataTable(sql);
            peltaNor.Basic.Currency[] items= peltaNor.Basic.Currency.FromDataTable(dt);
            return items;
        }
        //取得对像
        public static DataTable List(Dictionary<string, string> p)
        {
            string sql = "select * from bas_currency where TID="+ Pub.TID.ToString();
            // p may be null, and then only the TID filter applies. Code is an exact match, while
            // search matches part of Code or Name.
            if(p != null) { 
                if (p.ContainsKey("Code"))
                {
                    sql = sql + " and code='"+ SqlValue.Str(p["Code"]) + "'";
                }
                if (p.ContainsKey("search"))
                {
                    sql = sql + " and (Code like '%" + SqlValue.Str(p["search"]) + "%' or Name like '%"+ SqlValue.Str(p["search"]) + "%')";
                }
            }
            DataTable dt = Pub.Lite.GetDataTable(sql);
            return dt;
        }
        //取得一单个汇率信息By ID
        public static peltaNor.Basic.Currency GetById(int fid)
        {
            // Both TID and ID are in the filter, and the row is converted with
            // Currency.FromDataRow.
            string sql = "select * from bas_currency where TID="+ Pub.TID.ToString() + " and ID = "+fid.ToString();
            DataRow dr = Pub.Lite.GetDataRow(sql);
            return peltaNor.Basic.Currency.FromDataRow(dr); 
        }
        //取得一单个汇率信息
        public static peltaNor.Basic.Currency Get(Dictionary<string,string>p)
        {
            string sql = "select * from bas_currency where TID=" + Pub.TID.ToString() ;
            if (p.ContainsKey("ID"))
            {
                sql = sql + " and ID='" + SqlValue.Str(p["ID"]) + "'";
            }
            if (p.ContainsKey("Code"))
            {
                sql = sql + " and Code='" + SqlValue.Str(p["Code"])+"'";
            }
            if (p.ContainsKey("Name"))
            {
                sql = sql + " and Name='" + SqlValue.Str(p["Name"])+"'";
            }
            DataTable dt = Pub.Lite.GetDataTable(sql);
            // No matching row gives null. When several rows match, only the first is mapped, via
            // reflection onto the Currency type.
            if (dt == null || dt.Rows.Count == 0)
                return null;
            Type t = new peltaNor.Basic.Currency().GetType();
            peltaNor.Basic.Currency item = (peltaNor.Basic.Currency)yUtil.yDataTable.ToObject(dt.Rows[0], t);
            return item;
        }

        //新增
        public static string Add(peltaNor.Basic.Currency item)
        {
            // TID, status 1 and both user and time stamps are set here, overriding whatever the
            // caller sent.
            item.TID = Pub.TID;
            item.FStatus = 1;
            item.CreateUserID = Pub.FUserID;
            item.UpdateUserID = Pub.FUserID;
            item.CreateAt = DateTime.Now;
            item.UpdateAt = DateTime.Now;
            //插入数据
            Int32 b = evriNo.Ado.Insert<peltaNor.Basic.Currency>(item);
            if (b > 0)
            {
                return "";
            }
            else
            {
                return "保存失败！";
            }
        }
        
        //编辑
        public static string Edit(peltaNor.Basic.Currency item)
        {

            //检查状态
            peltaNor.Basic.Currency housec = evriNo.Ado.Item<peltaNor.Basic.Currency>("ID=" + item.ID.ToString(), "");
            //被引用时不能修改
            if (housec.FStatus < 1 || housec.FStatus > 9)
            {
                return "该状态不允许编辑";
            }
            // Editing goes ahead only while the stored FStatus is between 1 and 9, so a row at 100
            // is refused above. TID and the creation fields are copied from the stored row, and
            // status drops back to 1.
            item.TID = housec.TID;
            item.CreateUserID = housec.CreateUserID;
            item.CreateAt = housec.CreateAt;
            item.FStatus = 1;
            item.UpdateUserID = Pub.FUserID;
            item.UpdateAt = DateTime.Now;
            //更新数据
            Int32 b = evriNo.Ado.Update<peltaNor.Basic.Currency>(item);
            if (b > 0)
            {
                return "";
            }
            else
            {
                return "保存失败！";
            }
        }

        //禁用
        public static string Disable(int id)
        {
            // Disable, Enable, SubmitAudit and UnAudit all pass the bas_currency table name and ID
            // to Status and return its string unchanged.
            string sJson= Status.Disable("bas_currency", id);
            return sJson;
        }
        //启用
        public static string Enable(int id)
        {
            string sJson = Status.Enable("bas_currency", id);
            return sJson;
        }
        //提交审核
        public static string SubmitAudit(int id)
        {
            string sJson = Status.SubmitAudit("bas_currency", id);
            return sJson;
        }
        //撤消审核
        public static string UnAudit(int id)
        {
            string sJson = Status.UnAudit("bas_currency", id);
            return sJson;
        }




        #endregion
        #region 获取一些信息的方法
        //取得对像
        public static DataRow GetByName(string name)
        {
            // Unlike GetById, this returns the raw DataRow rather than a mapped Currency.
            string sql = "select * from bas_currency where name='" + SqlValue.Str(name)+"'";
            DataRow dr = Pub.Lite.GetDataRow(sql);
            return dr;
        }
        #endregion
    }

}
