/*
 * Escapes text for SQL by doubling quote characters, and gives an empty string for null.
 */
namespace branoNo.Basic
{
	//SQL文本转义
	internal static class SqlValue
	{
		//字符串值中的单引号转义
		public static string Str(string s)
		{
			if (s == null)
				return "";
			return s.Replace("'", "''");
		}
		//标识符(表名)中的双引号转义
		public static string Name(string s)
		{
			if (s == null)
				return "";
			return s.Replace("\"", "\"\"");
		}
	}
}
