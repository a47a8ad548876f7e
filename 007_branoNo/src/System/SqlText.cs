/*
 * Formats values for splicing into SQL text. Str doubles single quotes, and Num keeps only whole
 * numbers and turns anything else into "0".
 */
namespace branoNo.System
{
	internal static class SqlText
	{
		public static string Str(object value)
		{
			return value == null ? "" : value.ToString().Replace("'", "''");
		}

		public static string Num(object value)
		{
			long n;
			// Null, text such as "12a", and values outside the long range all become "0". An input
			// of "-3" stays "-3".
			return value != null && long.TryParse(value.ToString(), out n) ? n.ToString() : "0";
		}
	}
}
