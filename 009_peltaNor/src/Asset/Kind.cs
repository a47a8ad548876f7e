/*
 * Maps asset_kind rows to Kind objects and fills their display names. FromDataRow copies TID, ID,
 * Code, Name and FullName. FromDataTable applies FromDataRow to each row and returns null for a
 * null or empty table. AfterGet sets the three user names and StatusName from the stored user IDs
 * and FStatus. AfterFind runs AfterGet in place on each list element and returns the same list.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace peltaNor.Asset
{
    [EvdadorTable("asset_kind")]
    public class Kind
    {
        /// <summary>
        /// TID sets UpdateIgnore to false explicitly, whereas AddWay and Card set it to true for
        /// TID. Here CreateUserID and CreateAt below are the properties that carry UpdateIgnore set
        /// to true.
        /// </summary>
        [EvdadorColumn(UpdateIgnore = false)]
        public int TID { get; set; }

        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int ID { get; set; }

        public int Ver { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public string FullName { get; set; }

        public string MnemonicCode { get; set; }

        public int PID { get; set; }

        public int Detail { get; set; }

        public string BMQZ { get; set; }

        public int FStatus { get; set; }

        [EvdadorColumn(UpdateIgnore = true)]
        public int CreateUserID { get; set; }

        [EvdadorColumn(UpdateIgnore = true)]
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
        /// There is no null check, so a null row throws, and a DBNull in TID or ID makes
        /// Convert.ToInt32 throw. FullName is read here in addition to the four columns that AddWay
        /// and Card read.
        /// </summary>
        public static Kind FromDataRow(DataRow dRow)
        {
            Kind q = new Kind();

            q.TID = Convert.ToInt32(dRow["TID"]);
            q.ID = Convert.ToInt32(dRow["ID"]);
            q.Code = Convert.ToString(dRow["Code"]);
            q.Name = Convert.ToString(dRow["Name"]);
            q.FullName = Convert.ToString(dRow["FullName"]);
            return q;
        }

        public static Kind[] FromDataTable(DataTable table)
        {
            if (table == null || table.Rows.Count == 0) return null;
            Kind[] q = new Kind[table.Rows.Count];

            for (int i = 0; i < table.Rows.Count; i++)
            {
                q[i] = FromDataRow(table.Rows[i]);
            }

            return q;
        }

        /// <summary>
        /// Returns the same Kind it was given after setting its four name properties. The user IDs
        /// and FStatus must already hold the stored values, since FromDataRow leaves them at 0.
        /// </summary>
        public static Kind AfterGet(Kind item)
        {
            item.CreateUser = Pub.GetUserName(item.CreateUserID);
            item.UpdateUser = Pub.GetUserName(item.UpdateUserID);
            item.AuditUser = Pub.GetUserName(item.AuditUserID);
            item.StatusName = StatusEnum.ByID(item.FStatus).Name;

            return item;
        }

        public static List<Kind> AfterFind(List<Kind> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                list[i] = AfterGet(list[i]);
            }
            return list;
        }
    }
}
