using System;

namespace peltaNor.Asset
{
    #region MyRegion

    /// <summary>
    /// Has no EvdadorTable or EvdadorColumn attributes, so none of its properties are marked as key or
    /// skipped. It is otherwise the same shape as AddWay.
    /// </summary>
    public class SubWay
    {
        public int TID { get; set; }

        public int ID { get; set; }

        public int Ver { get; set; }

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
        /// These name fields carry no ignore flags, unlike those in AddWay.
        /// </summary>
        public string CreateUser { get; set; }

        public string UpdateUser { get; set; }

        public string AuditUser { get; set; }

        public string StatusName { get; set; }
    }

    #endregion
}
