/*
 * Maps bas_auxattr_type rows. ID is the primary key flagged InsertIgnore, TID is flagged
 * UpdateIgnore, and StatusName is a display field flagged to be ignored for both insert and
 * update.
 */
using yPub;

namespace peltaNor.Basic
{
    [EvdadorTable("bas_auxattr_type")]
    public class AuxattrType
    {
        #region 属性

        [EvdadorColumn(UpdateIgnore = true)]
        public int TID { get; set; }

        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int ID { get; set; }

        public string Name { get; set; }
        public int FStatus { get; set; }

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string StatusName { get; set; }

        #endregion
    }
}
