/*
 * Holds one cash_account row: a reference to an account, its opening amount and year-to-date debit
 * and credit totals, plus four display strings flagged out of inserts and updates.
 */
using yPub;

namespace peltaNor.Cashier
{
    /// <summary>
    /// 出纳账户：现金、银行科目及其期初金额
    /// </summary>
    [EvdadorTable("cash_account")]
    public class CashAccount
    {
        /// <summary>
        /// ID alone is the primary key here and is flagged out of inserts, unlike Account, where ID
        /// and TID form the key and ID has no InsertIgnore flag.
        /// </summary>
        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int ID { get; set; }
        public int TID { get; set; }
        public int AccountID { get; set; }
        public decimal IniAmount { get; set; }
        public decimal YtdDebit { get; set; }
        public decimal YtdCredit { get; set; }

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string AccountCode { get; set; }
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string AccountName { get; set; }
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string AccountFullName { get; set; }
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string CurrencyName { get; set; }
    }
}
