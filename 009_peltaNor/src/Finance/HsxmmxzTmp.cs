/*
 * Carries the same fields as HsxmzzTmp, adds FIndex, and adds a group of line fields at the end.
 * Those fields are an opening and a closing direction string with two amounts each, plus period
 * and year-to-date debit and credit. No member computes anything, so the Begin, movement and End
 * values agree only if whoever fills them makes them agree.
 */
namespace peltaNor.Finance {
    public class HsxmmxzTmp {
        public int ID { get; set; }
        public int TID { get; set; }
        public string NID { get; set; }
        public int FIndex { get; set; }
        public int TypeID { get; set; }
        public string Period { get; set; }
        public int AccountID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string BeginDC { get; set; }
        public decimal BeginAmt { get; set; }
        public decimal BeginAmt2 { get; set; }
        public decimal Debit { get; set; }
        public decimal Credit { get; set; }
        public decimal YtdDebit { get; set; }
        public decimal YtdCredit { get; set; }
        public string EndDC { get; set; }
        public decimal EndAmt { get; set; }
        public decimal EndAmt2 { get; set; }

        /// <summary>
        /// CreateDate is a string, not a DateTime, so comparisons on it are string comparisons.
        /// PzmxIndex is an int kept apart from FIndex.
        /// </summary>
        public string CreateDate { get; set; }
        public string PzZh { get; set; }
        public string Explanation { get; set; }
        public int PzmxIndex { get; set; }
    }
}
