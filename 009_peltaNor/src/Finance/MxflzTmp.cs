/*
 * Flat row with Year and Period as strings, Kind and FIndex as ints, two voucher ids, a string
 * date, explanation text, debit and credit amounts, a DCDesc text and two end amounts. It has no
 * behaviour and no mapping attributes.
 */
namespace peltaNor.Finance {
    public class MxflzTmp {

        public string NID { get; set; }
        public string Year { get; set; }
        public string Period { get; set; }
        public int Kind { get; set; }
        public int FIndex { get; set; }
        public int VoucherID { get; set; }
        public int VoucherEID { get; set; }
        public string CreateDate { get; set; }
        public string PzZh { get; set; }
        public string Explanation { get; set; }
        public string DfKm { get; set; }
        public decimal Debit { get; set; }
        public decimal Credit { get; set; }
        public string DCDesc { get; set; }
        public decimal EndAmt { get; set; }
        public decimal EndAmt2 { get; set; }
    }
}
