/*
 * Runs period-end costing for one material in the local database. Cost builds a cost price from
 * the period's opening stock plus inbound receipts, or uses the caller's CosePrice when it is
 * nonzero. It writes that price onto the period's outbound detail lines. When everything available
 * has been issued, it then pushes any amount gap onto the last outbound line. The period's date
 * range comes from evriNo.System.Perioddate.Get.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;
using yPub;
using yUtil;

namespace evriNo.Jxc
{
    public class End
    {
        /// <summary>
        /// 成本核算
        /// </summary>
        /// <returns></returns>
        public static yUtil.R Cost(string Year,string Period,int WlID,decimal CosePrice)
        {
            decimal JcQty = 0, RkQty = 0, CbPrice = 0, JcAmount = 0, RkAmount = 0;
            DataTable dt;
            DataRow dtR;
            int yearNo = Convert.ToInt32(Year);
            int periodNo = Convert.ToInt32(Period);
            string strSql = "select ifnull(sum(BeginQty),0) Qty,ifnull(sum(BeginAmount),0) Amount from jxc_wlbal where Year=" + yearNo.ToString() + " and Period=" + periodNo.ToString() + " and WlID=" + WlID.ToString()+" and tid="+Pub.TID.ToString();
            dtR = Pub.Lite.GetDataRow(strSql);

            // Opening quantity and amount come from jxc_wlbal; the SQL ifnull keeps them at 0 when
            // the material has no balance row.
            JcQty= Convert.ToDecimal(dtR["Qty"]);
            JcAmount = Convert.ToDecimal(dtR["Amount"]);

            Dictionary<string, object> p =evriNo.System.Perioddate.Get(Year, Period);
            string startDate = p["StartDate"].ToString();
            // The end date is cut to its first 10 characters and given 23:59:59, so bills dated at
            // any time on the last day are included.
            string endDate = p["EndDate"].ToString().Substring(0, 10) + " 23:59:59";
            strSql = "select ifnull(sum(t2.Qty),0) Qty, ifnull(sum(t2.Amount),0) Amount from jxc_stockbill t1 \r\n\t\t\tleft join jxc_stockbillMx t2 on t1.ID=t2.PID and t1.tid=t2.tid\r\n\t\t\twhere t1.Date>='" + startDate + "' and t1.Date<='" + endDate + "' and t1.TranType in('WGRK','QTRK') and t2.WlID=" + WlID.ToString()+" and t1.tid="+Pub.TID.ToString();
            dtR = Pub.Lite.GetDataRow(strSql);
            JcQty += Convert.ToDecimal(dtR["Qty"]);
            JcAmount+= Convert.ToDecimal(dtR["Amount"]);
            // With zero available quantity, CbPrice stays 0. Example: opening 2 units worth 10
            // plus a receipt of 1 unit worth 5 gives 3 units worth 15, so CbPrice is 5 unless
            // CosePrice overrides it.
            if (JcQty != 0)
            {
                if (CosePrice != 0)
                {
                    CbPrice = CosePrice;
                }
                else
                {
                    CbPrice = JcAmount / JcQty;
                }
            }
            // Only the outbound types XSCK, DBD and QTCK are repriced; receipts keep their own
            // prices.
            strSql = "update jxc_stockbillMx\r\n\t\t\tset Price=" + CbPrice.ToString() + ",Amount=Qty*" + CbPrice.ToString() + "\t\t\r\n\t\t\twhere tid="+Pub.TID.ToString()+" and WlID=" + WlID.ToString() + " and PID in(\r\n            select ID from jxc_stockbill where Date>='" + startDate + "' and Date<='" + endDate + "' and TranType in('XSCK','DBD','QTCK') and tid="+Pub.TID.ToString()+")";
            Pub.Lite.Update(strSql);
            //校准出库金额总和,出库总数量等于库存总数量时调整出库金额，保证出库数量和出库金额一一对应
            strSql = "select ifnull(sum(t2.Qty),0) Qty, ifnull(sum(t2.Amount),0) Amount\r\n\t\t\tfrom jxc_stockbill t1 left join jxc_stockbillMx t2 on t1.ID=t2.PID and t1.tid=t2.tid\r\n\t\t\twhere t1.Date>='" + startDate + "' and t1.Date<='" + endDate + "' and t1.TranType in('QTCK','XSCK') and t2.WlID=" + WlID.ToString()+" and t1.tid="+Pub.TID.ToString();
            dtR = Pub.Lite.GetDataRow(strSql);
            RkQty = Convert.ToDecimal(dtR["Qty"]);
            RkAmount = Convert.ToDecimal(dtR["Amount"]);
            // Example: 3 units worth 10, fully issued at a rounded price, might total 9.99. The
            // 0.01 gap goes onto the latest outbound line by date, bill ID and FIndex, and that
            // line's Price is then recomputed from its new Amount.
            if (JcQty == RkQty && JcAmount - RkAmount != 0)
            {
                decimal diffAmount = JcAmount - RkAmount;
                strSql = "select t1.ID,t2.FIndex from jxc_stockbill t1 left join jxc_stockbillMx t2 on t1.ID=t2.PID and t1.tid=t2.tid\r\n\t\t\t    where t1.Date>='" + startDate + "' and t1.Date<='" + endDate + "' and t1.TranType in('QTCK','XSCK') and t2.WlID=" + WlID.ToString()+" and t1.tid="+Pub.TID.ToString()+"\r\n                order by t1.Date desc,t1.ID desc,t2.FIndex desc limit 1";
                dtR = Pub.Lite.GetDataRow(strSql);
                int PID = Convert.ToInt32(dtR["ID"]);
                int FIndex = Convert.ToInt32(dtR["FIndex"]);
                // The sign is written out because a positive decimal prints without a plus, while
                // a negative one already carries its minus.
                string strAdj = "+" + diffAmount.ToString();
                if (diffAmount < 0) strAdj = diffAmount.ToString();
                strSql = "update jxc_stockbillMx set Amount = Amount" + strAdj + " where PID =" + PID.ToString() + " and FIndex =" + FIndex.ToString()+" and tid ="+Pub.TID.ToString();
                Pub.Lite.Update(strSql);
                strSql = "update jxc_stockbillMx set Price=Amount/Qty where PID=" + PID.ToString() + " and FIndex=" + FIndex.ToString()+" and tid="+Pub.TID.ToString();
                Pub.Lite.Update(strSql);
            }
            return R.Success("ok");
        }
    }
}
