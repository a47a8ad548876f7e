/*
 * Reads and writes voucher print schemes in fin_voucher_print_set, using raw SQL through Pub.Lite
 * and entity calls through evriNo.Ado. Save chooses insert or update from the ID. SetDefault flags
 * one row as default and clears the flag on every other row. Delete removes a row by ID. Only Save
 * reports failure, as a message string; SetDefault and Delete return an empty string without
 * checking the update result.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using peltaNor.Finance;
using yPub;

namespace branoNo.Finance
{
    /// <summary>
    /// 凭证打印设置
    /// </summary>
    public class VchPrintSet
    {
        /// <summary>
        /// 查询所有凭证打印方案
        /// </summary>
        /// <returns></returns>
        public static DataTable List()
        {
            //查询数据库
            string sql = "select * from fin_voucher_print_set";
            DataTable dt = Pub.Lite.GetDataTable(sql);
            return dt;
        }

        /// <summary>
        /// 根据ID查询打印方案
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static VoucherPrintSet Get(int ID)
        {
            //查询数据库
            string sql = "select * from fin_voucher_print_set where ID=" + ID;
            // ID is an int, so the concatenated SQL can only hold a number. Ado.Item maps the
            // result onto one VoucherPrintSet.
            VoucherPrintSet dt = evriNo.Ado.Item<VoucherPrintSet>(sql);
            return dt;
        }

        /// <summary>
        /// 保存打印方案
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string Save(VoucherPrintSet item)
        {
            // An ID of 0 marks a new scheme, which is inserted; any other ID updates the existing
            // row. If zero rows are affected, a message is returned instead of an empty string.
            if (item.ID == 0)
            {
                int cnt = evriNo.Ado.Insert<VoucherPrintSet>(item);
                if (cnt > 0)
                {
                    return "";
                }
                else
                {
                    return "新增失败";
                }
            }
            else
            {
                int cnt = evriNo.Ado.Update<VoucherPrintSet>(item);
                if (cnt > 0)
                {
                    return "";
                }
                else
                {
                    return "保存失败";
                }
            }
        }

        /// <summary>
        /// 设为缺省
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static string SetDefault(int ID)
        {
            // The chosen row is flagged first, then all other rows are cleared. For SetDefault(3),
            // row 3 gets FDefault=1 and rows 1, 2 and 4 get 0. If no row has that ID, every row
            // ends with FDefault=0.
            string sql = "update fin_voucher_print_set set FDefault=1 where ID=" + ID;
            Pub.Lite.Update(sql);

            sql = "update fin_voucher_print_set set FDefault=0 where ID!=" + ID;
            Pub.Lite.Update(sql);
            return "";
        }

        /// <summary>
        /// 删除打印设置
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public static string Delete(int ID)
        {
            string sql = "delete from fin_voucher_print_set where ID=" + ID;
            // The delete's result is not checked, so an ID that matches no row still returns an
            // empty string.
            Pub.Lite.Update(sql);
            return "";
        }
    }
}
