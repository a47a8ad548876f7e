/*
 * Keeps the tenant's chart of accounts in the local SQLite table bas_account through Pub.Lite, and
 * sends add, edit and paging requests to the server instead. Account codes form a tree: each
 * dot-separated segment is one level deeper, so "1001.01" sits under "1001". Save runs
 * PrepareAndCheck, which assigns the ID, root, parent, full name, level and leaf (Detail) flag. It
 * then inserts or updates the row, and AfterSave clears the parent's leaf flag. Delete sets that
 * flag back once a parent has no children left. Import and ImportDefault send every row through
 * Save, and Export writes the same eight columns that Import reads.
 */
using System;
using System.Data;
using System.Windows.Forms;
using evriNo;
using peltaNor;
using yPub;
using yUtil;
using System.Collections.Generic;
using MiniExcelLibs;
using peltaNor.Basic;
using System.Data.SQLite;

namespace branoNo.Basic
{
    public class Account
    {
        /// <summary>
        /// Returns the tenant's accounts ordered by code, with group, currency and item-detail
        /// names joined in. DCDesc holds '借' when DC is 1 and '贷' for any other value. StatusName
        /// starts empty here.
        /// </summary>
        public static DataTable List(int Level,string str)
        {
			// str packs a code prefix and a group ID as "prefix-groupid". For example, "1001-3"
			// filters to codes like '1001%' when Level is 1, and to GroupID 3 when Level is 2.
			string[] strs = str.Split('-');

			string sql = @"select t1.ID,t1.Code,t1.Name,t1.FullName,t1.MnemonicCode,t2.Name AcctGroup,case when t1.DC = 1 then '借' else '贷' end DCDesc, t3.Description ItemDetailStr, t1.FStatus,'' StatusName
                ,t4.Name CurrencyName
                from bas_account t1 left join bas_acctgroup t2 on t1.GRoupID = t2.GroupID and t1.tid = t2.tid
                left join bas_currency t4 on t1.CurrencyID=t4.ID and t1.tid=t4.tid
                left join bas_itemdetail t3 on t1.DetailID = t3.ID and t1.tid = t3.tid where t1.TID =" + Pub.TID;
			
			// An empty str, or a Level other than 1 or 2, adds no filter. Export relies on this
			// with List(0,""), which returns every account.
			if (str != "")
			{
				if (Level == 1)
				{
					sql = sql + " and t1.Code like '" + strs[0].Replace("'", "''") + "%'";
				}

				if (Level == 2)
				{
					// For Level 2, str must contain a '-' followed by a number, or strs[1] throws.
					sql = sql + " and t1.GroupID=" + Convert.ToInt32(strs[1]);
				}
			}

            sql += " order by t1.Code";
			DataTable dt = Pub.Lite.GetDataTable(sql);

            // Fills the blank StatusName column from each row's FStatus.
            dt = StatusEnum.TableSetStatusName(dt);

            return dt;
		}




        /// <summary>
        /// 保存 basic
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string Add(peltaNor.Basic.Account item)
        {
            string url, str;
            Dictionary<string, object> dict;

            str = Pub.SjkLjfs;

            url = "/basic/account/add";
            // Sends the account to the server instead of the local database. A response code of
            // "0" means success, and the result is an empty string; otherwise the server's msg
            // text is returned.
            dict = Http.HttpPostDict(url, item);

            if (dict["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return dict["msg"].ToString();
            }
        }

        /// <summary>
        /// 保存 basic
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string Edit(peltaNor.Basic.Account item)
        {
            string url, str;
            Dictionary<string, object> dict;
            str = Pub.SjkLjfs;

            url = "/basic/account/edit";
            // Works the same way as Add but uses an HTTP PUT to the edit endpoint, so the server
            // is expected to find the account by its existing ID.
            dict = Http.HttpPutDict(url, item);

            if (dict["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return dict["msg"].ToString();
            }
        }

        /// <summary>
        /// 保存 basic
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static R Save(peltaNor.Basic.Account item)
        {
            //basic
            if (item.FStatus != 100)
            {
                // Status 100 is the value Delete treats as audited, and it is kept as is. Any
                // other value is reset to 1, so saving an unaudited account always leaves it at
                // status 1.
                item.FStatus = 1;
            }
            string sql = "";
            string str = "";
            int i = 0;

            // Every later query filters on tid, so the item is stamped with the current tenant
            // before it is checked or stored.
            item.TID = Pub.TID;

            // An ID of 0 marks a new account. Import and ImportDefault set the ID of an existing
            // code first, so their rows take the edit branch.
            if (item.ID == 0)
            {
                item.CreateUserID = Pub.FUserID;
                item.UpdateUserID = Pub.FUserID;
                item.CreateAt = DateTime.Now;
                item.UpdateAt = DateTime.Now;
                
                // PrepareAndCheck must run before Insert. It assigns the new ID and fills RootID,
                // PID, FullName, FLevel and Detail, none of which the caller supplies.
                str = PrepareAndCheck(item);
                if (str != "")
                {
                    return R.Fail(str);
                }

                // A return of 0 from Insert is treated as failure. AfterSave runs only after the
                // row is stored.
                i = Ado.Insert(item);
                if (i == 0)
                {
                    return R.Fail("会计科目保存失败！");
                }
                else
                {
                    // The new account's parent has at least one child now, so AfterSave clears the
                    // parent's leaf flag.
                    Account.AfterSave(item);

                    return R.Success(item);
                }
            }
            else  //edit
            {
                // Reloads the stored row so the original creator and creation time survive the
                // edit. Only the update user and time change.
                var item0 = Ado.Item<peltaNor.Basic.Account>("tid=" + Pub.TID + " and id=" + item.ID, "");
                item.CreateUserID = item0.CreateUserID;
                item.CreateAt = item0.CreateAt;
                item.UpdateUserID = Pub.FUserID;

                str = PrepareAndCheck(item);
                if (str != "")
                {
                    return R.Fail(str);
                }

                // UpdateAt is set only after the checks pass, just before Update writes the row.
                item.UpdateAt = DateTime.Now;
                i = Ado.Update(item);
                if (i == 0)
                {
                    return R.Fail("会计科目保存失败！");
                }
                else
                {
                    Account.AfterSave(item);

                    return R.Success(item);
                }
            }
        }

        /// <summary>
        /// Marks the parent of a saved account as a non-leaf. A top-level code has no dot and no
        /// parent, so nothing changes for it. The method always returns an empty string.
        /// </summary>
        public static string AfterSave(peltaNor.Basic.Account item)
        {
            if (item.Code.IndexOf(".") == -1)
            {
                //最顶级
            }
            else
            {
                // The parent code is everything before the last dot. For "1001.01.02" that is
                // "1001.01".
                int i = item.Code.LastIndexOf(".");
                //更新上级明细状态为非明细
                Dictionary<int, string> p = new Dictionary<int, string> { { Pub.TID, item.Code.Substring(0, i) } };
                var item0 = Ado.Item<peltaNor.Basic.Account>("tid=" + Pub.TID + " and code='" + item.Code.Substring(0, i).Replace("'", "''") + "'","");
                // The parent is written back only when it is still marked as a leaf, which avoids
                // a redundant update.
                if (item0.Detail==1)
                {
                    item0.Detail = 0;
                    Ado.Update(item0);
                }
            }
            return "";
        }

        /// <summary>
        /// basic 准备数据 和 基本的数据检查
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string PrepareAndCheck(peltaNor.Basic.Account item)
        {
            string sql = "";
            string str = "";

            // Checks run in this order, and the first failure is returned as the message: code and
            // name, then group, direction and currency. Each of these must be non-empty or
            // non-zero.
            if (item.Code == "" || item.Name == "")
            {
                return "科目代码和名称不能为空";
            }

            if (item.GroupID == 0)
            {
                return "【" + item.Code + "," + item.Name + "】科目类型不能为空";
            }

            if (item.DC == 0)
            {
                return "【" + item.Code + "," + item.Name + "】科目方向不能为空";
            }

            if (item.CurrencyID == 0)
            {
                return "【" + item.Code + "," + item.Name + "】币别不能为空";
            }


            //新增时生成id
            if (item.ID == 0)
            {
                // A new ID is the tenant's highest ID plus one, or 1 when the tenant has no
                // accounts yet. It is assigned before GetRoot because a top-level account uses its
                // own ID as its RootID.
                sql = "select ifnull(max(ID)+1,1) from bas_account where tid=" + item.TID;
                item.ID = Pub.Lite.GetInt(sql);
            }

            // GetRoot, GetParent and GetDetail each write fields onto item and return an empty
            // string or an error. They run in this order, and the first error stops the save.
            str = GetRoot(item);
            if (str != "")
            {
                return str;
            }

            str = GetParent(item);
            if (str != "")
            {
                return str;
            }


            str = GetDetail(item);
            if (str != "")
            {
                return str;
            }

            return "";
        }

        /// <summary>
        /// Sets RootID from the code's first segment. For "1001.01.02", it reads the RootID stored
        /// on account "1001".
        /// </summary>
        public static string GetRoot(peltaNor.Basic.Account item)
        {
            string sql = "";

            //用代码判断顶层
            int i = item.Code.IndexOf(".");
            // A code with no dot is top-level and is its own root.
            if (i == -1) //顶层会计科目
            {
                item.RootID = item.ID;
            }
            else
            {
                //上级找到父节点id
                sql = "select RootID from bas_account where tid=" + Pub.TID + " and Code = '" + item.Code.Substring(0, i).Replace("'", "''") + "'";
                // The first-level account must already exist. A RootID of 0 is treated as not
                // found.
                int RootID = Pub.Lite.GetInt(sql);
                if (RootID == 0) { return "找不到一级科目"; }
                item.RootID = RootID;
            }

            return "";
        }

        /// <summary>
        /// Sets PID, FullName and FLevel from the direct parent, meaning the code before the last
        /// dot.
        /// </summary>
        public static string GetParent(peltaNor.Basic.Account item)
        {
            string sql = "";

            int i = item.Code.IndexOf(".");
            if (i == -1) //顶层会计科目
            {
                item.PID = 0;
                item.FullName = item.Name;
                item.FLevel = 1;
            }
            else
            {
                // Unlike GetRoot, this uses the last dot, so it finds the immediate parent rather
                // than the top-level account.
                int lastdot = item.Code.LastIndexOf(".");
                Dictionary<int, string> d = new Dictionary<int, string> { { Pub.TID, item.Code.Substring(0, lastdot) } };
                var pr = evriNo.Ado.Item<peltaNor.Basic.Account>("tid=" + Pub.TID + " and code = '" + item.Code.Substring(0, lastdot).Replace("'", "''") + "'", "");
                // An ID of 0 on the returned account is treated as not found.
                if (pr.ID == 0)
                {
                    return "找不到上级科目";
                }
                item.PID = pr.ID;
                // The full name chains the names down the tree with "_". If the parent's FullName
                // is "A_B" and this account's name is "C", the result is "A_B_C". The level is the
                // parent's level plus one.
                item.FullName = pr.FullName + "_" + item.Name;
                item.FLevel = pr.FLevel + 1;
            }
            return "";
        }

        /// <summary>
        /// Sets the leaf flag from the current rows: Detail is 1 when no stored code starts with
        /// this code plus ".", and 0 otherwise. The method always returns an empty string.
        /// </summary>
        public static string GetDetail(peltaNor.Basic.Account item)
        {
            // The trailing ".%" matches only codes below this account. For example, "1001.01"
            // matches but "10010" does not, and the account's own code is excluded.
            List<peltaNor.Basic.Account> list = Ado.List<peltaNor.Basic.Account>("tid=" + Pub.TID + " and code != '" + item.Code.Replace("'", "''") + "' and code like '" + item.Code.Replace("'", "''") + ".%'", "");
            if (list == null || list.Count == 0)
            {
                item.Detail = 1;
            }
            else
            {
                item.Detail = 0;
            }

            return "";
        }

        /// <summary>
        /// 传入id获取一笔
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static DataRow Get(Dictionary<string, string> p)
        {
            // Builds one account row with its group, item-detail and currency names. The ID, Code
            // and Name keys in p are each optional, and any that are present are combined with
            // AND.
            string sql = @"select t1.*,t2.Name GroupName,ifnull(t3.DetailMx,'') DetailMx, ifnull(t3.Description,'') Description,t4.Name CurrencyName
	            from bas_account t1 left join bas_acctgroup t2 
	            on t1.GroupID=t2.GroupID and t1.tid=t2.tid
	            left join bas_itemdetail t3 on t1.DetailID=t3.ID and t1.tid=t3.tid
                left join bas_currency t4 on t1.CurrencyID=t4.ID and t1.tid=t4.tid
	            where t1.tid=" + Pub.TID;

            if (p.ContainsKey("ID"))
            {
                sql = sql + " and t1.ID=" + Convert.ToInt32(p["ID"]);
            }

            if (p.ContainsKey("Code"))
            {
                sql = sql + " and t1.Code='" + p["Code"]?.Replace("'", "''") + "'";
            }

            if (p.ContainsKey("Name"))
            {
                sql = sql + " and t1.Name='" + p["Name"]?.Replace("'", "''") + "'";
            }

            // Import and ImportDefault treat a null row as meaning the code does not exist yet.
            DataRow dr = Pub.Lite.GetDataRow(sql);

            return dr;
        }


        /// <summary>
        /// Finds an account by exact code, but only among leaf accounts (Detail=1). A parent
        /// account's code therefore finds nothing here.
        /// </summary>
        public static DataRow GetDetail(string code)
        {

            string sql = @"select t1.ID,t1.Code,t1.Name,t1.FullName,t1.CurrencyID,t3.Name CurrencyName,t1.DetailID,ifnull(t2.DetailMx,'') DetailMx, ifnull(t2.Description,'') Description
	            from bas_account t1 
	            left join bas_itemdetail t2 on t1.DetailID=t2.ID and t1.tid=t2.tid
	            left join bas_currency t3 on t1.CurrencyID=t3.ID and t1.tid=t3.tid
	            where t1.tid=" + Pub.TID + " and t1.Detail=1 and t1.Code='" + code?.Replace("'", "''") + "'";

            DataRow dr = Pub.Lite.GetDataRow(sql);

            return dr;
        }

        /// <summary>
        /// Searches leaf accounts whose code or full name contains the given text anywhere.
        /// </summary>
        public static DataTable GetDetailLike(string where)
        {
            string sql = @"select t1.ID,t1.Code,t1.Name,t1.FullName,t1.CurrencyID,t3.Name CurrencyName,t1.DetailID,ifnull(t2.DetailMx,'') DetailMx, ifnull(t2.Description,'') Description
	            from bas_account t1 
	            left join bas_itemdetail t2 on t1.DetailID=t2.ID and t1.tid=t2.tid
	            left join bas_currency t3 on t1.CurrencyID=t3.ID and t1.tid=t3.tid
	            where t1.tid=" + Pub.TID + " and t1.Detail=1 and (t1.Code like '%" + where?.Replace("'", "''") + "%' or t1.FullName like '%" + where?.Replace("'", "''") + "%')";
            DataTable dt = Pub.Lite.GetDataTable(sql);
            return dt;
        }


        /// <summary>
        /// Returns one page of accounts for the tenant. Every filter key in p is optional, and an
        /// empty value is treated as if the key were absent.
        /// </summary>
        public static DataTable Gets(Dictionary<string, string> p)
        {
            string sql = @"select a.*,b.Name CurrencyName, b.ExchangeRate, ifnull(c.DetailMx, '') DetailMx,ifnull(c.Description, '') Description,ifnull(c.Description, '') ItemDetailStr,'' StatusName
                from bas_account a
                left join bas_currency b on a.CurrencyID = b.ID and a.tid = b.tid
                left join bas_itemdetail c on a.DetailID = c.ID and a.tid = c.tid
                where a.tid =" + Pub.TID;

            if (p.ContainsKey("checkDetail") && p["checkDetail"] == "1")
            {
                sql = sql + " and a.detail=1";
            }

            if (p.ContainsKey("stats") && p["stats"] != "")
            {
                // ToIntList turns each comma-separated status into an integer before it goes into
                // the IN list.
                sql = sql + " and a.FStatus in(" + ToIntList(p["stats"]) + ")";
            }

            if (p.ContainsKey("Code_prefix") && p["Code_prefix"] != "")
            {
                sql = sql + " and a.Code like '" + p["Code_prefix"]?.Replace("'", "''") + "%'";
            }

            if (p.ContainsKey("Code_start") && p["Code_start"] != "")
            {
                sql = sql + " and a.Code >= '" + p["Code_start"]?.Replace("'", "''") + "'";
            }

            if (p.ContainsKey("Code_end") && p["Code_end"] != "")
            {
                // The 'z' suffix makes the end code include its own sub-accounts. For example,
                // with Code_end "1002", the code "1002.01" still passes because '.' sorts before
                // 'z'.
                sql = sql + " and a.Code <= '" + p["Code_end"]?.Replace("'", "''") + "z'";
            }

            if (p.ContainsKey("Kmjb_start") && p["Kmjb_start"] != "")
            {
                sql = sql + " and a.FLevel >= " + Convert.ToInt32(p["Kmjb_start"]);
            }

            if (p.ContainsKey("Kmjb_end") && p["Kmjb_end"] != "")
            {
                sql = sql + " and a.FLevel <= " + Convert.ToInt32(p["Kmjb_end"]);
            }

            // Accounts with FStatus 0 or lower are hidden unless checkJykm is present with a value
            // other than "0".
            if (!p.ContainsKey("checkJykm") || (p.ContainsKey("checkJykm") && p["checkJykm"] == "0"))
            {
                sql = sql + " and a.FStatus > 0";
            }

            if (p.ContainsKey("where") && p["where"] != "")
            {
                sql = sql + " and (a.Code like '%" + p["where"]?.Replace("'", "''") + "%' or a.FullName like '%" + p["where"]?.Replace("'", "''") + "%')";
            }

            if (p.ContainsKey("id") && p["id"] != "")
            {
                sql = sql + " and a.id = " + Convert.ToInt32(p["id"]);
            }


            // The local named size holds the page number from "current", and current holds the
            // page size from "size". The defaults are page 1 with 20 rows.
            int size = 1;
            if (p.ContainsKey("current"))
                size = Convert.ToInt32(p["current"]);

            int current = 20;
            if (p.ContainsKey("size"))
            {
                current = Convert.ToInt32(p["size"]);
            }

            // This is the row offset. For page 3 with 20 rows it is (3-1)*20 = 40, giving "limit
            // 40,20".
            int limited = (size - 1) * current;

            sql = sql + " order by a.Code limit " + limited + "," + current;

            DataTable dt = Pub.Lite.GetDataTable(sql);

            dt = StatusEnum.TableSetStatusName(dt);

            return dt;
        }

        /// <summary>
        /// Rebuilds a comma list in which each part must parse as an integer. Convert.ToInt32
        /// throws on any non-numeric part, so the whole query fails instead of running.
        /// </summary>
        private static string ToIntList(string s)
        {
            string[] parts = s.Split(',');
            for (int k = 0; k < parts.Length; k++)
            {
                parts[k] = Convert.ToInt32(parts[k]).ToString();
            }
            return string.Join(",", parts);
        }

        /// <summary> /// 分页 /// </summary> /// <param name="p"></param> /// <returns></returns>
        public static DataTable Page(Dictionary<string, string> p)
        {
            DataTable dt; string str;
            str = Pub.SjkLjfs;

            // The page comes from the server endpoint, not from the local database like Gets.
            dt = Http.HttpGetTableParams(@"/basic/account/page", p);

            return dt;
        }

        /// <summary>
        /// Returns every leaf account of the tenant as typed objects, ordered by code. The
        /// dictionary argument is not read.
        /// </summary>
        public static peltaNor.Basic.Account[] DetailAccountList(Dictionary<string, string> p)
        {
            string sql = @"select a.*,b.Name CurrencyName,ifnull(c.DetailMx,'') DetailMx from bas_account a left join bas_currency b on a.CurrencyID=b.ID and a.tid=b.tid
	        left join bas_itemdetail c on a.DetailID=c.ID and a.tid=c.tid
	        where a.tid=" + Pub.TID + " and a.detail=1 order by a.Code";

            DataTable dt = Pub.Lite.GetDataTable(sql);

            peltaNor.Basic.Account[] items = new peltaNor.Basic.Account[dt.Rows.Count];
            // The array is sized to the row count first, and ToObjects fills it from the table
            // rows.
            yUtil.yDataTable.ToObjects(dt, new peltaNor.Basic.Account().GetType(), items);
            return items;
        }

        /// <summary>
        /// Copies a preset chart of accounts for the given TID from the Pub.LiteSet database into
        /// the current tenant. Groups are copied first because each account's GroupID must exist
        /// when Save checks it.
        /// </summary>
        public static string ImportDefault(int TID)
        {
            var sql = "select * from bas_acctgroup where TID=" + TID;

            DataTable dt = Pub.LiteSet.GetDataTable(sql);

            foreach (DataRow dr in dt.Rows)
            {
                peltaNor.Basic.Acctgroup item = new peltaNor.Basic.Acctgroup();
                item.TypeID = Convert.ToInt32(dr["TypeID"]);
                item.GroupID = Convert.ToInt32(dr["GroupID"]);
                item.Name = dr["Name"].ToString();
                // Acctgroup.Save stamps Pub.TID, so the rows are written under the current tenant
                // rather than the source TID. The first failure stops the import.
                string str = Acctgroup.Save(item);
                if (str != "")
                {
                    return str;
                }
            }

            // Ordering by code saves "1001" before "1001.01", so each parent already exists when
            // GetRoot and GetParent look it up.
            sql = "select * from bas_account where TID=" + TID + " order by Code";

            dt = Pub.LiteSet.GetDataTable(sql);

            foreach (DataRow dr in dt.Rows)
            {

                peltaNor.Basic.Account item = new peltaNor.Basic.Account();
                //找一下code是否存在
                DataRow dr1 = Get(new Dictionary<string, string> { { "Code", dr["Code"].ToString() } });
                // If the code already exists, its ID is reused so that Save updates the row
                // instead of inserting a duplicate.
                if (dr1 != null)
                {
                    item.ID = Convert.ToInt32(dr1["ID"]);
                }
                item.DetailID = 0;
                item.Code = dr["Code"].ToString();
                item.Name = dr["Name"].ToString();
                item.MnemonicCode = dr["MnemonicCode"].ToString();
                item.GroupID = Convert.ToInt32(dr["GroupID"]);
                item.DC = Convert.ToInt32(dr["DC"]);
                item.CurrencyID = Convert.ToInt32(dr["CurrencyID"]);
                item.IsCash = Convert.ToInt32(dr["IsCash"]);
                item.IsBank = Convert.ToInt32(dr["IsBank"]);
                item.IsCashFlow = Convert.ToInt32(dr["IsCashFlow"]);
                // A failed Save stops the loop with its message. Accounts saved before it stay in
                // place.
                var rr = Account.Save(item);
                if (rr.Code != 0)
                {
                    return rr.Msg;
                }
            }

            return "";
        }

        /// <summary>
        /// 提交审核
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string SubmitAudit(int id)
        {
            // Auditing is handled by the shared Status helper, which takes the table name and the
            // row ID.
            return Status.SubmitAudit("bas_account", id);
        }

        public static string UnAudit(int id)
        {
            return Status.UnAudit("bas_account", id);
        }


        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string Delete(int id)
        {
            // Any child row (one whose PID is this ID) blocks the delete, so a tree is removed
            // from its leaves upward.
            string sql = "select count(1) from bas_account where TID=" + Pub.TID + " and PID=" + id;
            int i = Pub.Lite.GetInt(sql);
            if (i > 0)
            {
                return "有下级的会计科目不能删除";
            }

            sql = "";

            var item = Ado.Item<peltaNor.Basic.Account>("select * from bas_account where TID=" + Pub.TID + " and ID=" + id);
            // Status 100 is the audited status that Save keeps. Such accounts cannot be deleted.
            if (item.FStatus == 100)
            {
                return "已经审核的会计科目不能删除";
            }


            // A non-empty result from CheckUse means other records still use this account, and the
            // method returns that result as its message.
            string iuses = ItemUse.CheckUse("bas_account", "ID", Pub.TID, id, 0);
            if (iuses != "") return iuses;


            sql = "delete from bas_account where TID=" + Pub.TID + " and ID = " + id;

            int i1 = Pub.Lite.Update(sql);
            if (i1 < 1)
            {
                return "会计科目删除失败";
            }

            // Once the row is gone, the parent is counted for remaining children. If none remain,
            // the parent is marked as a leaf again, which undoes what AfterSave did.
            sql = "select count(1) from bas_account where TID=" + Pub.TID + " and PID=" + item.PID + " and ID != " + item.PID;
            int i2 = Pub.Lite.GetInt(sql);
            if (i2 == 0)
            {
                sql = "update bas_account set Detail=1 where tid=" + Pub.TID + " and id=" + item.PID;
                Pub.Lite.Update(sql);
            }

            return "";

        }

        /// <summary>
        /// Imports account groups from a table with the columns 类别, 组别 and 名称. All three columns
        /// must be present before any row is read.
        /// </summary>
        public static string ImportGroup(DataTable dt)
        {
            string[] names = new string[] { "类别", "组别", "名称" };
            foreach (string s in names)
            {
                if (!dt.Columns.Contains(s))
                {
                    return "缺少【" + s + "】列！";
                }
            }

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                peltaNor.Basic.Acctgroup item = new peltaNor.Basic.Acctgroup();
                item.TID = Pub.TID;
                item.TypeID = Convert.ToInt32(dt.Rows[i]["类别"]);
                item.GroupID = Convert.ToInt32(dt.Rows[i]["组别"]);
                item.Name = dt.Rows[i]["名称"].ToString();
                // Rows are saved in order. The first error is returned, and groups saved before it
                // remain.
                string str = Acctgroup.Save(item);
                if (str!="")
                {
                    return str;
                }
            }
            return "";
        }

        /// <summary>
        /// Imports accounts from a sheet laid out like the one Export writes. All eight columns are
        /// required, and each row goes through Save.
        /// </summary>
        public static string Import(DataTable dt)
        {
            string[] names = new string[] { "科目代码", "科目名称", "助记码", "状态", "币别", "余额方向", "项目核算", "科目类型" };
            foreach (string s in names)
            {
                if (!dt.Columns.Contains(s))
                {
                    return "缺少【" + s + "】列！";
                }
            }

            // Rows are saved in file order, so a child row that comes before its parent fails the
            // parent lookup in PrepareAndCheck.
            for(int i=0;i<dt.Rows.Count;i++)
            {
                peltaNor.Basic.Account item = new peltaNor.Basic.Account();

                item.Code = dt.Rows[i]["科目代码"].ToString();
                item.Name = dt.Rows[i]["科目名称"].ToString();
                if(dt.Columns.Contains("助记码"))
                {
                    item.MnemonicCode = dt.Rows[i]["助记码"].ToString();
                }

                // An unknown currency name leaves CurrencyID unset, and PrepareAndCheck then
                // rejects the row on its currency check.
                DataRow dr = Currency.GetByName(dt.Rows[i]["币别"].ToString());
                if(dr!=null)
                {
                    item.CurrencyID = Convert.ToInt32(dr["ID"]);
                }

                // '借' maps to 1. Any other text, including an empty cell, maps to -1.
                item.DC = 1;
                if (dt.Rows[i]["余额方向"].ToString()!="借")
                {
                    item.DC = -1;
                }
                // Only the text "已审核" gives status 100, which Save keeps. Every other status
                // becomes 1 in Save.
                if (dt.Rows[i]["状态"].ToString() == "已审核")
                {
                    item.FStatus = 100;
                }

                // An unknown account type stops the import with its message. Rows before it stay
                // saved.
                DataRow dr1 = Acctgroup.GetByName(dt.Rows[i]["科目类型"].ToString());
                if(dr1!=null)
                {
                    item.GroupID = Convert.ToInt32(dr1["GroupID"]);
                }
                else
                {
                    return "科目类型【" + dt.Rows[i]["科目类型"]?.ToString() + "】不存在!";
                }

                // The item-detail ID is looked up by the description shown in the 项目核算 column,
                // which is the same text Export writes there.
                item.DetailID = ItemDetail.GetDetailIDByDesc(dt.Rows[i]["项目核算"].ToString());

                // Matching on code lets a re-import update existing accounts instead of adding
                // copies.
                DataRow dr3 = Get(new Dictionary<string, string> { { "Code", item.Code } });
                if (dr3 != null)
                {
                    item.ID = Convert.ToInt32(dr3["ID"]);
                }

                var r = Save(item);
                if (r.Code != 0)
                {
                    return r.Msg;
                }
            }
            return "";
        }

        /// <summary>
        /// Writes every account of the tenant to an Excel file chosen by the user. If the dialog is
        /// cancelled, nothing is written.
        /// </summary>
        public static void Export()
        {
            DataTable dt = List(0,"");

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Excel文件(*.xlsx)|*.xlsx|Excel文件(*.xls)|*.xls|所有文件(*.*)|*.*";

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string strFileName = saveFileDialog.FileName;

                DataTable dt2 = new DataTable();

                // These headers match the columns Import requires, so an exported file can be
                // imported back.
                string[] names = new string[] { "科目代码", "科目名称", "助记码", "状态", "币别", "余额方向", "项目核算", "科目类型" };
                foreach (string s in names)
                {
                    dt2.Columns.Add(s);
                }

                foreach (DataRow dr in dt.Rows)
                {
                    DataRow row = dt2.NewRow();
                    row["科目代码"] = dr["Code"];
                    row["科目名称"] = dr["Name"];
                    row["助记码"] = dr["MnemonicCode"];
                    // The numeric status is turned back into its display name, so "已审核" shows up
                    // for status 100 only if StatusEnum names it that way.
                    row["状态"] = StatusEnum.ByID(Convert.ToInt32(dr["FStatus"])).Name;
                    row["币别"] = dr["CurrencyName"];
                    row["余额方向"] = dr["DCDesc"];
                    row["项目核算"] = dr["ItemDetailStr"];
                    row["科目类型"] = dr["AcctGroup"];
                    dt2.Rows.Add(row);
                }
                // The arguments write a header row to Sheet1 and allow an existing file at that
                // path to be overwritten.
                MiniExcelLibs.MiniExcel.SaveAs(strFileName, dt2, true, "Sheet1", ExcelType.UNKNOWN, null, true);
            }
        }
    }
}
