/*
 * Keeps auxiliary attribute type rows in bas_auxattr_type. Save stamps TID and status 9 before
 * writing. Delete runs a reference check, then refuses audited rows (status 100) and types that
 * still have rows in bas_auxattr, and only then deletes. Get and Gets read locally, while List
 * fetches the same kind of array over HTTP. Write methods return an empty string on success and a
 * message otherwise.
 */
using System;
using System.Collections.Generic;
using peltaNor.Basic;
using evriNo.Basic;
using yPub;
namespace branoNo.Basic
{
	public class AuxattrType
	{
        #region 基本档案
        //保存
        public static string Save(peltaNor.Basic.AuxattrType item)
        {
			// Status 9 is written on every save, whatever the caller sent.
			item.FStatus = 9;
			item.TID = Pub.TID;
			Int32 b = evriNo.Ado.Save<peltaNor.Basic.AuxattrType>(item);
			if (b > 0)
			{
				return "";
			}
			else
			{
				return "保存失败";
			}
		}
		//删除
		public static string Delete(Int32 ID)
        {
            //检查是否其它档案有引用
            string ret= ItemUse.CheckUse("bas_auxattr_type","ID",Pub.TID,ID,0);
            if (ret != "")
            {
                //不为空已经被引用返回
                return ret;
            }
			string sql = "select FStatus from bas_auxattr_type where TID =" + Pub.TID.ToString()+" and ID ="+ID.ToString();
			Int32 status = Pub.Lite.GetInt(sql);
			if (status == 100)
			{
				return $"已经审核不能删除";
			}
            else
            {
				//判断是否有下级
				sql = "select count(1) from bas_auxattr where PID="+ID.ToString();
				// Child rows are those in bas_auxattr whose PID equals this type's ID.
				Int32 b = Pub.Lite.GetInt(sql);
                if (b>0)
                {
					return "有下级辅助属性不能删除";
                }
            }
			//开始删除
			sql = "delete from bas_auxattr_type where TID =" + Pub.TID.ToString() + " and ID="+ID.ToString();
			Int32 c = Pub.Lite.Update(sql);
			if (c > 0)
			{
				return "";
			}
			else
			{
				return "删除失败";
			}
		}

		//获取单个
		public static peltaNor.Basic.AuxattrType Get(Dictionary<string, string> p)
        {
			return evriNo.Basic.AuxattrType.Get(Convert.ToInt32(p["ID"]));
        }
		//取得列表
		public static peltaNor.Basic.AuxattrType[] Gets(Dictionary<string, string> p)
        {
			// Every row is returned, ordered by ID.
			string sql = "select t1.* from bas_auxattr_type t1 where 1=1 order by t1.ID";
            List<peltaNor.Basic.AuxattrType> l= evriNo.Ado.List<peltaNor.Basic.AuxattrType>(sql);
			return l.ToArray();
        }
		//取得列表
		public static peltaNor.Basic.AuxattrType[] List(Dictionary<string, string>p)
        {
			//-----------------------
			string UrlPath = Pub.SjkLjfs;
			string url = "/basic/auxattr/type/list";
			//-----------------------
			string json = yUtil.Http.HttpGetDataStrParams(url, p);
			// The JSON reply is parsed straight into an array.
			var l= yUtil.Json.FromJSON<peltaNor.Basic.AuxattrType[]>(json);
			return l;
		}
        #endregion
    }
}
