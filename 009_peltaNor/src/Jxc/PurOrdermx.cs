/*
 * Maps one purchase order detail line to pur_ordermx; PurOrder.Mx holds an array of these. The
 * block from PID down to RkClose has no attribute and so falls under the mapper's defaults. The
 * lower block carries material display text flagged to be skipped on both insert and update.
 */
using System;


namespace peltaNor.Jxc
{
    /// <summary>
    /// pur_orderm"<采购订单明细pur_ordermx>
    /// </summary>
    [EvdadorTable("pur_ordermx")]
    public class PurOrdermx
    {
        /// <summary>
        /// The tenant id is left out of updates only, matching the header's TID.
        /// </summary>
        [EvdadorColumn("", false, false, false, false, false, "", UpdateIgnore = true)]
        public Int32 TID { get; set; }
        /// <summary>
        /// Primary key, left out of inserts, as on the header.
        /// </summary>
        [EvdadorColumn("", false, false, false, false, false, "", IsPrimaryKey = true, InsertIgnore = true)]
        public Int32 ID { get; set; }
        public Int32 PID { get; set; }
        public Int32 FIndex { get; set; }
        public Int32 WlID { get; set; }
        public Int32 AuxID { get; set; }
        public Int32 BatchNoID { get; set; }
        public Int32 BatchInID { get; set; }
        public Decimal Qty { get; set; }
        public Decimal Price { get; set; }
        /// <summary>
        /// Amount is stored as given; nothing in this class ties it to Qty times Price.
        /// </summary>
        public Decimal Amount { get; set; }
        public String Note { get; set; }
        public Decimal RkQty { get; set; }
        public Int32 RkClose { get; set; }
        [EvdadorColumn("", false, false, false, false, false, "", InsertIgnore = true, UpdateIgnore = true)]
        public String WlCode { get; set; }
        [EvdadorColumn("", false, false, false, false, false, "", InsertIgnore = true, UpdateIgnore = true)]
        public String WlName { get; set; }
        [EvdadorColumn("", false, false, false, false, false, "", InsertIgnore = true, UpdateIgnore = true)]
        public Int32 WlAuxID { get; set; }
        [EvdadorColumn("", false, false, false, false, false, "", InsertIgnore = true, UpdateIgnore = true)]
        public String Model { get; set; }
        [EvdadorColumn("", false, false, false, false, false, "", InsertIgnore = true, UpdateIgnore = true)]
        public String Unit { get; set; }
        [EvdadorColumn("", false, false, false, false, false, "", InsertIgnore = true, UpdateIgnore = true)]
        public String Aux { get; set; }
        [EvdadorColumn("", false, false, false, false, false, "", InsertIgnore = true, UpdateIgnore = true)]
        public String Code { get; set; }
    }
}
