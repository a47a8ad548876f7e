/*
 * Plain result row shaped like the movement row in Crklsztmp, widened with ID, Period and PzZh and
 * with a third triple, so each row carries a price, quantity and amount for each of the in, out
 * and balance columns named in its comments.
 */
using System;


namespace peltaNor.Jxc
{
    //对应DBAcc.Kczhztmp库存总账和DBAcc.Kctztmp库存台账处理过程计算的结果
    public class Kctztmp
    {
        public Int32 TID { get; set; }
        public Int32 ID { get; set; }
        public String NID { get; set; }
        public Int32 FIndex { get; set; }
        public String Period { get; set; }
        public DateTime Date { get; set; }
        public String PzZh { get; set; }
        public Int32 FType { get; set; }
        public String YwLx { get; set; }
        public String Code { get; set; }
        public String Unit { get; set; }
        /// <summary>
        /// 进
        /// </summary>
        public Decimal PriceJ { get; set; }
        public Decimal QtyJ { get; set; }
        public Decimal AmountJ { get; set; }
        /// <summary>
        /// 销
        /// </summary>
        public Decimal PriceX { get; set; }
        public Decimal QtyX { get; set; }
        public Decimal AmountX { get; set; }
        /// <summary>
        /// 存
        /// </summary>
        public Decimal PriceC { get; set; }
        /// <summary>
        /// QtyC and AmountC sit beside PriceC as the stored balance; this class does no arithmetic,
        /// so whatever fills it decides how the three relate.
        /// </summary>
        public Decimal QtyC { get; set; }
        public Decimal AmountC { get; set; }
        public String Note { get; set; }
    }


}
