/*
 * Account-set management window: it lists tenant records from branoNo.System.ActMgr.TenantList in
 * a read-only grid, and most toolbar actions work on the row that holds the grid's current cell.
 * Handlers read AID, Name, FStatus and other values from that row, including hidden columns. They
 * pass these to an ActMgr call, either packed in a string-keyed dictionary or as the id string,
 * then call LoadData so the grid shows the new state. ActMgr calls that return a string use an
 * empty string for success, and any other text is shown as the error. The license, computer, user
 * and online-user dialogs open only when yPub.Pub.FUserID is 1, and closing the form writes a log
 * entry and then logs out.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace ActMgr
{
    public partial class FormMain : Form
    {
        public FormMain()
        {
            InitializeComponent();

        }

        private void toolExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            // The window title depends on the edition key in yPub.Pub.Product. A key other than
            // the three listed leaves the title set in the designer.
            switch (yPub.Pub.Product)
            {
                case "Mini":
                    this.Text = "云帆迷你版--账套管理";
                    break;
                case "Standard":
                    this.Text = "云帆标准版--账套管理";
                    break;
                case "Professional":
                    this.Text = "云帆专业版--账套管理";
                    break;
            }

            // The demo marker is appended after the edition title is chosen, so it is added to
            // whichever title was picked above.
            if (yPub.Pub.Demo) this.Text = this.Text + "【演示】";

            // The grid is filled only after the title is set. Every action handler relies on this
            // grid, because it reads its row values from the grid and not from the record objects.
            LoadData();

        }


        /// <summary>
        /// Refills the grid from the tenant list; each handler calls this after a change. The
        /// columns bind by DataPropertyName to properties such as AID, StatusName and BackupFile.
        /// The hidden TID, CreateUserID and FStatus columns are still bound, so handlers can read
        /// their values even though the user cannot see them.
        /// </summary>
        private void LoadData()
        {

            peltaNor.System.Tenant[] rows = branoNo.System.ActMgr.TenantList(null);
            dataGridView1.DataSource = rows;

        }

        private void toolLicense_Click(object sender, EventArgs e)
        {
            // User id 1 is the only account allowed to open this dialog; any other id gets a
            // notice instead. The computer, user and online-user buttons use the same check.
            if (yPub.Pub.FUserID == 1)
            {
                FormLicenseSimple f = new FormLicenseSimple();
                f.ShowDialog();

            }
            else
                MessageBox.Show("只有超级管理员才能进行操作!", "提示");
        
        }

        private void toolDB_Click(object sender, EventArgs e)
        {
            // With no current cell there is no row to act on, so the handler returns before
            // reading any values.
            if (dataGridView1.CurrentCell == null) return;

            // Convert.ToInt32 turns a null cell into 0, so an empty StartYear or StartPeriod would
            // be sent as 0 rather than causing an error.
            int AID = Convert.ToInt32(dataGridView1["ColAID", dataGridView1.CurrentCell.RowIndex].Value);
            int TID = Convert.ToInt32(dataGridView1["ColTID", dataGridView1.CurrentCell.RowIndex].Value);
            string Name = Convert.ToString(dataGridView1["ColName", dataGridView1.CurrentCell.RowIndex].Value);
            int FStatus = Convert.ToInt32(dataGridView1["ColFStatus", dataGridView1.CurrentCell.RowIndex].Value);
            int StartYear = Convert.ToInt32(dataGridView1["ColStartYear", dataGridView1.CurrentCell.RowIndex].Value);
            int StartPeriod = Convert.ToInt32(dataGridView1["ColStartPeriod", dataGridView1.CurrentCell.RowIndex].Value);

            // Initialization is allowed only at FStatus 1. For example, a set attached through
            // toolAdd_Click gets FStatus 100, so it is refused here.
            if (FStatus != 1)
            {
                MessageBox.Show("只有创建状态的账套才能进行数据初始化!", "提示");
                return;
            }

           
            // Button2 makes No the default, so pressing Enter cancels the initialization.
            if (MessageBox.Show("你确定要进行账套的数据初始化工作吗?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                return;


            Dictionary<string, object> p = new Dictionary<string, object>();
            p["AID"] = AID;
            p["TID"] = TID;
            p["Name"] = Name;
            p["StartYear"] = StartYear;
            p["StartPeriod"] = StartPeriod;
            
            // The row's AID, TID, name and start year and period go to ActIni under these exact
            // keys. An empty return means success and triggers a reload; any other text is shown
            // as the error.
            string mret = branoNo.System.ActMgr.ActIni(p);

            if (mret == "")
            {
                MessageBox.Show("账套数据初始化成功!", "提示");
                LoadData();
            }
            else
                MessageBox.Show(mret, "错误");
            
        }

        private void toolNew_Click(object sender, EventArgs e)
        {
            // Mode 0 with an empty id opens the editor for a new set. The grid is reloaded
            // whatever the dialog returns, whereas modify reloads only on OK.
            FormAct f = new FormAct(0, "");
            f.ShowDialog();
            LoadData();
        }

        private void toolModify_Click(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentCell != null)
            {
                string id = dataGridView1["ColAID", dataGridView1.CurrentCell.RowIndex].Value.ToString();
                // Mode 1 with the row's AID opens the same editor on that existing set.
                FormAct f = new FormAct(1, id);
                if (f.ShowDialog() == DialogResult.OK)
                {
                    LoadData();
                }
            }
        }

        private void toolEnable_Click(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentCell != null)
            {
                string id = dataGridView1["ColAID", dataGridView1.CurrentCell.RowIndex].Value.ToString();
                int status =Convert.ToInt32( dataGridView1["ColFStatus", dataGridView1.CurrentCell.RowIndex].Value.ToString());
                // Any FStatus above 0 is treated as enabled, so this offers to disable it; 0 or
                // below offers to enable. For example, FStatus 1 or 100 leads to Disable, and 0
                // leads to Enable.
                if (status > 0)
                {
                    if (MessageBox.Show("你确定要禁用AID为【"+id+"】账套吗？", "禁用确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        // The return of Disable and Enable is not checked, so the grid reload is
                        // the only feedback the user gets.
                        branoNo.System.ActMgr.Disable(id);
                        LoadData();
                    }
                }
                else
                {
                    if (MessageBox.Show("你确定要启用AID为【" + id + "】账套吗？", "启用确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        branoNo.System.ActMgr.Enable(id);
                        LoadData();
                    }
               }
            }
        }

        private void toolDel_Click(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentCell != null)
            {
                string id = dataGridView1["ColAID", dataGridView1.CurrentCell.RowIndex].Value.ToString();
                int status = Convert.ToInt32(dataGridView1["ColFStatus", dataGridView1.CurrentCell.RowIndex].Value.ToString());
                // Deletion uses the same FStatus rule as the enable toggle: only a set at 0 or
                // below, meaning disabled, may be deleted.
                if (status > 0)
                {
                     MessageBox.Show("正常状态的账套不能删除！", "提示");
                }
                else
                {
                    if (MessageBox.Show("你确定要删除AID为【" + id + "】账套吗？", "删除确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        branoNo.System.ActMgr.Delete(id);
                        LoadData();
                    }
                }
            }
        }


        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The exit is logged before Logout is called, so the log entry is written while still
            // logged in.
            branoNo.System.Userlog.WriteLog_Set("账套管理主界面", "退出账套管理");
            branoNo.System.ActMgr.Logout();
        }


        private void toolBackup_Click(object sender, EventArgs e)
        {
            // Backup needs a selected row and a confirmation, and then only the AID and name are
            // sent. The backup time and file shown after the reload come from the refreshed tenant
            // list.
            if (dataGridView1.CurrentCell == null) return;

            if (MessageBox.Show("你确定要进行账套的数据备份工作吗?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                return;

            int AID = Convert.ToInt32(dataGridView1["ColAID", dataGridView1.CurrentCell.RowIndex].Value);
            string Name = Convert.ToString(dataGridView1["ColName", dataGridView1.CurrentCell.RowIndex].Value);

            Dictionary<string, object> p = new Dictionary<string, object>();
            p["AID"] = AID;
            p["Name"] = Name;

            string mret = branoNo.System.ActMgr.TenantBackup(p);

            if (mret == "")
            {
                MessageBox.Show("账套数据备份成功!", "提示");
                LoadData();
            }
            else
                MessageBox.Show(mret, "错误");
        }

        /// <summary>
        /// Older backup path that runs back.bat from the application's startup folder and uses the
        /// script's exit code to decide the outcome.
        /// </summary>
        private void toolBackup_Click_bak(object sender, EventArgs e)
        {

            if (MessageBox.Show("确定要进行数据备份吗?", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;

            System.Diagnostics.Process proc = new System.Diagnostics.Process();
            proc.StartInfo.WorkingDirectory = Application.StartupPath;
            proc.StartInfo.FileName = "back.bat";
            proc.StartInfo.Arguments = "";
            proc.StartInfo.UseShellExecute = false;
            proc.StartInfo.CreateNoWindow = true;
            proc.StartInfo.RedirectStandardOutput = true;
            proc.StartInfo.RedirectStandardInput = true;
            proc.StartInfo.RedirectStandardError = true;
            proc.Start();
            // Both pipes are drained while the batch runs, so a full pipe cannot stall it.
            proc.BeginOutputReadLine();
            string err = proc.StandardError.ReadToEnd();
            // An exit code of 0 counts as success. BackupAt is then called, and the grid reloads
            // only if it returns an empty string.
            proc.WaitForExit();
            if (proc.ExitCode == 0)
            {
                MessageBox.Show("备份成功!", "提示");
                string mret = branoNo.System.ActMgr.BackupAt();
                if (mret != "")
                {
                    MessageBox.Show(mret, "提示");
                }
                else
                    LoadData();
            }
            else
            {
                // Both Windows and bare line feeds are removed so the error text shows as a single
                // line in the message box.
                err = err.ToString().Replace(Environment.NewLine, string.Empty);
                err = err.ToString().Replace("\n", string.Empty);
                MessageBox.Show(err.ToString(), "提示");
            }
        }

        /// <summary>
        /// Runs mysqldump with connection settings read from the Backup section of the ini file.
        /// Standard output is written to a timestamped .sql file.
        /// </summary>
        private void toolBackup_Click2(object sender, EventArgs e)
        {
            string toolPath = yUtil.Kernel.IniReadValue("Backup", "ToolPath", yPub.Pub.iniFile);
            string host = yUtil.Kernel.IniReadValue("Backup", "Host", yPub.Pub.iniFile);
            string port = yUtil.Kernel.IniReadValue("Backup", "Port", yPub.Pub.iniFile);
            string dbf = yUtil.Kernel.IniReadValue("Backup", "Dbf", yPub.Pub.iniFile);
            string user = yUtil.Kernel.IniReadValue("Backup", "User", yPub.Pub.iniFile);
            string key = yUtil.Kernel.IniReadValue("Backup", "Key", yPub.Pub.iniFile);
            // The backup path is built by plain concatenation, so BackupPath must end with a path
            // separator. The file name takes the form backup_<Dbf>_<yyyyMMddHHmmss>.sql.
            string backupFile = yUtil.Kernel.IniReadValue("Backup", "BackupPath", yPub.Pub.iniFile) + "backup_" + dbf + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".sql";

            // ToolPath is joined directly to the executable name, so it too needs a trailing
            // separator.
            string fileName = toolPath + "mysqldump.exe";
            // The bare -p option carries no value. The Key setting is instead written to the
            // tool's standard input just after it starts.
            string arguments2 = "--host " + host + " --port " + port + " --databases " + dbf + " -u" + user + " -p --lock-all-tables --flush-logs --compact";
            try
            {
                using (Process p = new Process())
                {
                    p.StartInfo.FileName = fileName;
                    p.StartInfo.Arguments = arguments2;
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.CreateNoWindow = true;
                    p.StartInfo.RedirectStandardOutput = true;
                    p.StartInfo.RedirectStandardInput = true; //接受来自调用程序的输入信息
                    p.StartInfo.RedirectStandardError = true;
                    p.Start();
                    p.StandardInput.WriteLine(key);
                    // The dump on standard output is written to the backup file while error output
                    // is read alongside, so neither pipe fills and stalls the tool.
                    var errRead = p.StandardError.ReadToEndAsync();
                    // Raw bytes are copied from the output stream's BaseStream, so the dump
                    // reaches the file without being decoded as text.
                    using (var fs = System.IO.File.Create(backupFile)) p.StandardOutput.BaseStream.CopyTo(fs);
                    p.WaitForExit();
                    if (p.ExitCode != 0)
                    {
                        //截取输出流
                        string err = errRead.Result;
                        err = err.ToString().Replace(Environment.NewLine, string.Empty);
                        err = err.ToString().Replace("\n", string.Empty);
                        MessageBox.Show(err.ToString(), "提示");
                    }
                    else
                        MessageBox.Show("p.ExitCode == 0", "提示");
                }
            }
            catch (Exception ex)
            {
                // Failures to start the tool or to create the backup file end up here and are
                // shown as a message.
                MessageBox.Show(ex.Message, "提示");
            }
        }


        private void toolComputer_Click(object sender, EventArgs e)
        {
            if (yPub.Pub.FUserID == 1)
            {
                FormComputer f = new FormComputer();
                f.ShowDialog();

            }
            else
                MessageBox.Show("只有超级管理员才能进行操作!", "提示");
        }

        private void toolUser_Click(object sender, EventArgs e)
        {
            if (yPub.Pub.FUserID == 1)
            {
                FormUserManager f = new FormUserManager();
                   f.ShowDialog();

            }
            else
                MessageBox.Show("只有超级管理员才能进行操作!", "提示");
        }

        private void toolTenantUser_Click(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentCell != null)
            {
                // Index 0 is ColAID, because it is the first column added to the grid. If the
                // column order changes, this would pick up a different value.
                string id = dataGridView1[0, dataGridView1.CurrentCell.RowIndex].Value.ToString();
                FormTenantUser f = new FormTenantUser(id);
                    f.ShowDialog();
                
            }
        }


        private void toolOnLineUserList_Click(object sender, EventArgs e)
        {
            if (yPub.Pub.FUserID == 1)
            {
                FormOnLineUser f = new FormOnLineUser();
                f.ShowDialog();

            }
            else
                MessageBox.Show("只有超级管理员才能进行操作!", "提示");

        }

        private void toolRestore_Click(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentCell == null) return;

            if (MessageBox.Show("你确定要进行账套的数据恢复工作吗?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                return;

            int AID = Convert.ToInt32(dataGridView1["ColAID", dataGridView1.CurrentCell.RowIndex].Value);
            string Name = Convert.ToString(dataGridView1["ColName", dataGridView1.CurrentCell.RowIndex].Value);
            // Convert.ToString turns a null cell into an empty string, so the Replace on the next
            // lines still works for a set with no backup recorded.
            string BackupFile = Convert.ToString(dataGridView1["ColBackupFile", dataGridView1.CurrentCell.RowIndex].Value);

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "备份文件(*.bak)|*.bak|所有文件(*.*)|*.*";
            // The suggested file name swaps .db for .bak; for example, t5.db becomes t5.bak.
            openFileDialog.FileName = BackupFile.Replace(".db", ".bak");
            // The dialog starts in a folder named data.bak under the application's base directory.
            openFileDialog.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + "data.bak";

            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;

            // Only the bare file name chosen is passed on, not the folder the user browsed to.
            BackupFile = openFileDialog.SafeFileName;

            Dictionary<string, object> p = new Dictionary<string, object>();
            p["AID"] = AID;
            p["Name"] = Name;
            p["BackupFile"] = BackupFile;
            
            string mret = branoNo.System.ActMgr.TenantRestore(p);

            if (mret == "")
            {
                MessageBox.Show("账套数据恢复成功!", "提示");
                LoadData();
            }
            else
                MessageBox.Show(mret, "错误");
        }

        private void toolAdd_Click(object sender, EventArgs e)
        {

            if (MessageBox.Show("你确定要附加一个已经存在的账套吗?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                return;

            OpenFileDialog openFileDialog = new OpenFileDialog();
            // Only .db files are offered. This keeps a dot in the chosen name for the LastIndexOf
            // split below.
            openFileDialog.Filter = "账套文件(*.db)|*.db";

            openFileDialog.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory + "data";

            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;

            string shortFile = openFileDialog.SafeFileName;

            int l = shortFile.LastIndexOf('.');
            // The set's name is the file name without its last extension; for example, shop.v2.db
            // gives l = 7 and the name shop.v2.
            string fileName = shortFile.Substring(0, l);

            // The shared yPub.Pub.Lite connection is replaced here, so later code that uses
            // Pub.Lite talks to this file. The path is data/ plus the bare name, relative to the
            // current directory, whatever folder was browsed.
            yPub.Pub.Lite = new yPub.SQLite("Data Source=data/" + shortFile);

            string mSql = "select Value from sys_param where ftype='Finance' and FKey='StartYear'";
            // The start year and period are read from the attached file's sys_param rows under the
            // Finance type.
            int mYear = yPub.Pub.Lite.GetInt(mSql);

            mSql = "select Value from sys_param where ftype='Finance' and FKey='StartPeriod'";
            int mPeriod = yPub.Pub.Lite.GetInt(mSql);

            Dictionary<string, object> p = new Dictionary<string, object>();
            p["Name"] = fileName;
            p["StartYear"] = mYear;
            p["StartPeriod"] = mPeriod;
            // Attached sets are registered with FStatus 100. That counts as enabled for the enable
            // and delete checks, but it blocks data initialization, which needs 1.
            p["FStatus"] = 100;

            yUtil.R mR = branoNo.System.ActMgr.Add(p);
            // A Code of 0 is treated as success, and Data is then read as the new AID for the log
            // entry. Any other code shows Msg as the error.
            if (mR.Code == 0)
            {
                string aID = mR.Data.ToString();

                branoNo.System.Userlog.WriteLog_Set("账套管理", "账套["+aID+","+fileName+"]附加成功!");

                MessageBox.Show("账套附加成功!", "提示");
                LoadData();
            }
            else
                MessageBox.Show(mR.Msg, "错误");


        }

    }
}
