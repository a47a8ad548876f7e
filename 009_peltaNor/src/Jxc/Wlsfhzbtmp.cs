/*
 * Flat row with no mapping attributes, holding an item's code, name and unit for one NID, period
 * and FType. After these come four price, quantity and amount groups suffixed _QC, _J, _X and _C.
 */
namespace peltaNor.Jxc
{
	public class Wlsfhzbtmp
	{
		public int TID{get;set;}
		public string NID{get;set;}
		public string Period{get;set;}
		public int FType{get;set;}
		public int WlID{get;set;}
		public string Code{get;set;}
		public string Name{get;set;}
		public string Unit{get;set;}
		/// <summary>
		/// Each group stores its own Price next to Qty and Amount, and nothing here checks that
		/// Price times Qty equals Amount.
		/// </summary>
		public decimal Price_QC{get;set;}
		public decimal Qty_QC{get;set;}
		public decimal Amount_QC{get;set;}
		public decimal Price_J{get;set;}
		public decimal Qty_J{get;set;}
		public decimal Amount_J{get;set;}
		public decimal Price_X{get;set;}
		public decimal Qty_X{get;set;}
		public decimal Amount_X{get;set;}
		public decimal Price_C{get;set;}
		public decimal Qty_C{get;set;}
		public decimal Amount_C{get;set;}
		public string Note{get;set;}
	}
}
