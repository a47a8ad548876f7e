/*
 * Shows the users of the account set whose id is given to the constructor, and enables or disables
 * the user in the selected row. Both actions send that id with the row's "ColUserID" value and
 * pass the returned string to Reload, which rebinds the grid on success.
 */
using System;
using System.Windows.Forms;

namespace ActMgr
{
    /// <summary>
    /// 账套用户：账套（AID）中各用户的启用、禁用
    /// </summary>
    public partial class FormTenantUser : Form
    {
        /// <summary>
        /// Set once in the constructor and used in the title, the list and every enable or disable
        /// call.
        /// </summary>
        private string id;

        public FormTenantUser(string id)
        {
            InitializeComponent();
            this.id = id;
        }

        private void FormTenantUser_Load(object sender, EventArgs e)
        {
            this.Text = "账套用户--AID【" + id + "】";
            LoadData();
        }

        private void LoadData()
        {
            dataGridView1.DataSource = branoNo.System.TenantUser.List(id);
        }

        private void toolDisable_Click(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentCell == null) return;
            Reload(branoNo.System.TenantUser.Disable(id, dataGridView1["ColUserID", dataGridView1.CurrentCell.RowIndex].Value.ToString()));
        }

        private void toolEnable_Click(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentCell == null) return;
            Reload(branoNo.System.TenantUser.Enable(id, dataGridView1["ColUserID", dataGridView1.CurrentCell.RowIndex].Value.ToString()));
        }

        private void Reload(string mret)
        {
            // An empty string means success; any other text is shown as the error.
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
