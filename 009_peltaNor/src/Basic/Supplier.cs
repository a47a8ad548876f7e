/*
 * Row type for bas_supplier that holds data only, with no methods. ID and TID are both marked
 * IsPrimaryKey and InsertIgnore, the same layout as in Itemdetail, VoucherType and Wanglai. The
 * remaining columns cover code and names, PID and Detail, status, audit user IDs with their times,
 * address, a set of contact strings, a note and TaxRate. Unlike in VoucherType and Kind,
 * CreateUserID and CreateAt here carry no UpdateIgnore flag.
 */
using System;

namespace peltaNor.Basic
{
    /// <summary>
    /// Supplier record. Each name field below carries the EvdadorColumn ignore flags, so it is never
    /// written back to the table.
    /// </summary>
    [EvdadorTable("bas_supplier")]
    public class Supplier
    {
        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int ID { get; set; }

        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int TID { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public string MnemonicCode { get; set; }

        public string Linkman { get; set; }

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

        public string Phone { get; set; }

        public string Mobile { get; set; }

        public string Email { get; set; }

        public string QQ { get; set; }

        public string HomePage { get; set; }

        public string Wechat { get; set; }

        public string Dingtalk { get; set; }

        public string Douyin { get; set; }

        public string Taobao { get; set; }

        public string F1688 { get; set; }

        public string OtherLink { get; set; }

        public string Note { get; set; }

        /// <summary>
        /// TaxRate is a decimal, so values keep exact decimal digits instead of being rounded in
        /// binary floating point.
        /// </summary>
        public decimal TaxRate { get; set; }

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
