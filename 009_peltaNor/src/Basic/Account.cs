/*
 * Maps one row of the bas_account table to a plain property bag with no behaviour of its own. ID
 * and TID together are marked as the primary key, and the two trailing text properties are flagged
 * out of both inserts and updates.
 */
using System;
using yPub;

namespace peltaNor.Basic
{
    /// <summary>
    /// 会计科目。ID 由 Account.PrepareAndCheck 生成后写入，TID 取表的默认值。
    /// </summary>
    [EvdadorTable("bas_account")]
    public class Account
    {
        /// <summary>
        /// Unlike TID, ID carries no InsertIgnore flag, so the value the caller assigns goes into
        /// the insert.
        /// </summary>
        [EvdadorColumn(IsPrimaryKey = true)]
        public int ID { get; set; }

        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int TID { get; set; }

        public string Code { get; set; }
        public string Name { get; set; }
        public string FullName { get; set; }
        public string MnemonicCode { get; set; }
        public int GroupID { get; set; }
        public int DC { get; set; }
        public int CurrencyID { get; set; }
        public int DetailID { get; set; }
        public int IsCash { get; set; }
        public int IsBank { get; set; }
        public int IsCashFlow { get; set; }
        public int RootID { get; set; }
        public int PID { get; set; }
        public int FLevel { get; set; }
        public int Detail { get; set; }
        public int FStatus { get; set; }
        public int CreateUserID { get; set; }
        public DateTime CreateAt { get; set; }
        public int UpdateUserID { get; set; }
        public DateTime UpdateAt { get; set; }
        public int AuditUserID { get; set; }
        public DateTime AuditAt { get; set; }

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string CurrencyName { get; set; }
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string DetailMx { get; set; }
    }
}
