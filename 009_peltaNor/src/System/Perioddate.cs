/*
 * Turns period rows, read by column name, into Perioddate objects or into a name-to-value
 * dictionary. FromDataTable calls FromDataRow once per row and keeps the row order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using yPub;


namespace peltaNor.System
{
    public class Perioddate
    {
        public int TID { get; set; }
        public int Year { get; set; }
        public int Period { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string CWJZ { get; set; }
        public string CHGZ { get; set; }
        public string CHJZ { get; set; }
        public static Perioddate[] FromDataTable(DataTable table)
        {
            // A null or empty table yields null, not an empty array, so callers must check before
            // indexing.
            if ((table == null) || (table.Rows.Count == 0)) { return null; }
            Perioddate[] days = new Perioddate[table.Rows.Count];
            for (int i = 0; i < table.Rows.Count; i++)
            {
                days[i] = Perioddate.FromDataRow(table.Rows[i]);
            }
            return days;
        }
        public static Dictionary<string, object> ToDict(DataRow dRow)
        {
            var dict = new Dictionary<string, object>();
            // A null row gives an empty dictionary. Otherwise the eight values are copied raw, so
            // a DBNull cell stays DBNull.
            if (dRow != null)
            {
                dict["TID"] = dRow["TID"];
                dict["Year"] = dRow["Year"];
                dict["Period"] = dRow["Period"];
                dict["StartDate"] = dRow["StartDate"];
                dict["EndDate"] = dRow["EndDate"];
                dict["CWJZ"] = dRow["CWJZ"];
                dict["CHGZ"] = dRow["CHGZ"];
                dict["CHJZ"] = dRow["CHJZ"];
            }
            return dict;
        }
        public static Perioddate FromDataRow(DataRow dRow)
        {
            if (dRow == null) { return null; }
            var di = new Perioddate();
            // Every listed column must exist in the row. Convert.ToInt32 and Convert.ToDateTime
            // throw on DBNull, while the three Convert.ToString calls turn DBNull into an empty
            // string.
            di.TID = Convert.ToInt32(dRow["TID"]);
            di.Year = Convert.ToInt32(dRow["Year"]);
            di.Period = Convert.ToInt32(dRow["Period"]);
            di.StartDate = Convert.ToDateTime(dRow["StartDate"]);
            di.EndDate = Convert.ToDateTime(dRow["EndDate"]);
            di.CWJZ = Convert.ToString(dRow["CWJZ"]);
            di.CHGZ = Convert.ToString(dRow["CHGZ"]);
            di.CHJZ = Convert.ToString(dRow["CHJZ"]);
            return di;
        }
    }

}
