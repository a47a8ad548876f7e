/*
 * Maps "fin_voucher_file" to a FileName stored with a PID. ID is the flagged key, and TID is
 * flagged for neither insert nor update.
 */
namespace peltaNor.Finance
{
	[EvdadorTable("fin_voucher_file")]
	public class VoucherFile
	{
		[EvdadorColumn(IsPrimaryKey = true , InsertIgnore = true)]
		public int ID{get;set;}//ID
		[EvdadorColumn(UpdateIgnore = true , InsertIgnore = true)]
		public int TID{get;set;}//TID
		public int PID{get;set;}//PID
		public string FileName{get;set;}//FileName
    }
}
