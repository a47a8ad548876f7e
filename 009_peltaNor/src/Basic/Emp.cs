/*
 * Employee entity for bas_emp. It holds codes and names, phone and messaging contacts, a parent ID
 * with a Detail flag, a status, the user IDs and times for create, update and audit, and
 * display-only name fields.
 */
using System;
using yPub;

namespace peltaNor.Basic
{
    [EvdadorTable("bas_emp")]
    public class Emp
    {
        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int ID { get; set; }

        /// <summary>
        /// TID is flagged as a primary key column together with ID, and both carry InsertIgnore.
        /// </summary>
        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int TID { get; set; }

        public string Code { get; set; }
        public string Name { get; set; }
        public string MnemonicCode { get; set; }
        public string Phone { get; set; }
        public string Mobile { get; set; }
        public string QQ { get; set; }
        public int PID { get; set; }
        public string FullName { get; set; }
        public int Detail { get; set; }
        public int FStatus { get; set; }
        public string Address { get; set; }
        public int CreateUserID { get; set; }
        public DateTime CreateAt { get; set; }
        public int UpdateUserID { get; set; }
        public DateTime UpdateAt { get; set; }
        public int AuditUserID { get; set; }
        public DateTime AuditAt { get; set; }

        /// <summary>
        /// These contact fields and Note carry no column attribute, unlike the display names below.
        /// </summary>
        public string Email { get; set; }
        public string Wechat { get; set; }
        public string Dingtalk { get; set; }
        public string Douyin { get; set; }
        public string OtherLink { get; set; }
        public string Note { get; set; }

        /// <summary>
        /// Names for the three user IDs and the status, flagged InsertIgnore and UpdateIgnore;
        /// nothing in this class sets them.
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
