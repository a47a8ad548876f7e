/*
 * Handles material item rows in bas_wlitem. It does bulk import from a DataTable, local list and
 * single reads that join in auxiliary attribute, default stock and default place names, and a save
 * that keeps the unit list in step. Save writes the item first, then rebuilds a unit string from
 * the stored WlUnit rows and compares it with item.Units; only when they differ are the WlUnit
 * rows deleted and inserted again. Other calls are forwarded over HTTP, and write paths return an
 * empty string on success.
 */
using System;
using System.Collections.Generic;
using System.Data;
using peltaNor.Basic;
using evriNo.Basic;
using yPub;
using System.Linq;
using yUtil;
namespace branoNo.Basic
{
	public class Wlitem { 

        #region 批量导入
        //导入的Excel的dataTable,表头，代码,名称,基本计量单位(基本单位),助记词,规格,默认仓库(名称)
        public static string Import(DataTable dt)
        {
            // Column headers are matched exactly, so a sheet must use these Chinese header names.
            if (!dt.Columns.Contains("代码") || !dt.Columns.Contains("名称")  || !dt.Columns.Contains("基本单位"))
            {
                return "代码,名称,基本单位是必有列！";
            }
            // Every row is checked for empty required fields before any insert, so one bad row
            // stops the whole import with nothing written.
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["代码"].ToString()==""|| dr["名称"].ToString()==""|| dr["基本单位"].ToString()=="")
                {
                    return "代码,名称,基本单位不能为空！";
                }
            }
            //查看之前是否已经存在数
            foreach (DataRow dr in dt.Rows)
            {
                string sql = "select * from bas_wlitem where tid=" + Pub.TID.ToString() + " and code='"+SqlValue.Str(dr["代码"].ToString())+"'";
                peltaNor.Basic.Wlitem hist= evriNo.Ado.Item<peltaNor.Basic.Wlitem>(sql);
                // A row whose code already exists for this TID is skipped, not updated. For
                // duplicate codes within the sheet, only the first is inserted, because later rows
                // then find it.
                if(hist.ID>0)
                {
                    continue;
                }
                peltaNor.Basic.Wlitem item = new peltaNor.Basic.Wlitem();
                item.Code = dr["代码"].ToString();
                item.Name= dr["名称"].ToString();
                item.Unit = dr["基本单位"].ToString();
                //助记码
                if (dt.Columns.Contains("助记码"))
                    item.MnemonicCode = dr["助记码"].ToString();
                //model
                if (dt.Columns.Contains("规格型号"))
                    item.Model = dr["规格型号"].ToString();
                //仓库
                if (dt.Columns.Contains("默认仓库"))
                {
                    // A non-empty default stock name is resolved to its ID through
                    // Stock.GetByName, and an empty cell leaves DefaultStockID unset.
                    if (dr["默认仓库"].ToString() != "")
                    {
                        peltaNor.Basic.Stock smodel = evriNo.Basic.Stock.GetByName(dr["默认仓库"].ToString());
                        item.DefaultStockID = smodel.ID;
                    }
                        
                }
                    

                // TID, status 1 and the creation and update stamps are the same for every inserted
                // row.
                item.TID = Pub.TID;
                item.FStatus = 1;
                item.CreateAt = DateTime.Now;
                item.UpdateAt = DateTime.Now;
                item.CreateUserID = Pub.FUserID;
                item.UpdateUserID = Pub.FUserID;
                evriNo.Ado.Insert<peltaNor.Basic.Wlitem>(item);
            }

            return "";
        }
        #endregion

        #region 物料档案操作
        /// <summary>
        /// 取得物料列表
        /// </summary>
        /// <returns></returns>
        public static peltaNor.Basic.Wlitem[] Gets(Dictionary<string, string> p)
        {
            // Each join also matches tid, so the joined names come only from rows with the same
            // TID.
            string sql = @"select t1.*,t2.AuxMx,t2.Description AuxDesc ,t3.Name DefaultStock, t4.Name DefaultSP
		    from bas_wlitem t1 left join bas_auxattr_wl t2 on t1.AuxID=t2.ID and t1.tid=t2.tid 
            left join bas_stock t3 on t1.DefaultStockID=t3.ID and t1.tid=t3.tid
             left join bas_stockplace t4 on t1.DefaultSPID=t4.id and t1.tid=t4.tid
            where t1.tid=" + Pub.TID.ToString();
            // findstr matches part of Code, Name or Model. Code_start is a prefix, so 01 keeps
            // 0101 but not 1001, and empty values are ignored.
            if(p!=null && p.ContainsKey("findstr") && p["findstr"] != "")
            {
                sql = sql + " and (t1.Code like '%"+ SqlValue.Str(p["findstr"]) +"%' or t1.Name like '%" + SqlValue.Str(p["findstr"]) + "%' or t1.Model like '%" + SqlValue.Str(p["findstr"]) + "%')";
            }
            if (p != null && p.ContainsKey("Code_start") && p["Code_start"] != "")
            {
                sql = sql + " and t1.Code like '" + SqlValue.Str(p["Code_start"]) + "%'";
            }

            sql = sql + " order by t1.Code";
            List<peltaNor.Basic.Wlitem> l = evriNo.Ado.List<peltaNor.Basic.Wlitem>(sql);
            l = peltaNor.Basic.Wlitem.AfterFind(l);
            return l.ToArray();
        }
        /// <summary>
        /// 取得物料列表
        /// </summary>
        /// <returns></returns>
        public static DataTable List(Dictionary<string, string> p)
        {
            //-----------------------
            string UrlPath = Pub.SjkLjfs;
            string url = "/basic/wlitem/list";
            //-----------------------
            DataTable dt = yUtil.Http.HttpGetTableParams(url,p);
            return dt;
        }

        /// <summary>
        /// 通过ID取得物料实体,以取得主要信息
        /// </summary>
        /// <returns></returns>
        public static peltaNor.Basic.Wlitem Get(Dictionary<string, string> p)
        {
            string sql = @"select t1.*,t2.AuxMx,t2.Description AuxDesc ,t3.Name DefaultStock, t4.Name DefaultSP
	         from bas_wlitem t1 left join bas_auxattr_wl t2 on t1.AuxID=t2.ID and t1.tid=t2.tid 
             left join bas_stock t3 on t1.DefaultStockID=t3.ID and t1.tid=t3.tid
             left join bas_stockplace t4 on t1.DefaultSPID=t4.id and t1.tid=t4.tid
	         where t1.tid="+Pub.TID.ToString();

            // With neither ID nor Code in p, only the TID filter applies.
            if (p.ContainsKey("ID"))
            {
                sql = sql + " and t1.ID='" + SqlValue.Str(p["ID"]) + "'";
            }
            if (p.ContainsKey("Code"))
            {
                sql = sql + " and t1.Code='" + SqlValue.Str(p["Code"])+"'";
            }
            peltaNor.Basic.Wlitem wl = evriNo.Ado.Item<peltaNor.Basic.Wlitem>(sql);
            wl = peltaNor.Basic.Wlitem.AfterGet(wl); 
            return wl;
        }


        /// <summary>
        /// 保存
        /// </summary>
        /// <returns></returns>
        public static string Save(peltaNor.Basic.Wlitem item)
        {
            //必备信息
            item.TID = Pub.TID;
            item.FStatus = 1;
            item.UpdateAt = DateTime.Now;
            item.UpdateUserID = Pub.FUserID;
            //创建人是谁
            if (item.ID == 0)
            {
                item.CreateAt = DateTime.Now;
                item.CreateUserID = Pub.FUserID;
            }
            else
            {
                peltaNor.Basic.Wlitem oitem=evriNo.Basic.Wlitem.Get(item.ID);
                item.CreateAt = oitem.CreateAt;
                item.CreateUserID = oitem.CreateUserID;
            }
            //辅助属性ID
            if (item.AuxMx == null || item.AuxMx == "")
            {
                // A null or empty AuxMx means no auxiliary attribute, so AuxID is 0. Otherwise
                // GetAuxID resolves the ID from AuxMx and AuxDesc.
                item.AuxID = 0;
            }
            else
            {
                item.AuxID = evriNo.Basic.Auxattr.GetAuxID(item.AuxMx, item.AuxDesc);
            }
            int b = evriNo.Ado.Save<peltaNor.Basic.Wlitem>(item);
            if (b > 0)
            {
                //以上 wlitem 已经保存操作完成,但还需要保存单位列表
                //先取出来以前保存的

                List<peltaNor.Basic.WlUnit> hist= evriNo.Basic.WlUnit.GetsByWlid(item.ID);
                //形成units
                string url = "";
                // The stored units are rebuilt into the same Name=ratio(unit) form, joined by
                // semicolons, so they can be compared with item.Units as text.
                for (int i=0;i<hist.Count;i++)
                {
                    if (i > 0) url = url + ";";
                    //小数要去截断后面的0
                    string s = hist[i].Ratio.ToString();
                    // Trailing zeros are trimmed only when there is a decimal point, so 12.500
                    // becomes 12.5 and 12.000 becomes 12, while 100 stays 100.
                    if (s.Contains("."))
                    {
                        s = s.TrimEnd('0').TrimEnd('.');
                    }
                    // item.Unit is the current base unit, so a stored Box with ratio 12.000 and
                    // unit pcs gives Box=12(pcs).
                    url = url + hist[i].Name + "=" + s +"(" + item.Unit + ")";
                }
                //判断有修改时才修改
                if (url != item.Units)
                {
                    // When the two texts differ, all stored units for the item are deleted and the
                    // whole list is inserted again from item.Units; an empty Units only deletes.
                    if (hist.Count > 0 )
                    {
                        evriNo.Basic.WlUnit.DeletesByWlid(item.ID);
                    }
                    if (item.Units != null && item.Units != "")
                    {
                        //重新添加
                        string[] sunitArr = item.Units.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        // Empty entries left by doubled or trailing semicolons have already been
                        // dropped by the split.
                        for (int i = 0; i < sunitArr.Length; i++)
                        {
                            // Each entry is split at "=", and the ratio is the text before "(".
                            // For example, "Box=12(pcs)" gives name Box and ratio 12. An entry
                            // without "(" uses all text after "=" as the ratio.
                            string[] unitItem = sunitArr[i].Split('=');
                            string unitName = unitItem[0];
                            int j = unitItem[1].IndexOf("(");
                            string ratio = j >= 0 ? unitItem[1].Substring(0,j) : unitItem[1];
                            decimal d = Convert.ToDecimal(ratio);
                            // Each new WlUnit takes the saved item's TID and ID.
                            peltaNor.Basic.WlUnit wlunit = new peltaNor.Basic.WlUnit
                            {
                                TID = item.TID,
                                WlID = item.ID,
                                Name = unitName,
                                Ratio = d
                            };
                            evriNo.Ado.Insert<peltaNor.Basic.WlUnit>(wlunit);
                        }
                    }
                }
                return "";
            }
            else
            {
                return "保存失败!";
            }
        }

        #endregion
        #region 配置方案
        #endregion
        //更新物料档案的FullName字段
        public static Dictionary<string,object> UpdateFullName(Dictionary<string,object> p)
        {
            //-----------------------
            string UrlPath = Pub.SjkLjfs; 
            // Forwards p as an HTTP PUT to the updateFullName endpoint and returns the reply
            // dictionary as is.
            string url = "/basic/wlitem/updateFullName";
            //-----------------------
            Dictionary<string, object> ret = Http.HttpPutDict(url,p);
            return ret;
        }

        /// <summary>
        /// 取得物料示例下级数量
        /// </summary>
        /// <param name="PID">代码</param>
        /// <returns></returns>
        public static int SubCount(string PID )
        {
            //-----------------------
            string UrlPath = Pub.SjkLjfs;
            // PID is appended to the query string as given. The reply text is converted with
            // Convert.ToInt32, which throws if it isn't an integer.
            string url = "/basic/wlitem/subcount?PID="+PID;
            //-----------------------
            string ret = Http.HttpGetStr(url);
            return Convert.ToInt32(ret);
        }
        public static string Del(int ID)
        {
            // Reference checks and the delete are both left to ItemUse.Delete on bas_wlitem.
            return ItemUse.Delete("bas_wlitem", ID, 0);
        }
    }
}
