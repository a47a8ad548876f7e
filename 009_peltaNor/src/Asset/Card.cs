/*
 * Maps asset_card rows to Card objects and resolves the names shown beside a card's IDs.
 * FromDataTable builds one Card per row through FromDataRow, which copies only TID, ID, Code and
 * Name. When FromDataRow is given a null row, it returns a Card with every property at its
 * default. AfterGet fills the user, status and department names, plus five account names that each
 * come from a pair of account ID and detail ID. AfterFind applies AfterGet in place to each
 * element of a list.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace peltaNor.Asset
{
    [EvdadorTable("asset_card")]
    public class Card
    {
        /// <summary>
        /// TID carries UpdateIgnore only, while ID below is the primary key and carries
        /// InsertIgnore, the same split as in AddWay.
        /// </summary>
        [EvdadorColumn(UpdateIgnore = true)]
        public int TID { get; set; }

        [EvdadorColumn(InsertIgnore = true, IsPrimaryKey = true)]
        public int ID { get; set; }

        public int Ver { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public int GDZCLBID { get; set; }//固定资产类别

        public int GDZCZJFSID { get; set; }//固定资产折旧方法

        public string Unit { get; set; }

        public int DeptID { get; set; }

        public int EmpID { get; set; }

        public int Qty { get; set; }

        public decimal YuanZhi { get; set; }

        public decimal YuJiJinCanZhi { get; set; }

        public decimal QcZheJiu { get; set; }

        public int QiShu { get; set; }

        public int TotalWork { get; set; }   //总工作量

        public decimal MeiYueZheJiu { get; set; }

        public decimal LeiJiZheJiu { get; set; }

        public decimal CleanAmt { get; set; }  //清理金额

        public decimal JinZhi { get; set; }

        public string Note { get; set; }

        public int GDZCKMID { get; set; }

        public int GDZCKMDetailID { get; set; }

        public int LJZJKMID { get; set; }

        public int LJZJKMDetailID { get; set; }

        public int FKKMID { get; set; }

        public int FKKMDetailID { get; set; }

        public int FYKMID { get; set; }

        public int FYKMDetailID { get; set; }

        public int CleanKMID { get; set; }//清理科目

        public int CleanKMDetailID { get; set; }//清理核算细目

        public int FStatus { get; set; }

        public int CreateUserID { get; set; }

        public DateTime CreateAt { get; set; }

        public int UpdateUserID { get; set; }

        public DateTime UpdateAt { get; set; }

        public int AuditUserID { get; set; }

        public DateTime AuditAt { get; set; }

        public int VoucherID { get; set; }//对应凭证ID

        /// <summary>
        /// Unlike the looked-up names further down, VoucherName, Method and CleanVoucherName carry
        /// no EvdadorColumn flags, and AfterGet does not set them.
        /// </summary>
        public string VoucherName { get; set; }

        public int MethodID { get; set; }//折旧方法编号

        public string Method { get; set; }

        public DateTime CleanAt { get; set; }//清理日期

        public int CleanVoucherID { get; set; }//对应凭证ID

        public string CleanVoucherName { get; set; }

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string CreateUser { get; set; }

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string UpdateUser { get; set; }

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string AuditUser { get; set; }

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string StatusName { get; set; }

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string DeptName { get; set; }

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string GDZCLBName { get; set; }

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string GDZCZJFSName { get; set; }

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string GDZCKMName { get; set; } //固定资产科目名称

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string FKKMName { get; set; } //封口科目名称

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string FYKMName { get; set; }//费用科目名称

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string LJZJKMName { get; set; }//累计折旧科目名称

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string CleanKMName { get; set; }//清理科目名称

        public DateTime RecordDate { get; set; }

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public decimal TotalZheJiu { get; set; }

        public static Card FromDataRow(DataRow dRow)
        {
            Card q = new Card();
            // The check returns before any column is read, so a null row gives a blank Card
            // instead of an exception. Judged by ID alone, that blank Card looks the same as a row
            // whose ID is 0.
            if (dRow == null) return q;
            
            // TID and ID go through Convert.ToInt32, so a DBNull in either column throws. Code and
            // Name go through Convert.ToString, which does not throw on DBNull.
            q.TID = Convert.ToInt32(dRow["TID"]);

            q.ID = Convert.ToInt32(dRow["ID"]);
            q.Code = Convert.ToString(dRow["Code"]);
            q.Name = Convert.ToString(dRow["Name"]);

            return q;
            
        }

        public static Card[] FromDataTable(DataTable table)
        {
            // Null or empty input gives null rather than an empty array. Otherwise the array has
            // one Card per row in row order; for example, three rows fill q[0], q[1] and q[2] from
            // Rows[0], Rows[1] and Rows[2].
            if (table == null || table.Rows.Count == 0) return null;
            Card[] q = new Card[table.Rows.Count];

            for (int i = 0; i < table.Rows.Count; i++)
            {
                q[i] = FromDataRow(table.Rows[i]);
            }

            return q;
        }

        /// <summary>
        /// Mutates the given Card and returns the same reference, so a null item throws at the
        /// first assignment. It reads the three user IDs, FStatus, DeptID and the five account ID
        /// pairs. These must be set before the call, which FromDataRow alone does not do.
        /// </summary>
        public static Card AfterGet(Card item)
        {
            item.CreateUser = Pub.GetUserName(item.CreateUserID);
            item.UpdateUser = Pub.GetUserName(item.UpdateUserID);
            item.AuditUser = Pub.GetUserName(item.AuditUserID);
            item.StatusName = StatusEnum.ByID(item.FStatus).Name;
            item.DeptName = Pub.GetDeptName(item.DeptID);
            // Each account name comes from its own pair: GDZCKMID with GDZCKMDetailID, FKKMID with
            // FKKMDetailID, and so on down to CleanKMID with CleanKMDetailID. Changing one pair
            // affects only its matching name.
            item.GDZCKMName = Pub.GetAccountNameWithDetail(item.GDZCKMID, item.GDZCKMDetailID);
            item.FKKMName = Pub.GetAccountNameWithDetail(item.FKKMID, item.FKKMDetailID);
            item.FYKMName = Pub.GetAccountNameWithDetail(item.FYKMID, item.FYKMDetailID);
            item.LJZJKMName = Pub.GetAccountNameWithDetail(item.LJZJKMID, item.LJZJKMDetailID);
            item.CleanKMName = Pub.GetAccountNameWithDetail(item.CleanKMID, item.CleanKMDetailID);
            return item;
        }

        public static List<Card> AfterFind(List<Card> list)
        {
            // Writing back into list[i] keeps the same objects, since AfterGet returns its
            // argument. An empty list comes back unchanged, and a null list throws at list.Count.
            for (int i = 0; i < list.Count; i++)
            {
                list[i] = AfterGet(list[i]);
            }
            return list;
        }
    }
}
