/*
 * Builds balance-table results in two steps: a generation call under a freshly made Nid, then a
 * query that reads back rows for that same Nid. If generation fails, null is returned instead of a
 * table, so callers must check for it. BalanceCount is separate: it reads the row count of
 * fin_balance directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using yUtil;
using peltaNor;
using yPub;
using System.Data;
using evriNo;
using evriNo.Finance;

namespace branoNo.Finance
{
    /// <summary>
    /// 账簿
    /// </summary>
    public class Sheet
    {
        #region 科目余额
        /// <summary>
        /// 总账：取余额的条数
        /// </summary>
        /// <returns></returns>
        public static int BalanceCount()
        {
            string sql = @"select count(1) from fin_balance";
            int res = Pub.Lite.GetInt(sql);
            return res;
        }

        /// <summary>
        /// 总账：余额表行生成和查询
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static DataTable KmyebList(Dictionary<string, string> p)
        {
            // Nid and Tid are written into the caller's dictionary, overwriting any values already
            // there. The same dictionary then goes to both GenerateBalance and GetBalance, so the
            // read uses the new Nid and the current Pub.TID.
            p["Nid"] = (yUtil.Guid.GuidTo16String());
            p["Tid"] = ("" + Pub.TID);

            bool isSuc = evriNo.Finance.Sheet.GenerateBalance(p);
            // The read happens only after a successful generation; otherwise the caller gets null
            // rather than an empty table.
            if (isSuc)
            {
                return evriNo.Finance.Sheet.GetBalance(p);
            }
            else
            {
                return null;
            }
        }

        #endregion

        #region 科目余额（是否含正在结账的凭证）
        /// <summary>
        /// 余额表：含正在结账的凭证
        /// </summary>
        /// <param name="Year"></param>
        /// <param name="Period"></param>
        /// <param name="CurrencyID"></param>
        /// <param name="KmJb"></param>
        /// <param name="isWGZ"></param>
        /// <param name="isHSMX"></param>
        /// <param name="isMXKM"></param>
        /// <param name="isJYKM"></param>
        /// <returns></returns>
        public static DataTable SsphbList(int Year,int Period,int CurrencyID,int KmJb,int isWGZ,int isHSMX,int isMXKM,int isJYKM)
        {
            string Nid = yUtil.Guid.GuidTo16String();
            // The Nid made just above goes to both GenerateSSPHB and GetSSPHB, which ties the read
            // to this generation run.
            bool isSuc = evriNo.Finance.Sheet.GenerateSSPHB(Nid, Year, Period, CurrencyID, KmJb, isWGZ, isHSMX, isMXKM, isJYKM);
            if (isSuc)
            {
                return evriNo.Finance.Sheet.GetSSPHB(Nid);
            }
            else
            {
                return null;
            }
        }
        #endregion
    }
}
