/*
 * Returns the tenant's item-detail rows from the local database, optionally narrowed by account
 * and by detail category.
 */
using System.Collections.Generic;
using System.Data.SQLite;
using yPub;
using peltaNor;
using yUtil;

namespace evriNo.Basic
{
    public class ItemDetailmx
    {
        //按科目取会计科目类别，如果科目ID和类别ID给0，则取所有类别
        public static List<peltaNor.Basic.Itemdetailmx> Gets(int AccountID, int DetailID)
        {
            string sqlStr;
            List<peltaNor.Basic.Itemdetailmx> list;
            
            sqlStr = "select * from bas_itemdetailmx where tid=" + Pub.TID.ToString();
            if (AccountID != 0)
            {
                // AccountID is turned into that account's DetailID through a subquery; with both
                // arguments 0 every row for the tenant is returned.
                sqlStr = sqlStr + " and DetailID in(select DetailID from bas_account where tid=" + Pub.TID.ToString() + " and ID=" + AccountID.ToString() + ")";
            }
            if (DetailID != 0)
            {
                sqlStr = sqlStr +" and DetailID=" + DetailID.ToString();
            }

            list = Ado.List<peltaNor.Basic.Itemdetailmx>(sqlStr);
            return list;
        }
    }
}
