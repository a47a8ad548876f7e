/*
 * Maps "jxc_wlbal" to one row per year, period and combination of item, aux, batch, stock and SP
 * ids. Each row holds begin, in, out, year-to-date and end quantity and amount. No member derives
 * End values from Begin, In and Out; they are stored as given.
 */
namespace peltaNor.Jxc
{
	[EvdadorTable("jxc_wlbal")]
	public class Wlbal
	{
		/// <summary>
		/// No property here carries IsPrimaryKey, and TID carries UpdateIgnore alone. Year and
		/// Period are ints, unlike the string Period in the report rows.
		/// </summary>
		[EvdadorColumn(UpdateIgnore = true)]
		public int TID{get;set;}//TID
		public int Year{get;set;}//Year
		public int Period{get;set;}//Period
		public int WlID{get;set;}//WlID
		public int AuxID{get;set;}//AuxID
		public int BatchNoID{get;set;}//BatchNoID
		public int BatchInID{get;set;}//BatchInID
		public int StockID{get;set;}//StockID
		public int SPID{get;set;}//SPID
		/// <summary>
		/// Quantities and amounts come in decimal pairs, for example BeginQty with BeginAmount and
		/// InQty with InAmount.
		/// </summary>
		public decimal BeginQty{get;set;}//BeginQty
		public decimal BeginAmount{get;set;}//BeginAmount
		public decimal InQty{get;set;}//InQty
		public decimal InAmount{get;set;}//InAmount
		public decimal OutQty{get;set;}//OutQty
		public decimal OutAmount{get;set;}//OutAmount
		public decimal YtdInQty{get;set;}//YtdInQty
		public decimal YtdInAmount{get;set;}//YtdInAmount
		public decimal YtdOutQty{get;set;}//YtdOutQty
		public decimal YtdOutAmount{get;set;}//YtdOutAmount
		public decimal EndQty{get;set;}//EndQty
		public decimal EndAmount{get;set;}//EndAmount
		/// <summary>
		/// Display text for the ids above, flagged for neither insert nor update. Unlike the bill
		/// lines, there is no Stock2 or SP2 here.
		/// </summary>
		[EvdadorColumn(UpdateIgnore = true , InsertIgnore = true)]
		public string WlCode{get;set;}//WlCode
		[EvdadorColumn(UpdateIgnore = true , InsertIgnore = true)]
		public string WlName{get;set;}//WlName
		[EvdadorColumn(UpdateIgnore = true , InsertIgnore = true)]
		public string Model{get;set;}//Model
		[EvdadorColumn(UpdateIgnore = true , InsertIgnore = true)]
		public string Unit{get;set;}//Unit
		[EvdadorColumn(UpdateIgnore = true , InsertIgnore = true)]
		public string Aux{get;set;}//Aux
		[EvdadorColumn(UpdateIgnore = true , InsertIgnore = true)]
		public string BatchNo{get;set;}//BatchNo
		[EvdadorColumn(UpdateIgnore = true , InsertIgnore = true)]
		public string BatchIn{get;set;}//BatchIn
		[EvdadorColumn(UpdateIgnore = true , InsertIgnore = true)]
		public string Stock{get;set;}//Stock
		[EvdadorColumn(UpdateIgnore = true , InsertIgnore = true)]
		public string SP{get;set;}//SP
	}
}
