/*
 * Provides account-group lists: List forwards its filters to the HTTP service, while ListDetail
 * reads the local SQLite table directly and ignores its parameter.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using peltaNor;
using yPub;
using yUtil;

namespace evriNo.Basic
{
    public class Acctgroup
    {
        public static DataTable List(Dictionary<string, string> p)
        {
            DataTable dt;

            dt = Http.HttpGetTableParams("/basic/acctgroup/list",p);
            return dt;
        }
        public static DataTable ListDetail(Dictionary<string, string> p)
        {
            string sqlStr;
            DataTable dt;

            // Rows with GroupID 0 are excluded, and ordering by TypeID then GroupID keeps each
            // type's groups together.
            sqlStr = "select * from bas_acctgroup where GroupID!=0 order by TypeID,GroupID";

            dt = Pub.Lite.GetDataTable(sqlStr);

            return dt;
        }
    }
}
