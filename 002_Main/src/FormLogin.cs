/*
 * Runs a login dialog. The constructor reads settings into Pub, fills the tenant list and selects
 * the first entry. OK, or Enter through AcceptButton, passes the chosen tenant and the typed
 * credentials to the static Login. That method builds the tenant's connection string, checks the
 * user and, only on success, fills Pub. DialogResult becomes OK only on success; Cancel returns
 * Cancel.
 */
using System;
using System.Windows.Forms;
using peltaNor.System;
using yPub;

namespace Main
{
    /// <summary>
    /// 登录：选择已初始化的账套，输入用户名和密码；成功后设置其余部分读取的公共状态
    /// </summary>
    public class FormLogin : Form
    {
        private Label labelTenant;
        private Label labelUser;
        private Label labelPwd;
        private ComboBox comboTenant;
        private TextBox textUser;
        private TextBox textPwd;
        private Button buttonOK;
        private Button buttonCancel;

        public FormLogin()
        {
            InitializeComponent();

            // 设置文件：本地数据方式和 API 服务器地址
            Pub.SjkLjfs = yUtil.Kernel.IniReadValue("System", "SjkLjfs", Pub.iniFile);
            Pub.ApiBaseUrl = yUtil.Kernel.IniReadValue("System", "ApiBaseUrl", Pub.iniFile);
            // 账套注册库 evdadorLite.db（Pub.SjkConnStr 的缺省值）
            Pub.LiteSet = new SQLite();

            comboTenant.DisplayMember = "Name";
            comboTenant.Items.AddRange(branoNo.System.ActMgr.TenantListAvaiable(null));
            // An empty list leaves nothing selected, so OK then only shows the prompt.
            if (comboTenant.Items.Count > 0)
            {
                comboTenant.SelectedIndex = 0;
            }
        }

        private void InitializeComponent()
        {
            this.labelTenant = new Label();
            this.labelUser = new Label();
            this.labelPwd = new Label();
            this.comboTenant = new ComboBox();
            this.textUser = new TextBox();
            this.textPwd = new TextBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // labelTenant
            // 
            this.labelTenant.Location = new System.Drawing.Point(30, 28);
            this.labelTenant.Size = new System.Drawing.Size(70, 20);
            this.labelTenant.Text = "账套";
            // 
            // labelUser
            // 
            this.labelUser.Location = new System.Drawing.Point(30, 63);
            this.labelUser.Size = new System.Drawing.Size(70, 20);
            this.labelUser.Text = "用户名";
            // 
            // labelPwd
            // 
            this.labelPwd.Location = new System.Drawing.Point(30, 98);
            this.labelPwd.Size = new System.Drawing.Size(70, 20);
            this.labelPwd.Text = "密码";
            // 
            // comboTenant
            // 
            this.comboTenant.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboTenant.Location = new System.Drawing.Point(105, 25);
            this.comboTenant.Name = "comboTenant";
            this.comboTenant.Size = new System.Drawing.Size(200, 20);
            // 
            // textUser
            // 
            this.textUser.Location = new System.Drawing.Point(105, 60);
            this.textUser.Name = "textUser";
            this.textUser.Size = new System.Drawing.Size(200, 21);
            this.textUser.Text = "admin";
            // 
            // textPwd
            // 
            this.textPwd.Location = new System.Drawing.Point(105, 95);
            this.textPwd.Name = "textPwd";
            this.textPwd.PasswordChar = '*';
            this.textPwd.Size = new System.Drawing.Size(200, 21);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(105, 140);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(90, 28);
            this.buttonOK.Text = "登录";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(215, 140);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(90, 28);
            this.buttonCancel.Text = "取消";
            // 
            // FormLogin
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(350, 195);
            this.Controls.AddRange(new Control[] { this.labelTenant, this.labelUser, this.labelPwd, this.comboTenant, this.textUser, this.textPwd, this.buttonOK, this.buttonCancel });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLogin";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "登录";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // `as` yields null when nothing is selected.
            Tenant tenant = comboTenant.SelectedItem as Tenant;
            if (tenant == null)
            {
                MessageBox.Show("请选择账套!", "提示");
                return;
            }
            if (Login(tenant, textUser.Text, textPwd.Text))
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// 打开账套 data/名称.db 并检查用户；成功时设置账套、用户、令牌和财务当前期间
        /// </summary>
        public static bool Login(Tenant tenant, string userName, string password)
        {
            // 许可在注册库中
            Pub.Lite = Pub.LiteSet;
            // Runs after Pub.Lite is switched, so the check reads the registry store.
            branoNo.License.CheckLicenseSimple();

            string fn = tenant.Name;
            // A name without a dot gets ".db": "demo" becomes "data/demo.db".
            if (fn.IndexOf(".") == -1) fn += ".db";
            Pub.SjkConnStr = "Data Source=data/" + fn;
            // On failure Pub.Lite and Pub.SjkConnStr are already changed, but no user fields are
            // set.
            if (!branoNo.User.CheckUser(userName, password, Environment.MachineName))
            {
                return false;
            }
            Pub.TID = tenant.TID;
            Pub.AID = tenant.AID;
            Pub.TName = tenant.Name;
            Pub.FUser = userName;
            // A new 32-hex-digit value ("N" drops the hyphens) on each login.
            Pub.Token = Guid.NewGuid().ToString("N");
            Pub.FinCurYear = evriNo.System.Param.GetValue("Finance", "CurrentYear");
            Pub.FinCurPeriod = evriNo.System.Param.GetValue("Finance", "CurrentPeriod");
            return true;
        }
    }
}
