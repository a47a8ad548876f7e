/*
 * Shows a small fixed dialog with three format choices for the DataGridView passed in. Clicking
 * Export calls the matching ClsExcel method and closes the dialog with OK only when that call
 * reports success. Cancel closes the dialog through CancelButton and the button's own
 * DialogResult.
 */
using System;
using System.Windows.Forms;

namespace yUtil
{
    /// <summary>
    /// 导出表格：选择文本、CSV 或 Excel 格式，交给 ClsExcel 导出
    /// </summary>
    public class FormExport : Form
    {
        private readonly DataGridView grid;
        /// <summary>
        /// Text is the default choice. The three radio buttons share one parent, so checking one
        /// clears the others.
        /// </summary>
        private readonly RadioButton rbTxt = new RadioButton { Text = "文本文件(*.txt)", Left = 20, Top = 15, Width = 200, Checked = true };
        private readonly RadioButton rbCsv = new RadioButton { Text = "CSV文件(*.csv)", Left = 20, Top = 45, Width = 200 };
        private readonly RadioButton rbExcel = new RadioButton { Text = "Excel文件(*.xls)", Left = 20, Top = 75, Width = 200 };

        public FormExport(DataGridView dataGridView)
        {
            grid = dataGridView;
            Text = "导出";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(260, 150);
            Button btnOK = new Button { Text = "导出", Left = 40, Top = 110, Width = 80 };
            Button btnCancel = new Button { Text = "取消", Left = 140, Top = 110, Width = 80, DialogResult = DialogResult.Cancel };
            btnOK.Click += btnOK_Click;
            Controls.AddRange(new Control[] { rbTxt, rbCsv, rbExcel, btnOK, btnCancel });
            CancelButton = btnCancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Excel is the fallback branch: it runs whenever neither Text nor CSV is checked.
            bool ok = rbTxt.Checked ? ClsExcel.GridViewToTxt(grid)
                : rbCsv.Checked ? ClsExcel.GridViewToCsv(grid)
                : ClsExcel.GridViewToExcel(grid);
            // On failure DialogResult is left unset, so the dialog stays open for another try.
            if (ok)
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
