/*
 * Entity for bas_stock plus a post-load step. After rows are fetched, AfterFind runs AfterGet on
 * each one to set the user names from the three user ID fields and StatusName from FStatus.
 */
using System;
using System.Collections.Generic;
using yPub;

namespace peltaNor.Basic
{
    [EvdadorTable("bas_stock")]
    public class Stock
    {
        #region 属性

        [EvdadorColumn(UpdateIgnore = true)]
        public int TID { get; set; }

        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int ID { get; set; }

        public string Code { get; set; }
        public string Name { get; set; }
        public string MnemonicCode { get; set; }
        /// <summary>
        /// HasSP is an int stored as-is; nothing here interprets it.
        /// </summary>
        public int HasSP { get; set; }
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
        /// Mutates and returns the same instance. Each call makes three Pub.GetUserName calls and
        /// one StatusEnum.ByID lookup, and a null item throws NullReferenceException.
        /// </summary>
        public static Stock AfterGet(Stock item)
        {
            item.CreateUser = Pub.GetUserName(item.CreateUserID);
            item.UpdateUser = Pub.GetUserName(item.UpdateUserID);
            item.AuditUser = Pub.GetUserName(item.AuditUserID);
            item.StatusName = StatusEnum.ByID(item.FStatus).Name;
            return item;
        }
        /// <summary>
        /// Assigns each AfterGet result back in place, so the returned list is the input list; an
        /// empty list passes through and a null list throws.
        /// </summary>
        public static List<Stock> AfterFind(List<Stock> list)
        {
            for (int i = 0; i < list.Count; i++)
                list[i] = AfterGet(list[i]);
            return list;
        }
        #endregion
    }
}
