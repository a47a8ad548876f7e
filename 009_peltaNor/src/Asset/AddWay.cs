/*
 * Maps rows of the asset_add_way table to AddWay objects and fills in their display names
 * afterwards. FromDataTable turns each DataRow into an object through FromDataRow. FromDataRow
 * copies only TID, ID, Code and Name, so every other property keeps its default. AfterGet reads
 * the three user IDs and FStatus to set the four display-name properties, which carry both ignore
 * flags. AfterFind applies AfterGet to each list element. The user IDs and FStatus must hold their
 * stored values before AfterGet runs, or the lookups use their default of 0.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace peltaNor.Asset
{
    [EvdadorTable("asset_add_way")]
    public class AddWay
    {
        [EvdadorColumn(UpdateIgnore = true)]
        public int TID { get; set; }

        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int ID { get; set; }

        public int Ver { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public string MnemonicCode { get; set; }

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
        /// Reads the TID, ID, Code and Name columns by name. A missing column makes the DataRow
        /// indexer throw, and a DBNull in TID or ID makes Convert.ToInt32 throw.
        /// </summary>
        public static AddWay FromDataRow(DataRow dRow)
        {
            AddWay q = new AddWay();

            q.TID = Convert.ToInt32(dRow["TID"]);
            q.ID = Convert.ToInt32(dRow["ID"]);
            q.Code = Convert.ToString(dRow["Code"]);
            q.Name = Convert.ToString(dRow["Name"]);

            return q;
        }

        public static AddWay[] FromDataTable(DataTable table)
        {
            // A null table and a table with no rows both give null, not an empty array, so callers
            // must check for null before looping.
            if (table == null || table.Rows.Count == 0) return null;
            AddWay[] q = new AddWay[table.Rows.Count];

            for (int i = 0; i < table.Rows.Count; i++)
            {
                q[i] = FromDataRow(table.Rows[i]);
            }

            return q;
        }

        public static AddWay AfterGet(AddWay item)
        {
            item.CreateUser = Pub.GetUserName(item.CreateUserID);
            item.UpdateUser = Pub.GetUserName(item.UpdateUserID);
            item.AuditUser = Pub.GetUserName(item.AuditUserID);
            item.StatusName = StatusEnum.ByID(item.FStatus).Name;
            return item;
        }

        public static List<AddWay> AfterFind(List<AddWay> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                list[i] = AfterGet(list[i]);
            }
            return list;
        }
    }
}
