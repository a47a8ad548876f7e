using System;
using System.Collections.Generic;
using System.Linq;
using yUtil;
using System.Data;
using evriNo;
using evriNo.Finance;
using peltaNor.Finance;
using yPub;

namespace branoNo.Finance
{
    /// <summary>
    /// 报表
    /// </summary>
    public class Statement
    {
        /// <summary>
        /// 报表ID转为SQL中可用的数值，非数值时不匹配任何行
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        private static string SqlId(string ID)
        {
            long n;
            // A non-numeric ID becomes the literal NULL, and "id=NULL" never compares true in SQL,
            // so the query matches no rows; "12" stays 12, "12a" gives NULL.
            return long.TryParse(ID, out n) ? n.ToString() : "NULL";
        }

        #region 报表参数
        /// <summary>
        /// 报表参数：查询
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static Dictionary<string, string> ParamQuery(string ID)
        {
            // Rows are scoped to the current TID; an ID that fails SqlId yields an empty
            // dictionary rather than an error.
            string sql = "select * from fin_rptparam where tid=" + Pub.TID + " and id=" + SqlId(ID);
            DataTable dtRptformat = Pub.Lite.GetDataTable(sql);
            Dictionary<string, string> p = new Dictionary<string, string>();
            foreach (DataRow r in dtRptformat.Rows)
            {
                // Each row supplies one key/value pair; if two rows share an Fkey, the later row
                // overwrites the earlier.
                p[r["Fkey"].ToString()] = r["Value"].ToString();
            }
            return p;
        }

        /// <summary>
        /// 报表参数：保存
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static string ParamSet(RptParam[] p)
        {
            foreach (RptParam a in p)
            {
                // TID is stamped on every item before it is written, replacing whatever the caller
                // set.
                a.TID = Pub.TID;
                evriNo.Ado.Update<RptParam>(a);
            }
            // Always returns an empty string; an Update result is not checked.
            return "";
        }
        #endregion

        #region 资产负债表
        /// <summary>
        /// 资产负债表：配置查询
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static DataTable BalanceSheet_GetFormatList(string ID)
        {
            string sql = "select * from fin_rptformat where tid=" + Pub.TID + " and id=" + SqlId(ID);
            DataTable dtRptformat = Pub.Lite.GetDataTable(sql);
            return dtRptformat;
        }

        /// <summary>
        /// 资产负债表：配置保存
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static string SaveFormatList(DataTable dt)
        {
            Type t = (new RptFormat()).GetType();
            foreach (DataRow item in dt.Rows)
            {
                // Each row is mapped onto a RptFormat by column, so the table's columns must match
                // the entity's fields, including its key; TID is then set to the current one.
                RptFormat itm = (RptFormat)yUtil.yDataTable.ToObject(item, t);
                itm.TID = Pub.TID;
                evriNo.Ado.Update<RptFormat>(itm);
            }

            // Always returns an empty string whatever Update reports.
            return "";
        }

        /// <summary>
        /// 资产负债表：取数据
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static DataTable BalanceSheet_GetDataList(string ID)
        {
            string sql = "select * from fin_rptdata where tid=" + Pub.TID + " and id=" + SqlId(ID);
            DataTable dtRptformat = Pub.Lite.GetDataTable(sql);
            return dtRptformat;
        }

        /// <summary>
        /// 资产负债表：取数公式计算
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static DataTable BalanceSheet_ReCal(int ID)
        {
            // Recalculation goes through the same RptCompute as the profit and cash flow
            // statements; only the ID chooses the statement.
            return evriNo.Finance.Statement.RptCompute(ID);
        }
        #endregion

        #region 利润表
        /// <summary>
        /// 利润表：取格式
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static DataTable ProfitStatement_GetFormatList(string ID)
        {
            string sql = "select * from fin_rptformat where tid=" + Pub.TID + " and id=" + SqlId(ID);
            DataTable dtRptformat = Pub.Lite.GetDataTable(sql);
            return dtRptformat;
        }

        /// <summary>
        /// 利润表：取数据
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static DataTable ProfitStatement_GetDataList(string ID)
        {
            string sql = "select * from fin_rptdata where tid=" + Pub.TID + " and id=" + SqlId(ID);
            DataTable dtRptformat = Pub.Lite.GetDataTable(sql);
            return dtRptformat;
        }

        /// <summary>
        /// 利润表：取数公式计算
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static DataTable ProfitStatement_ReCal(int ID)
        {
            return evriNo.Finance.Statement.RptCompute(ID);
        }
        #endregion

        #region 现金流量表
        /// <summary>
        /// 现金流量表：取格式
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static DataTable CashFlowStatement_GetFormatList(string ID)
        {
            string sql = "select * from fin_rptformat where tid=" + Pub.TID + " and id=" + SqlId(ID);
            DataTable dtRptformat = Pub.Lite.GetDataTable(sql);
            return dtRptformat;
        }

        /// <summary>
        /// 现金流量表：取数据
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static DataTable CashFlowStatement_GetDataList(string ID)
        {
            string sql = "select * from fin_rptdata where tid=" + Pub.TID + " and id=" + SqlId(ID);
            DataTable dtRptformat = Pub.Lite.GetDataTable(sql);
            return dtRptformat;
        }

        /// <summary>
        /// 现金流量表：取数公式计算
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static DataTable CashFlowStatement_ReCal(int ID)
        {
            return evriNo.Finance.Statement.RptCompute(ID);
        }
        #endregion
    }
}
