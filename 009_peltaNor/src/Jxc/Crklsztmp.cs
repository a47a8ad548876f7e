/*
 * Plain data holder for one movement row, with no behaviour of its own: identifying and ordering
 * fields, then a price, quantity and amount for the J side and the same three for the X side, then
 * note, material code, name and unit text.
 */
using System;


namespace peltaNor.Jxc
{
    /// <summary>
    /// 出入库流水
    /// </summary>
    public class Crklsztmp
    {
        public Int32 TID   {get;set;}
        public String NID   {get;set;}
        public Int32 FIndex   {get;set;}
        public DateTime Date   {get;set;}
        public Int32 FType   {get;set;}
        public String Ywlx   {get;set;}
        public String Code   {get;set;}
        public Int32 WlID   {get;set;}
        public Decimal PriceJ   {get;set;}
        public Decimal QtyJ   {get;set;}
        public Decimal AmountJ   {get;set;}
        public Decimal PriceX   {get;set;}
        public Decimal QtyX   {get;set;}
        public Decimal AmountX   {get;set;}
        public String Note   {get;set;}
        public String WlCode   {get;set;}
        public String WlName   {get;set;}
        public String Unit { get; set; }
    }
}
