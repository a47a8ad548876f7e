/*
 * Entity for bas_stockplace rows carrying a StockID column. It uses the same post-load pair as
 * Stock: AfterFind calls AfterGet on each element to set the user names and StatusName.
 */
using System;
using System.Collections.Generic;
using yPub;

namespace peltaNor.Basic
{
    [EvdadorTable("bas_stockplace")]
    public class Stockplace
    {
        #region 属性

        [EvdadorColumn(UpdateIgnore = true)]
        public int TID { get; set; }

        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int ID { get; set; }

        public int StockID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string MnemonicCode { get; set; }
        /// <summary>
        /// FDefault is a plain int; nothing in this class keeps it unique per StockID.
        /// </summary>
        public int FDefault { get; set; }
        public int FStatus { get; set; }
        public int CreateUserID { get; set; }
        public DateTime CreateAt { get; set; }
        public int UpdateUserID { get; set; }
        public DateTime UpdateAt { get; set; }
        public int AuditUserID { get; set; }
        public DateTime AuditAt { get; set; }

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string CreateUser { get; set; }
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string UpdateUser { get; set; }
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string AuditUser { get; set; }
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string StatusName { get; set; }

        /// <summary>
        /// StockName is flagged like the other display fields, but AfterGet does not set it.
        /// </summary>
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string StockName { get; set; }

        /// <summary>
        /// Modifies item in place and returns it; a null item throws NullReferenceException before
        /// any lookup.
        /// </summary>
        public static Stockplace AfterGet(Stockplace item)
        {
            item.CreateUser = Pub.GetUserName(item.CreateUserID);
            item.UpdateUser = Pub.GetUserName(item.UpdateUserID);
            item.AuditUser = Pub.GetUserName(item.AuditUserID);
            item.StatusName = StatusEnum.ByID(item.FStatus).Name;
            return item;
        }
        /// <summary>
        /// Overwrites each slot with the AfterGet result and returns the same list; an empty list
        /// is returned unchanged and a null one throws.
        /// </summary>
        public static List<Stockplace> AfterFind(List<Stockplace> list)
        {
            for (int i = 0; i < list.Count; i++)
                list[i] = AfterGet(list[i]);
            return list;
        }
        #endregion
    }
}
