namespace ActMgr
{
    partial class FormComputer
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
            this.toolSave = new System.Windows.Forms.ToolStripButton();
            this.toolDisable = new System.Windows.Forms.ToolStripButton();
            this.toolEnable = new System.Windows.Forms.ToolStripButton();
            this.toolExit = new System.Windows.Forms.ToolStripButton();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.ColID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColIP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLastUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStatusName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLastAt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolSave,
            this.toolDisable,
            this.toolEnable,
            this.toolExit});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(800, 27);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolSave
            // 
            this.toolSave.Name = "toolSave";
            this.toolSave.Text = "保存描述";
            this.toolSave.Click += new System.EventHandler(this.toolSave_Click);
            // 
            // toolDisable
            // 
            this.toolDisable.Name = "toolDisable";
            this.toolDisable.Text = "禁用";
            this.toolDisable.Click += new System.EventHandler(this.toolDisable_Click);
            // 
            // toolEnable
            // 
            this.toolEnable.Name = "toolEnable";
            this.toolEnable.Text = "启用";
            this.toolEnable.Click += new System.EventHandler(this.toolEnable_Click);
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
            this.ColID,
            this.ColName,
            this.ColDescription,
            this.ColIP,
            this.ColLastUser,
            this.ColStatusName,
            this.ColLastAt});
            this.dataGridView1.Location = new System.Drawing.Point(16, 40);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = false;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(768, 394);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            // 
            // ColID
            // 
            this.ColID.DataPropertyName = "ID";
            this.ColID.HeaderText = "ID";
            this.ColID.Name = "ColID";
            this.ColID.ReadOnly = true;
            this.ColID.Width = 50;
            // 
            // ColName
            // 
            this.ColName.DataPropertyName = "Name";
            this.ColName.HeaderText = "计算机名";
            this.ColName.Name = "ColName";
            this.ColName.ReadOnly = true;
            this.ColName.Width = 150;
            // 
            // ColDescription
            // 
            this.ColDescription.DataPropertyName = "Description";
            this.ColDescription.HeaderText = "描述";
            this.ColDescription.Name = "ColDescription";
            this.ColDescription.Width = 180;
            // 
            // ColIP
            // 
            this.ColIP.DataPropertyName = "IP";
            this.ColIP.HeaderText = "IP";
            this.ColIP.Name = "ColIP";
            this.ColIP.ReadOnly = true;
            this.ColIP.Width = 110;
            // 
            // ColLastUser
            // 
            this.ColLastUser.DataPropertyName = "LastUser";
            this.ColLastUser.HeaderText = "最后用户";
            this.ColLastUser.Name = "ColLastUser";
            this.ColLastUser.ReadOnly = true;
            this.ColLastUser.Width = 90;
            // 
            // ColStatusName
            // 
            this.ColStatusName.DataPropertyName = "StatusName";
            this.ColStatusName.HeaderText = "状态";
            this.ColStatusName.Name = "ColStatusName";
            this.ColStatusName.ReadOnly = true;
            this.ColStatusName.Width = 60;
            // 
            // ColLastAt
            // 
            this.ColLastAt.DataPropertyName = "LastAt";
            this.ColLastAt.HeaderText = "最后访问";
            this.ColLastAt.Name = "ColLastAt";
            this.ColLastAt.ReadOnly = true;
            this.ColLastAt.Width = 140;
            // 
            // FormComputer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "FormComputer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "计算机";
            this.Load += new System.EventHandler(this.FormComputer_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolSave;
        private System.Windows.Forms.ToolStripButton toolDisable;
        private System.Windows.Forms.ToolStripButton toolEnable;
        private System.Windows.Forms.ToolStripButton toolExit;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColIP;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLastUser;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStatusName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLastAt;
    }
}
