/*
 * Maps "fin_rptformat" to rows shaped like RptData: TID, ID and FRow all carry IsPrimaryKey and
 * UpdateIgnore, so a row is identified by all three. Ver and the eight string columns FA to FH
 * hold the content.
 */
namespace peltaNor.Finance
{
	[EvdadorTable("fin_rptformat")]
	public class RptFormat
	{
		[EvdadorColumn(IsPrimaryKey = true , UpdateIgnore = true)]
		public int TID{get;set;}//TID
		[EvdadorColumn(IsPrimaryKey = true , UpdateIgnore = true)]
		public int ID{get;set;}//ID
		[EvdadorColumn(IsPrimaryKey = true , UpdateIgnore = true)]
		public int FRow{get;set;}//FRow
		public int Ver{get;set;}//Ver
		public string FA{get;set;}//FA
		public string FB{get;set;}//FB
		public string FC{get;set;}//FC
		public string FD{get;set;}//FD
		public string FE{get;set;}//FE
		public string FF{get;set;}//FF
		public string FG{get;set;}//FG
		public string FH{get;set;}//FH
	}
}
