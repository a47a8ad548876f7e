/*
 * Holds a tenant record; FromDataRow builds one from a row that has at least AID, TID and Name
 * columns.
 */
using System;
using System.Data;
using yPub;


namespace peltaNor.System
{
    public class Tenant
    {
        public int AID { get; set; }
        public int TID { get; set; }
        public string Name { get; set; }
        public int StartYear { get; set; }
        public int StartPeriod { get; set; }
        public int FStatus { get; set; }
        public string CreateAt { get; set; }
        public string UpdateAt { get; set; }
        public string BackupAt { get; set; }
        public string StatusName { get; set; }
        public int CreateUserID { get; set; }
        public string CreateUserName { get; set; }
        public string BackupFile { get; set; }
        public static Tenant FromDataRow(DataRow dRow)
        {
            // Only AID, TID and Name are read. The other properties keep their defaults, 0 for
            // ints and null for strings, and a null row returns null.
            if (dRow != null)
            {
                Tenant item = new Tenant();
                item.AID = Convert.ToInt32(dRow["AID"]);
                item.TID = Convert.ToInt32(dRow["TID"]);
                item.Name = Convert.ToString(dRow["Name"]);
                return item;
            }
            else
            {
                return null;
            }
        }
    }


}
