/*
 * Maps voucher templates for turning source documents into vouchers: a template row with its
 * lines, the documents that can be used, and the fields each document offers. Vouchertpl holds its
 * lines in Mx, a list flagged out of inserts and updates. Vouchertplmx offers AfterGet and
 * AfterFind to fill the display-only DCName once rows are read.
 */
using System.Collections.Generic;
using yPub;

namespace peltaNor.Finance
{
    /// <summary>
    /// 凭证模板：单据（BillName）对应的表 FTable/MxTable、业务类型和日期字段，FDefault=1 为该单据的默认模板
    /// </summary>
    [EvdadorTable("fin_vouchertpl")]
    public class Vouchertpl
    {
        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int ID { get; set; }
        public int TID { get; set; }
        public string BillName { get; set; }
        public string Name { get; set; }
        public string FTable { get; set; }
        public string MxTable { get; set; }
        public string TranType { get; set; }
        public string DateField { get; set; }
        public int FDefault { get; set; }

        /// <summary>
        /// Mx has no initializer and is not a column, so it stays null unless something assigns it.
        /// Code reading it must allow for null.
        /// </summary>
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public List<Vouchertplmx> Mx { get; set; }
    }

    /// <summary>
    /// 模板分录：Amount 为单据金额字段（如 b.Amount），DetailMx 为核算项目与单据字段的对应（类型ID:表.字段/...）
    /// </summary>
    [EvdadorTable("fin_vouchertplmx")]
    public class Vouchertplmx
    {
        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int ID { get; set; }
        public int TID { get; set; }
        public int PID { get; set; }
        public int FIndex { get; set; }
        public string Explanation { get; set; }
        public int AccountID { get; set; }
        public int DC { get; set; }
        /// <summary>
        /// Amount is a string here, not a decimal, unlike the amount fields of the other classes.
        /// </summary>
        public string Amount { get; set; }
        public string DetailMx { get; set; }

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string AccountCode { get; set; }
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string AccountName { get; set; }
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string DCName { get; set; }

        /// <summary>
        /// Any DC other than 1, including 0 or an unset value, gives the 贷 label, so only 1 yields
        /// 借. It changes the given instance in place and returns that same instance.
        /// </summary>
        public static Vouchertplmx AfterGet(Vouchertplmx item)
        {
            item.DCName = item.DC == 1 ? "借" : "贷";
            return item;
        }

        /// <summary>
        /// 填上显示用的借贷方向，原列表返回
        /// </summary>
        public static List<Vouchertplmx> AfterFind(List<Vouchertplmx> list)
        {
            // Each element is written back by index. Because AfterGet returns its argument, the
            // list keeps the same objects. A null list throws at list.Count, and an empty list
            // comes back unchanged.
            for (int i = 0; i < list.Count; i++)
            {
                list[i] = AfterGet(list[i]);
            }
            return list;
        }
    }

    /// <summary>
    /// 可生成凭证的单据：单据名称与其主表、明细表、业务类型
    /// </summary>
    [EvdadorTable("fin_vouchertpl_bill")]
    public class VouchertplBill
    {
        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int ID { get; set; }
        public int TID { get; set; }
        public string BillName { get; set; }
        public string FTable { get; set; }
        public string MxTable { get; set; }
        public string TranType { get; set; }
        public string Kind { get; set; }
    }

    /// <summary>
    /// 单据的可选字段（Kind 为单据类别），模板的日期、金额和核算项目字段从中选择
    /// </summary>
    [EvdadorTable("fin_vouchertpl_bill_field")]
    public class VouchertplBillField
    {
        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int ID { get; set; }
        public int TID { get; set; }
        public string Kind { get; set; }
        public string Field { get; set; }
        public string Name { get; set; }
    }
}
