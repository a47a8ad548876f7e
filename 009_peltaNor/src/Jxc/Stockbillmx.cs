/*
 * Maps "jxc_stockbillmx" to one row with a PID and FIndex, item, aux and batch ids, and quantity,
 * cost, sale and tax figures. It also holds source references and the StockID/SPID and
 * Stock2ID/SP2ID pairs, and the last block holds display text for those ids. No member computes
 * Amount or Tax from other fields.
 */
namespace peltaNor.Jxc
{
	[EvdadorTable("jxc_stockbillmx")]
	public class Stockbillmx
	{
		/// <summary>
		/// TID carries UpdateIgnore only, and ID is the sole flagged key and carries InsertIgnore.
		/// </summary>
		[EvdadorColumn(UpdateIgnore = true)]
		public int TID{get;set;}//TID
		[EvdadorColumn(IsPrimaryKey = true , InsertIgnore = true)]
		public int ID{get;set;}//ID
		public int PID{get;set;}//PID
		public int FIndex{get;set;}//FIndex
		public int WlID{get;set;}//WlID
		public int AuxID{get;set;}//AuxID
		public int BatchNoID{get;set;}//BatchNoID
		public int BatchInID{get;set;}//BatchInID
		/// <summary>
		/// FSign is stored as a plain int beside Qty and Amount, and nothing in this class applies
		/// it to them.
		/// </summary>
		public int FSign{get;set;}//FSign
		public decimal Qty{get;set;}//Qty
		public decimal Price{get;set;}//Price
		public decimal Amount{get;set;}//Amount
		public decimal SalePrice{get;set;}//SalePrice
		public decimal SaleAmount{get;set;}//SaleAmount
		public decimal TaxRate{get;set;}//TaxRate
		public decimal TaxPrice{get;set;}//TaxPrice
		public decimal Tax{get;set;}//Tax
		public decimal TaxAmount{get;set;}//TaxAmount
		public string Note{get;set;}//Note
		public int StockID{get;set;}//StockID
		public int SPID{get;set;}//SPID
		public int Stock2ID{get;set;}//Stock2ID
		public int SP2ID{get;set;}//SP2ID
		/// <summary>
		/// The Src fields pair a table name, a type and a bill number with SrcPID and SrcID, all
		/// stored as plain columns with no checks here.
		/// </summary>
		public string SrcTable{get;set;}//SrcTable
		public string SrcType{get;set;}//SrcType
		public string SrcBillNo{get;set;}//SrcBillNo
		public int SrcPID{get;set;}//SrcPID
		public int SrcID{get;set;}//SrcID
		/// <summary>
		/// These display texts carry both ignore flags. Model appears here and on Wlbal but not on
		/// StockbillVo.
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
		[EvdadorColumn(UpdateIgnore = true , InsertIgnore = true)]
		public string Stock2{get;set;}//Stock2
		[EvdadorColumn(UpdateIgnore = true , InsertIgnore = true)]
		public string SP2{get;set;}//SP2
	}
}
