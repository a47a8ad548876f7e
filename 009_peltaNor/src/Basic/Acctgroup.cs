/*
 * Entity for the bas_acctgroup table, keyed by the three columns TID, TypeID and GroupID, with a
 * Name; only TID carries InsertIgnore.
 */
using yPub;

namespace peltaNor.Basic
{
    [EvdadorTable("bas_acctgroup")]
    public class Acctgroup
    {
        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int TID { get; set; }

        [EvdadorColumn(IsPrimaryKey = true)]
        public int TypeID { get; set; }

        [EvdadorColumn(IsPrimaryKey = true)]
        public int GroupID { get; set; }

        public string Name { get; set; }
    }
}
