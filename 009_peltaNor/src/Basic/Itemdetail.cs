/*
 * Row type for bas_itemdetail with no methods. ID and TID are both marked IsPrimaryKey and
 * InsertIgnore.
 */
namespace peltaNor.Basic
{
    [EvdadorTable("bas_itemdetail")]
    public class Itemdetail
    {
        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int ID { get; set; }

        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int TID { get; set; }

        public string DetailMx { get; set; }

        public string Description { get; set; }

        public string Code { get; set; }

    }
}
