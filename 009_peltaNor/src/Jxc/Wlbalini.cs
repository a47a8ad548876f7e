/*
 * Maps "jxc_wlbalini" to one row per item, aux, batch, stock and SP id combination. Each row holds
 * a Qty and Amount, year-to-date in and out figures and a note, with display text for the ids in
 * the last block.
 */
namespace peltaNor.Jxc
{
	[EvdadorTable("jxc_wlbalini")]
	public class Wlbalini
	{
		/// <summary>
		/// TID carries UpdateIgnore alone, and ID is the flagged key with InsertIgnore, the same
		/// arrangement as on Stockbill.
		/// </summary>
		[EvdadorColumn(UpdateIgnore=true)]
		public int TID{get;set;}//TID
		[EvdadorColumn(IsPrimaryKey=true,InsertIgnore=true)]
		public int ID{get;set;}//ID
		public int WlID{get;set;}//WlID
		public int AuxID{get;set;}//AuxID
		public int BatchNoID{get;set;}//BatchNoID
		public int BatchInID{get;set;}//BatchInID
		public int StockID{get;set;}//StockID
		public int SPID{get;set;}//SPID
		/// <summary>
		/// Only one quantity and amount pair is stored here, unlike the separate begin, in, out and
		/// end columns of Wlbal.
		/// </summary>
		public decimal Qty{get;set;}//Qty
		public decimal Amount{get;set;}//Amount
		public decimal YtdInQty{get;set;}//YtdInQty
		public decimal YtdInAmount{get;set;}//YtdInAmount
		public decimal YtdOutQty{get;set;}//YtdOutQty
		public decimal YtdOutAmount{get;set;}//YtdOutAmount
		public string Note{get;set;}//Note
		[EvdadorColumn(UpdateIgnore=true,InsertIgnore=true)]
		public string WlCode{get;set;}//WlCode
		[EvdadorColumn(UpdateIgnore=true,InsertIgnore=true)]
		public string WlName{get;set;}//WlName
		[EvdadorColumn(UpdateIgnore=true,InsertIgnore=true)]
		public string Model{get;set;}//Model
		[EvdadorColumn(UpdateIgnore=true,InsertIgnore=true)]
		public string Unit{get;set;}//Unit
		[EvdadorColumn(UpdateIgnore=true,InsertIgnore=true)]
		public string Aux{get;set;}//Aux
		[EvdadorColumn(UpdateIgnore=true,InsertIgnore=true)]
		public string BatchNo{get;set;}//BatchNo
		[EvdadorColumn(UpdateIgnore=true,InsertIgnore=true)]
		public string BatchIn{get;set;}//BatchIn
		[EvdadorColumn(UpdateIgnore=true,InsertIgnore=true)]
		public string Stock{get;set;}//Stock
		[EvdadorColumn(UpdateIgnore=true,InsertIgnore=true)]
		public string SP{get;set;}//SP
	}
}
