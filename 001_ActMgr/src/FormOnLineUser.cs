/*
 * Lists online users in a grid and forces the selected one offline: after a confirmation, its
 * "ColToken" value is sent, and the grid is rebound whenever the returned "code" is "0".
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ActMgr
{
    /// <summary>
    /// 在线用户：列出，强制离线
    /// </summary>
    public partial class FormOnLineUser : Form
    {
        public FormOnLineUser()
        {
            InitializeComponent();
        }

        private void FormOnLineUser_Load(object sender, EventArgs e)
        {
            LoadData();
        }

        private void LoadData()
        {
            dataGridView1.DataSource = branoNo.System.ActMgr.OnLineUserList();
        }

        private void toolOffLine_Click(object sender, EventArgs e)
        {
            // With no current cell there is no row to read, so nothing happens.
            if (dataGridView1.CurrentCell == null) return;
            string token = dataGridView1["ColToken", dataGridView1.CurrentCell.RowIndex].Value.ToString();
            // Button2 makes No the default, so pressing Enter cancels.
            if (MessageBox.Show("你确定要将该用户离线吗？", "离线确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                return;

            Dictionary<string, object> d = branoNo.System.ActMgr.OffLine(token);
            // Any other code shows the returned "msg" and leaves the grid unchanged.
            if (d["code"].ToString() == "0")
                LoadData();
            else
                MessageBox.Show(d["msg"].ToString(), "错误");
        }

        private void toolExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
