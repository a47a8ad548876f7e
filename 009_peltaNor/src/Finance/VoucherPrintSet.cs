/*
 * Maps one saved voucher print layout in fin_voucher_print_set. Page size, margins, row count,
 * four column widths, heights, font sizes and switches are all held as integers.
 */
using yPub;

namespace peltaNor.Finance
{
    /// <summary>
    /// 凭证打印方案，FDefault=1 为缺省方案
    /// </summary>
    [EvdadorTable("fin_voucher_print_set")]
    public class VoucherPrintSet
    {
        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int ID { get; set; }
        /// <summary>
        /// TID is flagged out of both inserts and updates, so it is never written from this object.
        /// In every other mapped class in these files, TID is either written or left out of inserts
        /// only.
        /// </summary>
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public int TID { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public int FDefault { get; set; }
        public int TaoDa { get; set; }
        public int Landscape { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int Top { get; set; }
        public int Left { get; set; }
        public int Rows { get; set; }
        public int Col1Width { get; set; }
        public int Col2Width { get; set; }
        public int Col3Width { get; set; }
        public int Col4Width { get; set; }
        public int RowHeight { get; set; }
        public int HeadHeight { get; set; }
        public int EndHeight { get; set; }
        public int TitleFontSize { get; set; }
        public int ContentFontSize { get; set; }
        public int Attachments { get; set; }
    }
}
