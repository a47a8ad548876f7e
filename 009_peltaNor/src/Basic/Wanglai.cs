/*
 * Row type for bas_wanglai that holds data only, with no methods. ID and TID are both marked
 * IsPrimaryKey and InsertIgnore. The other columns hold code and names, PID and Detail, status,
 * audit user IDs and times, contact strings, a note and a decimal TaxRate. Only the four
 * display-name properties at the end carry both ignore flags. CreateUserID and CreateAt have no
 * UpdateIgnore flag.
 */
using System;

namespace peltaNor.Basic
{
    [EvdadorTable("bas_wanglai")]
    public class Wanglai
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

        public string Phone { get; set; }

        public string Mobile { get; set; }

        public string QQ { get; set; }

        public string Note { get; set; }

        public int FStatus { get; set; }

        public string Address { get; set; }

        public int CreateUserID { get; set; }

        public DateTime CreateAt { get; set; }

        public int UpdateUserID { get; set; }

        public DateTime UpdateAt { get; set; }

        public int AuditUserID { get; set; }

        public DateTime AuditAt { get; set; }

        public string Wechat { get; set; }

        public string Dingtalk { get; set; }

        public string Douyin { get; set; }

        public string Email { get; set; }

        public string OtherLink { get; set; }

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
