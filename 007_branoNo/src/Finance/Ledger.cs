/*
 * Runs the ledger reports through evriNo.Finance.Ledger. Each method takes a new id from
 * yUtil.Guid.GuidTo16String, asks the matching Generate method to build the report under that id,
 * then reads it back. It returns null when generation reports false. Zflz reads and clears its
 * temporary rows itself, while the other three use the library's Get methods.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using yUtil;
using evriNo;
using yPub;
using peltaNor;

namespace branoNo.Finance
{
    public class Ledger
    {
        /// <summary>
        /// 科目总分类账
        /// </summary>
        public static DataTable Zflz(Dictionary<string, string> p)
        {
            // Writes NID and TID into the caller's dictionary, so p changes for the caller and
            // carries both values into GenerateZflz.
            p["NID"] = yUtil.Guid.GuidTo16String();
            p["TID"] = Pub.TID.ToString();

            if (evriNo.Finance.Ledger.GenerateZflz(p))
            {
                // Rows are read for this run's id only, ordered by account code, year, period and
                // kind, then deleted; the DataTable already holds them.
                string sql = @"select t1.* from fin_zflz_tmp t1 where t1.NID='" + p["NID"] + @"'  order by t1.AccountCode,t1.Year,t1.Period,t1.Kind";
                DataTable dt = Pub.Lite.GetDataTable(sql);

                sql = "delete from fin_zflz_tmp where NID='" + p["NID"] + "'";
                Pub.Lite.Update(sql);

                return dt;
            }
            else
                return null;
        }

        /// <summary>
        /// 明细账
        /// </summary>
        public static DataTable Mxflz(Dictionary<string, string> p)
        {
            string NID = yUtil.Guid.GuidTo16String();
            if (evriNo.Finance.Ledger.GenerateMxflz(NID, p))
            {
                return evriNo.Finance.Ledger.GetMxflz(NID);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 核算项目账
        /// </summary>
        public static DataTable Hsxmzz(Dictionary<string, string> p)
        {
            string NID = yUtil.Guid.GuidTo16String();
            if (evriNo.Finance.Ledger.GenerateHsxmzz(NID, p))
            {
                return evriNo.Finance.Ledger.GetHsxmzz(NID,p);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 核算项目明细
        /// </summary>
        public static DataTable Hsxmmxz(Dictionary<string, string> p)
        {
            string NID = yUtil.Guid.GuidTo16String();
            if (evriNo.Finance.Ledger.GenerateHsxmmxz(NID, p))
            {
                return evriNo.Finance.Ledger.GetHsxmmxz(NID);
            }
            else
            {
                return null;
            }
        }


    }
}
