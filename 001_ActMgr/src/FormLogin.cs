/*
 * Login dialog: when the check passes for this machine it records the user and a fresh token in
 * Pub and returns OK; a failed check leaves the form open.
 */
using System;
using System.Windows.Forms;

namespace ActMgr
{
    public partial class FormLogin : Form
    {
        public FormLogin()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (branoNo.User.CheckUserActMgr(txtUser.Text, txtPwd.Text, Pub.MachineCode))
            {
                // 每次登录一个新令牌，随请求发给服务端（在线用户）
                Pub.FUser = txtUser.Text;
                Pub.Token = Guid.NewGuid().ToString();
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
