using System;


namespace peltaNor.Jxc
{
    /// <summary>
    /// 库存
    /// </summary>
    public class Inventory
    {
        /// <summary>
        /// 租户ID
        /// </summary>
        public Int32 TID { get; set; }

        /// <summary>
        /// 物料——物料id
        /// </summary>
        public Int32 WlID { get; set; }
        /// <summary>
        /// 物料辅助——物料辅助id
        /// </summary>
        public Int32 AuxID { get; set; }
        /// <summary>
        /// 物料批号——物料批号id
        /// </summary>
        public Int32 BatchNoID { get; set; }
        /// <summary>
        /// 物料入库批次——物料入库批次id
        /// </summary>
        public Int32 BatchInID { get; set; }
        /// <summary>
        /// 物料仓库——物料仓库id
        /// </summary>
        public Int32 StockID { get; set; }
        /// <summary>
        /// 往来单位 供应商客户id
        /// </summary>
        public Int32 SPID { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public Decimal Qty { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public Decimal Price { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public Decimal Amount { get; set; }
        /// <summary>
        /// 物料编码
        /// </summary>
        public String WlCode { get; set; }
        /// <summary>
        /// 物料名称
        /// </summary>
        public String WlName { get; set; }
        /// <summary>
        /// 物料规格型号
        /// </summary>
        public String Model { get; set; }
        /// <summary>
        /// 物料单位
        /// </summary>
        public String Unit { get; set; }
        /// <summary>
        /// 物料辅助单位
        /// </summary>
        public String Aux { get; set; }
        /// <summary>
        /// 物料批号
        /// </summary>
        public String BatchNo { get; set; }
        /// <summary>
        /// 物料入库批次
        /// </summary>
        public String BatchIn { get; set; }
        /// <summary>
        /// 仓库名称
        /// </summary>
        public String Stock { get; set; }
        /// <summary>
        /// 往来单位 供应商客户名称
        /// </summary>
        public String SP { get; set; }
    }

}
