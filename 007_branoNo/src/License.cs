/*
 * Clears the demo flag when a DES encryption of the stored license fields, joined with
 * underscores, equals the stored VerificationWin value; it always returns an empty string.
 */
using System.Windows.Forms;
using System.Data.SQLite;

using yUtil;
using yPub;
using evriNo;

using peltaNor;
using peltaNor.System;

namespace branoNo
{
	public class License
	{
		public static string CheckLicenseSimple() {
			peltaNor.System.License license = Ado.Item<peltaNor.System.License>("","");
			string code = license.LicenseCode+"_"+license.Product+"_"+license.Terminal+"_"+license.UserCount+"_"+license.Customer+"_"+license.Phone;
			var result = DES.EncryptString(code, "CHANGEME");
			if(result== license.VerificationWin)
			{
				yPub.Pub.Demo = false;
			}
			return "";
		}
	}
}
