namespace ActMgr
{
    partial class FormOnLineUser
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolOffLine = new System.Windows.Forms.ToolStripButton();
            this.toolExit = new System.Windows.Forms.ToolStripButton();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.ColToken = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColUserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMachine = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLoginAt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLastAt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolOffLine,
            this.toolExit});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(900, 27);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolOffLine
            // 
            this.toolOffLine.Name = "toolOffLine";
            this.toolOffLine.Text = "离线";
            this.toolOffLine.Click += new System.EventHandler(this.toolOffLine_Click);
            // 
            // toolExit
            // 
            this.toolExit.Name = "toolExit";
            this.toolExit.Text = "关闭";
            this.toolExit.Click += new System.EventHandler(this.toolExit_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColToken,
            this.ColUserName,
            this.ColMachine,
            this.ColIP,
            this.ColLoginAt,
            this.ColLastAt});
            this.dataGridView1.Location = new System.Drawing.Point(16, 40);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(868, 364);
            this.dataGridView1.TabIndex = 1;
            // 
            // ColToken
            // 
            this.ColToken.DataPropertyName = "Token";
            this.ColToken.HeaderText = "令牌";
            this.ColToken.Name = "ColToken";
            this.ColToken.ReadOnly = true;
            this.ColToken.Width = 260;
            // 
            // ColUserName
            // 
            this.ColUserName.DataPropertyName = "UserName";
            this.ColUserName.HeaderText = "用户";
            this.ColUserName.Name = "ColUserName";
            this.ColUserName.ReadOnly = true;
            this.ColUserName.Width = 90;
            // 
            // ColMachine
            // 
            this.ColMachine.DataPropertyName = "Machine";
            this.ColMachine.HeaderText = "计算机";
            this.ColMachine.Name = "ColMachine";
            this.ColMachine.ReadOnly = true;
            this.ColMachine.Width = 120;
            // 
            // ColIP
            // 
            this.ColIP.DataPropertyName = "IP";
            this.ColIP.HeaderText = "IP";
            this.ColIP.Name = "ColIP";
            this.ColIP.ReadOnly = true;
            this.ColIP.Width = 100;
            // 
            // ColLoginAt
            // 
            this.ColLoginAt.DataPropertyName = "LoginAt";
            this.ColLoginAt.HeaderText = "登录时间";
            this.ColLoginAt.Name = "ColLoginAt";
            this.ColLoginAt.ReadOnly = true;
            this.ColLoginAt.Width = 140;
            // 
            // ColLastAt
            // 
            this.ColLastAt.DataPropertyName = "LastAt";
            this.ColLastAt.HeaderText = "最后访问";
            this.ColLastAt.Name = "ColLastAt";
            this.ColLastAt.ReadOnly = true;
            this.ColLastAt.Width = 140;
            // 
            // FormOnLineUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 420);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "FormOnLineUser";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "在线用户";
            this.Load += new System.EventHandler(this.FormOnLineUser_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolOffLine;
        private System.Windows.Forms.ToolStripButton toolExit;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColToken;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColUserName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMachine;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIP;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLoginAt;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLastAt;
    }
}
