/*
 * Maps "fin_rptparam" to key-value rows. ID and FKey carry IsPrimaryKey, TID carries only
 * UpdateIgnore and is not in the key, and Value holds the string.
 */
namespace peltaNor.Finance
{
	[EvdadorTable("fin_rptparam")]
	public class RptParam
	{
		[EvdadorColumn(UpdateIgnore = true)]
		public int TID{get;set;}//TID
		[EvdadorColumn(IsPrimaryKey = true , UpdateIgnore = true)]
		public int ID{get;set;}//ID
		[EvdadorColumn(IsPrimaryKey = true , UpdateIgnore = true)]
		public string FKey{get;set;}//FKey
		public string Value{get;set;}//Value
	}
}
