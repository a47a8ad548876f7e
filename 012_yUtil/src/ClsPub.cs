/*
 * Reads per-form column settings from the sys_listformat table and applies them to a DataGridView,
 * and adds grid helpers for blanking repeated values and totalling a column. ListFormtList builds
 * the filtered query that ListFormtSet and Merge both call with UserID 0 and the form name, with
 * SqlNumber and SqlText formatting the dictionary values into the SQL text. The two SumColumn
 * methods treat the grid's last row as the totals row and sum every row above it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

using yPub;

namespace yUtil
{
    public class ClsPub
    {
        /// <summary>
        /// Rows are always filtered by Pub.TID and ordered by FIndex; each recognised key present
        /// in p adds one condition, and other keys are ignored. E.g. UserID 0 and FormName frmA add
        /// UserID=0 and FormName='frmA'.
        /// </summary>
        public static DataTable ListFormtList(Dictionary<string, string> p)
        {
            string sql = "select * from sys_listformat where tid=" + Pub.TID;
            if (p.ContainsKey("UserID"))
            {
                sql += " and UserID=" + SqlNumber(p["UserID"]);
            }
            if (p.ContainsKey("ColMerge"))
            {
                sql += " and ColMerge=" + SqlNumber(p["ColMerge"]);
            }
            if (p.ContainsKey("FormName"))
            {
                sql += " and FormName='" + SqlText(p["FormName"]) + "'";
            }
            if (p.ContainsKey("ColName"))
            {
                sql += " and ColName='" + SqlText(p["ColName"]) + "'";
            }
            sql = sql + " order by FIndex";
            return Pub.Lite.GetDataTable(sql);
        }

        private static string SqlNumber(string value)
        {
            long num;
            // A value that parses as a long is written back in plain form, e.g. 007 becomes 7;
            // anything else becomes NULL, and an equality test against NULL matches no row in SQL.
            return long.TryParse(value, out num) ? num.ToString() : "NULL";
        }

        private static string SqlText(string value)
        {
            // Doubles each single quote so the value stays one string literal, e.g. O'Neil becomes
            // O''Neil; null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 调整Form窗体中的DataGridView的格式和排序
        /// </summary>
        /// <param name="frmName"></param>
        /// <param name="dataGridView1"></param>
        public static void ListFormtSet(string frmName, DataGridView dataGridView1)
        {
            try
            {
                Dictionary<string, string> p = new Dictionary<string, string>();
                p["UserID"] = "0";
                p["FormName"] = frmName;
                DataTable drs1 = ListFormtList(p);
                for (int i = 0; i < drs1.Rows.Count; i++)
                {
                    DataRow dr = drs1.Rows[i];
                    for (int j = 0; j < dataGridView1.Columns.Count; j++)
                    {
                        // Setting rows are matched to grid columns by Name, ignoring case; a row
                        // naming no grid column changes nothing.
                        if (dataGridView1.Columns[j].Name.ToLower() == dr["ColName"].ToString().ToLower())
                        {
                            dataGridView1.Columns[j].Visible = Convert.ToBoolean(dr["ColVisible"]);
                            // Rows arrive ordered by FIndex, so DisplayIndex values are assigned
                            // in ascending order.
                            dataGridView1.Columns[j].DisplayIndex = Convert.ToInt32(dr["FIndex"]);
                            dataGridView1.Columns[j].HeaderText = dr["ColTitle"].ToString();
                            // A width of 0 switches the column to auto-size over all cells; any
                            // other value becomes a fixed width.
                            if (Convert.ToInt32(dr["ColWidth"])==0)
                                dataGridView1.Columns[j].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                            else
                                dataGridView1.Columns[j].Width = Convert.ToInt32(dr["ColWidth"]);
                            // 右 right-aligns and 中 centres; any other value leaves the existing
                            // alignment.
                            if (dr["ColAlign"].ToString() == "右")
                                dataGridView1.Columns[j].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            else if (dr["ColAlign"].ToString() == "中")
                                dataGridView1.Columns[j].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                            if (dr["ColFormat"].ToString() != "")
                                dataGridView1.Columns[j].DefaultCellStyle.Format = dr["ColFormat"].ToString();
                        }


                    }
                }
                drs1.Dispose();
            }
            catch (Exception ex)
            {
                // A null setting such as DBNull in ColWidth throws during conversion, which stops
                // the remaining rows and shows the message.
                MessageBox.Show(ex.Message, "error");
            }
        }
        /// <summary>
        /// 当某列需要合并明细时进行调用
        /// </summary>
        /// <param name="frmName">前窗体名称</param>
        /// <param name="dataGridView1">前datagridview</param>
        public static void Merge(string frmName, DataGridView dataGridView1)
        {
            // For each column flagged ColMerge = 1, blanks its cell in every row whose column-0
            // value equals the row above. Column 0 itself is never changed, so a run compares
            // correctly: column-0 values A, A, A blank the target in rows 1 and 2.
            int ColNum;
            Dictionary<string, string> p = new Dictionary<string, string>();
            p["UserID"] = "0";
            p["ColMerge"] = "1";
            p["FormName"] = frmName;
            DataTable drs1 = ClsPub.ListFormtList(p);
            foreach (DataRow dr in drs1.Rows)
            {
                ColNum = -1;
                // The search starts at index 1 and ColNum must be positive, so a setting naming
                // column 0 has no effect; names are compared case-sensitively here.
                for (int i = 1; i < dataGridView1.Columns.Count; i++)
                {
                    if (dataGridView1.Columns[i].Name == dr["ColName"].ToString())
                    {
                        ColNum = i;
                    }
                }
                if (ColNum > 0)
                {
                    for (int i = 1; i < dataGridView1.Rows.Count; i++)
                    {
                        if (dataGridView1[0, i].Value.ToString() == dataGridView1[0, i - 1].Value.ToString())
                        {
                            dataGridView1[ColNum, i].Value = DBNull.Value;
                        }
                    }
                }
            }
            drs1.Dispose();
        }
        public static void SumColumn(DataGridView dataGridView1, string ColName)
        {
            // All rows before the last are summed, skipping DBNull cells, and the decimal total
            // goes into the last row's cell; e.g. 2, DBNull, 3 give 5.
            int RowsCount = dataGridView1.Rows.Count;
            decimal num;
            num = 0;
            for (int i = 0; i < RowsCount - 1; i++)
            {
                DataGridViewRow dr = dataGridView1.Rows[i];
                if (dr.Cells[ColName].Value != DBNull.Value) num += Convert.ToDecimal(dr.Cells[ColName].Value);
            }
            dataGridView1.Rows[RowsCount - 1].Cells[ColName].Value = num;
        }
        /// <summary>
        /// 进行带空值的列统计
        /// </summary>
        /// <param name="dataGridView1"></param>
        /// <param name="ColName"></param>
        public static void SumColumn_str(DataGridView dataGridView1, string ColName)
        {
            // Like SumColumn, but skips cells whose text is empty, writes the total as a string,
            // and paints the text of zero-valued cells white.
            int RowsCount = dataGridView1.Rows.Count;
            decimal num;
            num = 0;
            for (int i = 0; i < RowsCount - 1; i++)
            {
                DataGridViewRow dr = dataGridView1.Rows[i];
                if (dr.Cells[ColName].Value.ToString() != "") num += Convert.ToDecimal(dr.Cells[ColName].Value.ToString());
                // Convert.ToDecimal throws for an empty string or DBNull and the empty catch
                // ignores that, so only cells that convert to exactly 0 are recoloured.
                try
                {
                    if (Convert.ToDecimal(dr.Cells[ColName].Value) == 0)
                    {
                        dataGridView1[ColName, i].Style.ForeColor = Color.White;
                    }
                }
                catch { };

            }
            dataGridView1.Rows[RowsCount - 1].Cells[ColName].Value = num.ToString();
        }
    }
}
