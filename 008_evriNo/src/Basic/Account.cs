/*
 * Reads, validates and saves chart-of-accounts records, partly through the HTTP service and partly
 * through the local SQLite database reached via Pub.Lite and Ado. Account codes are dot-separated
 * paths such as 1001.01.02, and the hierarchy fields are derived from them. When Save is not in
 * API mode it calls PrepareAndCheck, which assigns a new ID and then has GetRoot, GetParent and
 * GetDetail fill RootID, PID, FullName, FLevel and Detail before the row is inserted or updated.
 * Most write methods return an empty string on success and the server's msg text otherwise.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using peltaNor;
using yPub;
using yUtil;

namespace evriNo.Basic
{
    //会计科目服务
    public class Account
    {
        /// <summary>
        /// 按ID返回单个会计科目
        /// </summary>
        /// <param name="id">科目Id主键</param>
        /// <returns></returns>
        public static peltaNor.Basic.Account Get(int id)
        {
            string sqlStr;
            peltaNor.Basic.Account item;

            sqlStr = "select * from bas_account where ID=" + id.ToString();
            item = Ado.Item<peltaNor.Basic.Account>(sqlStr);

            return item;
        }
        /// <summary>
        /// 按科目代码返回科目,科目代码唯一
        /// </summary>
        /// <param name="code">科目代码</param>
        /// <returns></returns>
        public static peltaNor.Basic.Account FirstByCode(string code)
        {
            string sqlStr;
            peltaNor.Basic.Account item;
            DataRow dr;
            
            // The code passes through SqlStr so embedded single quotes stay inside the literal;
            // the query filters by code only, not by TID.
            sqlStr = "select * from bas_account where Code='" + SqlStr(code) + "'";
            dr = Pub.Lite.GetDataRow(sqlStr);
            // ToObject maps the returned row onto a new Account; the throwaway instance only
            // supplies the target type.
            item = (peltaNor.Basic.Account)yDataTable.ToObject(dr, new peltaNor.Basic.Account().GetType());

            return item;
        }
        public static peltaNor.Basic.Account FirstDetailByCode(string code)
        {
            string sqlStr;
            peltaNor.Basic.Account item;
            DataRow dr;

            // Same lookup as FirstByCode, restricted to Detail=1 rows, the leaf accounts that
            // GetDetail marks when no other code extends this one.
            sqlStr = "select * from bas_account where Detail=1 and Code='" + SqlStr(code) + "'";
            dr = Pub.Lite.GetDataRow(sqlStr);
            item = (peltaNor.Basic.Account)yDataTable.ToObject(dr, new peltaNor.Basic.Account().GetType());

            return item;
        }
        /// <summary>
        /// 按科目树的层级 Level 及科目编码 FNumber 返回科目树  
        /// </summary>
        /// <param name="Level">科目层级，级别从1,2,3.。。向下</param>
        /// <param name="FNumber">面值字符串，配合Level使用，返回科目树用</param>
        /// <returns></returns>
        public static DataTable List(int Level,string FNumber)
        {
            DataTable dt;

            // Level and FNumber are appended to the query string as given, and the server builds
            // the tree.
            dt = Http.HttpGetTable("/basic/account/list?Level="+Level.ToString()+"&FNumber="+FNumber);
            return dt;
        }
        public static string Disable(int id)
        {
            return "";
        }
        public static string Enable(int id)
        {
            return "";
        }
        public static string Add(peltaNor.Basic.Account item)
        {
            string MyUrl;
            Dictionary<string, object> rs;
            MyUrl = "/basic/account/add";
            rs = Http.HttpPostDict(MyUrl, item);
            // The service signals success with a code of "0"; callers get "" on success and the
            // server's msg text otherwise.
            if (rs["code"].ToString()=="0")
            {
                return "";
            }
            else
            {
                return rs["msg"].ToString();
            }
        }
        public static string Edit(peltaNor.Basic.Account item)
        {
            string MyUrl;
            Dictionary<string, object> rs;

            MyUrl = "/basic/account/edit";
            rs = Http.HttpPutDict(MyUrl, item);
            // Same result convention as Add, but sent as a PUT.
            if (rs["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return rs["msg"].ToString();
            }
        }
        public static Dictionary<string, object> Save(peltaNor.Basic.Account item)
        {
            string MyUrl;
            // Pub.SjkLjfs selects the mode: "API" hands the whole save to the server and returns
            // its response dictionary, and any other value saves into the local SQLite tables
            // below.
            if (Pub.SjkLjfs.ToString()=="API")
            {
                MyUrl = "/basic/account/save";
                return Http.HttpPostDict(MyUrl,item);
            }
            else
            {
                string sqlStr, Msg;
                int Result;

                // Every status except 100 is reset to 1 on save, e.g. 0 or 2 becomes 1 while 100
                // is kept.
                if (item.FStatus != 100)
                {
                    item.FStatus = 1;
                }
                sqlStr = "";
                Msg = "";
                Result = 0;
                // The current tenant replaces whatever TID the caller set, and PrepareAndCheck
                // relies on it to scope the new-ID query and the root and parent lookups.
                item.TID = Pub.TID;
                if (item.ID == 0)
                {
                    item.CreateUserID = Pub.FUserID;
                    item.UpdateUserID = Pub.FUserID;
                    Msg = PrepareAndCheck(item);
                    if (Msg != "")
                    {
                        return R.FailDct(Msg);
                    }
                    Result = Ado.Insert(item);
                    // A zero result from Ado.Insert is taken as nothing written.
                    if (Result == 0)
                    {
                        return R.FailDct("会计科目保存失败！");
                    }
                    AfterSave(item);
                    return R.SuccessDct(item);
                }
                else
                {
                    // The stored row is reloaded so that CreateUserID and CreateAt keep their
                    // original values instead of the caller's copies.
                    peltaNor.Basic.Account ac = Ado.Item<peltaNor.Basic.Account>("tid=" + Pub.TID.ToString() + " and id=" + item.ID.ToString(),"");
                    item.CreateUserID = ac.CreateUserID;
                    item.CreateAt = ac.CreateAt;
                    item.UpdateUserID = Pub.FUserID;
                    Msg = PrepareAndCheck(item);
                    if (Msg != "")
                    {
                        return R.FailDct(Msg);
                    }
                    // UpdateAt is stamped only after the checks pass, just before the update.
                    item.UpdateAt = DateTime.Now;
                    Result = Ado.Update(item);
                    if (Result == 0)
                    {
                        return R.FailDct("会计科目保存失败！");
                    }
                    AfterSave(item);
                    return R.SuccessDct(item);
                }
            }
        }
        //保存之后的服务
        public static string AfterSave(peltaNor.Basic.Account item)
        {
            return "";
        }
        /// <summary>
        /// //保存时检查字段，并生成fullname,parentid,rootid,层级detail,自动创建科目ID
        /// </summary>
        /// <param name="item">会计科目对象</param>
        /// <returns>错误消息</returns>
        public static string PrepareAndCheck(peltaNor.Basic.Account item)
        {
            string sqlStr, Msg;

            sqlStr = "";
            Msg = "";
            // The checks run in this order and stop at the first failure; none of them touches the
            // database, and an ID is drawn only after all four pass.
            if (item.Code == "" || item.Name == "")
            {
                return "科目代码和名称不能为空";
            }
            if (item.GroupID == 0)
            {
                return "科目类型不能为空";
            }
            if (item.DC == 0)
            {
                return "科目方向不能为空";
            }
            if (item.CurrencyID == 0)
            {
                return "币别不能为空";
            }
            if (item.ID == 0)
            {
                // The next ID is the tenant's highest ID plus one, or 1 when the tenant has no
                // accounts, so with IDs up to 57 the new account gets 58. It must be set before
                // GetRoot, which copies it into RootID for top-level codes, and before Ado.Insert
                // in Save.
                sqlStr = "select ifnull(max(ID)+1,1) from bas_account where tid=" + item.TID.ToString();
                item.ID = Pub.Lite.GetInt(sqlStr);
            }

            // Root, parent and detail are filled in this order, and the first non-empty message
            // aborts the save.
            Msg=GetRoot(item);
            if (Msg!="")
            {
                return Msg;
            }

            Msg=GetParent(item);
            if (Msg!="")
            {
                return Msg;
            }

            //检查是否明细科目
            Msg= GetDetail(item);
            if (Msg!="")
            {
                return Msg;
            }
            return "";
        }
        public static string GetRoot(peltaNor.Basic.Account item)
        {
            int p;
            string sqlStr;

            sqlStr = "";
            // The text before the first dot names the top-level account: for 1001.01.02 the lookup
            // uses 1001 and copies that account's RootID. A code with no dot is its own root.
            p = item.Code.IndexOf(".");
            if (p==-1)
            {
                item.RootID = item.ID;
            }
            else
            {
                sqlStr = "select RootID from bas_account where tid=" + item.TID.ToString() + " and Code='" + SqlStr(item.Code.Substring(0,p)) + "'";
                p = Pub.Lite.GetInt(sqlStr);
                // GetInt returning 0 is taken as no such top-level account for this tenant.
                if (p == 0)
                {
                    return "找不到一级科目";
                }
                item.RootID = p;
            }
            return "";
        }

        /// <summary>
        /// 获取上级科目Id,检查层级Level
        /// </summary>
        /// <param name="item">会计科目对象</param>
        /// <returns>错误消息</returns>
        public static string GetParent(peltaNor.Basic.Account item)
        {
            int p;
            string sqlStr;

            sqlStr = "";
            // No dot means level 1 with no parent (PID 0) and a FullName equal to the Name.
            p = item.Code.IndexOf(".");
            if (p == -1)
            {
                item.PID = 0;
                item.FullName = item.Name;
                item.FLevel = 1;
            }
            else
            {
                int i;
                peltaNor.Basic.Account pitem;

                // The parent code is everything before the last dot, so 1001.01.02 looks up
                // 1001.01. If that parent has FullName Assets_Bank and FLevel 2, a child named
                // Petty gets Assets_Bank_Petty and FLevel 3.
                i = item.Code.LastIndexOf(".");
               pitem= Ado.Item<peltaNor.Basic.Account>("tid=" + item.TID.ToString() + " and code='" + SqlStr(item.Code.Substring(0, i)) + "'", "");
                // An ID of 0 on the returned object is treated as parent not found, so a parent
                // must be saved before its children.
                if (pitem.ID==0)
                {
                    return "找不到上级科目";
                }
                item.PID = pitem.ID;
                item.FullName = pitem.FullName + "_" + item.Name;
                item.FLevel = pitem.FLevel + 1;
            }
            return "";
        }

        /// <summary>
        /// 按目代码检查是不是明细科目
        /// </summary>
        /// <param name="item">会计科目对象</param>
        /// <returns>错误消息</returns>
        public static string GetDetail(peltaNor.Basic.Account item)
        {
            string sqlStr;

            // Looks for any other code that starts with this code followed by a dot; for 1001 that
            // matches 1001.01 but not 10011. The condition has no TID term.
            sqlStr = "code!='" + SqlStr(item.Code) + "' and code like '" + SqlStr(item.Code) + ".%'";
            List<peltaNor.Basic.Account> list=Ado.List<peltaNor.Basic.Account>(sqlStr,"");
            // A null or empty list makes the account a detail (leaf) account with Detail 1; any
            // child makes it 0.
            if (list==null || list.Count==0)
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
        /// 会计科目,多条件查询
        /// </summary>
        /// <returns></returns>
        public static DataRow Get(Dictionary<string,string> p)
        {
            string sqlStr;
            DataRow dr;

            // Joins in the group, item-detail and currency names; where 1=1 lets each optional
            // filter below be appended with and.
            sqlStr = "select t1.*,t2.Name GroupName,ifnull(t3.DetailMx,'') DetailMx, ifnull(t3.Description,'') Description,t4.Name CurrencyName\r\n\t            from bas_account t1 left join bas_acctgroup t2 \r\n\t            on t1.GroupID=t2.GroupID \r\n\t            left join bas_itemdetail t3 on t1.DetailID=t3.ID\r\n                left join bas_currency t4 on t1.CurrencyID=t4.ID\r\n\t            where 1=1";
            if (p.ContainsKey("ID"))
            {
                int id;
                // A non-numeric ID parses to 0 and still adds the filter.
                int.TryParse(p["ID"], out id);
                sqlStr = sqlStr + " and t1.ID=" + id.ToString();
            }
            if (p.ContainsKey("Code"))
            {
                sqlStr = sqlStr + " and t1.Code='" + SqlStr(p["Code"]) + "'";
            }
            if (p.ContainsKey("Name"))
            {
                sqlStr = sqlStr + " and t1.Name='" + SqlStr(p["Name"]) + "'";
            }
            dr = Pub.Lite.GetDataRow(sqlStr);
            return dr;
        }
        /// <summary>
        /// 按科目代码返回这些科目的明细科目，接口
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static Dictionary<string, object> GetDetail(string code)
        {
            string MyUrl;
            Dictionary<string, object> dict;

            MyUrl = "/basic/account/getdetail?Code="+code;
            dict = Http.HttpGetDict(MyUrl);
            return dict;
        }
        public static DataTable Gets(Dictionary<string, string> p)
        {
            string MyUrl;
            DataTable dt;
            MyUrl = "/basic/account/gets";
            dt = Http.HttpGetTableParams(MyUrl, p);
            return dt;
        }
        public static DataTable Page(Dictionary<string, string> p)
        {
            string MyUrl;
            DataTable dt;

            MyUrl = "/basic/account/page";
            dt = Http.HttpGetTableParams(MyUrl,p);
            return dt;
        }

        //科目辅助核算取明细科目
        public static peltaNor.Basic.Account[] DetailAccountList(Dictionary<string,string> p)
        {
            string MyUrl, sResult;

            MyUrl = "/basic/account/detailaccountlist";
            sResult = Http.HttpGetDataStrParams(MyUrl, p);
            // The service returns its data as a JSON string, which is deserialized straight into
            // an Account array.
            return Json.FromJSON<peltaNor.Basic.Account[]>(sResult);
       }
        //导入默认会计科目
        public static string ImportDefault()
        {
            string MyUrl;
            Dictionary<string, object> rs;

            MyUrl = "/basic/account/importDefault";
            rs = Http.HttpPostDict(MyUrl, null);
            if (rs["code"].ToString()=="0")
            {
                return "";
            }
            else
            {
                return rs["msg"].ToString();
            }
        }
        //转义SQL字符串中的单引号
        private static string SqlStr(string s)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b
            // becomes a''b; null becomes an empty string.
            return s == null ? "" : s.Replace("'", "''");
        }
    }
}
