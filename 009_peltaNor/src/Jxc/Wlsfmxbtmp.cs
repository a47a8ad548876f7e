/*
 * Flat row with no mapping attributes, holding one dated entry per NID with two index fields, item
 * and bill identifiers and a unit. It also holds three price, quantity and amount groups suffixed
 * J, X and C.
 */
using System;

namespace peltaNor.Jxc
{
	public class Wlsfmxbtmp
	{
		public int TID{get;set;}
		public int ID{get;set;}
		public string NID{get;set;}
		/// <summary>
		/// FIndex2 and FIndex are separate ints, and nothing here sets or compares them.
		/// </summary>
		public int FIndex2{get;set;}
		public int FIndex{get;set;}
		public string Period{get;set;}
		public int WlID{get;set;}
		public string WlCode{get;set;}
		public string WlName{get;set;}
		/// <summary>
		/// Date is a DateTime here, unlike the string CreateDate of the finance rows.
		/// </summary>
		public DateTime Date{get;set;}
		public string PzZh{get;set;}
		public int FType{get;set;}
		public string YwLx{get;set;}
		public string BillCode{get;set;}
		public string Unit{get;set;}
		public decimal PriceJ{get;set;}
		public decimal QtyJ{get;set;}
		public decimal AmountJ{get;set;}
		public decimal PriceX{get;set;}
		public decimal QtyX{get;set;}
		public decimal AmountX{get;set;}
		public decimal PriceC{get;set;}
		public decimal QtyC{get;set;}
		public decimal AmountC{get;set;}
		public string Note{get;set;}
	}
}
