/*
 * Handles sign-in and permission checks for the desktop client, keeping the session in static
 * fields of yPub.Pub. CheckUser and CheckUserActMgr compare an MD5 of the entered key with the
 * stored Pwd. On success they mark the session as admin with an empty power list and record the
 * user's ID and name. TenantList asks the server for tenants and fills the tenant entries.
 * CheckUserPower then tests IsAdmin and Powers, and failures show a message box and return false.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;

using yUtil;
using yPub;

using peltaNor;
using peltaNor.System;

namespace branoNo
{
	public class User
	{
		public static bool CheckUserActMgr(string UserName, string UserKey, string MachineCode)
		{
			string sql = "select * from sys_actmgr_user where Name = '" + (UserName ?? "").Replace("'", "''") + "'";
			// Manager accounts come from the LiteSet connection rather than Lite.
			DataRow dr = yPub.Pub.LiteSet.GetDataRow(sql);
			if (dr == null)
			{
				MessageBox.Show("用户名不正确!", "提示");
				return false;
			}
			string key = Md5.MD5(UserKey);
			if (dr["Pwd"].ToString() != key)
			{
				MessageBox.Show("密码不正确!", "提示");
				return false;
			}
			yPub.Pub.IsAdmin = true;
			yPub.Pub.Powers = new string[] { };
			yPub.Pub.FUserID = Convert.ToInt32(dr["ID"]);
			yPub.Pub.FUserName = dr["Name"].ToString();
			return true;
		}

		public static bool TenantList(string UserName, string UserKey, string MachineCode)
		{
			bool result;
			Dictionary<string, object> ret;
			SysAccount[] data;

			result = false;
			//客户端用户名后台接收不需要用sqlite的单引号转义方式
			UserName = UserName.Replace("'", "");
			ret = branoNo.System.User.TenantList(UserName, UserKey, MachineCode);
            if (ret== null)
            {
				MessageBox.Show("连接服务端失败!", "提示");
				return result;
			}
			// The reply must hold code, and msg on failure; code "0" means success, and data then
			// holds the tenant list.
			string code = ret["code"].ToString();
			if (code != "0") {
				MessageBox.Show(ret["msg"].ToString(), "提示");
				return result;
			}

			data = Json.FromJSON<SysAccount[]>(Json.ToJSON(ret["data"]));
			yPub.Pub.SysTenant = new DictionaryEntry[data.Length];
			for (int i=0;i< data.Length; i++)
            {
				// Each entry keeps the ID as key and ID|Name as value, so ID 5 named Main gives
				// 5|Main.
				yPub.Pub.SysTenant[i] = new DictionaryEntry(data[i].ID.ToString(), data[i].ID.ToString() + "|" + data[i].Name);
            }
			result = true;
			return result;
		}

		public static bool CheckUserPower(string Power, int ShowTip = 1)
		{
			return CheckUserPower(yPub.Pub.FUserID, Power, ShowTip);
		}

		/// <summary>
		/// 检查用户权限
		/// </summary>
		/// <param name="UserID">要检查的用户ID</param>
		/// <param name="Power">权限编码，分全功能码和部分功能码，如：ST_SAL_ORD_Edit,ST_SAL_ORD</param>
		/// <param name="ShowTip">0不显示提示,不显示提示</param>
		public static bool CheckUserPower(int UserID, string Power, int ShowTip = 1)
		{
			//UserID:要检查的用户ID
			//Power:权限类别，全功能码或部分功能码
			//ShowTip=0不显示提示
			bool b = false;
			// Besides the exact code, the first segment and the first two segments also grant
			// access. ST_SAL_ORD_Edit matches ST_SAL_ORD_Edit, ST or ST_SAL, but not ST_SAL_ORD.
			// Admin sessions pass without checking.
			string[] ps = Power.Split(new char[] { '_' });
			string ps1 = ps[0];
			string ps12 = "";
			if (ps.Length >= 2)
			{
				ps12 = ps[0] + "_" + ps[1];
			}
			if (yPub.Pub.IsAdmin)
			{
				b = true;
			}
			else
			{
				foreach (string s in yPub.Pub.Powers)
				{
					if (s == Power || s == ps1 || s == ps12)
					{
						b = true;
						break;
					}
				}
			}
			if (!b && ShowTip == 1) MessageBox.Show("您没有该项权限!", "提示");

			return b;
		}

		public static bool CheckUser(string UserName, string UserKey, string MachineCode)
		{
			//客户端用户名后台接收不需要用sqlite的单引号转义方式
			UserName = UserName.Replace("'", "");
			// A fresh connection is used for the login and becomes yPub.Pub.Lite only after the
			// checks pass, so a failed login leaves the current connection in place.
			yPub.SQLite lite = new yPub.SQLite();

			string sql = "select * from sys_user where Name = '" + UserName + "'";
			DataRow dr = lite.GetDataRow(sql);
			if (dr == null)
			{
				MessageBox.Show("用户名不正确!", "提示");
				return false;
			}
			string key = Md5.MD5(UserKey);
			if (dr["Pwd"].ToString() != key)
			{
				MessageBox.Show("密码不正确!", "提示");
				return false;
			}
			yPub.Pub.IsAdmin = true;
			yPub.Pub.Powers = new string[] { };
			yPub.Pub.FUserID = Convert.ToInt32(dr["ID"]);
			yPub.Pub.FUserName = dr["Name"].ToString();

			yPub.Pub.Lite = lite;
			return true;
		}
	}
}
