/*
 * Row type for asset_workload with no methods. ID is the primary key marked InsertIgnore, TID
 * carries UpdateIgnore, and Code and Name carry both ignore flags.
 */
using System;

namespace peltaNor.Asset
{
    [EvdadorTable("asset_workload")]
    public class Workload
    {
        [EvdadorColumn(UpdateIgnore = true)]
        public int TID { get; set; }

        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int ID { get; set; }

        public int ZCID { get; set; }//资产ID

        public int Year { get; set; }

        public int Period { get; set; }

        public decimal workload { get; set; }

        public DateTime UpdateAt { get; set; }//加入时间

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string Code { get; set; }

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string Name { get; set; }

    }
}
