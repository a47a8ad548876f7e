/*
 * Maps a set of item-type-to-item pairs onto one row ID in bas_itemdetail, and creates that row
 * and its bas_itemdetailmx child rows the first time a set is seen. The lookup key is the DetailMx
 * text "typeId:itemId/typeId:itemId" with type IDs ascending. GetDetailID(string) and
 * GetDetailIDByDesc parse their input into a dictionary, and GetDetailID(dictionary) builds the
 * key and queries it. When nothing matches, CheckDetailID decides whether GenerateDetailID may
 * insert. Get and Gets read existing rows, and ListByTypeID fetches them over HTTP.
 * UpdateDescriptionCode rebuilds the stored Description and Code text from the current type and
 * item names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using peltaNor.Basic;
using yPub;
using yPub.Enums;
using yUtil;

namespace branoNo.Basic
{
    /// <summary>
    /// 核算明细资料
    /// </summary>
    public class ItemDetail
    {
        /// <summary>
        /// 内部使用的用组成核算明细的Mx:ID字符串直接查明细ID
        /// 该字符串要求是ItemTypeID从小到大排序，如果首次有此明细组合，则自动生成
        /// </summary>
        /// <param name="DetailMx">组成核算明细的Mx:ID字符串</param>
        /// <returns>如明细组合不存在，则返回0</returns>
        public static int GetDetailID(string DetailMx)
        {
            // An empty string returns 0 without querying, which is the same value callers get for
            // a combination that is not found.
            if (DetailMx == "")
                return 0;
            // Each '/'-separated segment must be "typeId:itemId". A segment without ':' makes
            // s1[1] throw, and non-numeric text makes Convert.ToUInt32 throw.
            string[] s = DetailMx.Split('/');
            var m = new Dictionary<uint, uint>();
            foreach (string ss in s)
            {
                string[] s1 = ss.Split(':');
                uint typeid = Convert.ToUInt32(s1[0]);
                uint itemid = Convert.ToUInt32(s1[1]);
                // A repeated type ID overwrites the earlier pair, so "3:1/3:2" becomes {3:2}.
                m[typeid] = itemid;
            }
            // The dictionary overload sorts the keys itself, so the order of segments in DetailMx
            // does not change the result.
            return GetDetailID(m);
        }
        /// <summary>
        /// 通过使用的核算资料，查询明细ID，并且用此构造更好的缓存机制
        /// </summary>
        /// <param name="m">核算项目:核算明细</param>
        /// <returns>如明细组合不存在，则返回0</returns>
        public static int GetDetailID(Dictionary<uint, uint> m)
        {
            uint[] ss = m.Keys.ToArray();
            // Sorting the type IDs makes the key independent of dictionary order: {7:2, 3:15}
            // always yields "3:15/7:2".
            Array.Sort(ss);
            string s = "";
            for (int i = 0; i < ss.Length; i++)
            {
                if (i > 0)
                {
                    s += "/";
                }
                s += ss[i] + ":" + m[ss[i]];
            }
            // The match is an exact text comparison on DetailMx, so the stored value must have
            // been built with the same ascending order and separators.
            string sql = "select ID from bas_itemdetail where DetailMx ='" + s + "'";
            int detailId = yPub.Pub.Lite.GetInt(sql);
            // Only a positive result counts as found; any other result falls through to the
            // creation check.
            if (detailId > 0)
                return detailId;
            //先检查ID是不是正常,主要防止同时出现多个核算项目等于0

            if (CheckDetailID(m))
            {
                // The sorted type IDs are passed on, so the new DetailMx is built in the same
                // order as the key just queried.
                detailId = GenerateDetailID(m, ss);
            }
            return detailId;
        }
        /// <summary>生成明细资料ID
        /// 
        /// </summary>
        /// <param name="m"></param>
        /// <param name="ItemTypeIds"></param>
        /// <returns></returns>
        public static int GenerateDetailID(Dictionary<uint, uint> m, uint[] ItemTypeIds)
        {
            // Every entry of ItemTypeIds must be a key of m and an ID in bas_itemtype; the loop
            // reads both without checking.
            string sql;
            string detailmx = "";
            string desc = "";
            string code = "";
            for (int i = 0; i < ItemTypeIds.Length; i++)
            {
                if (i > 0)
                {
                    detailmx += "/";
                    desc += "/";
                    // Description always gets a '/' between types, but Code only gets one after
                    // some code was already added. For {3:0, 7:0} Code therefore stays "".
                    if (code != "")
                    {
                        code += "/";
                    }
                }
                detailmx += ItemTypeIds[i] + ":" + m[ItemTypeIds[i]];
                // The type row supplies the display name and FTable, the table that holds this
                // type's items.
                sql = "select * from bas_itemtype where tid=1 and id=" + ItemTypeIds[i];
                DataRow dr1 = yPub.Pub.Lite.GetDataRow(sql);
                desc += dr1["Name"];
                // An item ID of 0 means the type alone is part of the combination, so no item
                // lookup is done and nothing is added to Code.
                if (m[ItemTypeIds[i]] != 0)
                {
                    sql = "select Code,Name from " + dr1["FTable"] + " where TID=1 and ID=" + m[ItemTypeIds[i]];
                    DataRow dr2 = yPub.Pub.Lite.GetDataRow(sql);
                    // Each type contributes "TypeName" or "TypeName:ItemName"; for {3:15, 7:2}
                    // Description becomes "Name3:Item15/Name7:Item2".
                    desc = desc + ":" + dr2["Name"];
                    code += dr2["Code"];
                }
            }
            // The next ID is the current maximum plus one, or 1 when the table has no rows with
            // tid=1.
            sql = "select ifnull(max(ID)+1,1) from bas_itemdetail where tid =1 ";
            int newid = yPub.Pub.Lite.GetInt(sql);
            // Quotes are doubled in desc and code because they come from names and codes; detailmx
            // holds only digits, ':' and '/'.
            sql = "insert into bas_itemdetail(ID,TID,DetailMx,Description,Code) values(" + newid + ",1,'" + detailmx + "','" + desc.Replace("'", "''") + "','" + code.Replace("'", "''") + "')";
            yPub.Pub.Lite.Update(sql);

            // One bas_itemdetailmx row is written for each type, including types whose item ID is
            // 0.
            for (int i = 0; i < ItemTypeIds.Length; i++)
            {
                sql = "insert into bas_itemdetailmx(TID,DetailID,ItemTypeID,ItemID) values(1," + newid + "," + ItemTypeIds[i] + "," + m[ItemTypeIds[i]] + ")";
                yPub.Pub.Lite.Update(sql);
            }
            return newid;
        }

        /// <summary>
        /// A combination is accepted only if no type ID is 0 and the item IDs are all zero or all
        /// non-zero. For example {3:0, 7:0} and {3:15, 7:2} pass, {3:15, 7:0} fails, and an empty
        /// map fails.
        /// </summary>
        public static bool CheckDetailID(Dictionary<uint, uint> m)
        {
            int numNotNull = 0;
            int numIsNull = 0;
            foreach (KeyValuePair<uint, uint> kv in m)
            {
                if (kv.Key == 0)
                {
                    return false;//类型不能为0
                }
                if (kv.Value == 0)
                {
                    numIsNull++;
                }
                else
                {
                    numNotNull++;
                }
            }
            // The Count > 0 test is needed because an empty map would otherwise pass, with both
            // counters and Count all equal to 0.
            if (m.Count > 0 && (numIsNull == m.Count || numNotNull == m.Count))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// AccountID selects the detail row linked from bas_account, and ID selects the row
        /// directly; both filters may apply together. Non-numeric values make Convert.ToInt64
        /// throw.
        /// </summary>
        public static Itemdetail Get(Dictionary<string, string> p)
        {
            string sql = "select * from bas_itemdetail where tid=1";
            if (p.ContainsKey("AccountID") && p["AccountID"] != "")
            {
                sql = sql + " and ID in(select DetailID from bas_account where tid=1 and ID=" + Convert.ToInt64(p["AccountID"]) + ")";
            }
            if (p.ContainsKey("ID") && p["ID"] != "")
            {
                sql = sql + " and ID =" + Convert.ToInt64(p["ID"]);
            }
            DataRow dr = yPub.Pub.Lite.GetDataRow(sql);
            Type tp = new Itemdetail().GetType();
            // The first returned row is mapped onto an Itemdetail through yDataTable.ToObject.
            Itemdetail item = (Itemdetail)yDataTable.ToObject(dr, tp);
            return item;
        }

        public static Itemdetail[] Gets(Dictionary<string, string> p)
        {
            string sql = "select * from bas_itemdetail where tid=1";
            // A typeid of "" or "0" means no type filter, so every detail row with tid=1 is
            // returned.
            if (p.ContainsKey("typeid") && p["typeid"].ToString() != "" && p["typeid"].ToString() != "0")
            {
                sql = sql + " and ID in(select DetailID from bas_itemdetailmx where tid=1 and ItemTypeID=" + Convert.ToInt64(p["typeid"]);

                // && binds tighter than ||, so either Code_start or Code_end alone is enough to
                // enter the code-range branch.
                if (p.ContainsKey("Code_start") && p["Code_start"].ToString() != "" || p.ContainsKey("Code_end") && p["Code_end"].ToString() != "")
                {
                    string sql1 = "select FTable from bas_itemtype where tid=1 and ID=" + Convert.ToInt64(p["typeid"]);
                    string ftable = yPub.Pub.Lite.GetStr(sql1);
                    // The item codes are compared in the table named by the type's FTable, not in
                    // bas_itemdetail.
                    sql = sql + " and ItemID in(select ID from " + ftable + " where tid=1";
                    if (p.ContainsKey("Code_start") && p["Code_start"].ToString() != "")
                    {
                        sql = sql + " and Code>='" + p["Code_start"].Replace("'", "''") + "'";
                    }
                    if (p.ContainsKey("Code_end") && p["Code_end"].ToString() != "")
                    {
                        sql = sql + " and Code<='" + p["Code_end"].Replace("'", "''") + "'";
                    }
                    // Closes both subqueries, the ItemID subquery and the outer ID subquery opened
                    // by the typeid filter.
                    sql += "))";
                }
                else
                {
                    // Without a code range, only details whose item for this type is non-zero are
                    // kept, which leaves out type-only entries.
                    sql += " and ItemID!=0)";
                }

            }
            sql += " order by Code";
            DataTable dt = yPub.Pub.Lite.GetDataTable(sql);
            // The array is sized to the row count and filled in place by ToObjects.
            Itemdetail[] items = new Itemdetail[dt.Rows.Count];
            Type tp = new Itemdetail().GetType();
            yDataTable.ToObjects(dt, tp, items);
            return items;
        }
        public static Itemdetail[] ListByTypeID(string typeid)
        {
            // Reads the list from the HTTP endpoint instead of the local database; typeid is
            // appended to the URL as given.
            String url = "/basic/itemdetail/listbytypeid?typeid=" + typeid;
            string json = Http.HttpGetDataStrParams(url, null);
            return Json.FromJSON<Itemdetail[]>(json);
        }

        /// <summary>
        /// 根据某一类核算项目发生变动时，主动更新所有含有该条核算明细的明细资料
        /// </summary>
        /// <param name="typeid"></param>
        /// <param name="itemid"></param>
        public static void UpdateDescriptionCode(int typeid, int itemid)
        {
            // Grouping by DetailID returns each affected detail once, even if it holds the item
            // more than once.
            string sql = "select DetailID from bas_itemdetailmx where tid =" + Pub.TID +" and itemtypeid ="+typeid+" and itemid ="+itemid +" group by DetailID";
            List<int> detailids = Pub.Lite.GetIntList(sql);
            foreach(int detailid in detailids)
            {
                UpdateDescriptionCode(detailid);
            }
        }
        /// <summary>
        /// 更新核算明细资料的描述列和代码列
        /// </summary>
        /// <param name="DetailID"></param>
        public static void UpdateDescriptionCode(int DetailID)
        {
            Itemdetail item = evriNo.Basic.ItemDetail.Get(DetailID);
            List<Itemdetailmx> mxs = evriNo.Basic.ItemDetail.ListMx(DetailID);
            // The old Description and Code are kept so the write at the end happens only when the
            // rebuilt text differs.
            string Description2 = item.Description;
            item.Description = "";
            string Code2 = item.Code;
            item.Code = "";
            // The segments follow the order in which ListMx returns the child rows.
            for (int i = 0; i < mxs.Count; i++)
            {
                if (i > 0)
                {
                    item.Description += "/";
                    // A '/' is added to Code only before a non-zero item after the first entry.
                    // For {3:15, 7:2} Code becomes "Code15/Code2".
                    if (mxs[i].ItemID > 0)
                    {
                        item.Code += "/";
                    }
                }
                DataRow dr1 = evriNo.Basic.Itemtype.FirstByID(mxs[i].ItemTypeID);
                item.Description += dr1["Name"];
                if (mxs[i].ItemID > 0)
                {
                    string sql = "select Code,Name from " + dr1["FTable"] + " where tid="+Pub.TID+" and ID=" + mxs[i].ItemID;
                    DataRow dr2 = yPub.Pub.Lite.GetDataRow(sql);
                    item.Description = item.Description + ":" + dr2["Name"];
                    item.Code += dr2["Code"];
                }
            }
            // Skipping the update when nothing changed avoids a write for every detail that
            // contains an edited item.
            if(Description2 != item.Description || Code2 != item.Code)
            {
                evriNo.Ado.Update<Itemdetail>(item);
            }
        }


        /// <summary>
        /// 用于科目期初输入,直接传入类似草、江门:曹妃甸
        /// 此处没有排序,也不去判断类型是否从小到大
        /// </summary>
        /// <param name="desc"></param>
        /// <returns></returns>
        public static int GetDetailIDByDesc(string desc)
        {
            // An empty description returns 0 without querying.
            if (desc == "")
            {
                return 0;
            }
            Dictionary<uint, uint> m = new Dictionary<uint, uint>();
            string[] sz = desc.Split('/');
            foreach (string desc0 in sz)
            {
                string[] items = desc0.Split(':');
                // Each segment is "TypeName" or "TypeName:ItemName", and the type is looked up by
                // name. Unknown type names are skipped silently.
                DataRow dr = evriNo.Basic.Itemtype.FirstByName(items[0]);
                if (dr != null && Convert.ToInt32(dr["ID"]) > 0)
                {
                    uint typeid = Convert.ToUInt32(dr["ID"]);
                    if (items.Length > 1)
                    {
                        // When the item name does not resolve, the whole segment is dropped
                        // instead of being stored with item 0.
                        uint itemid = ItemQuery.GetIDByName(typeid, "", items[1]);
                        if (itemid != 0)
                        {
                            m[typeid] = itemid;
                        }
                    }
                    else
                    {
                        m[typeid] = 0;
                    }
                }
            }
            // GetDetailID sorts the type IDs, which is why this method needs no ordering of its
            // own.
            return GetDetailID(m);
        }
    }
}
