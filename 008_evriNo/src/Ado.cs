using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using peltaNor;
using yPub;
using yUtil;

namespace evriNo
{
    /// <summary>
    /// 实体与表的映射：表名取 [EvdadorTable]，公共属性和字段对应同名列（表中没有的列不读写），
    /// [EvdadorColumn] 的 IsPrimaryKey 为更新条件，InsertIgnore/UpdateIgnore 在新增/修改时跳过。
    /// 不带 T 的方法用 Pub.Lite，带 T 的在调用者的事务里执行。查不到记录时 Item 返回新的空实体。
    /// </summary>
    public class Ado
    {
        /// <summary>
        /// One mapped member: Name is the column name after any EvdadorColumn override, Get reads
        /// the member from an entity instance, and Attr is null when the member has no
        /// EvdadorColumn.
        /// </summary>
        private class Column
        {
            public string Name;
            public Func<object, object> Get;
            public EvdadorColumn Attr;
        }

        /// <summary>
        /// Static cache shared by every call; entries are added on first lookup and never removed
        /// here, so a column added to a table after it is cached is not used by inserts or updates.
        /// </summary>
        private static readonly Dictionary<string, HashSet<string>> tableColumns = new Dictionary<string, HashSet<string>>();

        #region 查询

        public static T Item<T>(string sql) where T : new()
        {
            return First<T>(Pub.Lite.GetDataTable(sql));
        }

        /// <summary>
        /// Fetches the whole result of Select but keeps only its first row, since no limit is added
        /// to the SQL.
        /// </summary>
        public static T Item<T>(string where, string order) where T : new()
        {
            return Item<T>(Select<T>(where, order));
        }

        public static T ItemT<T>(string sql, SQLiteTransaction tr) where T : new()
        {
            return First<T>(Pub.Lite.GetDataTableT(sql, tr.Connection, tr));
        }

        public static List<T> List<T>(string sql) where T : new()
        {
            return ToList<T>(Pub.Lite.GetDataTable(sql));
        }

        public static List<T> List<T>(string where, string order) where T : new()
        {
            return List<T>(Select<T>(where, order));
        }

        public static List<T> List<T>(string sql, List<SQLiteParameter> parameters) where T : new()
        {
            // A null parameter list is passed on as null rather than as an empty array.
            return ToList<T>(Pub.Lite.GetDataTable(sql, parameters == null ? null : parameters.ToArray()));
        }

        public static List<T> ListT<T>(string sql, SQLiteTransaction tr) where T : new()
        {
            return ToList<T>(Pub.Lite.GetDataTableT(sql, tr.Connection, tr));
        }

        /// <summary>
        /// where and order are raw SQL fragments appended as given; null or empty ones are skipped.
        /// Example: where "Status=1" and order "ID desc" give select * from tbl where Status=1
        /// order by ID desc, with tbl taken from the type's EvdadorTable.
        /// </summary>
        private static string Select<T>(string where, string order)
        {
            string sql = "select * from " + TableName(typeof(T));
            if (!string.IsNullOrEmpty(where))
            {
                sql += " where " + where;
            }
            if (!string.IsNullOrEmpty(order))
            {
                sql += " order by " + order;
            }
            return sql;
        }

        private static T First<T>(DataTable dt) where T : new()
        {
            // No table or no rows gives a new default T rather than null; rows after the first are
            // ignored.
            if (dt == null || dt.Rows.Count == 0)
            {
                return new T();
            }
            return (T)yDataTable.ToObject(dt.Rows[0], typeof(T));
        }

        private static List<T> ToList<T>(DataTable dt) where T : new()
        {
            List<T> list = new List<T>();
            // A null table gives an empty list, the same as a table with no rows.
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    list.Add((T)yDataTable.ToObject(row, typeof(T)));
                }
            }
            return list;
        }

        #endregion

        #region 新增 修改 保存

        /// <summary>
        /// 新增一行，返回新行的 rowid（失败为 0）
        /// </summary>
        public static int Insert<T>(T item)
        {
            SQLiteParameter[] ps;
            string sql = InsertSql(item, null, out ps);
            return Pub.Lite.Insert(sql, ps);
        }

        public static int InsertT<T>(T item, SQLiteTransaction tr)
        {
            SQLiteParameter[] ps;
            string sql = InsertSql(item, tr, out ps);
            return Pub.Lite.InsertT(sql, ps, tr);
        }

        /// <summary>
        /// 按主键修改一行，返回影响的行数
        /// </summary>
        public static int Update<T>(T item)
        {
            SQLiteParameter[] ps;
            string sql = UpdateSql(item, null, out ps);
            return Pub.Lite.Update(sql, ps);
        }

        public static int UpdateT<T>(T item, SQLiteTransaction tr)
        {
            SQLiteParameter[] ps;
            string sql = UpdateSql(item, tr, out ps);
            return Pub.Lite.UpdateT(sql, ps, tr.Connection, tr);
        }

        /// <summary>
        /// ID 为 0 时新增，否则修改；返回 ID（失败为 0）
        /// </summary>
        public static int Save<T>(T item)
        {
            // KeyId looks only for a member mapped to the name ID, even when update keys come from
            // IsPrimaryKey, so such entities still need a nonzero ID to take the update path.
            int id = KeyId(item);
            if (id == 0)
            {
                return Insert(item);
            }
            return Update(item) > 0 ? id : 0;
        }

        public static int SaveT<T>(T item, SQLiteTransaction tr)
        {
            int id = KeyId(item);
            if (id == 0)
            {
                return InsertT(item, tr);
            }
            return UpdateT(item, tr) > 0 ? id : 0;
        }

        private static int KeyId(object item)
        {
            // Matches the mapped column name case-insensitively without checking the real table; a
            // missing ID member or a null value both give 0, since Convert.ToInt32 of null is 0.
            Column id = Columns(item.GetType()).FirstOrDefault(c => string.Equals(c.Name, "ID", StringComparison.OrdinalIgnoreCase));
            return id == null ? 0 : Convert.ToInt32(id.Get(item));
        }

        private static string InsertSql(object item, SQLiteTransaction tr, out SQLiteParameter[] ps)
        {
            string table = TableName(item.GetType());
            HashSet<string> existing = TableColumns(table, tr);
            List<string> names = new List<string>();
            List<SQLiteParameter> list = new List<SQLiteParameter>();
            foreach (Column c in Columns(item.GetType()))
            {
                // Members flagged InsertIgnore and members with no matching table column are left
                // out of the column list entirely.
                if ((c.Attr != null && c.Attr.InsertIgnore) || !existing.Contains(c.Name))
                {
                    continue;
                }
                names.Add(c.Name);
                list.Add(new SQLiteParameter("@" + c.Name, DbValue(c.Get(item))));
            }
            ps = list.ToArray();
            // Each parameter is named @ plus the column name to match its placeholder; columns
            // Code and Qty give insert into t(Code,Qty) values(@Code,@Qty).
            return "insert into " + table + "(" + string.Join(",", names) + ") values(" + string.Join(",", names.Select(n => "@" + n)) + ")";
        }

        private static string UpdateSql(object item, SQLiteTransaction tr, out SQLiteParameter[] ps)
        {
            string table = TableName(item.GetType());
            HashSet<string> existing = TableColumns(table, tr);
            // Only members whose column exists in the table can appear in either the SET list or
            // the key list.
            List<Column> columns = Columns(item.GetType()).Where(c => existing.Contains(c.Name)).ToList();
            // Key columns are those marked IsPrimaryKey; when none are, a column named ID (any
            // case) is used instead.
            List<Column> keys = columns.Where(c => c.Attr != null && c.Attr.IsPrimaryKey).ToList();
            if (keys.Count == 0)
            {
                keys = columns.Where(c => string.Equals(c.Name, "ID", StringComparison.OrdinalIgnoreCase)).ToList();
            }
            List<string> sets = new List<string>();
            List<SQLiteParameter> list = new List<SQLiteParameter>();
            foreach (Column c in columns)
            {
                // keys holds the same Column instances as columns, so Contains matches by
                // reference; key members are never set, and UpdateIgnore members are skipped.
                if (keys.Contains(c) || (c.Attr != null && c.Attr.UpdateIgnore))
                {
                    continue;
                }
                sets.Add(c.Name + "=@" + c.Name);
                list.Add(new SQLiteParameter("@" + c.Name, DbValue(c.Get(item))));
            }
            foreach (Column c in keys)
            {
                // Key values use the @k_ prefix so WHERE placeholders stay apart from SET
                // placeholders. Example: ID=5, Name=x gives update t set Name=@Name where ID=@k_ID
                // with @Name=x and @k_ID=5.
                list.Add(new SQLiteParameter("@k_" + c.Name, DbValue(c.Get(item))));
            }
            ps = list.ToArray();
            return "update " + table + " set " + string.Join(",", sets) + " where " + string.Join(" and ", keys.Select(c => c.Name + "=@k_" + c.Name));
        }

        /// <summary>
        /// 日期按程序中的格式存：只有日期的为 yyyy-MM-dd，否则 yyyy-MM-dd HH:mm:ss；布尔存 1/0，null 存 NULL
        /// </summary>
        private static object DbValue(object value)
        {
            if (value == null)
            {
                return DBNull.Value;
            }
            if (value is DateTime)
            {
                DateTime d = (DateTime)value;
                // A time of day of exactly midnight is written as date-only text; any other time
                // is written to the second, so fractions of a second are dropped.
                return d.ToString(d.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss");
            }
            if (value is bool)
            {
                return (bool)value ? 1 : 0;
            }
            if (value.GetType().IsEnum)
            {
                // Enums are stored as their integer value.
                return Convert.ToInt32(value);
            }
            // Other values, such as strings and numbers, go to SQLite unchanged.
            return value;
        }

        #endregion

        #region 映射

        private static string TableName(Type type)
        {
            EvdadorTable attr = (EvdadorTable)Attribute.GetCustomAttribute(type, typeof(EvdadorTable));
            if (attr == null)
            {
                // Every mapping operation needs the table name, so a type without EvdadorTable
                // fails here before any SQL runs.
                throw new InvalidOperationException(type.FullName + " 没有 EvdadorTable");
            }
            return attr.TableName;
        }

        private static List<Column> Columns(Type type)
        {
            List<Column> list = new List<Column>();
            foreach (PropertyInfo pi in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Only readable, writable, non-indexed public instance properties map; public
                // instance fields below are all included, read-only ones too.
                if (pi.CanRead && pi.CanWrite && pi.GetIndexParameters().Length == 0)
                {
                    PropertyInfo p = pi;
                    list.Add(Describe(pi, o => p.GetValue(o, null)));
                }
            }
            foreach (FieldInfo fi in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                list.Add(Describe(fi, fi.GetValue));
            }
            return list;
        }

        private static Column Describe(MemberInfo member, Func<object, object> get)
        {
            EvdadorColumn attr = (EvdadorColumn)Attribute.GetCustomAttribute(member, typeof(EvdadorColumn));
            // A non-empty ColumnName overrides the member name; otherwise the member name is the
            // column name.
            string name = attr != null && !string.IsNullOrEmpty(attr.ColumnName) ? attr.ColumnName : member.Name;
            return new Column { Name = name, Get = get, Attr = attr };
        }

        /// <summary>
        /// 表的实际列名（不分大小写），按数据库文件与表缓存
        /// </summary>
        private static HashSet<string> TableColumns(string table, SQLiteTransaction tr)
        {
            // Including Pub.Lite.conn keeps the same table name under different connection values
            // in separate cache entries.
            string key = Pub.Lite.conn + "|" + table;
            HashSet<string> set;
            if (tableColumns.TryGetValue(key, out set))
            {
                return set;
            }
            string sql = "pragma table_info(" + table + ")";
            DataTable dt = tr == null ? Pub.Lite.GetDataTable(sql) : Pub.Lite.GetDataTableT(sql, tr.Connection, tr);
            set = new HashSet<string>(dt.Rows.Cast<DataRow>().Select(r => r["name"].ToString()), StringComparer.OrdinalIgnoreCase);
            tableColumns[key] = set;
            return set;
        }

        #endregion
    }
}
