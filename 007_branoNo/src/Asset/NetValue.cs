/*
 * Keeps a per-card ledger of value changes in asset_net_value. List first calls Analysis, which
 * rebuilds the ledger through Generate when the card has no row or its newest row's netValue
 * differs from JinZhi. Generate deletes the card's rows and writes an opening entry, one entry per
 * depreciation record and an optional clean-up entry, each carrying the running balance. The final
 * balance follows the same formula UpdateAmt uses for JinZhi, so once the two agree, List stops
 * rebuilding.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using peltaNor;
using yPub;
using yUtil;
using evriNo;

namespace branoNo.Asset
{
    public class NetValue
    {
        public static peltaNor.Asset.NetValue[] List(int zcid)
        {
            Analysis(zcid);
            var sql = "select a.*,b.Code,b.Name from asset_net_value a left join asset_card b on a.ZCID=b.ID "
                      +" and a.tid=b.tid\r\n" 
                      +"        where zcid=" + zcid;
            var list = Ado.List<peltaNor.Asset.NetValue>(sql);
            return list.ToArray();
        }

        //分析净值记录是否需要修改
        public static void Analysis(int zcid)
        {
            var card = Card.Get(zcid);  //账面净值
            // Ordering by id descending with limit 1 takes the row saved last, which is the one
            // holding the final balance from Generate.
            string sql = "select * from asset_net_value where zcid=" + zcid + " order by id desc limit 1";
            var net = Ado.Item<peltaNor.Asset.NetValue>(sql); //最后一条记录
            // An ID of 0 is read as no ledger row existing yet.
            if (net.ID == 0 || card.JinZhi!= net.netValue)
            {
                 Generate(zcid);
            }
        }

        //重新生成净值记录
        public static string Generate(int zcid)
        {
            var sql = "delete from asset_net_value where zcid =" + zcid;
            Pub.Lite.Update(sql);
            var card = Card.Get(zcid);  //账面净值

            //取本资产的所有资产折旧记录
            peltaNor.Asset.NetValue item1 = new peltaNor.Asset.NetValue();
            item1.TID = Pub.TID;
            item1.ZCID = zcid;
            item1.CreateAt = card.RecordDate;
            item1.Explanation = "资产增加";
            // The opening entry starts the running balance at YuanZhi − QcZheJiu, for example
            // 10000 − 1000 = 9000.
            item1.Amount = card.YuanZhi - card.QcZheJiu;
            item1.netValue = card.YuanZhi - card.QcZheJiu;
            Ado.Save<peltaNor.Asset.NetValue>(item1);

            decimal nmJz = item1.Amount;
            // The rows come back without an order by. Each one is dated the last day of its period
            // and lowers the balance by Amt, so 9000 followed by a charge of 200 gives 8800.
            sql = "select * from asset_depreciation where zcid=" + zcid;
            var zct = Ado.List<peltaNor.Asset.Depreciation>(sql);
            foreach (peltaNor.Asset.Depreciation dep in zct)
            {
                peltaNor.Asset.NetValue item = new peltaNor.Asset.NetValue();
                item.TID = Pub.TID;
                item.ZCID = zcid;
                string rq = branoNo.System.Perioddate.GetEndDate(dep.Year.ToString(), dep.Period.ToString());//根据年份和月份取得该月的最后一天
                item.CreateAt = Convert.ToDateTime(rq);
                item.Explanation = "计提折旧";
                item.Amount = -dep.Amt;
                nmJz = nmJz - dep.Amt;
                item.netValue = nmJz;
                Ado.Save<peltaNor.Asset.NetValue>(item);
            }

            //资产清理日志
            if (card.CleanAmt!=0M)
            {
                peltaNor.Asset.NetValue item = new peltaNor.Asset.NetValue();
                item.TID = Pub.TID;
                item.ZCID = zcid;
                item.CreateAt = card.CleanAt;
                item.Explanation = "资产清理";
                item.Amount = - card.CleanAmt;
                nmJz = nmJz - card.CleanAmt;
                item.netValue = nmJz;
                Ado.Save<peltaNor.Asset.NetValue>(item);
            }

            return "";
        }
    }
}
