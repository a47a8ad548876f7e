/*
 * Customer entity for bas_customer holding codes, names, contact details, a parent ID with a
 * Detail flag, a tax rate, a status, and the user IDs and times for create, update and audit.
 */
using System;
using yPub;

namespace peltaNor.Basic
{
    [EvdadorTable("bas_customer")]
    public class Customer
    {
        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int ID { get; set; }

        /// <summary>
        /// TID is flagged as a second primary key column alongside ID, and both carry InsertIgnore.
        /// </summary>
        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int TID { get; set; }

        public string Code { get; set; }
        public string Name { get; set; }
        public string MnemonicCode { get; set; }
        public string Linkman { get; set; }
        public string TaobaoNickName { get; set; }
        /// <summary>
        /// PID and Detail are plain ints; nothing in this class checks that PID names an existing
        /// row.
        /// </summary>
        public int PID { get; set; }
        public string FullName { get; set; }
        public int Detail { get; set; }
        public int FStatus { get; set; }
        public string Address { get; set; }
        public string Phone { get; set; }
        public string Mobile { get; set; }
        public string QQ { get; set; }
        public string Email { get; set; }
        public string HomePage { get; set; }
        public int CreateUserID { get; set; }
        public DateTime CreateAt { get; set; }
        public int UpdateUserID { get; set; }
        public DateTime UpdateAt { get; set; }
        public int AuditUserID { get; set; }
        public DateTime AuditAt { get; set; }
        public decimal TaxRate { get; set; }

        /// <summary>
        /// Name fields for the user IDs and FStatus, flagged InsertIgnore and UpdateIgnore; this
        /// class has no method that sets them.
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
