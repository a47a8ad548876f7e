/*
 * Holds two row types and an empty attribute class. Depreciation is the asset_depreciation row
 * type and has no methods; its Code and Name, like its user and status names, carry both ignore
 * flags. DepreciationMethod has no table attribute and only an ID and a Name. FromDataRow fills a
 * DepreciationMethod from one DataRow, and FromDataTable does so for a whole table.
 * JsonConverterAttribute is an internal attribute with no members.
 */
using System;
using System.Data;

namespace peltaNor.Asset
{
    [EvdadorTable("asset_depreciation")]
    public class Depreciation
    {
        [EvdadorColumn(UpdateIgnore = true)]
        public int TID { get; set; }

        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int ID { get; set; }

        public int Ver { get; set; }

        public int ZCID { get; set; }//资产ID

        public int Year { get; set; }

        public int Period { get; set; }

        public decimal Amt { get; set; }

        public int PostUserID { get; set; }

        public int FStatus { get; set; }

        public int CreateUserID { get; set; }

        public DateTime CreateAt { get; set; }

        public int UpdateUserID { get; set; }

        public DateTime UpdateAt { get; set; }

        public int AuditUserID { get; set; }

        public DateTime AuditAt { get; set; }

        public int VoucherID { get; set; }//对应凭证ID

        public string VoucherName { get; set; }

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string Code { get; set; }

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string Name { get; set; }

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string CreateUser { get; set; }

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string UpdateUser { get; set; }

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string AuditUser { get; set; }

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string StatusName { get; set; }

    }

    public class DepreciationMethod
    {
        public int ID { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Reads only the ID and Name columns. Unlike Card.FromDataRow there is no null check, so a
        /// null row throws, as does a DBNull in ID.
        /// </summary>
        public static DepreciationMethod FromDataRow(DataRow dRow)
        {
            DepreciationMethod r = new DepreciationMethod();
            r.ID = Convert.ToInt32(dRow["ID"]);
            r.Name = Convert.ToString(dRow["Name"]);

            return r;
        }

        public static DepreciationMethod[] FromDataTable(DataTable table)
        {
            // A null table and a table with no rows both give null rather than an empty array;
            // otherwise the result has one entry per row in row order.
            if (table == null || table.Rows.Count == 0) return null;
            DepreciationMethod[] r = new DepreciationMethod[table.Rows.Count];
            for (int i = 0; i < table.Rows.Count; i++)
            {
                r[i] = FromDataRow(table.Rows[i]);
            }
            return r;
        }

    }  

    internal class JsonConverterAttribute : Attribute
    {
    }
}
