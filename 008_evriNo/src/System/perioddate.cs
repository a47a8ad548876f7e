/*
 * Looks up accounting period rows in sys_perioddate through Pub.Lite and exposes their StartDate
 * and EndDate. Get finds a row by year and period. GetCurrentFinance finds the row named by the
 * Finance CurrentYear and CurrentPeriod values in sys_param. The date helpers read one field from
 * these results.
 */
using System;
using System.Collections.Generic;
using System.Data;
using yPub;
using yUtil;

namespace evriNo.System
{
    public class Perioddate
    {
        ///sys_perioddate缺省用到年账期三个参数
        public static Dictionary<String, Object> Get(String year, String period)
        {
            String strSql;
            // Year and period are converted to numbers first, so a non-numeric argument throws
            // FormatException before the query runs.
            strSql = "select * from sys_perioddate where Year=" + Convert.ToInt64(year) +" and Period="+ Convert.ToInt64(period);
            DataRow dr = Pub.Lite.GetDataRow(strSql);
            Dictionary<String, Object> dict = yDataTable.ToDict(dr);
            return dict;
        }

        /// <summary>
        /// 功能：由年和期间获取对应起始日
        /// </summary>
        public static String GetStartDate(String year, String period)
        {
            Dictionary<String, Object> dict;
            dict = Get(year, period);
            return dict["StartDate"].ToString();
        }


        /// <summary>
        /// 功能：由年和期间获取对应结束日
        /// </summary>
        public static String GetEndDate(String year, String period)
        {
            Dictionary<String, Object> dict;
            dict = Get(year, period);
            return dict["EndDate"].ToString();
        }


        //获取当前的财务年账期的记录

        public static Dictionary<String, Object> GetCurrentFinance()
        {
            String strSql;
            // Both tables are read at TID=1, and the year and period come from subqueries, so the
            // match depends on sys_param holding both Finance keys.
            strSql = @"select * from sys_perioddate where TID=1 and Year=
			(select Value from sys_param where TID=1 and FType='Finance' and FKey='CurrentYear')
			 and Period=(select Value from sys_param where TID=1 and FType='Finance' and FKey='CurrentPeriod')";
            DataRow dr = Pub.Lite.GetDataRow(strSql);
            return yDataTable.ToDict(dr);
        }

        //获取当前的财务年账期的起始日

        public static String GetCurrentFinanceStartDate()
        {
            Dictionary<String, Object> dict;
            dict = GetCurrentFinance();
            return dict["StartDate"].ToString();
        }

        //获取当前的财务年账期的结束日

        public static String GetCurrentFinanceEndDate()
        {
            Dictionary<String, Object> dict;
            dict = GetCurrentFinance();
            return dict["EndDate"].ToString();
        }
    }
}
