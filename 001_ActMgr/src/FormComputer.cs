/*
 * Lists server-recorded computers in a grid whose only editable column is Description; saving
 * sends ID and description to Edit, while Disable and Enable send the current row's ID, and each
 * success reloads the list and clears editRow.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ActMgr
{
    /// <summary>
    /// 计算机：服务端记录的计算机，修改描述、启用、禁用
    /// </summary>
    public partial class FormComputer : Form
    {
        // 最近修改了描述的行（回车后当前行会下移）；-1 为没有
        private int editRow = -1;

        public FormComputer()
        {
            InitializeComponent();
        }

        private void FormComputer_Load(object sender, EventArgs e)
        {
            LoadData();
        }

        private void LoadData()
        {
            dataGridView1.DataSource = branoNo.System.Computer.List();
            // Rebinding drops any tracked edit, so a later save falls back to the current row.
            editRow = -1;
        }

        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            editRow = e.RowIndex;
        }

        private void toolSave_Click(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentCell == null) return;
            dataGridView1.EndEdit();
            // EndEdit first commits a pending edit so CellEndEdit can set editRow; e.g. editing
            // row 2 and pressing Enter moves the current cell to row 3, yet row 2 is still the one
            // saved.
            int row = editRow >= 0 ? editRow : dataGridView1.CurrentCell.RowIndex;

            Dictionary<string, object> p = new Dictionary<string, object>();
            p["ID"] = Convert.ToInt32(dataGridView1["ColID", row].Value);
            p["Description"] = Convert.ToString(dataGridView1["ColDescription", row].Value);
            Reload(branoNo.System.Computer.Edit(p));
        }

        private void toolDisable_Click(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentCell == null) return;
            // Disable and Enable ignore editRow and act on the current row only.
            Reload(branoNo.System.Computer.Disable(dataGridView1["ColID", dataGridView1.CurrentCell.RowIndex].Value.ToString()));
        }

        private void toolEnable_Click(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentCell == null) return;
            Reload(branoNo.System.Computer.Enable(dataGridView1["ColID", dataGridView1.CurrentCell.RowIndex].Value.ToString()));
        }

        /// <summary>
        /// "" 为成功，重新列出；否则提示
        /// </summary>
        private void Reload(string mret)
        {
            if (mret == "")
                LoadData();
            else
                MessageBox.Show(mret, "错误");
        }

        private void toolExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
