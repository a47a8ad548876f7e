/*
 * Currency entity for bas_currency with a hand-written DataTable converter. FromDataTable walks
 * the rows in order, and FromDataRow builds each object from five columns, deriving StatusName
 * from FStatus.
 */
using System;
using System.Data;
using yPub;

namespace peltaNor.Basic
{
    [EvdadorTable("bas_currency")]
    public class Currency
    {
        #region 属性

        [EvdadorColumn(InsertIgnore = true, IsPrimaryKey = true)]
        public int ID { get; set; }
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public int TID { get; set; }

        public string Code { get; set; }
        public string Name { get; set; }
        public string MnemonicCode { get; set; }
        public decimal ExchangeRate { get; set; }
        public int FDefault { get; set; }
        public int FStatus { get; set; }

        [EvdadorColumn(UpdateIgnore = true)]
        public int CreateUserID { get; set; }
        [EvdadorColumn(UpdateIgnore = true)]
        public DateTime CreateAt { get; set; }
        public int UpdateUserID { get; set; }
        public DateTime UpdateAt { get; set; }
        /// <summary>
        /// The audit ID and time are flagged InsertIgnore and UpdateIgnore, whereas the create
        /// fields are flagged UpdateIgnore only.
        /// </summary>
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public int AuditUserID { get; set; }
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public DateTime AuditAt { get; set; }

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string CreateUser { get; set; }
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string UpdateUser { get; set; }
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string AuditUser { get; set; }

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string StatusName { get; set; }

        #endregion
        /// <summary>
        /// Reads only ID, Code, Name, ExchangeRate and FStatus; TID, MnemonicCode, FDefault and the
        /// user and time fields keep their defaults. A missing column throws ArgumentException from
        /// the DataRow indexer. DBNull in ID, ExchangeRate or FStatus makes Convert throw
        /// InvalidCastException, while DBNull in Code or Name becomes an empty string.
        /// </summary>
        public static Currency FromDataRow(global::System.Data.DataRow dRow)
        {
            Currency it = new Currency();
            it.ID = Convert.ToInt32(dRow["ID"]);
            it.Code = Convert.ToString(dRow["Code"]);
            it.Name = Convert.ToString(dRow["Name"]);
            it.ExchangeRate = Convert.ToDecimal(dRow["ExchangeRate"]);
            it.FStatus = Convert.ToInt32(dRow["FStatus"]);
            it.StatusName = StatusEnum.ByID(it.FStatus).Name;
            return it;
        }
        public static Currency[] FromDataTable(global::System.Data.DataTable table)
        {
            // A null table or zero rows yield null rather than an empty array, so callers must
            // check for null; three rows yield a three-element array in row order.
            if (table == null || table.Rows.Count == 0)
                return null;
            Currency[] Currencys = new Currency[table.Rows.Count];
            for (int i = 0; i < table.Rows.Count; i++)
            {
                Currencys[i] = FromDataRow(table.Rows[i]);
            }
            return Currencys;
        }
    }
}
