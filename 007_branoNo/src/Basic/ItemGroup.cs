/*
 * Saves, deletes and reads grouping rows in bas_item_group, which form a tree within each TypeID:
 * a row's PCode holds its parent's Code. Save checks required fields and the code prefix rule, and
 * checks that the parent exists. On edit it refuses to change the code of a row that has children.
 * ID 0 means insert and any other ID means update. Delete is refused while children exist, and TID
 * is fixed to 1 in these writes and queries.
 */
using peltaNor.Basic;
using evriNo.Basic;
using yPub;
using System;
using System.Data;
using System.Collections.Generic;
namespace branoNo.Basic
{
	public class ItemGroup
    {
		public static string Save(peltaNor.Basic.ItemGroup item)
        {
			item.TID=1;
			item.FStatus=1;
			string sql="";
			//基本验证
			if (item.TypeID==0||item.Code==""||item.Name=="")
			{
			    return "类别,代码和名称不能为空";
			}
			if (item.PCode == item.Code)
			{
				return "上级代码和代码不能相同";
			}
			// Code must start with PCode, so PCode 01 with Code 0102 passes and with 0201 fails.
			// An empty PCode passes because IndexOf of an empty string is 0.
			if(item.Code.IndexOf(item.PCode)!=0)
            {
				return "上级代码必须是代码的前面一部分";
            }
			if (item.PCode!="")
            {
				// The parent lookup uses the same TypeID and leaves out the row itself.
				sql = "select count(1) from bas_item_group where tid=1 and typeid="+item.TypeID.ToString()+" and code='"+SqlValue.Str(item.PCode)+"' and id != "+item.ID.ToString();
				Int32 b = Pub.Lite.GetInt(sql);
				if (b == 0)
				{
					return "上级代码不存在";
				}
			}
            if (item.ID!=0)
            {
				//修改时
				sql = "select * from bas_item_group where tid=1 and id=" + item.ID.ToString();
				peltaNor.Basic.ItemGroup o = evriNo.Ado.Item<peltaNor.Basic.ItemGroup>(sql);
				//看看代码是否修改了
				if (o.Code!= item.Code)
				{
					//如果修改看看是否下级
					sql = "select count(1) from bas_item_group where tid=1 and typeid="+o.TypeID.ToString()+" and pcode='"+SqlValue.Str(o.Code)+"' and id != "+item.ID.ToString() ;
					Int32 b = Pub.Lite.GetInt(sql);
					if(b>0) {
						return "有下级不能修改代码";
					}
				}
			}
            if (item.ID==0)
            {
				Int32 b = evriNo.Ado.Insert<peltaNor.Basic.ItemGroup>(item);
				if (b > 0)
				{
					return "";
				}
				else
				{
					return "新增失败！";
				}
			}
            else
            {
				Int32 b = evriNo.Ado.Update<peltaNor.Basic.ItemGroup>(item);
				if (b>0)
				{
					return "";
                }else
                {
					return "修改失败！";
                }
            }
		}

        public static string Delete(Int32 id)
        {
			//找是否存在下级
			string sql = "select * from bas_item_group where tid=1 and id=" + id.ToString();
			peltaNor.Basic.ItemGroup o = evriNo.Ado.Item<peltaNor.Basic.ItemGroup>(sql);
			// Only direct children, found by pcode, are counted, and the delete runs only when
			// there are none.
			sql = "select count(1) from bas_item_group where tid=1 and typeid="+o.TypeID.ToString()+" and pcode='"+SqlValue.Str(o.Code)+"'";
			Int32 b = Pub.Lite.GetInt(sql);
            if (b>0)
            {
				return "有下级不能删除";
            }
			sql= "delete from bas_item_group where id=" + id.ToString();
			Pub.Lite.Update(sql);
			return "";
		}

		public static peltaNor.Basic.ItemGroup Get(Int32 typeid, Dictionary<string, string> p)
        {
			// TypeID 0 returns null without a query. The ID, Code and Name filters are combined,
			// and limit 1 keeps a single row.
			if (typeid == 0)
				return null;
			string sql = "select * from bas_item_group where tid=1 and typeid="+typeid.ToString();
            if (p.ContainsKey("ID"))
            {
				sql= sql + " and ID='" + SqlValue.Str(p["ID"]) + "'";
            }
            if (p.ContainsKey("Code"))
            {
				sql = sql + " and Code='" + SqlValue.Str(p["Code"])+"'";
			}
            if (p.ContainsKey("Name"))
            {
				sql = sql + " and Name='" + SqlValue.Str(p["Name"])+"'";
			}
			sql=sql + " limit 1";
			peltaNor.Basic.ItemGroup item = evriNo.Ado.Item<peltaNor.Basic.ItemGroup>(sql);
			return item;
        }
        public static DataTable Gets(Dictionary<string, string> p)
        {
			// p must hold TypeID. When PCode is given, only the direct children of that code are
			// listed.
			string sql = "select t1.* from bas_item_group t1 where typeid='" + SqlValue.Str(p["TypeID"]) + "'";
            if (p.ContainsKey("PCode"))
            {
				sql = sql + " and t1.PCode='" + SqlValue.Str(p["PCode"]) + "'";
			}
			sql = sql + "  order by t1.Code";
			var dt = Pub.Lite.GetDataTable(sql);
			return dt;
        }
       
    }
}
