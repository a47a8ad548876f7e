/*
 * Models rows of "jxc_stockbill" together with their Stockbillmx line array and a flat view class,
 * plus helpers that fill display names from stored ids. The id columns are stored, while the later
 * name properties and Mx are flagged for neither insert nor update. AfterFind walks a list and
 * passes each element through AfterGet. AfterGet looks names up through Pub and StatusEnum and
 * writes them back into the same object. StockbillVo repeats this pattern for the flat view.
 */
using System;
using System.Collections.Generic;

namespace peltaNor.Jxc {
	[EvdadorTable("jxc_stockbill")]
	public class Stockbill {
		/// <summary>
		/// TID carries UpdateIgnore alone, while ID below is the flagged key and carries
		/// InsertIgnore.
		/// </summary>
		[EvdadorColumn(UpdateIgnore=true)]
		public int TID { get; set; }//TID
		[EvdadorColumn(IsPrimaryKey=true,InsertIgnore=true)]
		public int ID { get; set; }//ID
		public string Code { get; set; }//Code
		public string TranType { get; set; }//TranType
		public DateTime Date { get; set; }//Date
		public string Note { get; set; }//Note
		public int StockID { get; set; }//StockID
		public int Stock2ID { get; set; }//Stock2ID
		public int DeptID { get; set; }//DeptID
		public int SupplyID { get; set; }//SupplyID
		public int CustID { get; set; }//CustID
		public int WanglaiID { get; set; }//WanglaiID
		public int FStatus { get; set; }//FStatus
		public int PosterID { get; set; }//PosterID
		public int AuditUserID { get; set; }//AuditUserID
		public DateTime AuditAt { get; set; }//AuditAt
		public int YwyEmpID { get; set; }//YwyEmpID
		public int CangGuanEmpID { get; set; }//CangGuanEmpID
		public int YyxmID { get; set; }//YyxmID
		public int CostitemID { get; set; }//CostitemID
		public int CreateUserID { get; set; }//CreateUserID
		public int VoucherID { get; set; }//VoucherID
		public string VoucherName { get; set; }//VoucherName
		/// <summary>
		/// From Stock to CreateUser, every property is display text flagged UpdateIgnore and
		/// InsertIgnore. AfterGet fills only YwyEmp, CreateUser, AuditUser and StatusName, so the
		/// others keep whatever value they were given elsewhere.
		/// </summary>
		[EvdadorColumn(UpdateIgnore=true,InsertIgnore=true)]
		public string Stock { get; set; }//Stock
		[EvdadorColumn(UpdateIgnore=true,InsertIgnore=true)]
		public string Stock2 { get; set; }//Stock2
		[EvdadorColumn(UpdateIgnore=true,InsertIgnore=true)]
		public string Dept { get; set; }//Dept
		[EvdadorColumn(UpdateIgnore=true,InsertIgnore=true)]
		public string Supply { get; set; }//Supply
		[EvdadorColumn(UpdateIgnore=true,InsertIgnore=true)]
		public string Cust { get; set; }//Cust
		[EvdadorColumn(UpdateIgnore=true,InsertIgnore=true)]
		public string Wanglai { get; set; }//Wanglai
		[EvdadorColumn(UpdateIgnore=true,InsertIgnore=true)]
		public string StatusName { get; set; }//StatusName
		[EvdadorColumn(UpdateIgnore=true,InsertIgnore=true)]
		public string Poster { get; set; }//Poster
		[EvdadorColumn(UpdateIgnore=true,InsertIgnore=true)]
		public string AuditUser { get; set; }//AuditUser
		[EvdadorColumn(UpdateIgnore=true,InsertIgnore=true)]
		public string YwyEmp { get; set; }//YwyEmp
		[EvdadorColumn(UpdateIgnore=true,InsertIgnore=true)]
		public string Yyxm { get; set; }//Yyxm
		[EvdadorColumn(UpdateIgnore=true,InsertIgnore=true)]
		public string Costitem { get; set; }//Costitem
		[EvdadorColumn(UpdateIgnore=true,InsertIgnore=true)]
		public string CangGuanEmp { get; set; }//CangGuanEmp
		[EvdadorColumn(UpdateIgnore=true,InsertIgnore=true)]
		public string CreateUser { get; set; }//CreateUser
		/// <summary>
		/// Mx holds Stockbillmx lines and carries both ignore flags. Nothing in this class fills
		/// it, so it stays null unless set.
		/// </summary>
		[EvdadorColumn(UpdateIgnore=true,InsertIgnore=true)]
		public Stockbillmx[] Mx{get;set;}
		/// <summary>
		/// Mutates item in place and returns the same reference, and a null item throws
		/// NullReferenceException at the first property read. Each lookup takes the stored id: for
		/// example, CreateUserID 7 goes to Pub.GetUserName(7) and the result lands in CreateUser.
		/// </summary>
		public static Stockbill AfterGet(Stockbill item) {
			item.YwyEmp = Pub.GetEmpName(item.YwyEmpID);
			item.CreateUser = Pub.GetUserName(item.CreateUserID);
			// AuditUserID uses the same user lookup as CreateUserID, while YwyEmpID goes through
			// the employee lookup.
			item.AuditUser = Pub.GetUserName(item.AuditUserID);
			// The status text is the Name of whatever StatusEnum.ByID returns for FStatus.
			item.StatusName = StatusEnum.ByID(item.FStatus).Name;
			return item;
		}
		/// <summary>
		/// Replaces each element with AfterGet's result and returns the list passed in, not a copy.
		/// An empty list comes back unchanged, and a null list throws on list.Count.
		/// </summary>
		public static List<Stockbill> AfterFind(List<Stockbill> list) {
			for(int i = 0;i < list.Count;i++){
				list[i] = AfterGet(list[i]);
			}
			return list;
		}

	}
	/// <summary>
	/// Flat class combining fields named as in Stockbill with the line fields of Stockbillmx, so
	/// one object can carry a bill's values next to one line's values. It has no mapping
	/// attributes.
	/// </summary>
	public class StockbillVo
	{
		public int TID{get;set;}//TID
		public int ID{get;set;}//ID
		public string Code{get;set;}//Code
		public string TranType{get;set;}//TranType
		public DateTime Date{get;set;}//Date
		public string Note{get;set;}//Note
		public int DeptID{get;set;}//DeptID
		public int SupplyID{get;set;}//SupplyID
		public int CustID{get;set;}//CustID
		public int FStatus{get;set;}//FStatus
		public int PosterID{get;set;}//PosterID
		public int AuditUserID{get;set;}//AuditUserID
		public DateTime AuditAt{get;set;}//AuditAt
		public int YwyEmpID{get;set;}//YwyEmpID
		public int CangGuanEmpID{get;set;}//CangGuanEmpID
		public int CreateUserID{get;set;}//CreateUserID
		public int VoucherID{get;set;}//VoucherID
		public string VoucherName{get;set;}//VoucherName
		public string Dept{get;set;}//Dept
		public string Supply{get;set;}//Supply
		public string Cust{get;set;}//Cust
		public string Wanglai{get;set;}//Wanglai
		public string StatusName{get;set;}//StatusName
		public string Poster{get;set;}//Poster
		public string AuditUser{get;set;}//AuditUser
		public string YwyEmp{get;set;}//YwyEmp
		public string CangGuanEmp{get;set;}//CangGuanEmp
		public string CreateUser{get;set;}//CreateUser
		/// <summary>
		/// From EID on, the fields match those of Stockbillmx, with EID and ENote sitting beside
		/// the header's ID and Note.
		/// </summary>
		public int EID{get;set;}//EID
		public int FIndex{get;set;}//FIndex
		public int WlID{get;set;}//WlID
		public int AuxID{get;set;}//AuxID
		public int BatchNoID{get;set;}//BatchNoID
		public int BatchInID{get;set;}//BatchInID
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
		public string ENote{get;set;}//ENote
		public int StockID{get;set;}//StockID
		public int SPID{get;set;}//SPID
		public int Stock2ID{get;set;}//Stock2ID
		public int SP2ID{get;set;}//SP2ID
		public string SrcTable{get;set;}//SrcTable
		public string SrcType{get;set;}//SrcType
		public string SrcBillNo{get;set;}//SrcBillNo
		public int SrcPID{get;set;}//SrcPID
		public int SrcID{get;set;}//SrcID
		public string WlCode{get;set;}//WlCode
		public string WlName{get;set;}//WlName
		public string Unit{get;set;}//Unit
		public string Aux{get;set;}//Aux
		public string BatchNo{get;set;}//BatchNo
		public string BatchIn{get;set;}//BatchIn
		public string Stock{get;set;}//Stock
		public string SP{get;set;}//SP
		public string Stock2{get;set;}//Stock2
		public string SP2{get;set;}//SP2
		/// <summary>
		/// Follows the same pattern as Stockbill.AfterGet but fills only CreateUser, AuditUser and
		/// StatusName, leaving YwyEmp as given.
		/// </summary>
		public static StockbillVo AfterGet(StockbillVo item) {
            item.CreateUser = Pub.GetUserName(item.CreateUserID);
            item.AuditUser = Pub.GetUserName(item.AuditUserID);
            item.StatusName = StatusEnum.ByID(item.FStatus).Name;
            return item;
		}
		/// <summary>
		/// Updates the given list in place, element by element, and returns that same list.
		/// </summary>
		public static List<StockbillVo> AfterFind(List<StockbillVo> list) {
			for(int i = 0;i < list.Count;i++){
				list[i] = AfterGet(list[i]);
			}
			return list;
		}

	}
}
