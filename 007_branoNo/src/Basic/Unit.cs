/*
 * Fetches the unit list as a DataTable by sending the caller's parameters to the /basic/unit/list
 * HTTP endpoint.
 */
using System.Collections.Generic;
using System.Data;
using peltaNor.Basic;
using evriNo.Basic;
using yPub;
using yUtil;
namespace branoNo.Basic
{
	public class Unit
	{
        #region 业务方法
        //取得所用下标单位
		public static DataTable List(Dictionary<string,string> p)
        {
			//-----------------------
			string UrlPath = Pub.SjkLjfs;
			string url = "/basic/unit/list";
			//-----------------------
			DataTable dt = yUtil.Http.HttpGetTableParams(url, p);
			return dt;
		}
		#endregion
	}
}
