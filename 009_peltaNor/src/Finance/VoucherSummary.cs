/*
 * Declares three plain, unmapped row shapes for finance work. The first is an amount total per
 * account, item and currency with its direction; the second is a flattened voucher list line that
 * repeats the header fields on every entry; the third is a general ledger scratch row. None of
 * them holds logic; callers fill and read the properties directly.
 */
namespace peltaNor.Finance
{
    /// <summary>
    /// 按科目、核算项目和币别汇总的凭证金额（损益结转用，不对应表）
    /// </summary>
    public class VoucherSummary
    {
        public int AccountID { get; set; }
        public string Code { get; set; }
        public string FullName { get; set; }
        public int DetailID { get; set; }
        public string DetailMx { get; set; }
        public string DetailDesc { get; set; }
        public int CurrencyID { get; set; }
        public string CurrencyName { get; set; }
        public decimal ExchangeRate { get; set; }
        public int DC { get; set; }
        /// <summary>
        /// Amount is a single figure with DC beside it to give its side, unlike VoucherList, which
        /// also has separate Debit and Credit.
        /// </summary>
        public decimal Amount { get; set; }
    }

    /// <summary>
    /// 凭证列表的一行：凭证头与一条分录
    /// </summary>
    public class VoucherList
    {
        public int ID { get; set; }
        public int Ver { get; set; }
        /// <summary>
        /// CreateDate and QiJian are held as strings, not DateTime, so any sort or comparison on
        /// them is textual.
        /// </summary>
        public string CreateDate { get; set; }
        public string QiJian { get; set; }
        public string PzZh { get; set; }
        public string FootNote { get; set; }
        public int Attachments { get; set; }
        public decimal TotalAmount { get; set; }
        public int EID { get; set; }
        public int FIndex { get; set; }
        public string Explanation { get; set; }
        public string AccountCode { get; set; }
        public string AccountName { get; set; }
        public string AccountFullName { get; set; }
        public string AccountDetailDesc { get; set; }
        public string Currency { get; set; }
        public decimal AmountFor { get; set; }
        public int DC { get; set; }
        public decimal Amount { get; set; }
        /// <summary>
        /// Debit and Credit sit beside the signed Amount and DC, so one entry can be shown either
        /// way. The class does not keep the two forms in step.
        /// </summary>
        public decimal Debit { get; set; }
        public decimal Credit { get; set; }
        public string Biller { get; set; }
        public string Checker { get; set; }
        public string Poster { get; set; }
        public int Audited { get; set; }
        public int Posted { get; set; }
    }

    /// <summary>
    /// 总分类账的临时行 fin_zflz_tmp（Kind 1 本期合计，2 本年累计）
    /// </summary>
    public class ZflzTmp
    {
        public int TID { get; set; }
        public string NID { get; set; }
        public int AccountID { get; set; }
        public int DetailID { get; set; }
        public int FLevel { get; set; }
        public int Year { get; set; }
        public int Period { get; set; }
        public int Kind { get; set; }
        public string Explanation { get; set; }
        public decimal Debit { get; set; }
        public decimal Credit { get; set; }
        public string DCDesc { get; set; }
        public decimal EndAmt { get; set; }
        public decimal EndAmt2 { get; set; }
    }
}
