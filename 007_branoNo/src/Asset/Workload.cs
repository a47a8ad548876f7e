/*
 * Maintains per-card, per-period workload rows in asset_workload, which MethodGzlf sums for the
 * period it charges. Delete runs a usage check and then CanEdit, which refuses when the card
 * already has a depreciation record for the row's year and period, because the stored amount was
 * computed from that workload. Save does not call CanEdit.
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
    public class Workload
    {
        public static peltaNor.Asset.Workload[] List(Dictionary<string, string> p)
        {
            // The parameter p is not used, and every row is returned with the card's Code and
            // Name.
            var sql = "select a.*,b.Code,b.Name from asset_workload a left join asset_card b on a.ZCID=b.ID";
            var list = Ado.List<peltaNor.Asset.Workload>(sql);
            return list.ToArray();
        }

        public static peltaNor.Asset.Workload Get(int id)
        {
            var sql = "select a.*,b.Code,b.Name from asset_workload a left join asset_card b on a.ZCID=b.ID where a.id="+id;
            var item = Ado.Item<peltaNor.Asset.Workload>(sql);
            return item;
        }

        public static string Save(peltaNor.Asset.Workload item)
        {
            // TID is set to the current tenant on save.
            item.TID = Pub.TID;
            //工作量
            item.UpdateAt = DateTime.Now;
            // A result from Ado.Save above 0 counts as success.
            int flag = Ado.Save<peltaNor.Asset.Workload>(item);
            if (flag > 0)
            {
                return "";
            }
            else
            {
                return "保存失败";
            }
        }

        public static string Delete(int id)
        {
            // The usage check runs first, then CanEdit on the stored row. The row is deleted only
            // when both return an empty string.
            var info = ItemUse.CheckUse("asset_workload", "ID", Pub.TID, id, 0);
            if (info != "") return info;
            var item = Get(id);
            string msg = CanEdit(item);
            if (msg != "")
            {
                return msg;
            }
            var sql = "delete from asset_workload where ID="+id;
            // Zero affected rows means no row with that ID existed.
            int flag = Pub.Lite.Update(sql);
            if (flag > 0)
            {
                return "";
            }
            else
            {
                return "删除失败!";
            }
        }

        public static string CanEdit(peltaNor.Asset.Workload item)
        {
            //资产使用折旧以后，本期工作量不能，进行修改
            var sql = "select 1 from asset_depreciation where ZCID ="+item.ZCID+" and Year ="+item.Year+" and Period ="+item.Period;
            // The query yields "1" when a matching depreciation row exists; any other result
            // allows the change.
            var flag = Pub.Lite.GetStr(sql);
            if (flag=="1")
            {
                return "已使用,不能修改或删除";
            }
            return "";
        }
    }
}
