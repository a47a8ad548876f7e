/*
 * Adds a health probe to the shared Pub class; it appends /health to the URL and returns the JSON
 * GET response.
 */
using System.Windows.Forms;
using System.Data.SQLite;

using yUtil;
using yPub;

using peltaNor;
using peltaNor.System;

namespace branoNo
{
	public class Pub : yPub.Pub
	{
		public static string Health(string url, string Server, string Port, string LogID, string LogPass, string DB)
		{
			string result;

			url += "/health";
			result = Http.HttpJsonGet(url);

			return result;
		}
	}
}
