/*
 * Holds one row of figures keyed by account, detail and currency ids, with begin, period,
 * year-to-date and end debit and credit amounts, and builds such rows from ADO.NET data.
 * FromDataTable walks a DataTable in row order and hands each DataRow to FromDataRow, which reads
 * every column by name and converts it with System.Convert. No state is shared between calls.
 */
using System;

namespace peltaNor.Finance {
    public class BalanceTmp {
        public string NID { get; set; }
        public int AccountID { get; set; }
        public string AccountCode { get; set; }
        public string AccountName { get; set; }
        public int DetailID { get; set; }
        public int CurrencyID { get; set; }
        public string CurrencyName { get; set; }
        public int FLevel { get; set; }
        public decimal BeginDebit { get; set; }
        public decimal BeginCredit { get; set; }
        public decimal Debit { get; set; }
        public decimal Credit { get; set; }
        public decimal YtdDebit { get; set; }
        public decimal YtdCredit { get; set; }
        public decimal EndDebit { get; set; }
        public decimal EndCredit { get; set; }

        /// <summary>
        /// Reads sixteen named columns into a new instance, and a column name absent from the row
        /// makes the DataRow indexer throw ArgumentException. Convert.ToInt32 and Convert.ToDecimal
        /// throw InvalidCastException on DBNull, so every numeric column must be non-null, while
        /// Convert.ToString turns DBNull into an empty string.
        /// </summary>
        public static BalanceTmp FromDataRow(global::System.Data.DataRow dRow) {
            var item = new BalanceTmp();
            item.NID = Convert.ToString(dRow["NID"]);
            // If the column holds a fractional value, Convert.ToInt32 rounds half to even, so 2.5
            // becomes 2 and 3.5 becomes 4.
            item.AccountID = Convert.ToInt32(dRow["AccountID"]);
            item.AccountCode = Convert.ToString(dRow["AccountCode"]);
            item.AccountName = Convert.ToString(dRow["AccountName"]);
            item.DetailID = Convert.ToInt32(dRow["DetailID"]);
            item.CurrencyID = Convert.ToInt32(dRow["CurrencyID"]);
            item.CurrencyName = Convert.ToString(dRow["CurrencyName"]);
            item.FLevel = Convert.ToInt32(dRow["FLevel"]);
            item.BeginDebit = Convert.ToDecimal(dRow["BeginDebit"]);
            item.BeginCredit = Convert.ToDecimal(dRow["BeginCredit"]);
            item.Debit = Convert.ToDecimal(dRow["Debit"]);
            item.Credit = Convert.ToDecimal(dRow["Credit"]);
            item.YtdDebit = Convert.ToDecimal(dRow["YtdDebit"]);
            item.YtdCredit = Convert.ToDecimal(dRow["YtdCredit"]);
            item.EndDebit = Convert.ToDecimal(dRow["EndDebit"]);
            item.EndCredit = Convert.ToDecimal(dRow["EndCredit"]);
            return item;
        }

        /// <summary>
        /// A null or row-less table yields an empty array rather than null, so callers can loop
        /// over the result without a null check.
        /// </summary>
        public static BalanceTmp[] FromDataTable(global::System.Data.DataTable table) {
            if (table == null || table.Rows.Count == 0) {
                return new BalanceTmp[0];
            }

            // The array is sized to the row count and filled by index, keeping row order. If any
            // row fails conversion, the exception escapes and no partial array is returned.
            var items = new BalanceTmp[table.Rows.Count];
            for (int i = 0; i < table.Rows.Count; i++) {
                items[i] = FromDataRow(table.Rows[i]);
            }
            return items;
        }
    }
}
