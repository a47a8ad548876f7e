/*
 * Maps bas_wl_unit rows that give a WlID a named unit with a decimal Ratio; ID is the primary key
 * flagged InsertIgnore.
 */
using yPub;

namespace peltaNor.Basic
{
    /*物料单位表*/
    [EvdadorTable("bas_wl_unit")]
    public class WlUnit
    {
        [EvdadorColumn(UpdateIgnore = true)]
        public int TID { get; set; }

        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int ID { get; set; }

        public int WlID { get; set; }
        public string Name { get; set; }
        public decimal Ratio { get; set; }
    }
}
