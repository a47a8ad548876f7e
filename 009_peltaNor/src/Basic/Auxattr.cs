/*
 * Entity classes for auxiliary attributes. Auxattr maps bas_auxattr rows and fills its
 * display-only fields after loading. AuxattrWl maps a per-item combination, and AuxattrWlmx holds
 * its details, one row per type. AfterFind runs AfterGet over every element of a fetched list, so
 * callers load rows first and then call these methods to turn user IDs and status codes into
 * names.
 */
using System;
using System.Collections.Generic;
using yUtil;
using yPub;

namespace peltaNor.Basic
{
    [EvdadorTable("bas_auxattr")]
    public class Auxattr
    {
        #region 属性

        [EvdadorColumn(UpdateIgnore = true)]
        public int TID { get; set; }

        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int ID { get; set; }

        public int PID { get; set; }
        public string Name { get; set; }
        public int FStatus { get; set; }
        public int CreateUserID { get; set; }
        public DateTime CreateAt { get; set; }
        public int UpdateUserID { get; set; }
        public DateTime UpdateAt { get; set; }
        public int AuditUserID { get; set; }
        public DateTime AuditAt { get; set; }

        /// <summary>
        /// These display names are flagged InsertIgnore and UpdateIgnore; AfterGet fills the three
        /// user names from the matching *UserID fields.
        /// </summary>
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string CreateUser { get; set; }
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string UpdateUser { get; set; }
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string AuditUser { get; set; }

        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string StatusName { get; set; }
        /// <summary>
        /// AfterGet does not set TypeName.
        /// </summary>
        [EvdadorColumn(InsertIgnore = true, UpdateIgnore = true)]
        public string TypeName { get; set; }

        /// <summary>
        /// Mutates item in place and returns the same reference; a null item throws
        /// NullReferenceException on the first field read.
        /// </summary>
        public static Auxattr AfterGet(Auxattr item)
        {
            item.CreateUser = Pub.GetUserName(item.CreateUserID);
            item.UpdateUser = Pub.GetUserName(item.UpdateUserID);
            item.AuditUser = Pub.GetUserName(item.AuditUserID);
            item.StatusName = StatusEnum.ByID(item.FStatus).Name;
            return item;
        }
        /// <summary>
        /// Replaces each element with the AfterGet result and returns the same list; an empty list
        /// comes back unchanged and a null list throws.
        /// </summary>
        public static List<Auxattr> AfterFind(List<Auxattr> list)
        {
            for (int i = 0; i < list.Count; i++)
                list[i] = AfterGet(list[i]);
            return list;
        }

        #endregion
    }
}

namespace peltaNor.Basic
{
    /// <summary>
    /// 物料辅助属性组合：AuxMx 为按类型排序的 类型ID:值ID/...，Description 为对应的名称
    /// </summary>
    [EvdadorTable("bas_auxattr_wl")]
    public class AuxattrWl
    {
        [EvdadorColumn(UpdateIgnore = true)]
        public int TID { get; set; }
        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int ID { get; set; }
        public string AuxMx { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// 辅助属性组合的明细：一个类型一行
    /// </summary>
    [EvdadorTable("bas_auxattr_wlmx")]
    public class AuxattrWlmx
    {
        [EvdadorColumn(UpdateIgnore = true)]
        public int TID { get; set; }
        [EvdadorColumn(IsPrimaryKey = true, InsertIgnore = true)]
        public int ID { get; set; }
        public int AuxID { get; set; }
        /// <summary>
        /// With AuxMx laid out as typeID:valueID pairs, a value of 2:15/5:40 corresponds to two
        /// detail rows, (TypeID 2, ValueID 15) and (5, 40).
        /// </summary>
        public int TypeID { get; set; }
        public int ValueID { get; set; }
    }
}
