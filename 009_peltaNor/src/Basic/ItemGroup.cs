/*
 * Item group entity for bas_item_group with a DataTable converter. FromDataTable maps rows in
 * order through FromDataRow, which fills every stored column and derives StatusName from FStatus.
 */
using System;
using yPub;

namespace peltaNor.Basic
{
    [EvdadorTable("bas_item_group")]
    public class ItemGroup
    {
        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int TID { get; set; }
        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int ID { get; set; }

        public int TypeID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string PCode { get; set; }
        public int FStatus { get; set; }

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string StatusName { get; set; }

        /// <summary>
        /// DBNull in TID, ID, TypeID or FStatus throws InvalidCastException, while DBNull in Code,
        /// Name or PCode becomes an empty string.
        /// </summary>
        public static ItemGroup FromDataRow(global::System.Data.DataRow dRow)
        {
            ItemGroup it = new ItemGroup();
            it.TID = Convert.ToInt32(dRow["TID"]);
            it.ID = Convert.ToInt32(dRow["ID"]);
            it.TypeID = Convert.ToInt32(dRow["TypeID"]);
            it.Code = Convert.ToString(dRow["Code"]);
            it.Name = Convert.ToString(dRow["Name"]);
            it.PCode = Convert.ToString(dRow["PCode"]);
            it.FStatus = Convert.ToInt32(dRow["FStatus"]);
            // Looks up the status name from the same FStatus column value that was just stored.
            it.StatusName = StatusEnum.ByID(Convert.ToInt32(dRow["FStatus"])).Name;
            return it;
        }
        public static ItemGroup[] FromDataTable(global::System.Data.DataTable table)
        {
            // A null or empty table gives null, not an empty array.
            if (table == null || table.Rows.Count == 0)
                return null;
            ItemGroup[] itemgroup = new ItemGroup[table.Rows.Count];
            for (int i = 0; i < table.Rows.Count; i++)
            {
                itemgroup[i] = FromDataRow(table.Rows[i]);
            }
            return itemgroup;
        }
    }
}
