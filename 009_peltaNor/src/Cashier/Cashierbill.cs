/*
 * Maps one cash_cashierbill journal entry, where a single signed Amount carries the movement, and
 * adds display-only fields flagged out of inserts and updates.
 */
using System;
using yPub;

namespace peltaNor.Cashier
{
    /// <summary>
    /// 出纳日记账：Amount 为正是收入，为负是支出
    /// </summary>
    [EvdadorTable("cash_cashierbill")]
    public class Cashierbill
    {
        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int ID { get; set; }
        public int TID { get; set; }
        public int AccountID { get; set; }
        public DateTime CreateDate { get; set; }
        public int FIndex { get; set; }
        public string Explanation { get; set; }
        public decimal Amount { get; set; }
        public int CreateUserID { get; set; }

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string AccountName { get; set; }
        /// <summary>
        /// Debit, Credit and EndAmount are excluded from inserts and updates, and this class never
        /// derives them from Amount. Whatever reads the rows has to fill them.
        /// </summary>
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public decimal Debit { get; set; }
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public decimal Credit { get; set; }
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public decimal EndAmount { get; set; }
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string CreateUser { get; set; }
    }
}
