/*
 * Describes positioned print text. Each Printdata holds an FText string with Size, FX, FY, FW and
 * FH integers, an Align string and a Page number. PrintdataPage bundles a page count with the item
 * array and a VoucherPrintSet.
 */
using System.Collections.Generic;

namespace peltaNor.Finance
{
    public class Printdata
    {
        public string NID { get; set; }
        public int ID { get; set; }
        public int TID { get; set; }
        public int FIndex { get; set; }
        public string FText { get; set; }
        public int Size { get; set; }
        public int FX { get; set; }
        public int FY { get; set; }
        public int FW { get; set; }
        public int FH { get; set; }
        public string Align { get; set; }
        public int Page { get; set; }
    }

    /// <summary>
    /// Pages is set separately from List, so nothing here ties it to the Page values of the items.
    /// </summary>
    public class PrintdataPage {
        public int Pages { get; set; }
        public Printdata[] List { get; set; }
        public VoucherPrintSet PrintSet { get; set; }
    }
}
