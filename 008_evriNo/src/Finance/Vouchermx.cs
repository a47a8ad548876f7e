/*
 * Loads a voucher's entry lines from the local SQLite database, adding each line's account Detail
 * flag as AccountDetail.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Collections.Generic;
using yPub;
using yUtil;

using peltaNor;
using peltaNor.Finance;

namespace evriNo.Finance
{
    //会计分录服务
    public class Vouchermx
    {
        //按单据PID返回会计分录集,按分录序号 Findex 排序  
        public static List<peltaNor.Finance.Vouchermx> GetsByPID(int pid)
        {
            // The left join keeps lines whose account is missing, and ordering by findex returns
            // the entries in sequence.
            string sqlStr = "select t1.*,t2.Detail as AccountDetail from fin_vouchermx t1 left join bas_account t2 on t1.AccountID=t2.ID where t1.pid=" + pid.ToString() + " order by t1.findex";
            return Ado.List<peltaNor.Finance.Vouchermx>(sqlStr);
        }
    }
}
