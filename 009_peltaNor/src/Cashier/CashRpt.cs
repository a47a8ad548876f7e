/*
 * Declares two plain row shapes for cashier reports that carry no table mapping attributes. One is
 * a line of the fund position report and the other a line of the journal-to-ledger check.
 */
namespace peltaNor.Cashier
{
    /// <summary>
    /// 资金头寸表的一行（不对应表）
    /// </summary>
    public class CashZjtcb
    {
        /// <summary>
        /// Amounts run from IniAmount and BeforeAmount through BeginAmount and the period Debit and
        /// Credit with their entry counts to EndAmount. Nothing in this class computes or checks
        /// them, so the code that fills a row must keep them consistent.
        /// </summary>
        public int AccountID { get; set; }
        public string AccountCode { get; set; }
        public string AccountName { get; set; }
        public string CurrencyName { get; set; }
        public decimal IniAmount { get; set; }
        public decimal BeforeAmount { get; set; }
        public decimal BeginAmount { get; set; }
        public decimal Debit { get; set; }
        public decimal Credit { get; set; }
        public int DebitCount { get; set; }
        public int CreditCount { get; set; }
        public decimal EndAmount { get; set; }
    }

    /// <summary>
    /// 日记账与总账核对的一行，临时表 cash_yzzdz
    /// </summary>
    public class CashYzzdz
    {
        public int TID { get; set; }
        public string NID { get; set; }
        public int AccountID { get; set; }
        public string AccountCode { get; set; }
        public string AccountName { get; set; }
        public string AccountFullName { get; set; }
        public string CurrencyName { get; set; }
        /// <summary>
        /// OrderStr is a string, so any ordering on it is textual.
        /// </summary>
        public string OrderStr { get; set; }
        public string XM { get; set; }
        public decimal BeginAmount { get; set; }
        public decimal Debit { get; set; }
        public decimal Credit { get; set; }
        public decimal EndAmount { get; set; }
    }
}
