namespace ActMgr
{
    partial class FormMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolNew = new System.Windows.Forms.ToolStripButton();
            this.toolModify = new System.Windows.Forms.ToolStripButton();
            this.toolEnable = new System.Windows.Forms.ToolStripButton();
            this.toolDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolDB = new System.Windows.Forms.ToolStripButton();
            this.toolBackup = new System.Windows.Forms.ToolStripButton();
            this.toolRestore = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolLicense = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolExit = new System.Windows.Forms.ToolStripButton();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.ColAID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStartYear = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStartPeriod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCreateUserID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCreateUserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColUpdateAt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColBackupFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolAdd = new System.Windows.Forms.ToolStripButton();
            this.toolComputer = new System.Windows.Forms.ToolStripButton();
            this.toolUser = new System.Windows.Forms.ToolStripButton();
            this.toolTenantUser = new System.Windows.Forms.ToolStripButton();
            this.toolOnLineUserList = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolNew,
            this.toolModify,
            this.toolEnable,
            this.toolDel,
            this.toolAdd,
            this.toolStripSeparator1,
            this.toolDB,
            this.toolBackup,
            this.toolRestore,
            this.toolStripSeparator5,
            this.toolLicense,
            this.toolComputer,
            this.toolUser,
            this.toolTenantUser,
            this.toolOnLineUserList,
            this.toolStripSeparator2,
            this.toolExit});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(982, 47);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolNew
            // 
            this.toolNew.Image = ((System.Drawing.Image)(resources.GetObject("toolNew.Image")));
            this.toolNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolNew.Name = "toolNew";
            this.toolNew.Size = new System.Drawing.Size(43, 44);
            this.toolNew.Text = "新增";
            this.toolNew.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolNew.Click += new System.EventHandler(this.toolNew_Click);
            // 
            // toolModify
            // 
            this.toolModify.Image = ((System.Drawing.Image)(resources.GetObject("toolModify.Image")));
            this.toolModify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolModify.Name = "toolModify";
            this.toolModify.Size = new System.Drawing.Size(43, 44);
            this.toolModify.Text = "修改";
            this.toolModify.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolModify.Click += new System.EventHandler(this.toolModify_Click);
            // 
            // toolEnable
            // 
            this.toolEnable.Image = ((System.Drawing.Image)(resources.GetObject("toolEnable.Image")));
            this.toolEnable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolEnable.Name = "toolEnable";
            this.toolEnable.Size = new System.Drawing.Size(58, 44);
            this.toolEnable.Text = "启禁用";
            this.toolEnable.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolEnable.Click += new System.EventHandler(this.toolEnable_Click);
            // 
            // toolDel
            // 
            this.toolDel.Image = ((System.Drawing.Image)(resources.GetObject("toolDel.Image")));
            this.toolDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDel.Name = "toolDel";
            this.toolDel.Size = new System.Drawing.Size(43, 44);
            this.toolDel.Text = "删除";
            this.toolDel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolDel.Click += new System.EventHandler(this.toolDel_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 47);
            // 
            // toolDB
            // 
            this.toolDB.Image = ((System.Drawing.Image)(resources.GetObject("toolDB.Image")));
            this.toolDB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDB.Name = "toolDB";
            this.toolDB.Size = new System.Drawing.Size(88, 44);
            this.toolDB.Text = "数据初始化";
            this.toolDB.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolDB.Click += new System.EventHandler(this.toolDB_Click);
            // 
            // toolBackup
            // 
            this.toolBackup.Image = ((System.Drawing.Image)(resources.GetObject("toolBackup.Image")));
            this.toolBackup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBackup.Name = "toolBackup";
            this.toolBackup.Size = new System.Drawing.Size(73, 44);
            this.toolBackup.Text = "数据备份";
            this.toolBackup.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolBackup.Click += new System.EventHandler(this.toolBackup_Click);
            // 
            // toolRestore
            // 
            this.toolRestore.Image = ((System.Drawing.Image)(resources.GetObject("toolRestore.Image")));
            this.toolRestore.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolRestore.Name = "toolRestore";
            this.toolRestore.Size = new System.Drawing.Size(73, 44);
            this.toolRestore.Text = "数据恢复";
            this.toolRestore.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolRestore.Click += new System.EventHandler(this.toolRestore_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 47);
            // 
            // toolLicense
            // 
            this.toolLicense.Image = ((System.Drawing.Image)(resources.GetObject("toolLicense.Image")));
            this.toolLicense.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolLicense.Name = "toolLicense";
            this.toolLicense.Size = new System.Drawing.Size(43, 44);
            this.toolLicense.Text = "许可";
            this.toolLicense.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolLicense.Click += new System.EventHandler(this.toolLicense_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 47);
            // 
            // toolExit
            // 
            this.toolExit.Image = ((System.Drawing.Image)(resources.GetObject("toolExit.Image")));
            this.toolExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolExit.Name = "toolExit";
            this.toolExit.Size = new System.Drawing.Size(43, 44);
            this.toolExit.Text = "退出";
            this.toolExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolExit.Click += new System.EventHandler(this.toolExit_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColAID,
            this.ColTID,
            this.ColName,
            this.ColStartYear,
            this.ColStartPeriod,
            this.Column4,
            this.ColCreateUserID,
            this.ColCreateUserName,
            this.Column6,
            this.ColUpdateAt,
            this.Column7,
            this.ColFStatus,
            this.ColBackupFile});
            this.dataGridView1.Location = new System.Drawing.Point(16, 60);
            this.dataGridView1.Margin = new System.Windows.Forms.Padding(4);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersWidth = 51;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(950, 478);
            this.dataGridView1.TabIndex = 1;
            // 
            // ColAID
            // 
            this.ColAID.DataPropertyName = "AID";
            this.ColAID.HeaderText = "AID";
            this.ColAID.MinimumWidth = 6;
            this.ColAID.Name = "ColAID";
            this.ColAID.ReadOnly = true;
            this.ColAID.Width = 60;
            // 
            // ColTID
            // 
            this.ColTID.DataPropertyName = "TID";
            this.ColTID.HeaderText = "TID";
            this.ColTID.MinimumWidth = 6;
            this.ColTID.Name = "ColTID";
            this.ColTID.ReadOnly = true;
            this.ColTID.Visible = false;
            this.ColTID.Width = 60;
            // 
            // ColName
            // 
            this.ColName.DataPropertyName = "Name";
            this.ColName.HeaderText = "账套名称";
            this.ColName.MinimumWidth = 6;
            this.ColName.Name = "ColName";
            this.ColName.ReadOnly = true;
            this.ColName.Width = 200;
            // 
            // ColStartYear
            // 
            this.ColStartYear.DataPropertyName = "StartYear";
            this.ColStartYear.HeaderText = "启用年度";
            this.ColStartYear.MinimumWidth = 6;
            this.ColStartYear.Name = "ColStartYear";
            this.ColStartYear.ReadOnly = true;
            this.ColStartYear.Width = 80;
            // 
            // ColStartPeriod
            // 
            this.ColStartPeriod.DataPropertyName = "StartPeriod";
            this.ColStartPeriod.HeaderText = "启用月份";
            this.ColStartPeriod.MinimumWidth = 6;
            this.ColStartPeriod.Name = "ColStartPeriod";
            this.ColStartPeriod.ReadOnly = true;
            this.ColStartPeriod.Width = 80;
            // 
            // Column4
            // 
            this.Column4.DataPropertyName = "StatusName";
            this.Column4.HeaderText = "状态";
            this.Column4.MinimumWidth = 6;
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column4.Width = 80;
            // 
            // ColCreateUserID
            // 
            this.ColCreateUserID.DataPropertyName = "CreateUserID";
            this.ColCreateUserID.HeaderText = "创建人ID";
            this.ColCreateUserID.MinimumWidth = 6;
            this.ColCreateUserID.Name = "ColCreateUserID";
            this.ColCreateUserID.ReadOnly = true;
            this.ColCreateUserID.Visible = false;
            this.ColCreateUserID.Width = 125;
            // 
            // ColCreateUserName
            // 
            this.ColCreateUserName.DataPropertyName = "CreateUserName";
            this.ColCreateUserName.HeaderText = "创建人";
            this.ColCreateUserName.MinimumWidth = 6;
            this.ColCreateUserName.Name = "ColCreateUserName";
            this.ColCreateUserName.ReadOnly = true;
            this.ColCreateUserName.Width = 125;
            // 
            // Column6
            // 
            this.Column6.DataPropertyName = "CreateAt";
            this.Column6.HeaderText = "创建时间";
            this.Column6.MinimumWidth = 6;
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Width = 125;
            // 
            // ColUpdateAt
            // 
            this.ColUpdateAt.DataPropertyName = "UpdateAt";
            this.ColUpdateAt.HeaderText = "修改时间";
            this.ColUpdateAt.MinimumWidth = 6;
            this.ColUpdateAt.Name = "ColUpdateAt";
            this.ColUpdateAt.ReadOnly = true;
            this.ColUpdateAt.Width = 125;
            // 
            // Column7
            // 
            this.Column7.DataPropertyName = "BackupAt";
            dataGridViewCellStyle1.Format = "yyyy-MM-dd HH:mm:ss";
            this.Column7.DefaultCellStyle = dataGridViewCellStyle1;
            this.Column7.HeaderText = "备份时间";
            this.Column7.MinimumWidth = 6;
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.Width = 125;
            // 
            // ColFStatus
            // 
            this.ColFStatus.DataPropertyName = "FStatus";
            this.ColFStatus.HeaderText = "FStatus";
            this.ColFStatus.MinimumWidth = 6;
            this.ColFStatus.Name = "ColFStatus";
            this.ColFStatus.ReadOnly = true;
            this.ColFStatus.Visible = false;
            this.ColFStatus.Width = 125;
            // 
            // ColBackupFile
            // 
            this.ColBackupFile.DataPropertyName = "BackupFile";
            this.ColBackupFile.HeaderText = "备份文件";
            this.ColBackupFile.MinimumWidth = 6;
            this.ColBackupFile.Name = "ColBackupFile";
            this.ColBackupFile.ReadOnly = true;
            this.ColBackupFile.Width = 250;
            // 
            // toolAdd
            // 
            this.toolAdd.Image = ((System.Drawing.Image)(resources.GetObject("toolAdd.Image")));
            this.toolAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolAdd.Name = "toolAdd";
            this.toolAdd.Size = new System.Drawing.Size(43, 44);
            this.toolAdd.Text = "附加";
            this.toolAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolAdd.Click += new System.EventHandler(this.toolAdd_Click);
            // 
            // toolComputer
            // 
            this.toolComputer.Image = ((System.Drawing.Image)(resources.GetObject("toolComputer.Image")));
            this.toolComputer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolComputer.Name = "toolComputer";
            this.toolComputer.Size = new System.Drawing.Size(58, 44);
            this.toolComputer.Text = "计算机";
            this.toolComputer.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolComputer.Click += new System.EventHandler(this.toolComputer_Click);
            // 
            // toolUser
            // 
            this.toolUser.Image = ((System.Drawing.Image)(resources.GetObject("toolUser.Image")));
            this.toolUser.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolUser.Name = "toolUser";
            this.toolUser.Size = new System.Drawing.Size(43, 44);
            this.toolUser.Text = "用户";
            this.toolUser.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolUser.Click += new System.EventHandler(this.toolUser_Click);
            // 
            // toolTenantUser
            // 
            this.toolTenantUser.Image = ((System.Drawing.Image)(resources.GetObject("toolTenantUser.Image")));
            this.toolTenantUser.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolTenantUser.Name = "toolTenantUser";
            this.toolTenantUser.Size = new System.Drawing.Size(73, 44);
            this.toolTenantUser.Text = "账套用户";
            this.toolTenantUser.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolTenantUser.Click += new System.EventHandler(this.toolTenantUser_Click);
            // 
            // toolOnLineUserList
            // 
            this.toolOnLineUserList.Image = ((System.Drawing.Image)(resources.GetObject("toolOnLineUserList.Image")));
            this.toolOnLineUserList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolOnLineUserList.Name = "toolOnLineUserList";
            this.toolOnLineUserList.Size = new System.Drawing.Size(73, 44);
            this.toolOnLineUserList.Text = "在线用户";
            this.toolOnLineUserList.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolOnLineUserList.Click += new System.EventHandler(this.toolOnLineUserList_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(982, 553);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.toolStrip1);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "云帆ERP--账套管理";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolNew;
        private System.Windows.Forms.ToolStripButton toolModify;
        private System.Windows.Forms.ToolStripButton toolDel;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolDB;
        private System.Windows.Forms.ToolStripButton toolLicense;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolExit;
        private System.Windows.Forms.ToolStripButton toolBackup;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton toolRestore;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColAID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStartYear;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStartPeriod;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCreateUserID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCreateUserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColUpdateAt;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColBackupFile;
        private System.Windows.Forms.ToolStripButton toolEnable;
        private System.Windows.Forms.ToolStripButton toolAdd;
        private System.Windows.Forms.ToolStripButton toolComputer;
        private System.Windows.Forms.ToolStripButton toolUser;
        private System.Windows.Forms.ToolStripButton toolTenantUser;
        private System.Windows.Forms.ToolStripButton toolOnLineUserList;
    }
}
