/*
 * Fee entity for bas_fee with a post-load step. AfterFind passes each fetched row to AfterGet,
 * which sets the three user names through Pub.GetUserName and sets StatusName through
 * StatusEnum.ByID.
 */
using System;
using System.Collections.Generic;
using yPub;

namespace peltaNor.Basic
{
    [EvdadorTable("bas_fee")]
    public class Fee
    {
        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int ID { get; set; }

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public int TID { get; set; }

        public string Code { get; set; }
        public string Name { get; set; }
        public string MnemonicCode { get; set; }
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
        /// Changes item in place and hands back the same object, so the return value may be
        /// ignored; a null item throws NullReferenceException.
        /// </summary>
        public static Fee AfterGet(Fee item)
        {
            item.CreateUser = Pub.GetUserName(item.CreateUserID);
            item.UpdateUser = Pub.GetUserName(item.UpdateUserID);
            item.AuditUser = Pub.GetUserName(item.AuditUserID);
            item.StatusName = StatusEnum.ByID(item.FStatus).Name;
            return item;
        }
        /// <summary>
        /// Writes each AfterGet result back at the same index and returns the input list; an empty
        /// list passes through untouched and a null list throws.
        /// </summary>
        public static List<Fee> AfterFind(List<Fee> list)
        {
            for (int i = 0; i < list.Count; i++)
                list[i] = AfterGet(list[i]);
            return list;
        }
    }
}
