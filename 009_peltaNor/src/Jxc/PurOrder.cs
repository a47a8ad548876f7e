/*
 * Maps a purchase order header to the pur_order table through the Evdador attributes and carries
 * its detail lines in Mx. Properties flagged both InsertIgnore and UpdateIgnore are display-only.
 * AfterGet fills three of them from ids after a read, and AfterFind applies AfterGet across a
 * list.
 */
using System;
using System.Collections.Generic;
using peltaNor;


namespace peltaNor.Jxc
{
    /// <summary>
    /// 采购订单pur_order
    /// </summary>
    [EvdadorTable("pur_order")]
    public class PurOrder
    {
        /// <summary>
        /// The tenant id carries only UpdateIgnore, so it is written when the row is inserted but
        /// left out of updates.
        /// </summary>
        [EvdadorColumn("", false, false, false, false, false, "", UpdateIgnore = true)]
        public Int32 TID { get; set; }
        /// <summary>
        /// Primary key, marked InsertIgnore so its value is not written on insert.
        /// </summary>
        [EvdadorColumn("", false, false, false, false, false, "", IsPrimaryKey = true, InsertIgnore = true)]
        public Int32 ID { get; set; }
        public Int32 Ver { get; set; }
        public String Code { get; set; }
        public DateTime CreateAt { get; set; }
        public String Note { get; set; }
        public Int32 DeptID { get; set; }
        public Int32 SupplyID { get; set; }
        public Int32 AuditUserID { get; set; }
        public DateTime AuditAt { get; set; }
        public Int32 YwyEmpID { get; set; }
        public Int32 CreateUserID { get; set; }
        public Int32 FStatus { get; set; }
        public Int32 VoucherID { get; set; }
        public String VoucherName { get; set; }
        [EvdadorColumn("", false, false, false, false, false, "", InsertIgnore = true, UpdateIgnore = true)]
        public String StatusName { get; set; }
        [EvdadorColumn("", false, false, false, false, false, "", InsertIgnore = true, UpdateIgnore = true)]
        public String Dept { get; set; }
        [EvdadorColumn("", false, false, false, false, false, "", InsertIgnore = true, UpdateIgnore = true)]
        public String Supply { get; set; }
        [EvdadorColumn("", false, false, false, false, false, "", InsertIgnore = true, UpdateIgnore = true)]
        public String YwyEmp { get; set; }
        [EvdadorColumn("", false, false, false, false, false, "", InsertIgnore = true, UpdateIgnore = true)]
        public PurOrdermx[] Mx { get; set; }
        [EvdadorColumn("", false, false, false, false, false, "", InsertIgnore = true, UpdateIgnore = true)]
        public String CreateUser { get; set; }
        [EvdadorColumn("", false, false, false, false, false, "", InsertIgnore = true, UpdateIgnore = true)]
        public String AuditUser { get; set; }

        /// <summary>
        /// 为查询的结果设置额外的字段
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static PurOrder AfterGet(PurOrder item)
        {
            // Both user names go through Pub's cache, so an id of 0, or an id with no sys_user
            // row, yields an empty string rather than null.
            item.CreateUser = Pub.GetUserName(item.CreateUserID);
            item.AuditUser = Pub.GetUserName(item.AuditUserID);
            // Example: FStatus 12 falls in StatusEnum's 11 to 99 band and gives the name 2级审核.
            // Dept, Supply, YwyEmp and Mx are not filled here.
            item.StatusName = StatusEnum.ByID(item.FStatus).Name;
            return item;
        }

        public static List<PurOrder> AfterFind(List<PurOrder> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                // AfterGet changes the item in place and returns the same instance, so this keeps
                // the list's order and count; the list passed in is the one returned.
                list[i] = PurOrder.AfterGet(list[i]);
            }
            return list;
        }
    }

}
