/*
 * Row type for bas_yyxm with no methods. ID is the primary key marked InsertIgnore. Unlike in the
 * other Basic types, TID is not marked as a primary key and carries both InsertIgnore and
 * UpdateIgnore.
 */
using System;

namespace peltaNor.Basic
{
    [EvdadorTable("bas_yyxm")]
    public class Yyxm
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

        /// <summary>
        /// The four display names carry the same two ignore flags as TID, while the user IDs and
        /// times above carry none.
        /// </summary>
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string CreateUser { get; set; }

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string UpdateUser { get; set; }

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string AuditUser { get; set; }

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string StatusName { get; set; }

    }
}
