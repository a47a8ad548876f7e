/*
 * Maintains users. Selecting a grid row copies its name, description, phone and email into the
 * text boxes, and the toolbar sends those boxes to add, edit or password calls. Add and edit share
 * Fields and return a dictionary whose "code" of "0" triggers a rebind. The password actions
 * return a string that is empty on success, and the result is shown either way.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ActMgr
{
    /// <summary>
    /// 账套管理用户：新增、修改、重设密码、修改本人密码
    /// </summary>
    public partial class FormUserManager : Form
    {
        public FormUserManager()
        {
            InitializeComponent();
        }

        private void FormUserManager_Load(object sender, EventArgs e)
        {
            LoadData();
        }

        private void LoadData()
        {
            dataGridView1.DataSource = branoNo.System.User.AvailableList(null);
        }

        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            // SelectionChanged can fire with no current cell, for example when the grid is empty.
            if (dataGridView1.CurrentCell == null) return;
            int row = dataGridView1.CurrentCell.RowIndex;
            // Convert.ToString gives an empty string for a null cell instead of throwing.
            txtName.Text = Convert.ToString(dataGridView1["ColName", row].Value);
            txtDescription.Text = Convert.ToString(dataGridView1["ColDescription", row].Value);
            txtPhone.Text = Convert.ToString(dataGridView1["ColPhone", row].Value);
            txtEmail.Text = Convert.ToString(dataGridView1["ColEmail", row].Value);
        }

        private Dictionary<string, object> Fields()
        {
            Dictionary<string, object> p = new Dictionary<string, object>();
            // Text is trimmed, and the keys match the grid's data property names.
            p["Name"] = txtName.Text.Trim();
            p["Description"] = txtDescription.Text.Trim();
            p["Phone"] = txtPhone.Text.Trim();
            p["Email"] = txtEmail.Text.Trim();
            return p;
        }

        private void toolNew_Click(object sender, EventArgs e)
        {
            // 新密码为空时服务端用初始密码 123456
            Dictionary<string, object> p = Fields();
            // The password goes in untrimmed, unlike the other fields.
            p["Key"] = txtKey.Text;
            Reload(branoNo.System.ActMgr.UserAdd(p));
        }

        private void toolModify_Click(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentCell == null) return;
            Dictionary<string, object> p = Fields();
            // The ID comes from the selected row, so edited box values are saved onto that row's
            // user.
            p["ID"] = Convert.ToInt32(dataGridView1["ColID", dataGridView1.CurrentCell.RowIndex].Value);
            Reload(branoNo.System.ActMgr.UserEdit(p));
        }

        private void Reload(Dictionary<string, object> d)
        {
            if (d["code"].ToString() == "0")
                LoadData();
            else
                MessageBox.Show(d["msg"].ToString(), "错误");
        }

        private void toolResetKey_Click(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentCell == null) return;
            int id = Convert.ToInt32(dataGridView1["ColID", dataGridView1.CurrentCell.RowIndex].Value);
            // Sets the selected user's password from the new-password box; the old-password box is
            // not used.
            string mret = branoNo.System.ActMgr.UserResetKey(id, txtKey.Text);
            MessageBox.Show(mret == "" ? "密码重设成功!" : mret, "提示");
        }

        private void toolModifyKey_Click(object sender, EventArgs e)
        {
            // Acts on Pub.FUserID rather than the selected row, and sends both the old and new
            // password boxes.
            string mret = branoNo.System.ActMgr.UserModifyKey(Pub.FUserID, txtOldKey.Text, txtKey.Text);
            MessageBox.Show(mret == "" ? "密码修改成功!" : mret, "提示");
        }

        private void toolExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
