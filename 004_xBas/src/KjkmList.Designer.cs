namespace xBas
{
    partial class KjkmList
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KjkmList));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("资产");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("负债");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("共同");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("权益");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("成本");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("损益");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("表外");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("科目组", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2,
            treeNode3,
            treeNode4,
            treeNode5,
            treeNode6,
            treeNode7});
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.ToolNewGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolModifyGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolDelGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolNew = new System.Windows.Forms.ToolStripButton();
            this.toolView = new System.Windows.Forms.ToolStripButton();
            this.toolModify = new System.Windows.Forms.ToolStripButton();
            this.toolDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolAudit = new System.Windows.Forms.ToolStripButton();
            this.toolUnAudit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolDisable = new System.Windows.Forms.ToolStripButton();
            this.toolEnable = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolInDefault = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.searchVal = new System.Windows.Forms.ToolStripTextBox();
            this.toolRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolExportExcel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolClose = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.buttonSplit = new System.Windows.Forms.Button();
            this.labelRecNum = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.ColCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColTID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFullName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMnemonicCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColAcctGroup = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDCDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColItemDetailStr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStatusName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.toolIn = new System.Windows.Forms.ToolStripDropDownButton();
            this.导入科目组ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.导入会计科目ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1,
            this.toolNew,
            this.toolView,
            this.toolModify,
            this.toolDel,
            this.toolStripSplitButton1,
            this.toolAudit,
            this.toolUnAudit,
            this.toolStripSeparator2,
            this.toolDisable,
            this.toolEnable,
            this.toolStripSeparator3,
            this.toolInDefault,
            this.toolStripSeparator5,
            this.searchVal,
            this.toolRefresh,
            this.toolStripSeparator4,
            this.toolIn,
            this.toolExportExcel,
            this.toolStripSeparator6,
            this.toolClose});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1146, 47);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolNewGroup,
            this.ToolModifyGroup,
            this.ToolDelGroup});
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(68, 44);
            this.toolStripButton1.Text = "组管理";
            this.toolStripButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // ToolNewGroup
            // 
            this.ToolNewGroup.Name = "ToolNewGroup";
            this.ToolNewGroup.Size = new System.Drawing.Size(137, 26);
            this.ToolNewGroup.Text = "新增组";
            this.ToolNewGroup.Click += new System.EventHandler(this.ToolNewGroup_Click);
            // 
            // ToolModifyGroup
            // 
            this.ToolModifyGroup.Name = "ToolModifyGroup";
            this.ToolModifyGroup.Size = new System.Drawing.Size(137, 26);
            this.ToolModifyGroup.Text = "修改组";
            this.ToolModifyGroup.Click += new System.EventHandler(this.ToolModifyGroup_Click);
            // 
            // ToolDelGroup
            // 
            this.ToolDelGroup.Name = "ToolDelGroup";
            this.ToolDelGroup.Size = new System.Drawing.Size(137, 26);
            this.ToolDelGroup.Text = "删除组";
            this.ToolDelGroup.Click += new System.EventHandler(this.ToolDelGroup_Click);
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
            // toolView
            // 
            this.toolView.Image = ((System.Drawing.Image)(resources.GetObject("toolView.Image")));
            this.toolView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolView.Name = "toolView";
            this.toolView.Size = new System.Drawing.Size(43, 44);
            this.toolView.Text = "查看";
            this.toolView.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolView.Click += new System.EventHandler(this.toolView_Click);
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
            // toolStripSplitButton1
            // 
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            this.toolStripSplitButton1.Size = new System.Drawing.Size(6, 47);
            // 
            // toolAudit
            // 
            this.toolAudit.Image = ((System.Drawing.Image)(resources.GetObject("toolAudit.Image")));
            this.toolAudit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolAudit.Name = "toolAudit";
            this.toolAudit.Size = new System.Drawing.Size(43, 44);
            this.toolAudit.Text = "审核";
            this.toolAudit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolAudit.Click += new System.EventHandler(this.toolAudit_Click);
            // 
            // toolUnAudit
            // 
            this.toolUnAudit.Image = ((System.Drawing.Image)(resources.GetObject("toolUnAudit.Image")));
            this.toolUnAudit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolUnAudit.Name = "toolUnAudit";
            this.toolUnAudit.Size = new System.Drawing.Size(43, 44);
            this.toolUnAudit.Text = "反审";
            this.toolUnAudit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolUnAudit.Click += new System.EventHandler(this.toolUnAudit_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 47);
            // 
            // toolDisable
            // 
            this.toolDisable.Image = ((System.Drawing.Image)(resources.GetObject("toolDisable.Image")));
            this.toolDisable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolDisable.Name = "toolDisable";
            this.toolDisable.Size = new System.Drawing.Size(43, 44);
            this.toolDisable.Text = "禁用";
            this.toolDisable.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolDisable.Click += new System.EventHandler(this.toolDisable_Click);
            // 
            // toolEnable
            // 
            this.toolEnable.Image = ((System.Drawing.Image)(resources.GetObject("toolEnable.Image")));
            this.toolEnable.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolEnable.Name = "toolEnable";
            this.toolEnable.Size = new System.Drawing.Size(43, 44);
            this.toolEnable.Text = "启用";
            this.toolEnable.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolEnable.Click += new System.EventHandler(this.toolEnable_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 47);
            // 
            // toolInDefault
            // 
            this.toolInDefault.Image = ((System.Drawing.Image)(resources.GetObject("toolInDefault.Image")));
            this.toolInDefault.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolInDefault.Name = "toolInDefault";
            this.toolInDefault.Size = new System.Drawing.Size(73, 44);
            this.toolInDefault.Text = "引入默认";
            this.toolInDefault.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolInDefault.Click += new System.EventHandler(this.toolInDefault_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 47);
            // 
            // searchVal
            // 
            this.searchVal.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F);
            this.searchVal.Name = "searchVal";
            this.searchVal.Size = new System.Drawing.Size(100, 47);
            this.searchVal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.searchVal_KeyPress);
            // 
            // toolRefresh
            // 
            this.toolRefresh.Image = ((System.Drawing.Image)(resources.GetObject("toolRefresh.Image")));
            this.toolRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolRefresh.Name = "toolRefresh";
            this.toolRefresh.Size = new System.Drawing.Size(43, 44);
            this.toolRefresh.Text = "刷新";
            this.toolRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolRefresh.Click += new System.EventHandler(this.toolRefresh_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 47);
            // 
            // toolExportExcel
            // 
            this.toolExportExcel.Image = ((System.Drawing.Image)(resources.GetObject("toolExportExcel.Image")));
            this.toolExportExcel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolExportExcel.Name = "toolExportExcel";
            this.toolExportExcel.Size = new System.Drawing.Size(43, 44);
            this.toolExportExcel.Text = "导出";
            this.toolExportExcel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolExportExcel.Click += new System.EventHandler(this.toolExportExcel_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 47);
            // 
            // toolClose
            // 
            this.toolClose.Image = ((System.Drawing.Image)(resources.GetObject("toolClose.Image")));
            this.toolClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolClose.Name = "toolClose";
            this.toolClose.Size = new System.Drawing.Size(43, 44);
            this.toolClose.Text = "关闭";
            this.toolClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolClose.Click += new System.EventHandler(this.toolClose_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 71);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(4);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.splitContainer1.Panel1.Controls.Add(this.treeView1);
            this.splitContainer1.Panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer1_Panel1_Paint);
            this.splitContainer1.Panel1MinSize = 0;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.OldLace;
            this.splitContainer1.Panel2.Controls.Add(this.buttonSplit);
            this.splitContainer1.Panel2.Controls.Add(this.labelRecNum);
            this.splitContainer1.Panel2.Controls.Add(this.label2);
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView1);
            this.splitContainer1.Size = new System.Drawing.Size(1146, 340);
            this.splitContainer1.SplitterDistance = 308;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 2;
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Margin = new System.Windows.Forms.Padding(4);
            this.treeView1.Name = "treeView1";
            treeNode1.Name = "1";
            treeNode1.Text = "资产";
            treeNode2.Name = "2";
            treeNode2.Text = "负债";
            treeNode3.Name = "3";
            treeNode3.Text = "共同";
            treeNode4.Name = "4";
            treeNode4.Text = "权益";
            treeNode5.Name = "5";
            treeNode5.Text = "成本";
            treeNode6.Name = "6";
            treeNode6.Text = "损益";
            treeNode7.Name = "7";
            treeNode7.Text = "表外";
            treeNode8.Name = "";
            treeNode8.Text = "科目组";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode8});
            this.treeView1.Size = new System.Drawing.Size(308, 340);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // buttonSplit
            // 
            this.buttonSplit.BackColor = System.Drawing.Color.Thistle;
            this.buttonSplit.Location = new System.Drawing.Point(4, 8);
            this.buttonSplit.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSplit.Name = "buttonSplit";
            this.buttonSplit.Size = new System.Drawing.Size(39, 29);
            this.buttonSplit.TabIndex = 3;
            this.buttonSplit.Text = "<<";
            this.buttonSplit.UseVisualStyleBackColor = false;
            this.buttonSplit.Click += new System.EventHandler(this.buttonSplit_Click);
            // 
            // labelRecNum
            // 
            this.labelRecNum.AutoSize = true;
            this.labelRecNum.Location = new System.Drawing.Point(134, 15);
            this.labelRecNum.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelRecNum.Name = "labelRecNum";
            this.labelRecNum.Size = new System.Drawing.Size(15, 15);
            this.labelRecNum.TabIndex = 2;
            this.labelRecNum.Text = "0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(51, 14);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 15);
            this.label2.TabIndex = 1;
            this.label2.Text = "记录数量:";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColCode,
            this.ColID,
            this.ColTID,
            this.ColName,
            this.ColFullName,
            this.ColMnemonicCode,
            this.ColAcctGroup,
            this.ColDC,
            this.ColDCDesc,
            this.ColItemDetailStr,
            this.ColStatusName,
            this.ColFStatus});
            this.dataGridView1.Location = new System.Drawing.Point(4, 40);
            this.dataGridView1.Margin = new System.Windows.Forms.Padding(4);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowHeadersWidth = 51;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(802, 297);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dataGridView1_RowPostPaint);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.toolModify_Click);
            // 
            // ColCode
            // 
            this.ColCode.DataPropertyName = "Code";
            this.ColCode.HeaderText = "科目代码";
            this.ColCode.MinimumWidth = 6;
            this.ColCode.Name = "ColCode";
            this.ColCode.ReadOnly = true;
            this.ColCode.Width = 125;
            // 
            // ColID
            // 
            this.ColID.DataPropertyName = "ID";
            this.ColID.HeaderText = "ID";
            this.ColID.MinimumWidth = 6;
            this.ColID.Name = "ColID";
            this.ColID.ReadOnly = true;
            this.ColID.Visible = false;
            this.ColID.Width = 125;
            // 
            // ColTID
            // 
            this.ColTID.DataPropertyName = "TID";
            this.ColTID.HeaderText = "TID";
            this.ColTID.MinimumWidth = 6;
            this.ColTID.Name = "ColTID";
            this.ColTID.ReadOnly = true;
            this.ColTID.Visible = false;
            this.ColTID.Width = 125;
            // 
            // ColName
            // 
            this.ColName.DataPropertyName = "Name";
            this.ColName.HeaderText = "科目名称";
            this.ColName.MinimumWidth = 6;
            this.ColName.Name = "ColName";
            this.ColName.ReadOnly = true;
            this.ColName.Width = 200;
            // 
            // ColFullName
            // 
            this.ColFullName.DataPropertyName = "FullName";
            this.ColFullName.HeaderText = "科目全称";
            this.ColFullName.MinimumWidth = 6;
            this.ColFullName.Name = "ColFullName";
            this.ColFullName.ReadOnly = true;
            this.ColFullName.Width = 250;
            // 
            // ColMnemonicCode
            // 
            this.ColMnemonicCode.DataPropertyName = "MnemonicCode";
            this.ColMnemonicCode.HeaderText = "助记码";
            this.ColMnemonicCode.MinimumWidth = 6;
            this.ColMnemonicCode.Name = "ColMnemonicCode";
            this.ColMnemonicCode.ReadOnly = true;
            this.ColMnemonicCode.Visible = false;
            this.ColMnemonicCode.Width = 125;
            // 
            // ColAcctGroup
            // 
            this.ColAcctGroup.DataPropertyName = "AcctGroup";
            this.ColAcctGroup.HeaderText = "科目类型";
            this.ColAcctGroup.MinimumWidth = 6;
            this.ColAcctGroup.Name = "ColAcctGroup";
            this.ColAcctGroup.ReadOnly = true;
            this.ColAcctGroup.Width = 125;
            // 
            // ColDC
            // 
            this.ColDC.DataPropertyName = "DC";
            this.ColDC.HeaderText = "DC";
            this.ColDC.MinimumWidth = 6;
            this.ColDC.Name = "ColDC";
            this.ColDC.ReadOnly = true;
            this.ColDC.Visible = false;
            this.ColDC.Width = 125;
            // 
            // ColDCDesc
            // 
            this.ColDCDesc.DataPropertyName = "DCDesc";
            this.ColDCDesc.HeaderText = "余额方向";
            this.ColDCDesc.MinimumWidth = 6;
            this.ColDCDesc.Name = "ColDCDesc";
            this.ColDCDesc.ReadOnly = true;
            this.ColDCDesc.Width = 125;
            // 
            // ColItemDetailStr
            // 
            this.ColItemDetailStr.DataPropertyName = "ItemDetailStr";
            this.ColItemDetailStr.HeaderText = "项目核算";
            this.ColItemDetailStr.MinimumWidth = 6;
            this.ColItemDetailStr.Name = "ColItemDetailStr";
            this.ColItemDetailStr.ReadOnly = true;
            this.ColItemDetailStr.Width = 125;
            // 
            // ColStatusName
            // 
            this.ColStatusName.DataPropertyName = "StatusName";
            this.ColStatusName.HeaderText = "状态";
            this.ColStatusName.MinimumWidth = 6;
            this.ColStatusName.Name = "ColStatusName";
            this.ColStatusName.ReadOnly = true;
            this.ColStatusName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColStatusName.Width = 125;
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
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1146, 24);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // toolIn
            // 
            this.toolIn.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.导入科目组ToolStripMenuItem,
            this.导入会计科目ToolStripMenuItem});
            this.toolIn.Image = ((System.Drawing.Image)(resources.GetObject("toolIn.Image")));
            this.toolIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolIn.Name = "toolIn";
            this.toolIn.Size = new System.Drawing.Size(53, 44);
            this.toolIn.Text = "导入";
            this.toolIn.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // 导入科目组ToolStripMenuItem
            // 
            this.导入科目组ToolStripMenuItem.Name = "导入科目组ToolStripMenuItem";
            this.导入科目组ToolStripMenuItem.Size = new System.Drawing.Size(224, 26);
            this.导入科目组ToolStripMenuItem.Text = "导入科目组";
            this.导入科目组ToolStripMenuItem.Click += new System.EventHandler(this.导入科目组ToolStripMenuItem_Click);
            // 
            // 导入会计科目ToolStripMenuItem
            // 
            this.导入会计科目ToolStripMenuItem.Name = "导入会计科目ToolStripMenuItem";
            this.导入会计科目ToolStripMenuItem.Size = new System.Drawing.Size(224, 26);
            this.导入会计科目ToolStripMenuItem.Text = "导入会计科目";
            this.导入会计科目ToolStripMenuItem.Click += new System.EventHandler(this.toolIn_Click);
            // 
            // KjkmList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1146, 411);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "KjkmList";
            this.Text = "会计科目-列表";
            this.Load += new System.EventHandler(this.KjkmList_Load);
            this.Resize += new System.EventHandler(this.KjkmList_Resize);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolNew;
        private System.Windows.Forms.ToolStripButton toolView;
        private System.Windows.Forms.ToolStripButton toolModify;
        private System.Windows.Forms.ToolStripButton toolDel;
        private System.Windows.Forms.ToolStripSeparator toolStripSplitButton1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label labelRecNum;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonSplit;
        private System.Windows.Forms.ToolStripButton toolRefresh;
        private System.Windows.Forms.ToolStripButton toolClose;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.ToolStripButton toolDisable;
        private System.Windows.Forms.ToolStripButton toolEnable;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolExportExcel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripButton toolInDefault;
        private System.Windows.Forms.ToolStripButton toolAudit;
        private System.Windows.Forms.ToolStripButton toolUnAudit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripTextBox searchVal;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColTID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFullName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMnemonicCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColAcctGroup;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDC;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDCDesc;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColItemDetailStr;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStatusName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFStatus;
        private System.Windows.Forms.ToolStripDropDownButton toolStripButton1;
        private System.Windows.Forms.ToolStripMenuItem ToolNewGroup;
        private System.Windows.Forms.ToolStripMenuItem ToolModifyGroup;
        private System.Windows.Forms.ToolStripMenuItem ToolDelGroup;
        private System.Windows.Forms.ToolStripDropDownButton toolIn;
        private System.Windows.Forms.ToolStripMenuItem 导入科目组ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 导入会计科目ToolStripMenuItem;
    }
}
