/*
 * Handles inventory period end for the Jxc module, with the current year and period in Jxc
 * parameters and the period's dates from evriNo.System.Perioddate. Check blocks closing while
 * unaudited stock bills fall in the period. Close and UnClose set or clear the current period's
 * CHGZ flag, and Cost calls evriNo.Jxc.End.Cost for each selected item. Settle runs Check, totals
 * the period's movements into jxc_settle_tmp under a fresh NID, writes them into jxc_wlbal, seeds
 * the next period and advances the parameters; UnSettle steps back one period.
 */
using System;
using System.Collections.Generic;
using System.Data;
using yPub;
using peltaNor;
using peltaNor.Basic;
using evriNo;
using yUtil;
using System.Linq;

namespace branoNo.Jxc
{
    public class End
    {
        private string url= "/jxc/end/unclose";

        /// <summary>
        /// 检查是否数据符合结账
        /// </summary>
        public static R Check(Dictionary<string, string> p)
        {
            string CurrentYear=evriNo.System.Param.GetValue("Jxc","CurrentYear");
            string CurrentPeriod=evriNo.System.Param.GetValue("Jxc","CurrentPeriod");
            Dictionary<string,object> perioddate = evriNo.System.Perioddate.Get(CurrentYear,CurrentPeriod);

            // eDate keeps the first ten characters of EndDate and adds 23:59:59, so bills timed at
            // any hour of the last day fall inside the range. EndDate text shorter than ten
            // characters makes Substring throw.
            string sDate=perioddate["StartDate"].ToString();
            string eDate=perioddate["EndDate"].ToString().Substring(0,10)+" 23:59:59";
            
            // Counts the tenant's bills with AuditUserID 0 dated within the period; any such bill
            // blocks the close.
            string sql=@"select count(1) from jxc_stockbill where tid="+Pub.TID.ToString() +@" and AuditUserID=0 
		    and Date>='"+sDate+@"' and Date<='"+eDate+"'";
            
            int k=Pub.Lite.GetInt(sql);
            if(k>0)
            {
                return R.Fail("本期有未审核的库存单据,不能结账!");
            }
            
            return R.Success("ok");
        }

        /// <summary>
        /// 关账
        /// </summary>
        public static R Close(Dictionary<string, string> p)
        {
            // Year and period come from sys_param subqueries inside the same statement. Success
            // needs at least one sys_perioddate row changed, so a missing row for the current
            // period gives the failure message.
            string sql="update sys_perioddate set CHGZ='是' where tid="+Pub.TID.ToString()+@" and Year=
			(select Value from sys_param where tid="+Pub.TID.ToString() +@" and FType='Jxc' and FKey='CurrentYear')
			and Period=(select Value from sys_param where tid="+Pub.TID.ToString() +@" and FType='Jxc' and FKey='CurrentPeriod')";
            
            int i=Pub.Lite.Update(sql);
            if(i>0)
            {
                return R.Success("ok");
            }
            
            return R.Fail("存货关账失败");
        }

        /// <summary>
        /// 反关账
        /// </summary>
        public static R UnClose(Dictionary<string, string> p)
        {
            // Uses the same matching as Close, but clears the CHGZ flag.
            string sql="update sys_perioddate set CHGZ='' where tid="+Pub.TID.ToString()+@" and Year=
			(select Value from sys_param where tid="+Pub.TID.ToString() +@" and FType='Jxc' and FKey='CurrentYear')
			and Period=(select Value from sys_param where tid="+Pub.TID.ToString() +@" and FType='Jxc' and FKey='CurrentPeriod')";
            
            int i=Pub.Lite.Update(sql);
            if(i>0)
            {
                return R.Success("ok");
            }
            
            return R.Fail("存货反关账失败");
        }

        /// <summary>
        /// 按指定物料或所有物料生成成本价格
        /// </summary>
        public static R Cost(string Kind,string Wldm,string Wldm2,decimal CosePrice)
        {
            string sql="";
            // "all" selects every item of the tenant. Otherwise codes from Wldm to Wldm2 are taken
            // inclusive by text comparison, with quotes doubled and null read as empty, so "A01"
            // to "A05" also takes "A010".
            if(Kind=="all")
            {
                sql="select * from bas_WlItem where tid="+Pub.TID.ToString();
            }
            else
            {
                sql="select * from bas_WlItem where Code>='"+(Wldm ?? "").Replace("'","''")+"' and Code<='"+(Wldm2 ?? "").Replace("'","''")+"' and tid="+Pub.TID.ToString();
            }
            
            List<Wlitem> li=Ado.List<Wlitem>(sql);

            string Year=evriNo.System.Param.GetValue("Jxc","CurrentYear");
            string Period=evriNo.System.Param.GetValue("Jxc","CurrentPeriod");

            foreach(Wlitem wl in li)
            {
                // The same CosePrice goes to every item. The first result with a nonzero code is
                // returned at once, and items handled before it are not undone.
                R r= evriNo.Jxc.End.Cost(Year,Period,wl.ID,CosePrice);
                
                if(r.Code!=0)
                {
                    return r;
                }
            }
            
            return R.Success("ok");
        }

        /// <summary>
        /// 结账
        /// </summary>
        public static R Settle(Dictionary<string, string> p)
        {
            #region "结账检查"
            
            // Unaudited bills stop settlement before any row is written.
            R r1=Check(p);
            
            if(r1.Code!=0)
            {
                return r1;
            }
            #endregion
            
            // NID tags this run's rows in jxc_settle_tmp, so the queries below pick up only those
            // rows.
            string NID=yUtil.Guid.GuidTo16String();
	        
            #region "当前年度期间"
            
            string Year=evriNo.System.Param.GetValue("Jxc","CurrentYear");
            string Period=evriNo.System.Param.GetValue("Jxc","CurrentPeriod");

            Dictionary<string,object> perioddate=evriNo.System.Perioddate.Get(Year,Period);
            string sDate=perioddate["StartDate"].ToString();
            string eDate=perioddate["EndDate"].ToString().Substring(0,10)+" 23:59:59";
            #endregion

            string sql="";

            #region "入库数量金额为借方多,出库为贷方"

            // In this first pass of Kind 1 rows, WGRK and QTRK bills count as incoming on their
            // StockID and SPID, with null ids stored as 0.
            sql=@"insert into jxc_settle_tmp(TID,NID,Year,Period,WlID,AuxID,BatchNoID,BatchInID,StockID,SPID,InQty,InAmount,OutQty,OutAmount,Kind)
		    select "+Pub.TID.ToString() +",'"+NID+"',"+Year+","+Period+@",t2.WlID,t2.AuxID,t2.BatchNoID,t2.BatchInID,ifnull(t2.StockID,0),ifnull(t2.SPID,0),t2.Qty,t2.Amount,0,0,1
		    from jxc_stockbill t1 left join jxc_stockbillMx t2 on t1.ID=t2.PID and t1.tid=t2.tid
		    where t1.Date>='"+ sDate+@"' and t1.Date<='" +eDate+@"' and t1.TranType in('WGRK','QTRK') and t1.tid="+Pub.TID.ToString();
            Pub.Lite.Update(sql);

            // DBD bills count as incoming on the destination Stock2ID and SP2ID. The next insert
            // also counts them as outgoing from StockID and SPID, so a transfer shows on both
            // sides.
            sql=@"insert into jxc_settle_tmp(TID,NID,Year,Period,WlID,AuxID,BatchNoID,BatchInID,StockID,SPID,InQty,InAmount,OutQty,OutAmount,Kind)
		    select "+Pub.TID.ToString() +",'"+NID+"',"+Year+","+Period+@",t2.WlID,t2.AuxID,t2.BatchNoID,t2.BatchInID,ifnull(t2.Stock2ID,0),ifnull(t2.SP2ID,0),t2.Qty,t2.Amount,0,0,1
		    from jxc_stockbill t1 left join jxc_stockbillMx t2 on t1.ID=t2.PID and t1.tid=t2.tid
		    where t1.Date>='"+ sDate+@"' and t1.Date<='" +eDate+@"' and t1.TranType='DBD' and t1.tid="+Pub.TID.ToString();
            Pub.Lite.Update(sql);

            // QTCK, XSCK and DBD lines fill the out columns, leaving the in columns at 0.
            sql=@"insert into jxc_settle_tmp(TID,NID,Year,Period,WlID,AuxID,BatchNoID,BatchInID,StockID,SPID,InQty,InAmount,OutQty,OutAmount,Kind)
		    select "+Pub.TID.ToString() +",'"+NID+"',"+Year+","+Period+@",t2.WlID,t2.AuxID,t2.BatchNoID,t2.BatchInID,ifnull(t2.StockID,0),ifnull(t2.SPID,0),0,0,t2.Qty,t2.Amount,1
		    from jxc_stockbill t1 left join jxc_stockbillMx t2 on t1.ID=t2.PID and t1.tid=t2.tid
		    where t1.Date>='"+ sDate+@"' and t1.Date<='" +eDate+@"' and t1.TranType IN('QTCK','XSCK','DBD') and t1.tid="+Pub.TID.ToString();
            Pub.Lite.Update(sql);

            // Folds the Kind=1 rows into one Kind=2 row per group of item, auxiliary, batch,
            // stock and SP ids.
            sql=@"insert into jxc_settle_tmp(TID,NID,Year,Period,WlID,AuxID,BatchNoID,BatchInID,StockID,SPID,InQty,InAmount,OutQty,OutAmount,Kind)
		    select "+Pub.TID.ToString() +@",NID,Year,Period,WlID,AuxID,BatchNoID,BatchInID,StockID,SPID,sum(InQty) InQty,sum(InAmount) InAmount
		    ,sum(OutQty) OutQty,sum(OutAmount),2  from jxc_settle_tmp 
		    where NID='"+NID+@"' and Kind=1
            group by Year,Period,WlID,AuxID,BatchNoID,BatchInID,StockID,SPID";
            Pub.Lite.Update(sql);

            // Adds an empty jxc_wlbal row for each Kind 2 combination not already present,
            // compared as joined Year-Period-...-SPID text. The update loop below changes existing
            // rows only, so this step must run first.
            sql=@"insert into jxc_wlbal(TID,Year,Period,WlID,AuxID,BatchNoID,BatchInID,StockID,SPID)
		    select "+Pub.TID.ToString() +@",Year,Period,WlID,AuxID,BatchNoID,BatchInID,StockID,SPID from jxc_settle_tmp where NID='"+NID+@"' and Kind=2
            and Year || '-' || Period || '-' || WlID || '-' || AuxID || '-' || BatchNoID || '-' || BatchInID || '-' || StockID || '-' || SPID
		    not in (select  Year || '-' || Period || '-' || WlID || '-' || AuxID || '-' || BatchNoID || '-' || BatchInID || '-' || StockID || '-' || SPID from jxc_wlbal)";
            Pub.Lite.Update(sql);

            sql=@"select * from jxc_settle_tmp where NID='"+NID+@"' and Kind=2";
            DataTable dt=Pub.Lite.GetDataTable(sql);
            // Each aggregated row sets, rather than adds to, the period's In and Out columns on
            // its matching balance row. Balance rows with no movement this period keep their
            // current values.
            foreach(DataRow dr in dt.Rows)
            {
                sql=@"update jxc_wlbal		
			    set InQty="+dr["InQty"].ToString() +",InAmount="+dr["InAmount"].ToString() +@",OutQty="+dr["OutQty"].ToString() +@",OutAmount="+dr["OutAmount"].ToString() +@"
			    where Year="+dr["Year"].ToString()+" and Period="+dr["Period"].ToString()+" and WlID="+dr["WlID"].ToString() + " and AuxID="+dr["AuxID"].ToString() +@"
			    and BatchNoID="+dr["BatchNoID"].ToString() +" and BatchInID="+dr["BatchInID"].ToString() +" and StockID="+dr["StockID"].ToString() +" and SPID="+dr["SPID"].ToString()+@"
                and tid="+Pub.TID.ToString();
                Pub.Lite.Update(sql);
            }

            // Adds this period's movement to the year-to-date totals, e.g. YtdInQty 40 with InQty
            // 10 becomes 50.
            sql=@"update jxc_wlbal set YtdInQty=YtdInQty+InQty,YtdInAmount=YtdInAmount+InAmount
			,YtdOutQty=YtdOutQty+OutQty,YtdOutAmount=YtdOutAmount+OutAmount
			where tid="+Pub.TID.ToString() +" and Year="+Year+" and Period="+Period;
            Pub.Lite.Update(sql);

            // Ending equals opening plus in minus out, e.g. 100 + 30 - 20 = 110.
            sql=@"update jxc_wlbal set EndQty=BeginQty+InQty-OutQty,EndAmount=BeginAmount+InAmount-OutAmount
			where tid="+Pub.TID.ToString() +" and Year="+Year+" and Period="+Period;
            Pub.Lite.Update(sql);
            #endregion

            #region "生产下期期初"
            // Period 12 rolls over to period 1 of the next year, where the year-to-date totals
            // start again from zero.
            string YtdCols="YtdInQty,YtdInAmount,YtdOutQty,YtdOutAmount";
            int NextYear=Convert.ToInt32(Year);
            int NextPeriod=Convert.ToInt32(Period)+1;
            if(NextPeriod==13)
            {
                NextYear=NextYear+1;
                NextPeriod=1;
                YtdCols="0,0,0,0";
            }

            // Each row of the closed period gets a next-period copy whose opening quantity and
            // amount are the ending ones. Year-to-date columns come from YtdCols, and the In, Out
            // and End columns are left to table defaults.
            sql=@"insert into jxc_wlbal(TID,Year,Period,WlID,AuxID,BatchNoID,BatchInID,StockID,SPID,BeginQty,BeginAmount,YtdInQty,YtdInAmount,YtdOutQty,YtdOutAmount)
			select "+Pub.TID.ToString() +","+NextYear.ToString()+","+NextPeriod.ToString() +@",WlID,AuxID,BatchNoID,BatchInID,StockID,SPID,EndQty,EndAmount,"+YtdCols+@"
            from jxc_wlbal where tid="+Pub.TID.ToString() +" and Year="+Year+" and Period="+Period;
            Pub.Lite.Update(sql);
            #endregion

            #region "设置当前期间"
            // The closed period's date row gets CHJZ '是' before the parameters move to the next
            // period, whose number is written unquoted into Value.
            sql="update sys_perioddate set CHJZ='是' where tid="+Pub.TID.ToString() +" and Year="+Year+" and Period="+Period;
            Pub.Lite.Update(sql);

            sql="update sys_param set Value="+NextYear.ToString()+" where tid="+Pub.TID.ToString() +" and FType='Jxc' and FKey='CurrentYear'";
            Pub.Lite.Update(sql);

            sql="update sys_param set Value="+NextPeriod.ToString()+" where tid="+Pub.TID.ToString() +" and FType='Jxc' and FKey='CurrentPeriod'";
            Pub.Lite.Update(sql);
            #endregion

            return R.Success("ok");
        }

        /// <summary>
        /// 反结账
        /// </summary>
        public static R UnSettle(Dictionary<string, string> p)
        {
            #region "判断是否已经启用"
            string Year=evriNo.System.Param.GetValue("Jxc","CurrentYear");
            string Period=evriNo.System.Param.GetValue("Jxc","CurrentPeriod");
            
            string StartYear=evriNo.System.Param.GetValue("Jxc","StartYear");
            string StartPeriod=evriNo.System.Param.GetValue("Jxc","StartPeriod");

            // The start period has no earlier period to return to.
            if(Year==StartYear && Period==StartPeriod )
            {
                return R.Fail("当前期间为启用期间,不能反结账!");
            }
            #endregion

            #region "删除本期余额"

            //删除本期余额
            string sql="delete from jxc_wlbal where tid="+Pub.TID.ToString()+" and Year="+Year+" and Period="+Period;
            // These rows are the openings Settle copied forward; deleting them lets the next
            // Settle recreate them.
            Pub.Lite.Update(sql);

            //计算上期余额
            int LastYear=Convert.ToInt32(Year);
            // Period 1 of year Y steps back to period 12 of year Y-1.
            int LastPeriod=Convert.ToInt32(Period)-1;
            if(LastPeriod==0)
            {
                LastPeriod=12;
                LastYear=LastYear-1;
            }

            sql=@"update jxc_wlbal set YtdInQty=YtdInQty-InQty,YtdInAmount=YtdInAmount-InAmount
			,YtdOutQty=YtdOutQty-OutQty,YtdOutAmount=YtdOutAmount-OutAmount
			where tid="+Pub.TID.ToString() +" and Year="+LastYear.ToString()+" and Period="+LastPeriod.ToString();
            // Takes the period's movement back out of its year-to-date totals, e.g. 50 - 10 = 40.
            // This must come before the zeroing below, or it would subtract nothing.
            Pub.Lite.Update(sql);

            sql="update jxc_wlbal set InQty=0,InAmount=0,OutQty=0,OutAmount=0\r\n\t\t\t"+
			"where tid="+Pub.TID.ToString() +" and Year="+LastYear.ToString()+" and Period="+LastPeriod.ToString();
            Pub.Lite.Update(sql);

            // With In and Out at 0, ending quantity and amount fall back to the opening values.
            sql=@"update jxc_wlbal set EndQty=BeginQty+InQty-OutQty,EndAmount=BeginAmount+InAmount-OutAmount
			where tid="+Pub.TID.ToString() +" and Year="+LastYear.ToString()+" and Period="+LastPeriod.ToString();
            Pub.Lite.Update(sql);
            #endregion

            #region "设置本期状态"

            // Clears CHJZ on the reopened period; the parameters below then point back to it.
            sql="update sys_perioddate set CHJZ='' where tid="+Pub.TID.ToString() +" and Year="+LastYear.ToString()+" and Period="+LastPeriod.ToString();
            Pub.Lite.Update(sql);

            sql="update sys_param set Value="+LastYear.ToString()+" where tid="+Pub.TID.ToString() +" and FType='Jxc' and FKey='CurrentYear'";
            Pub.Lite.Update(sql);

            sql="update sys_param set Value="+LastPeriod.ToString()+" where tid="+Pub.TID.ToString() +" and FType='Jxc' and FKey='CurrentPeriod'";
            Pub.Lite.Update(sql);

            #endregion

            return R.Success("ok");
        }



    }
}
