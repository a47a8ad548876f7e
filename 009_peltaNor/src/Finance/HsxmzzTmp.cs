namespace peltaNor.Finance {
    /// <summary>
    /// Unmapped project summary row with opening, period, year-to-date and closing figures for each
    /// account. The DC fields describe the direction of each balance.
    /// </summary>
    public class HsxmzzTmp {
        public int ID { get; set; }//ID
        public int TID { get; set; }//TID
        public string NID { get; set; }//NID
        public int TypeID { get; set; }//TypeID
        public string Period { get; set; }//Period
        public int AccountID { get; set; }//AccountID
        public string Code { get; set; }//Code
        public string Name { get; set; }//Name
        public string BeginDC { get; set; }//BeginDC
        public decimal BeginAmt { get; set; }//BeginAmt
        public decimal BeginAmt2 { get; set; }//BeginAmt2
        public decimal Debit { get; set; }//Debit
        public decimal Credit { get; set; }//Credit
        public decimal YtdDebit { get; set; }//YtdDebit
        public decimal YtdCredit { get; set; }//YtdCredit
        public string EndDC { get; set; }//EndDC
        public decimal EndAmt { get; set; }//EndAmt
        public decimal EndAmt2 { get; set; }//EndAmt2
    }
}
