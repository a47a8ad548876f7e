/*
 * Plain holder of four integer IDs with no table or column attributes.
 */
using yPub;

namespace peltaNor.Basic
{
    public class Itemdetailmx
    {
        public int TID { get; set; }

        public int DetailID { get; set; }
        public int ItemTypeID { get; set; }
        public int ItemID { get; set; }
    }
}
