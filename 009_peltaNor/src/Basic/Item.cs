/*
 * Maps bas_item rows. ID is the primary key with no InsertIgnore flag, unlike most tables here,
 * and TID is flagged UpdateIgnore.
 */
using yPub;

namespace peltaNor.Basic
{
    [EvdadorTable("bas_item")]
    public class Item
    {
        [EvdadorColumn(IsPrimaryKey = true)]
        public int ID { get; set; }

        [EvdadorColumn(UpdateIgnore = true)]
        public int TID { get; set; }

        public int TypeID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string MnemonicCode { get; set; }
        public int PID { get; set; }
        public int Detail { get; set; }
        public int FStatus { get; set; }
    }
}
