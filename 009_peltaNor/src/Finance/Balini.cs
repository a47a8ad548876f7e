/*
 * Maps the table named "fin_balini" to a record of account, currency and detail ids with an
 * amount, a TransNo string and year-to-date debit and credit. Attributes from the Evdador mapping
 * mark the key properties and those excluded from writes. The last block carries code, name and
 * description text flagged for neither insert nor update.
 */
namespace peltaNor.Finance
{
	[EvdadorTable("fin_balini")]
	public class Balini
	{
		/// <summary>
		/// ID and TID both carry IsPrimaryKey, so a record is identified by the pair, and both also
		/// carry InsertIgnore.
		/// </summary>
		[EvdadorColumn(IsPrimaryKey = true , InsertIgnore = true)]
		public int ID{get;set;}//ID
		[EvdadorColumn(IsPrimaryKey = true , InsertIgnore = true)]
		public int TID{get;set;}//TID
		public int AccountID{get;set;}//AccountID
		public int CurrencyID{get;set;}//CurrencyID
		public int DetailID{get;set;}//DetailID
		public decimal Amount{get;set;}//Amount
		public string TransNo{get;set;}//TransNo
		public decimal YtdDebit{get;set;}//YtdDebit
		public decimal YtdCredit{get;set;}//YtdCredit
		/// <summary>
		/// From DC down, every property carries both UpdateIgnore and InsertIgnore, and only DC,
		/// AcctDetailID and AcctDetail among them are ints.
		/// </summary>
		[EvdadorColumn(UpdateIgnore = true , InsertIgnore = true)]
		public int DC{get;set;}//DC
		[EvdadorColumn(UpdateIgnore = true , InsertIgnore = true)]
		public string AcctCode{get;set;}//AcctCode
		[EvdadorColumn(UpdateIgnore = true , InsertIgnore = true)]
		public string AcctName{get;set;}//AcctName
		[EvdadorColumn(UpdateIgnore = true , InsertIgnore = true)]
		public string CurrencyName{get;set;}//CurrencyName
		[EvdadorColumn(UpdateIgnore = true , InsertIgnore = true)]
		public string DetailDesc{get;set;}//DetailDesc
		[EvdadorColumn(UpdateIgnore = true , InsertIgnore = true)]
		public string DcName{get;set;}//DcName
		[EvdadorColumn(UpdateIgnore = true , InsertIgnore = true)]
		public int AcctDetailID{get;set;}//AcctDetailID
		[EvdadorColumn(UpdateIgnore = true , InsertIgnore = true)]
		public int AcctDetail{get;set;}//AcctDetail
		[EvdadorColumn(UpdateIgnore = true , InsertIgnore = true)]
		public string DetailMx{get;set;}//DetailMx
	}
}
