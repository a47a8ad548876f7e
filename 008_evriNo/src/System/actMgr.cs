/*
 * Manages licensing, tenant (account set) records and user keys, splitting work between HTTP calls
 * to relative server paths and SQL run directly against the Pub.LiteSet store. A tenant row in
 * sys_tenant moves through status values. Add inserts it with FStatus 1, ActIni copies
 * data\initial.db into a new file for it and sets FStatus 100, and Disable and Enable flip the
 * sign of FStatus. TenantBackup and TenantRestore copy the tenant's database file between the data
 * and data.bak folders, and the backup name is recorded in sys_tenant so it can be handed back for
 * restore. LicenseSave and Demo both build the same underscore-joined string and compare its
 * DES.EncryptString result with VerificationCode. The methods that change tenants, keys or the
 * license and return a string use an empty string for success and a message for failure.
 */
using System;
using System.Collections.Generic;
using System.Data;

using yPub;

using yUtil;
using peltaNor;
using peltaNor.System;

/// <summary>
///
///  user [登录系统、修改用户信息、]
///  tenant [创建账套、删除账套、进入或退出账套]
///
/// </summary>
///
namespace evriNo.System
{
    public class ActMgr
    {
        /// <summary>
        /// 获取计算机机器码。如果是第一次登录系统，那么需要提供此机器码，用于加密授权使用
        /// </summary>
        public static string GetMachineCode()
        {
            String json = "";
            String ss = Pub.SjkLjfs; //本地数据库，不允许调用
            json = Http.HttpGetStr("/system/actmgr/getMachineCode");
            return json;
        }

        /// <summary>
        /// 获取系统授权信息
        /// </summary>
        public static DataRow LicenseGet()
        {
            String strSql = "select * from sys_license";
            DataRow dr = Pub.LiteSet.GetDataRow(strSql);
            return dr;
        }
        /// <summary>
        /// Queries the license service rather than the application server: the URL is absolute,
        /// built from Pub.LicenseBaseUrl, dict is sent as GET parameters, and the JSON reply is
        /// returned as a string-keyed dictionary.
        /// </summary>
        public static Dictionary<String, Object> LicenseRemoteQuery(Dictionary<String, String> dict)
        {

            String json = "";
            String url;
            Dictionary<String, Object> dict_result;
            //本地数据库，不允许调用
            String ss = Pub.SjkLjfs;
            url = Pub.LicenseBaseUrl + "/evdador/license/query";
            json = Http.HttpGetStrParams(url, dict);
            dict_result = (Dictionary<String, Object>)Json.FromJSON<Dictionary<String, Object>>(json);
            return dict_result;
        }
        /// <summary>
        /// 获取在线用户列表
        /// </summary>
        public static DataTable OnLineUserList()
        {
            DataTable dt;
            string ss = Pub.SjkLjfs; //本地数据库，不允许调用
            dt = Http.HttpGetTable("/system/actmgr/onLineUserList");
            return dt;
        }

        /// <summary>
        /// 强制用户退出
        /// </summary>
        public static Dictionary<String, Object> OffLine(String token)
        {
            Dictionary<String, Object> dict_param, result;
            string ss = Pub.SjkLjfs; //本地数据库，不允许调用
            dict_param = new Dictionary<String, Object>();
            dict_param.Add("Token", token);
            // The server's reply is returned without checking its code entry, so the caller
            // decides whether the session was ended.
            result = Http.HttpPutDict("/system/actmgr/offline", dict_param);
            return result;
        }
        /// <summary>
        /// 保存授权信息
        /// </summary>
        public static String LicenseSave(Dictionary<String, Object> dict_lis)
        {

            // Builds LicenseCode_Product_Customer_Phone; for example "A1", "P", "C" and "138" give
            // "A1_P_C_138". Phone is concatenated without ToString, so a null Phone becomes an
            // empty segment while a null in the other three throws.
            String str = dict_lis["LicenseCode"].ToString() + "_" + dict_lis["Product"].ToString() +
                "_" + dict_lis["Customer"].ToString() + "_" + dict_lis["Phone"];
            // VerificationCode must equal this output exactly, and Demo repeats the same
            // construction against the stored row, so both must stay identical or a saved license
            // will read as demo.
            String strCode = DES.EncryptString(str, "CHANGEME");
            if (strCode != dict_lis["VerificationCode"].ToString())
            {
                // Returns before any write, so a mismatched code leaves sys_license untouched.
                return "VerificationCode is error !";
            }
            // Single quotes are doubled so each value sits inside an SQL string literal. The
            // statement has no WHERE clause, so every row of sys_license takes these values.
            String strSql = "update sys_license set LicenseCode='" + dict_lis["LicenseCode"].ToString().Replace("'", "''")
                + "',Product='" + dict_lis["Product"].ToString().Replace("'", "''") + "',";
            strSql += "Customer='" + dict_lis["Customer"].ToString().Replace("'", "''") + "',Phone='" +
                dict_lis["Phone"].ToString().Replace("'", "''") + "',VerificationCode='" +
                dict_lis["VerificationCode"].ToString().Replace("'", "''") + "'";
            Pub.LiteSet.Update(strSql);
            return "";

        }

        /// <summary>
        /// 可用账套列表
        /// </summary>
        public static peltaNor.System.Tenant[] TenantListAvaiable(Dictionary<string, string> dict)
        {
            string strSql;
            string strJson;
            peltaNor.System.Tenant[] tenants = null;
            String ss = Pub.SjkLjfs; //本地数据库，不允许调用
            // strSql holds a URL path here, not SQL; dict becomes the query parameters and the
            // JSON reply is deserialized straight into Tenant objects.
            strSql = "/system/actmgr/tenantListAvaiable";

            strJson = Http.HttpGetDataStrParams(strSql, dict);
            tenants = Json.FromJSON<peltaNor.System.Tenant[]>(strJson);
            return tenants;
        }

        /// <summary>
        /// 账套列表:系统管理>--账套管理> 列表
        /// </summary>
        /// <param name="dict">userid</param>
        public static peltaNor.System.Tenant[] TenantList(Dictionary<string, string> dict)
        {
            string strSql;
            // FStatus 100 shows as approved, 1 as created and anything else, including the
            // negative values Disable writes, as disabled. The left join keeps tenants whose
            // creator row is missing, with a null CreateUserName.
            strSql = "select t1.*,t2.Name CreateUserName,case t1.FStatus when 100 then '已审核' when 1 then '创建' else '禁用' end as StatusName from sys_tenant t1 left join sys_actmgr_user t2 on t1.CreateUserID=t2.ID";
            if (dict != null && dict.ContainsKey("userid"))
            {
                // Convert.ToInt64 makes the filter numeric, so a non-numeric userid throws
                // FormatException instead of becoming SQL text.
                strSql += " where t1.CreateUserID=" + Convert.ToInt64(dict["userid"]);
            }

            peltaNor.System.Tenant[] tenants = null;
            DataTable dt = Pub.LiteSet.GetDataTable(strSql);
            tenants = new peltaNor.System.Tenant[dt.Rows.Count];
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                tenants[i] = new peltaNor.System.Tenant();
                // Convert.ToInt32 throws on a DBNull in TID, StartYear, StartPeriod or FStatus,
                // while Convert.ToString turns null text columns such as BackupAt into empty
                // strings.
                tenants[i].TID = Convert.ToInt32(dt.Rows[i]["TID"]);
                tenants[i].Name = Convert.ToString(dt.Rows[i]["Name"]);
                tenants[i].StartYear = Convert.ToInt32(dt.Rows[i]["StartYear"]);
                tenants[i].StartPeriod = Convert.ToInt32(dt.Rows[i]["StartPeriod"]);
                tenants[i].StatusName = Convert.ToString(dt.Rows[i]["StatusName"]);
                tenants[i].CreateUserName = Convert.ToString(dt.Rows[i]["CreateUserName"]);
                tenants[i].CreateAt = Convert.ToString(dt.Rows[i]["CreateAt"]);
                tenants[i].UpdateAt = Convert.ToString(dt.Rows[i]["UpdateAt"]);
                tenants[i].BackupAt = Convert.ToString(dt.Rows[i]["BackupAt"]);
                tenants[i].BackupFile = Convert.ToString(dt.Rows[i]["BackupFile"]);
                tenants[i].FStatus = Convert.ToInt32(dt.Rows[i]["FStatus"]);
            }

            return tenants;
        }

        /// <summary>
        /// 账套信息
        /// </summary>
        public static peltaNor.System.Tenant TenantGet(string tid)
        {
            peltaNor.System.Tenant tenant = null;
            String ss = Pub.SjkLjfs; //本地数据库，不允许调用
            Dictionary<String, String> dict;
            String strSql, strJson;
            dict = new Dictionary<String, String>();
            dict.Add("TID", tid);
            strSql = "/system/actmgr/get";
            strJson = Http.HttpGetDataStrParams(strSql, dict);
            tenant = Json.FromJSON<peltaNor.System.Tenant>(strJson);
            return tenant;

        }

        /// <summary>
        /// 创建账套:系统管理>--账套管理> 列表
        /// </summary>
        public static R Add(Dictionary<String, Object> p)
        {

            if (Pub.Demo)
            {
                return R.Fail("演示状态不能增加账套!");
            }
            String strSql;
            strSql = "insert into sys_tenant(TID,Name,StartYear,StartPeriod,FStatus,CreateUserID,CreateAt,UpdateAt)";
            // The new TID is computed inside the insert as max(TID)+1, with ifnull giving 1 for an
            // empty table; existing TIDs 1 and 3 give 4. New tenants start at FStatus 1 with
            // Pub.FUserID as creator.
            strSql += " select ifnull(max(TID)+1,1),'" + Convert.ToString(p["Name"]).Replace("'", "''") + "'," + Convert.ToInt64(p["StartYear"]) + "," + Convert.ToInt64(p["StartPeriod"]) + ",1," + Pub.FUserID.ToString();
            strSql += ",'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'";
            strSql += " from sys_tenant";

            int i = Pub.LiteSet.Update(strSql);
            if (i > 0)
            {
                // The new TID is found again by looking the tenant up by Name, and it is returned
                // as text inside the R success value.
                strSql = "select TID from sys_tenant where Name='" + Convert.ToString(p["Name"]).Replace("'", "''") + "'";
                String tid = Pub.LiteSet.GetStr(strSql);
                return R.Success(tid);
            }
            else {
                return R.Fail("增加账套失败!");
            }
        }
        /// <summary>
        /// 修改账套:系统管理>--账套管理> 列表
        /// </summary>
        public static String Edit(Dictionary<String, Object> p)
        {

            if (Pub.Demo)
            {
                return "演示状态不能修改账套!";
            }
            //检查是否修改账套信息，主要是Name,StartYear,StartPeriod
            String strSql;
            strSql = "select * from sys_tenant where TID=" + Convert.ToInt64(p["TID"]);
            DataRow dr = Pub.LiteSet.GetDataRow(strSql);
            // Values are compared as strings with the stored row; if Name, StartYear and
            // StartPeriod all match, nothing is written and this message is returned.
            if (dr["Name"].ToString() == p["Name"].ToString() && dr["StartYear"].ToString() == p["StartYear"].ToString() &&
                dr["StartPeriod"].ToString()== p["StartPeriod"].ToString())
            {
                return "账套信息未改变,无需保存";
            }
            // StartYear and StartPeriod are written as quoted text here, while Add writes them as
            // numbers; UpdateAt is refreshed on every saved change.
            strSql = "update sys_tenant set Name='" + Convert.ToString(p["Name"]).Replace("'", "''") + "',StartYear='" + Convert.ToString(p["StartYear"]).Replace("'", "''") + "',StartPeriod='" + Convert.ToString(p["StartPeriod"]).Replace("'", "''") + "',UpdateAt='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where TID=" + Convert.ToInt64(p["TID"]);
            int i = Pub.LiteSet.Update(strSql);
            if (i > 0)
            {
                return "";
            }
            else
            {
                return "修改账套信息失败！";
            }
        }

        /// <summary>
        /// 禁用账套
        /// </summary>
        public static string Disable(string ID)
        {
            string strSql;
            // Negates FStatus, so 100 becomes -100 and 1 becomes -1; the FStatus>0 guard makes a
            // second call match no row and return the failure message.
            strSql = "update sys_tenant set FStatus=-FStatus,UpdateAt='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where FStatus>0 and TID=" + Convert.ToInt64(ID);
            int i = Pub.LiteSet.Update(strSql);
            if (i > 0)
            {
                return "";
            }
            else
            {
                return "账套禁用失败！";
            }

        }

        /// <summary>
        /// 启用账套
        /// </summary>
        public static string Enable(string ID)
        {
            string strSql;
            // Negates again only when FStatus<0, which restores the value held before Disable, for
            // example -100 back to 100.
            strSql = "update sys_tenant set FStatus=-FStatus,UpdateAt='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where FStatus<0 and TID=" + Convert.ToInt64(ID);
            int i = Pub.LiteSet.Update(strSql);
            if (i > 0)
            {
                return "";
            }
            else
            {
                return "账套启用失败！";
            }
        }


        /// <summary>
        /// 备份所有账套
        /// </summary>
        public static string BackupAt()
        {
            Dictionary<String, Object> dict;
            String ss = Pub.SjkLjfs; //本地数据库，不允许调用
            // The server backs up all tenants; a reply code of "0" means success, and any other
            // code returns the server's msg.
            dict = Http.HttpPutDict("/system/actmgr/backupAt", null);
            if (dict["code"].ToString() == "0")
            {
                return "";
            }
            else
                return dict["msg"].ToString();
        }



        //返回sys_tenant数据表中的指定记录，若无，则返回NULL
        public static DataRow Get(string TID)
        {
            string strsql = "select * from sys_tenant where TID=" + Convert.ToInt64(TID);
            DataRow dr = Pub.LiteSet.GetDataRow(strsql);
            return dr;
        }

        /// <summary>
        /// 账套初始化、备份恢复等只能在本地
        /// </summary>

        /// <summary>
        /// 账套初始化
        /// </summary>
        public static String ActIni(Dictionary<String, Object> p)
        {
            try
            {


                // Paths are built from the application base directory. Name becomes the database
                // file name, with .db added only when it contains no dot: "shop" gives shop.db,
                // but "shop.v2" stays as it is.
                string strFileLocation = AppDomain.CurrentDomain.BaseDirectory + "data\\";
                String strTableName = p["Name"].ToString();
                if (strTableName.IndexOf(".") == -1)
                {
                    strTableName = strTableName + ".db";
                }

                // The tenant database starts as a copy of the initial.db template; overwrite is
                // false, so an existing file of that name raises IOException, which the catch
                // returns as its message.
                var fi = new global::System.IO.FileInfo((strFileLocation + "initial.db"));
                fi.CopyTo(strFileLocation + strTableName, false);


                // Pub.Lite is reassigned to the new file, so the following sys_param updates and
                // any later Pub.Lite callers act on this tenant's database.
                Pub.Lite = new SQLite("Data Source=data\\" + strTableName);
                String strWhere;
                // Sets both the start and the current year to StartYear, and the next statement
                // does the same for the periods, so a new tenant begins at its start period; only
                // template rows with TID=0 are changed.
                strWhere = "update sys_param set Value=" + Convert.ToInt64(p["StartYear"]) + " where TID=0 and Fkey in('StartYear','CurrentYear')";
                Pub.Lite.Update(strWhere);

                strWhere = "update sys_param set Value=" + Convert.ToInt64(p["StartPeriod"]) + " where TID=0 and Fkey in('StartPeriod','CurrentPeriod')";
                Pub.Lite.Update(strWhere);

                // Status 100 is written last and in Pub.LiteSet, so a failure in any earlier step
                // leaves the tenant at its created status.
                strWhere = "update sys_tenant set FStatus=100 where TID=" + Convert.ToInt64(p["TID"]);
                Pub.LiteSet.Update(strWhere);
                return "";
            }
            catch (Exception e)
            {
                // Steps already done, such as the copied file, are not undone when a later step
                // throws.
                return e.Message;
            }
        }

        /// <summary>
        /// 账套备份
        /// </summary>
        public static String TenantBackup(Dictionary<String, Object> dict)
        {

            try
            {
                string strFileLocation = AppDomain.CurrentDomain.BaseDirectory + "data\\";
                string strFileLocation_bak = AppDomain.CurrentDomain.BaseDirectory + "data.bak\\";
                String strTableName = dict["Name"].ToString();
                // The backup name is taken from Name before .db is added and is stamped to the
                // second, as name_yyyyMMdd_HHmmss.bak with the current time.
                String strBakName = strTableName + DateTime.Now.ToString("_yyyyMMdd_HHmmss") + ".bak";
                if (strTableName.IndexOf(".") == -1)
                {
                    strTableName = strTableName + ".db";
                }
                var fi = new global::System.IO.FileInfo((strFileLocation + strTableName));
                // Overwrite is false, so a second backup of the same tenant within the same second
                // throws and its message is returned.
                fi.CopyTo(strFileLocation_bak + strBakName, false);

                string strWhere;
                // The stored BackupFile is the name TenantRestore expects back in its BackupFile
                // entry.
                strWhere = "update sys_tenant set BackupAt='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',BackupFile='" + strBakName.Replace("'", "''") + "' where TID=" + Convert.ToInt64(dict["TID"]);
                Pub.LiteSet.Update(strWhere);
                return "";
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }
        /// <summary>
        /// 账套恢复
        /// </summary>
        public static String TenantRestore(Dictionary<String, Object> dict)
        {
            try
            {
                string strFileLocation = AppDomain.CurrentDomain.BaseDirectory + "data\\";
                string strFileLocation_bak = AppDomain.CurrentDomain.BaseDirectory + "data.bak\\";
                String strTableName = dict["Name"].ToString();
                String strBakName = dict["BackupFile"].ToString();
                if (strTableName.IndexOf(".") == -1)
                {
                    strTableName = strTableName + ".db";
                }
                var fi = new global::System.IO.FileInfo((strFileLocation_bak + strBakName));
                // Overwrite is true: the live tenant database file is replaced by the backup copy,
                // and sys_tenant is not changed.
                fi.CopyTo(strFileLocation + strTableName, true);

                return "";
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        /// <summary>
        /// 退出：在线退出，后面直接关闭程序，无需进一步处理，保持登录态（无需云服务器）
        /// </summary>
        public static String Logout()
        {
            string url;
            String ss = Pub.SjkLjfs; //本地数据库，不允许调用
            url = "/system/actmgr/logout";
            return Http.HttpGetStr(url);
        }

        /// <summary>
        /// 账户管理：adduser
        /// </summary>
        public static Dictionary<String, Object> UserAdd(Dictionary<String, Object> dict)
        {
            Dictionary<string, object> result;
            String ss = Pub.SjkLjfs; //本地数据库，不允许调用
            result = Http.HttpPostDict("/system/actmgr/useradd", dict);
            return result;
        }

        /// <summary>
        /// 账户管理：修改密码
        /// </summary>
        public static Dictionary<String, Object> UserEdit(Dictionary<String, Object> dict)
        {

            Dictionary<string, object> result;
            String ss = Pub.SjkLjfs; //本地数据库，不允许调用
            result = Http.HttpPostDict("/system/actmgr/useredit", dict);
            return result;
        }
        /// <summary>
        /// 账户管理：重置密码  --管理员修改某个用户的账户密码
        /// </summary>
        public static string UserResetKey(int UserID, string Key)
        {
            String url;
            Dictionary<String, Object> dict, result;
            String ss = Pub.SjkLjfs; //本地数据库，不允许调用
            url = "/system/actmgr/userresetkey";
            dict = new Dictionary<string, object>();
            dict["UserID"] = UserID;
            dict["Key"] = Key;
            result = Http.HttpPutDict(url, dict);
            if (result["code"].ToString() == "0")
            {
                return "";
            }
            else
            {
                return result["msg"].ToString();
            }
        }
        /// <summary>
        /// 账户管理：修改密码 --管理员修改某个用户的账户密码
        /// </summary>
        public static string UserModifyKey(int UserID, string Oldkey,string Key)
        {
            if (Oldkey == Key) return "新密码和旧密码相同，不需要修改！";
            String strSql;
            strSql ="select * from sys_actmgr_user where ID = " + UserID.ToString();
            DataRow dr = Pub.LiteSet.GetDataRow(strSql);
            if (dr == null)
            {
                return "用户不正确!";
            }
            // Pwd holds Md5.MD5 text, so the old key is hashed and compared as a string, and the
            // new key is hashed the same way before saving.
            String  strKey = Md5.MD5(Oldkey);
            if (dr["Pwd"].ToString() != strKey)
            {
                return "旧密码不正确!";
            }
            String strNewKey = Md5.MD5(Key);
            strSql = "update sys_actmgr_user set Pwd='" + strNewKey + "' where ID=" + UserID.ToString();
            int i = Pub.LiteSet.Update(strSql);
            if (i > 0)
                return "";
            else
                return "密码修改失败！";
        }

        /// <summary>
        /// 功能：查询对应系统产品名
        /// </summary>
        public static String Product()
        {
            String strSql;
            strSql = "select Product from sys_license";
            return Pub.LiteSet.GetStr(strSql);


        }
        /// <summary>
        /// 当前用户产品款
        /// </summary>
        public static String TenantProduct()
        {
            // In API mode the product comes from the server; any other Pub.SjkLjfs value falls
            // back to the local sys_license row through Product.
            if (Pub.SjkLjfs == "API")
            {
                string strRet;
                String url;
                url = "/system/actmgr/tenantProduct";
                strRet = Http.HttpGetStr(url);
                return strRet;
            }
            return Product();
        }
        /// <summary>
        ///演示版功能
        /// </summary>
        public static bool Demo()
        {

            String strSql;
            strSql = "select * from sys_license";
            // Rebuilds the string exactly as LicenseSave does; a stored VerificationCode that
            // differs from its DES.EncryptString result means demo mode (true), and a match means
            // licensed.
            DataRow dr = Pub.LiteSet.GetDataRow(strSql);
            String str = dr["LicenseCode"].ToString() + "_" + dr["Product"].ToString() +
                "_" + dr["Customer"].ToString() + "_" + dr["Phone"];
            String strCode = DES.EncryptString(str, "CHANGEME");
            if (strCode != dr["VerificationCode"].ToString())
            {
                return true;
            }
            return false;
        }



    }
}
