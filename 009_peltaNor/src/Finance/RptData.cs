namespace peltaNor.Finance
{
	/// <summary>
	/// Maps to fin_rptdata. The composite key is TID, ID and FRow, and update never changes it. FA
	/// through FH are the cells of one report row.
	/// </summary>
	[EvdadorTable("fin_rptdata")]
	public class RptData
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
