/*
 * Department entity for bas_department with a DataTable converter that builds only a partial
 * object. FromDataTable maps each row through FromDataRow in row order, and each result carries
 * just TID, ID, Code and Name.
 */
using System;
using System.Data;
using yPub;

namespace peltaNor.Basic
{
    [EvdadorTable("bas_department")]
    public class Department
    {
        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int ID { get; set; }

        /// <summary>
        /// ID and TID are both flagged as primary key columns with InsertIgnore.
        /// </summary>
        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int TID { get; set; }

        public string Code { get; set; }
        public string Name { get; set; }
        public string MnemonicCode { get; set; }
        public int OrgID { get; set; }
        public string Phone { get; set; }
        public string Note { get; set; }
        public int PID { get; set; }
        public int Detail { get; set; }
        public int FStatus { get; set; }
        public int CreateUserID { get; set; }
        public DateTime CreateAt { get; set; }
        public int UpdateUserID { get; set; }
        public DateTime UpdateAt { get; set; }
        public int AuditUserID { get; set; }
        public DateTime AuditAt { get; set; }

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string CreateUser { get; set; }
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string UpdateUser { get; set; }
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string AuditUser { get; set; }
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string StatusName { get; set; }

        /// <summary>
        /// Sets four fields only; OrgID, PID, Detail, FStatus, StatusName and the user and time
        /// fields stay at their defaults (0, null or DateTime.MinValue). DBNull in TID or ID throws
        /// InvalidCastException, and a missing column throws ArgumentException.
        /// </summary>
        public static Department FromDataRow(global::System.Data.DataRow dRow)
        {
            Department dept = new Department();
            dept.TID = Convert.ToInt32(dRow["TID"]);
            dept.ID = Convert.ToInt32(dRow["ID"]);
            dept.Code = Convert.ToString(dRow["Code"]);
            dept.Name = Convert.ToString(dRow["Name"]);
            return dept;
        }
        public static Department[] FromDataTable(global::System.Data.DataTable table)
        {
            // Returns null, not an empty array, for a null table or one with no rows.
            if (table == null || table.Rows.Count == 0)
                return null;
            // The local array reuses the type's name; FromDataRow still resolves to the static
            // method.
            Department[] Department = new Department[table.Rows.Count];
            for (int i = 0; i < table.Rows.Count; i++)
            {
                Department[i] = FromDataRow(table.Rows[i]);
            }
            return Department;
        }
    }
}
