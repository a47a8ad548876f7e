/*
 * Entity for bas_costitem rows holding a code, name, mnemonic code, status, and the user IDs and
 * times for create, update and audit.
 */
using System;
using yPub;

namespace peltaNor.Basic
{
    [EvdadorTable("bas_costitem")]
    public class Costitem
    {
        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int ID { get; set; }

        /// <summary>
        /// TID is flagged InsertIgnore and UpdateIgnore here, unlike tables such as bas_stock where
        /// it carries only UpdateIgnore.
        /// </summary>
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public int TID { get; set; }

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

        /// <summary>
        /// Name fields for the three user IDs and the status; no method in this class fills them.
        /// </summary>
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string CreateUser { get; set; }
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string UpdateUser { get; set; }
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string AuditUser { get; set; }
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string StatusName { get; set; }
    }
}
