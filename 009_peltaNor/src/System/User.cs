/*
 * Holds a user row. Pub.GetUserName loads one from sys_user with yDataTable.ToObject, caches it in
 * UserDict and reads only Name from it.
 */
using System;


namespace peltaNor.System
{
    public class User
    {
        public Int32 TID { get; set; }
        public Int32 ID { get; set; }
        public String Name { get; set; }
        public String Description { get; set; }
        public String Phone { get; set; }
        public String Email { get; set; }
        public String Pwd { get; set; }
        public Int32 EmpID { get; set; }
        public Int32 FStatus { get; set; }
        public Int32 CreateUserID { get; set; }
        public DateTime CreateAt { get; set; }
        public Int32 UpdateUserID { get; set; }
        public DateTime UpdateAt { get; set; }
        public Int32 AuditUserID { get; set; }
        public DateTime AuditAt { get; set; }
        public String Token { get; set; }
        public Boolean IsAdmin { get; set; }
        public String[] Powers { get; set; }

        /// <summary>
        /// CreateUser, UpdateUser and AuditUser sit beside the matching user id fields, as on
        /// PurOrder, where AfterGet fills such names through Pub.GetUserName.
        /// </summary>
        public String CreateUser { get; set; }
        public String UpdateUser { get; set; }
        public String AuditUser { get; set; }
        public String StatusName { get; set; }
        public String TName { get; set; }
    }

}
