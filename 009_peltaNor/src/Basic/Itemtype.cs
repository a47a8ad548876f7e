/*
 * Maps bas_itemtype. ID is the primary key, TID carries both ignore flags, and FTable and
 * IsAccItem are flagged UpdateIgnore.
 */
using yPub;

namespace peltaNor.Basic
{
    [EvdadorTable("bas_itemtype")]
    public class Itemtype
    {
        [EvdadorColumn(IsPrimaryKey = true)]
        public int ID { get; set; }

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public int TID { get; set; }

        public string Code { get; set; }
        public string Name { get; set; }

        [EvdadorColumn(UpdateIgnore = true)]
        public string FTable { get; set; }

        [EvdadorColumn(UpdateIgnore = true)]
        public int IsAccItem { get; set; }
    }
}
