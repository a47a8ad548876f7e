/*
 * Maintains the opening stock balances in jxc_WlBalIni and posts them into the period balance
 * table jxc_wlbal. List reads the tenant's rows with item, attribute, batch and stock names, and
 * SaveAll replaces them wholesale. IniPost copies them into jxc_wlbal for the start year and
 * period held in the Jxc parameters, then sets the WlIniAudit parameter to true. IniUnPost deletes
 * the posted balances and sets the flag back to false, but only when no later data, movement or
 * posted bill exists. The WlIniAudit flag decides which of the two may run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using peltaNor.Jxc;
using yPub;
namespace branoNo.Jxc
{
    /// <summary>
    /// 物流模块
    /// </summary>
    public class WlIni
    {
        public static Wlbalini[] List(Dictionary<string, string> p)
        {
            string sql =
@"select  t1.*, t2.Code WlCode, t2.Name WlName, t2.Model, t2.Unit, t3.Description Aux, t4.BatchNo, t5.BatchIn, t6.Name Stock
		     from jxc_WlBalIni t1 left join bas_wlitem t2 on t1.WlID=t2.ID and t1.tid=t2.tid
		     left join bas_auxattr_wl t3 on t1.AuxID=t3.ID and t1.tid=t3.tid
		     left join bas_wlbatchno t4 on t1.BatchNoID=t4.ID and t1.tid=t4.tid
		     left join bas_wlbatchin t5 on t1.BatchInID=t5.ID and t1.tid=t5.tid
             left join bas_stock t6 on t1.StockID=t6.ID and t1.tid=t6.tid
		     where t1.tid=" + Pub.TID.ToString();
            // The where value is matched as a substring of either the item code or the item name.
            // A null p or an empty value returns every row.
            if (p != null && p.ContainsKey("where") && p["where"] != "")
            {
                string w = (p["where"] ?? "").Replace("'", "''");
                sql += " and(t2.Code like '%"+ w + "%' or t2.Name like '%"+ w + "%')";
            }

            sql += " order by t2.Code";
            List<Wlbalini> list = evriNo.Ado.List<Wlbalini>(sql);
            return list.ToArray();
        }

        /// <summary>
        /// Every existing row for the tenant is deleted first, so the array becomes the whole
        /// opening balance; an empty array clears it.
        /// </summary>
        public static string SaveAll(Wlbalini[] list)
        {
            // 先删除原有行
            string sql = "delete from jxc_wlbalini  where TID=" + Pub.TID.ToString();
            Pub.Lite.Update(sql);
            foreach (Wlbalini item in list)
            {
                item.TID = Pub.TID;
                evriNo.Ado.Insert(item);
            }
            return "";
        }

        public static string IniPost()
        {
            // 1，校验数，保证每行的仓库不能为空
            string s1 = evriNo.System.Param.GetValue("Jxc", "StartYear");
            string s2 = evriNo.System.Param.GetValue("Jxc", "StartPeriod");
            string sql;
            // Posting is refused while any row has StockID 0, since every balance row is stored by
            // stock.
            sql = "select count(1) from jxc_wlbalini where tid =" + Pub.TID.ToString() + " and StockID = 0";
            int c = Pub.Lite.GetInt(sql);
            if (c > 0)
            {
                return "仓库录入不完整";
            }
            // 2，保证没有过账
            sql = "select value from sys_param where tid=" + Pub.TID.ToString() + " and ftype='Jxc' and fkey='WlIniAudit'";
            string s = Pub.Lite.GetStr(sql);
            // Only the exact text true blocks posting; any other stored value lets it run.
            if (s == "true")
            {
                return "初始余额已经过账,不能重复过账";
            }

            // 3,复制到jxc_wlbal,并且把ini更新为过账标志
            sql =
@"insert into jxc_wlbal(TID,Year,Period,WlID,AuxID,BatchNoID,BatchInID,StockID,SPID,BeginQty,BeginAmount,InQty,InAmount,OutQty,OutAmount,YtdInQty,YtdInAmount,YtdOutQty,YtdOutAmount,EndQty,EndAmount)
		    select TID," + s1 + "," + s2 + @",t1.WlID,t1.AuxID,t1.BatchNoID,t1.BatchInID,t1.StockID,t1.SPID,sum(t1.Qty),sum(t1.Amount),0,0,0,0,sum(t1.YtdInQty),sum(t1.YtdInAmount),sum(t1.YtdOutQty),sum(t1.YtdOutAmount),sum(t1.Qty),sum(t1.Amount)
		    from jxc_wlbalini t1 where t1.TID=" + Pub.TID.ToString() + " group by t1.TID,t1.WlID,t1.AuxID,t1.BatchNoID,t1.BatchInID,t1.StockID,t1.SPID";
            // Rows are grouped by item, attribute, batch, stock and SPID and summed. Two opening
            // rows for the same key with Qty 3 and 5 post as one row with BeginQty 8 and EndQty 8.
            // In and out movements start at zero, while year-to-date figures are carried over.
            // StartYear and StartPeriod are inserted as literal values.
            Pub.Lite.Update(sql);

            // The flag is set only after the insert, and this flag is what blocks a second post.
            sql = "update sys_param set value='true' where tid=" + Pub.TID.ToString() + " and ftype='Jxc' and fkey='WlIniAudit'";
            Pub.Lite.Update(sql);
            return "";
        }


        public static string IniUnPost()
        {
            string s1 = evriNo.System.Param.GetValue("Jxc", "StartYear");
            string s2 = evriNo.System.Param.GetValue("Jxc", "StartPeriod");
            string sql = "select value from sys_param where tid=" + Pub.TID.ToString() + " and ftype='Jxc' and fkey='WlIniAudit'";
            string s = Pub.Lite.GetStr(sql);
            // Only the exact text false refuses reversal. The three checks below must all pass
            // before anything is deleted.
            if (s == "false")
            {
                return "初始余额尚未过账,不能反过账";
            }
            // 检查有没有其它期间的数据
            sql = "select count(1) from jxc_wlbal where TID=" + Pub.TID.ToString() + " and (Year<>" + s1 + " or Period<>" + s2 + ")";
            int c = Pub.Lite.GetInt(sql);
            if (c > 0)
            {
                return "非启用期间已经有数据,不能执行期初反过账!";
            }

            // 检查有没有发生额
            sql = "select sum(abs(InQty)+abs(OutQty)) from jxc_wlbal where tid=" + Pub.TID.ToString();
            decimal d = Pub.Lite.GetDecimal(sql);
            if (d > 0)
            {
                return "启用期间已经有发生额,不能执行期初反过账!";
            }
            // 检查有没有单据
            sql = "select count(1) from jxc_stockbill where tid=" + Pub.TID.ToString() + " and PosterID>0";
            decimal j = Pub.Lite.GetDecimal(sql);
            if (j > 0)
            {
                return "启用期间已经有单据过账,不能执行期初反过账!";
            }

            // All of the tenant's balance rows are deleted, which after the checks above can only
            // be start-period rows.
            sql = "delete from jxc_wlbal where TID=" + Pub.TID.ToString();
            Pub.Lite.Update(sql);

            sql = "update sys_param set value='false' where tid=" + Pub.TID.ToString() + " and ftype='Jxc' and fkey='WlIniAudit'";
            Pub.Lite.Update(sql);
            return "";
        }

    }
}
