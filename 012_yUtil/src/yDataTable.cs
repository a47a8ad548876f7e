/*
 * Maps DataRow columns onto new objects and dictionaries. ToObject needs a parameterless
 * constructor. For each non-null column, it sets the public property whose name matches
 * case-insensitively, or else the matching public field, converting the cell through ChangeType.
 * ToObjects fills a given array row by row, and ToDict copies a row with DBNull turned into null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace yUtil
{
    /// <summary>
    /// DataRow 与实体对象、字典之间的转换，按列名对应公共属性和字段
    /// </summary>
    public static class yDataTable
    {
        public static object ToObject(DataRow row, Type type)
        {
            if (row == null)
            {
                return null;
            }
            object obj = Activator.CreateInstance(type);
            foreach (DataColumn col in row.Table.Columns)
            {
                object value = row[col];
                // Null cells are skipped, so the member keeps whatever value the constructor gave
                // it.
                if (value == DBNull.Value)
                {
                    continue;
                }
                PropertyInfo pi = type.GetProperty(col.ColumnName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                // A read-only property falls through to the field lookup, and a column that
                // matches neither a property nor a field is ignored.
                if (pi != null && pi.CanWrite)
                {
                    pi.SetValue(obj, ChangeType(value, pi.PropertyType), null);
                    continue;
                }
                FieldInfo fi = type.GetField(col.ColumnName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (fi != null)
                {
                    fi.SetValue(obj, ChangeType(value, fi.FieldType));
                }
            }
            return obj;
        }

        public static void ToObjects(DataTable table, Type type, Array items)
        {
            // Stops at the shorter of the row count and the array length, so any extra array slots
            // keep their earlier contents.
            for (int i = 0; i < table.Rows.Count && i < items.Length; i++)
            {
                items.SetValue(ToObject(table.Rows[i], type), i);
            }
        }

        public static Dictionary<string, object> ToDict(this DataRow row)
        {
            if (row == null)
            {
                return null;
            }
            Dictionary<string, object> dict = new Dictionary<string, object>();
            foreach (DataColumn col in row.Table.Columns)
            {
                dict[col.ColumnName] = row[col] == DBNull.Value ? null : row[col];
            }
            return dict;
        }

        private static object ChangeType(object value, Type type)
        {
            // Nullable targets convert to their underlying type, so an int? member receives an
            // int.
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            if (t.IsInstanceOfType(value))
            {
                return value;
            }
            if (t.IsEnum)
            {
                return Enum.ToObject(t, Convert.ToInt32(value));
            }
            if (t == typeof(DateTime))
            {
                DateTime d;
                // Text that cannot be parsed as a date gives DateTime.MinValue instead of an
                // exception.
                return DateTime.TryParse(value.ToString(), out d) ? d : DateTime.MinValue;
            }
            if (t == typeof(string))
            {
                return value.ToString();
            }
            if (t == typeof(bool))
            {
                string s = value.ToString();
                // Only "1" and "true" in any letter case give true; "0", "yes" and "false" all
                // give false.
                return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase);
            }
            // Unparsable text, such as "abc" for an int, gives the type's default value of 0.
            // Other exceptions, such as OverflowException, still propagate.
            try
            {
                return Convert.ChangeType(value, t);
            }
            catch (FormatException)
            {
                return Activator.CreateInstance(t);
            }
        }
    }
}
