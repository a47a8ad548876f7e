/*
 * Resolves numeric ids to display names through lazily created static caches, and defines the
 * status table and the two mapping attributes used by the Jxc classes. Each Get method returns an
 * empty result for id 0 and serves a cached entity when one is present. Otherwise it loads one row
 * with a select on the id, converts it with yDataTable.ToObject, and caches it only when the
 * conversion gives an object. The caches are public static fields shared by every caller for the
 * life of the process, and nothing here evicts entries, so later edits to a cached row are not
 * seen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Data;
using yPub;
using yUtil;
using peltaNor.System;
using peltaNor.Basic;
 
namespace peltaNor
{
    public class Pub
    {
        /// <summary>
        /// Keyed by sys_user id; created on first use by GetUserName.
        /// </summary>
        public static Dictionary<int, User> UserDict;
        public static Dictionary<int, Department> DeptDict;
        public static Dictionary<int, Emp> EmpDict;
        /// <summary>
        /// Filled by GetAccountNameWithDetail; entries hold the whole Account row, though only Name
        /// is read.
        /// </summary>
        public static Dictionary<int, Account> AccountDict;
        public static Dictionary<int, Itemdetail> ItemdetailDict;

        /// <summary>
        /// 得到用户名称
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string GetUserName(int id)
        {
            // Id 0 returns before any query or cache allocation, so it never touches the database.
            if (id == 0) { return ""; }
            if (UserDict == null) { UserDict = new Dictionary<int, User>(); }

            // A hit returns the cached Name without a query, even if the sys_user row has changed
            // since it was cached.
            if (UserDict.ContainsKey(id)) { return UserDict[id].Name; }
            else
            {
                string sql = "select * from sys_user where id=" + id;
                DataRow dRow = yPub.Pub.Lite.GetDataRow(sql);
                Type type = (new User()).GetType();
                // A missing user returns an empty string and is not cached, as in the account
                // lookup.
                User entity = (User)yDataTable.ToObject(dRow, type); 
                if (entity == null) { return ""; }
                UserDict[id] = entity;
                return entity.Name;
            }
        }

        /// <summary>
        /// 得到部门名称
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string GetDeptName(int id)
        {
            if (id == 0) { return ""; }
            if (DeptDict == null) { DeptDict = new Dictionary<int, Department>(); }

            if (DeptDict.ContainsKey(id)) { return DeptDict[id].Name; }
            else
            {
                // Same pattern as GetUserName, against bas_department and DeptDict.
                string sql = "select * from bas_department where id=" + id;
                DataRow dRow = yPub.Pub.Lite.GetDataRow(sql);
                Type type = (new Department()).GetType();
                Department entity = (Department)yDataTable.ToObject(dRow, type);
                if (entity == null) { return ""; }
                DeptDict[id] = entity;
                return entity.Name;
            }
        }

        /// <summary>
        /// 得到员工姓名
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string GetEmpName(int id)
        {
            if (id == 0) { return ""; }
            if (EmpDict == null) { EmpDict = new Dictionary<int, Emp>(); }

            if (EmpDict.ContainsKey(id)) { return EmpDict[id].Name; }
            else
            {
                // Same pattern again, against bas_emp and EmpDict.
                string sql = "select * from bas_emp where id=" + id;
                DataRow dRow = yPub.Pub.Lite.GetDataRow(sql);
                Type type = (new Emp()).GetType();
                Emp entity = (Emp)yDataTable.ToObject(dRow, type);
                if (entity == null) { return ""; }
                EmpDict[id] = entity;
                return entity.Name;
            }
        }

        /// <summary>
        /// 得到会计科目名称
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string GetAccountNameWithDetail(int id, int DetailID)
        {
            // Returns an empty string for id 0 whatever DetailID is; a nonzero DetailID adds an
            // underscore and the item detail's Description to the account name.
            if (id == 0) { return ""; }
            if (AccountDict == null) { AccountDict = new Dictionary<int, Account>(); }

            if (AccountDict.ContainsKey(id))
            {
                // Example: a cached account named X with DetailID 5 whose detail Description is Y
                // gives X_Y. If detail 5 has no row, GetItemDetail returns an empty Itemdetail,
                // and X_ is followed by whatever that object holds in Description.
                if (DetailID != 0) { return AccountDict[id].Name + "_" + GetItemDetail(DetailID).Description; }
                return AccountDict[id].Name;
            }
            else
            {
                string sql = "select * from bas_account where id=" + id;
                DataRow dRow = yPub.Pub.Lite.GetDataRow(sql);
                Type type = (new Account()).GetType();
                Account entity = (Account)yDataTable.ToObject(dRow, type);
                // An account with no row gives an empty string even when DetailID is set, and the
                // detail is not looked up.
                if (entity == null) { return ""; }
                AccountDict[id] = entity;
                //辅助项
                if (DetailID != 0)
                {   //核算科目下级名称	
                    Itemdetail item = GetItemDetail(DetailID);
                    return entity.Name + "_" + item.Description;
                }
                else
                {
                    return entity.Name;
                }
            }
        }

        /// <summary>
        /// 得到核算项目值名称
        /// </summary>
        /// <param name="id"></param>
        public static Itemdetail GetItemDetail(int id)
        {
            // Returns a new empty Itemdetail rather than null, so callers such as
            // GetAccountNameWithDetail can read Description without a null check.
            if (id == 0) { return new Itemdetail(); }
            if (ItemdetailDict == null) { ItemdetailDict = new Dictionary<int, Itemdetail>(); }

            if (ItemdetailDict.ContainsKey(id)) { return ItemdetailDict[id]; }
            else
            {
                string sql = "select * from bas_itemdetail where id=" + id;
                DataRow dRow = yPub.Pub.Lite.GetDataRow(sql);
                Type type = (new Itemdetail()).GetType();
                Itemdetail entity = (Itemdetail)yDataTable.ToObject(dRow, type);
                // The empty result is not cached, so a missing id queries bas_itemdetail again on
                // every call.
                if (entity == null) { return new Itemdetail(); }
                ItemdetailDict[id] = entity;
                return entity;
            }
        }
    }


    /// <summary>
    /// Maps integer status codes to a code string and a display name. The fixed entries come from
    /// All, and ByID also builds entries for negative ids and for the 11 to 99 audit levels.
    /// </summary>
    public class StatusEnum
    {
        public int ID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }

        public StatusEnum(int id, string code, string name)
        {
            ID = id; Code = code; Name = name;
        }

        public static StatusEnum[] All()
        {
            // All builds a fresh array on every call, so changing a StatusEnum a caller received
            // never alters later lookups.
            StatusEnum[] arr = {
                                      new StatusEnum(1, "CREATE", "创建")
                                    , new StatusEnum(2, "REJECT", "驳回")
                                    , new StatusEnum(3, "REAUDIT", "重新审核")
                                    , new StatusEnum(9, "NORMAL", "正常")
                                    , new StatusEnum(10, "AUDITING", "审核中")
                                    , new StatusEnum(100, "AUDITED", "已审核")
            };
            return arr;
        }

        public static StatusEnum ByID(int id)
        {
            // Any negative id maps to DISABLE and keeps its own id; for example, -3 gives ID -3
            // and 禁用.
            if (id < 0) { return new StatusEnum(id, "DISABLE", "禁用"); }
            // Ids 11 to 99 are audit levels numbered id minus 10, so 13 gives AUDIT-3 and 3级审核.
            // This test runs before the list search, so 10 and 100 come from All.
            if ((id>=11)&&(id<=99)) { string s = (id - 10).ToString(); return new StatusEnum(id, "AUDIT-" + s, s + "级审核"); }
            foreach (StatusEnum d in StatusEnum.All())
            {
                if (d.ID == id) { return d; }
            }
            // Ids with no match, including 0 and 4 to 8, return a new UnKnown entry with ID 0, not
            // the requested id.
            return new StatusEnum(0, "UnKnown", "未知状态");
        }

        public static StatusEnum ByCode(string code)
        {
            // ByCode and ByName search only the six entries from All, so a computed code such as
            // AUDIT-3 or DISABLE comes back as UnKnown.
            foreach (StatusEnum d in StatusEnum.All())
            {
                if (d.Code == code) { return d; }
            }
            return new StatusEnum(0, "UnKnown", "未知状态");
        }

        public static StatusEnum ByName(string name)
        {
            foreach (StatusEnum d in StatusEnum.All())
            {
                if (d.Name == name) { return d; }
            }
            return new StatusEnum(0, "UnKnown", "未知状态");
        }

        /// <summary>
        /// 设置行情中状态文字
        /// </summary>
        /// <param name="table"></param>
        public static DataTable TableSetStatusName(DataTable table)
        {
            // A null table skips both blocks and is returned as null. Otherwise the StatusName
            // column is added when missing, and the same table object is returned.
            if ((table != null) && !table.Columns.Contains("StatusName"))
            {
                table.Columns.Add("StatusName", typeof(string));
            }

            if ((table != null)&&(table.Rows.Count>0))
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    // Each row needs an FStatus column whose value Convert.ToInt32 accepts; a
                    // DBNull there makes it throw.
                    table.Rows[i]["StatusName"] = StatusEnum.ByID(Convert.ToInt32(table.Rows[i]["FStatus"])).Name;
                }
            }
            return table;
        }

        /// <summary>
        /// Works by reflection on any T: reads the public FStatus property and writes the status
        /// text into a public StatusName property, changing the list's items in place.
        /// </summary>
        public static List<T> ListSetStatusName<T>(List<T> list)
        {
            Type t = typeof(T);
            PropertyInfo[] pis = t.GetProperties();
            foreach (T d in list)
            {
                // If T has no FStatus property, this stays null, Convert.ToInt32 turns null into
                // 0, and every item gets 未知状态.
                object objFStatus = null;
                foreach (PropertyInfo pi in pis)
                {
                    if (pi.Name == "FStatus")
                    {
                        objFStatus = pi.GetValue(d, null);
                    }
                }

                foreach (PropertyInfo pi in pis)
                {
                    if (pi.Name == "StatusName")
                    {
                        string value = StatusEnum.ByID(Convert.ToInt32(Convert.ToInt32(objFStatus))).Name;
                        // Types with no StatusName property are left unchanged; where the property
                        // exists, it must take a string.
                        pi.SetValue(d, value, null);
                    }
                }
            }
            return list;
        }
    }




    /// <summary>
    /// 数据库字段配置
    /// [EvdadorColumn("", false, false, false, false, false, "")]
    /// </summary>
    public class EvdadorColumn : global::System.Attribute
    {
        /// <summary>
        /// 数据库字段
        /// </summary>
        public string ColumnName { set; get; }

        /// <summary>
        /// 主键
        /// </summary>
        public bool IsPrimaryKey { set; get; }

        //自动增量 不用插入 因为自增	写了自增量 insert时不用插入这个字段的值了
        public bool IsIdentity { set; get; }

        /// <summary>
        /// inert时是否插入
        /// </summary>
        public bool InsertIgnore { set; get; }

        /// <summary>
        /// update时是否忽略 默认为更新
        /// </summary>
        public bool UpdateIgnore { set; get; }

        /// <summary>
        /// insert|update时是否忽略插入的数据类型
        /// 10|10|10对应插数 更数 查数
        /// </summary>
        public bool SelectIgnore { set; get; }

        /// <summary>
        /// 储存时的格式定义如 yyyy-MM-dd hh:mm:ss.fff
        /// </summary>
        public string FormatStr { set; get; }

       
        /// <summary>
        /// 数据库字段配置
        /// </summary>
        /// <param name="columnName">数据库字段</param>
        /// <param name="isPrimaryKey">主键</param>
        /// <param name="isIdentity">自动增量 不用插入 因为自增</param>
        /// <param name="insertIgnore">insert时是否忽略 </param>
        /// <param name="updateIgnore">update时是否忽略</param>
        /// <param name="selectIgnore">insert|update是否忽略插入的数据类型</param>
        /// <param name="formatStr">储存时的格式定义日期如 yyyy-MM-dd hh:mm:ss.fff</param>
        public EvdadorColumn(string columnName = "", bool isPrimaryKey = false
            , bool isIdentity = false//自动增量 不用插入 因为自增
            , bool insertIgnore = false//insert时是否忽略 
            , bool updateIgnore = false//update时是否忽略
            , bool selectIgnore = false//insert|update是否忽略插入的数据类型
            , string formatStr = "")
        {
            // When the class is applied as an attribute, named arguments such as IsPrimaryKey =
            // true are set after this constructor runs, so they override the positional false
            // values seen in the Jxc classes.
            ColumnName = columnName; IsPrimaryKey = isPrimaryKey;
            IsIdentity = isIdentity;
            InsertIgnore = insertIgnore; UpdateIgnore = updateIgnore;
            SelectIgnore = selectIgnore;
            FormatStr = formatStr;
        }
    }

    /// <summary>
    /// 对象数据库表名配置
    /// </summary>
    public class EvdadorTable : global::System.Attribute
    {
        /// <summary>
        /// 表名
        /// </summary>
        public string TableName { set; get; }

        /// <summary>
        /// 对象数据库表名配置
        /// </summary>
        /// <param name="tableName">表名</param>
        public EvdadorTable(string tableName)
        {
            // Only the table name is stored; the Jxc classes pass names such as pur_order.
            TableName = tableName;
        }
    }


}
