/*
 * Row type for bas_voucher_type, with a reader that builds it from query results. FromDataTable
 * calls FromDataRow once per row and returns null for a null or empty table. FromDataRow copies
 * ID, TID, Name, FStatus and FDefault and sets StatusName itself from FStatus, while the asset
 * types leave that to a separate AfterGet call. The six range strings and the audit fields are not
 * read there and stay at their defaults.
 */
using System;
using System.Data;

namespace peltaNor.Basic
{
    [EvdadorTable("bas_voucher_type")]
    public class VoucherType
    {
        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int ID { get; set; }

        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int TID { get; set; }

        public string Name { get; set; }

        public string DRange { get; set; }

        public string CRange { get; set; }

        public string DCRange { get; set; }

        public string NDRange { get; set; }

        public string NCRange { get; set; }

        public string NDCRange { get; set; }

        public int FDefault { get; set; }

        public int FStatus { get; set; }

        /// <summary>
        /// CreateUserID and CreateAt carry UpdateIgnore, while UpdateUserID, AuditUserID and their
        /// times carry no flags.
        /// </summary>
        [EvdadorColumn(UpdateIgnore = true)]
        public int CreateUserID { get; set; }

        [EvdadorColumn(UpdateIgnore = true)]
        public DateTime CreateAt { get; set; }

        public int UpdateUserID { get; set; }

        public DateTime UpdateAt { get; set; }

        public int AuditUserID { get; set; }

        public DateTime AuditAt { get; set; }

        [EvdadorColumn(InsertIgnore = true,UpdateIgnore =true)]
        public string CreateUser { get; set; }

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string UpdateUser { get; set; }

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string AuditUser { get; set; }

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string StatusName { get; set; }

        public static VoucherType FromDataRow(DataRow dRow)
        {
            VoucherType q = new VoucherType();

            q.ID = Convert.ToInt32(dRow["ID"]);
            q.TID = Convert.ToInt32(dRow["TID"]);

            q.Name = Convert.ToString(dRow["Name"]);

            // FStatus must be read before StatusName is derived below. If the lookup ran above
            // this line, it would use the default FStatus of 0.
            q.FStatus = Convert.ToInt32(dRow["FStatus"]);
            q.FDefault = Convert.ToInt32(dRow["FDefault"]);

            q.StatusName = StatusEnum.ByID(q.FStatus).Name;

            return q;
        }

        public static VoucherType[] FromDataTable(DataTable table)
        {
            // Null or empty input gives null. For example, two rows give an array of two
            // VoucherType objects in row order.
            if (table == null || table.Rows.Count == 0) return null;
            VoucherType[] q = new VoucherType[table.Rows.Count];

            for (int i = 0; i < table.Rows.Count; i++)
            {
                q[i] = FromDataRow(table.Rows[i]);
            }

            return q;
        }
    }
}
