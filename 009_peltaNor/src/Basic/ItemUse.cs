/*
 * Maps bas_itemuse rows that pair a source table and field with a destination table and field,
 * plus a note; no column is flagged as primary key.
 */
using yPub;

namespace peltaNor.Basic
{
    [EvdadorTable("bas_itemuse")]
    public class ItemUse
    {
        /*核算类型相密关系表 */
        public int TID { get; set; }

        public int ID { get; set; }
        public string SrcTable { get; set; }
        public string SrcField { get; set; }
        public string DestTable { get; set; }
        public string DestField { get; set; }
        public string Note { get; set; }
    }
}
