namespace xAsset
{
    partial class AssetList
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssetList));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolNew = new System.Windows.Forms.ToolStripButton();
            this.toolView = new System.Windows.Forms.ToolStripButton();
            this.toolModify = new System.Windows.Forms.ToolStripButton();
            this.toolDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolFormat = new System.Windows.Forms.ToolStripButton();
            this.toolExportExcel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolAudit = new System.Windows.Forms.ToolStripButton();
            this.toolUnAudit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolVchMake = new System.Windows.Forms.ToolStripButton();
            this.toolVchDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolCleanVchMake = new System.Windows.Forms.ToolStripButton();
            this.toolCleanVchDel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolClose = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.cmbClean = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxFind = new System.Windows.Forms.TextBox();
            this.comboBoxRecNum = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonQuery = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.ColID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColYuanZhi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColLeiJiZheJiu = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColJinZhi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColMethod = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColDeptName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColGDZCLBName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColGDZCZJFSName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColFStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColStatusName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColRecordDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColVoucherID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColVoucherName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCleanVoucherID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColCleanVoucherName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonSplit = new System.Windows.Forms.Button();
            this.labelRecNum = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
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
            this.toolNew,
            this.toolView,
            this.toolModify,
            this.toolDel,
            this.toolStripSplitButton1,
            this.toolRefresh,
            this.toolExportExcel,
            this.toolStripSeparator1,
            this.toolAudit,
            this.toolUnAudit,
            this.toolStripSeparator2,
            this.toolVchMake,
            this.toolVchDel,
            this.toolStripSeparator3,
            this.toolCleanVchMake,
            this.toolCleanVchDel,
            this.toolStripSeparator4,
            this.toolClose,
            this.toolFormat});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1229, 47);
            this.toolStrip1.TabIndex = 1;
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
            // toolRefresh
            // 
            this.toolRefresh.Image = ((System.Drawing.Image)(resources.GetObject("toolRefresh.Image")));
            this.toolRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolRefresh.Name = "toolRefresh";
            this.toolRefresh.Size = new System.Drawing.Size(43, 44);
            this.toolRefresh.Text = "刷新";
            this.toolRefresh.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolRefresh.Click += new System.EventHandler(this.buttonQuery_Click);
            // 
            // toolFormat
            // 
            this.toolFormat.Image = ((System.Drawing.Image)(resources.GetObject("toolFormat.Image")));
            this.toolFormat.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolFormat.Name = "toolFormat";
            this.toolFormat.Size = new System.Drawing.Size(43, 44);
            this.toolFormat.Text = "格式";
            this.toolFormat.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolFormat.Visible = false;
            this.toolFormat.Click += new System.EventHandler(this.toolFormat_Click);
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
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 47);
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
            // toolVchMake
            // 
            this.toolVchMake.Image = ((System.Drawing.Image)(resources.GetObject("toolVchMake.Image")));
            this.toolVchMake.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolVchMake.Name = "toolVchMake";
            this.toolVchMake.Size = new System.Drawing.Size(73, 44);
            this.toolVchMake.Text = "凭证生成";
            this.toolVchMake.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolVchMake.Click += new System.EventHandler(this.toolVchMake_Click);
            // 
            // toolVchDel
            // 
            this.toolVchDel.Image = ((System.Drawing.Image)(resources.GetObject("toolVchDel.Image")));
            this.toolVchDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolVchDel.Name = "toolVchDel";
            this.toolVchDel.Size = new System.Drawing.Size(73, 44);
            this.toolVchDel.Text = "凭证删除";
            this.toolVchDel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolVchDel.Click += new System.EventHandler(this.toolVchDel_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 47);
            // 
            // toolCleanVchMake
            // 
            this.toolCleanVchMake.Image = ((System.Drawing.Image)(resources.GetObject("toolCleanVchMake.Image")));
            this.toolCleanVchMake.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolCleanVchMake.Name = "toolCleanVchMake";
            this.toolCleanVchMake.Size = new System.Drawing.Size(73, 44);
            this.toolCleanVchMake.Text = "资产清理";
            this.toolCleanVchMake.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolCleanVchMake.Click += new System.EventHandler(this.toolCleanVchMake_Click);
            // 
            // toolCleanVchDel
            // 
            this.toolCleanVchDel.Image = ((System.Drawing.Image)(resources.GetObject("toolCleanVchDel.Image")));
            this.toolCleanVchDel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolCleanVchDel.Name = "toolCleanVchDel";
            this.toolCleanVchDel.Size = new System.Drawing.Size(73, 44);
            this.toolCleanVchDel.Text = "取消清理";
            this.toolCleanVchDel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolCleanVchDel.Click += new System.EventHandler(this.toolCleanVchDel_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 47);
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
            this.splitContainer1.Panel1.Controls.Add(this.cmbClean);
            this.splitContainer1.Panel1.Controls.Add(this.label5);
            this.splitContainer1.Panel1.Controls.Add(this.textBoxFind);
            this.splitContainer1.Panel1.Controls.Add(this.comboBoxRecNum);
            this.splitContainer1.Panel1.Controls.Add(this.label3);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1.Controls.Add(this.buttonQuery);
            this.splitContainer1.Panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer1_Panel1_Paint);
            this.splitContainer1.Panel1MinSize = 0;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.OldLace;
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView1);
            this.splitContainer1.Panel2.Controls.Add(this.buttonSplit);
            this.splitContainer1.Panel2.Controls.Add(this.labelRecNum);
            this.splitContainer1.Panel2.Controls.Add(this.label2);
            this.splitContainer1.Size = new System.Drawing.Size(1229, 340);
            this.splitContainer1.SplitterDistance = 230;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 2;
            // 
            // cmbClean
            // 
            this.cmbClean.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbClean.FormattingEnabled = true;
            this.cmbClean.Items.AddRange(new object[] {
            "全部",
            "已审",
            "未审"});
            this.cmbClean.Location = new System.Drawing.Point(95, 57);
            this.cmbClean.Margin = new System.Windows.Forms.Padding(4);
            this.cmbClean.Name = "cmbClean";
            this.cmbClean.Size = new System.Drawing.Size(110, 23);
            this.cmbClean.TabIndex = 13;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(41, 60);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(37, 15);
            this.label5.TabIndex = 12;
            this.label5.Text = "清理";
            // 
            // textBoxFind
            // 
            this.textBoxFind.Location = new System.Drawing.Point(95, 14);
            this.textBoxFind.Margin = new System.Windows.Forms.Padding(4);
            this.textBoxFind.Name = "textBoxFind";
            this.textBoxFind.Size = new System.Drawing.Size(110, 25);
            this.textBoxFind.TabIndex = 3;
            this.textBoxFind.Visible = false;
            // 
            // comboBoxRecNum
            // 
            this.comboBoxRecNum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRecNum.FormattingEnabled = true;
            this.comboBoxRecNum.Items.AddRange(new object[] {
            "50",
            "100",
            "200",
            "500",
            "1000",
            "2000",
            "不限制"});
            this.comboBoxRecNum.Location = new System.Drawing.Point(95, 98);
            this.comboBoxRecNum.Margin = new System.Windows.Forms.Padding(4);
            this.comboBoxRecNum.Name = "comboBoxRecNum";
            this.comboBoxRecNum.Size = new System.Drawing.Size(110, 23);
            this.comboBoxRecNum.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 18);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 15);
            this.label3.TabIndex = 1;
            this.label3.Text = "搜索内容";
            this.label3.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 102);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "查询记录数";
            // 
            // buttonQuery
            // 
            this.buttonQuery.Location = new System.Drawing.Point(61, 146);
            this.buttonQuery.Margin = new System.Windows.Forms.Padding(4);
            this.buttonQuery.Name = "buttonQuery";
            this.buttonQuery.Size = new System.Drawing.Size(59, 29);
            this.buttonQuery.TabIndex = 0;
            this.buttonQuery.Text = "查询";
            this.buttonQuery.UseVisualStyleBackColor = true;
            this.buttonQuery.Click += new System.EventHandler(this.buttonQuery_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColID,
            this.ColCode,
            this.ColName,
            this.ColUnit,
            this.ColQty,
            this.ColYuanZhi,
            this.ColLeiJiZheJiu,
            this.ColJinZhi,
            this.ColMethod,
            this.ColDeptName,
            this.ColGDZCLBName,
            this.ColGDZCZJFSName,
            this.ColFStatus,
            this.ColStatusName,
            this.ColRecordDate,
            this.ColVoucherID,
            this.ColVoucherName,
            this.ColCleanVoucherID,
            this.ColCleanVoucherName});
            this.dataGridView1.Location = new System.Drawing.Point(4, 38);
            this.dataGridView1.Margin = new System.Windows.Forms.Padding(4);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersWidth = 51;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(976, 299);
            this.dataGridView1.TabIndex = 4;
            this.dataGridView1.DoubleClick += new System.EventHandler(this.toolModify_Click);
            // 
            // ColID
            // 
            this.ColID.DataPropertyName = "ID";
            this.ColID.HeaderText = "ID";
            this.ColID.MinimumWidth = 6;
            this.ColID.Name = "ColID";
            this.ColID.ReadOnly = true;
            this.ColID.Width = 50;
            // 
            // ColCode
            // 
            this.ColCode.DataPropertyName = "Code";
            this.ColCode.HeaderText = "资产编号";
            this.ColCode.MinimumWidth = 6;
            this.ColCode.Name = "ColCode";
            this.ColCode.ReadOnly = true;
            this.ColCode.Width = 125;
            // 
            // ColName
            // 
            this.ColName.DataPropertyName = "Name";
            this.ColName.HeaderText = "资产名称";
            this.ColName.MinimumWidth = 6;
            this.ColName.Name = "ColName";
            this.ColName.ReadOnly = true;
            this.ColName.Width = 125;
            // 
            // ColUnit
            // 
            this.ColUnit.DataPropertyName = "Unit";
            dataGridViewCellStyle1.Format = "N6";
            this.ColUnit.DefaultCellStyle = dataGridViewCellStyle1;
            this.ColUnit.HeaderText = "单位";
            this.ColUnit.MinimumWidth = 6;
            this.ColUnit.Name = "ColUnit";
            this.ColUnit.ReadOnly = true;
            this.ColUnit.Width = 70;
            // 
            // ColQty
            // 
            this.ColQty.DataPropertyName = "Qty";
            this.ColQty.HeaderText = "数量";
            this.ColQty.MinimumWidth = 6;
            this.ColQty.Name = "ColQty";
            this.ColQty.ReadOnly = true;
            this.ColQty.Width = 70;
            // 
            // ColYuanZhi
            // 
            this.ColYuanZhi.DataPropertyName = "YuanZhi";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            dataGridViewCellStyle2.Format = "N2";
            this.ColYuanZhi.DefaultCellStyle = dataGridViewCellStyle2;
            this.ColYuanZhi.HeaderText = "原值";
            this.ColYuanZhi.MinimumWidth = 6;
            this.ColYuanZhi.Name = "ColYuanZhi";
            this.ColYuanZhi.ReadOnly = true;
            this.ColYuanZhi.Width = 125;
            // 
            // ColLeiJiZheJiu
            // 
            this.ColLeiJiZheJiu.DataPropertyName = "TotalZheJiu";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            dataGridViewCellStyle3.Format = "N2";
            this.ColLeiJiZheJiu.DefaultCellStyle = dataGridViewCellStyle3;
            this.ColLeiJiZheJiu.HeaderText = "累计折旧";
            this.ColLeiJiZheJiu.MinimumWidth = 6;
            this.ColLeiJiZheJiu.Name = "ColLeiJiZheJiu";
            this.ColLeiJiZheJiu.ReadOnly = true;
            this.ColLeiJiZheJiu.Width = 125;
            // 
            // ColJinZhi
            // 
            this.ColJinZhi.DataPropertyName = "JinZhi";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            dataGridViewCellStyle4.Format = "N2";
            this.ColJinZhi.DefaultCellStyle = dataGridViewCellStyle4;
            this.ColJinZhi.HeaderText = "净值";
            this.ColJinZhi.MinimumWidth = 6;
            this.ColJinZhi.Name = "ColJinZhi";
            this.ColJinZhi.ReadOnly = true;
            this.ColJinZhi.Width = 125;
            // 
            // ColMethod
            // 
            this.ColMethod.DataPropertyName = "Method";
            this.ColMethod.HeaderText = "折旧方法";
            this.ColMethod.MinimumWidth = 6;
            this.ColMethod.Name = "ColMethod";
            this.ColMethod.ReadOnly = true;
            this.ColMethod.Width = 125;
            // 
            // ColDeptName
            // 
            this.ColDeptName.DataPropertyName = "DeptName";
            this.ColDeptName.HeaderText = "使用部门";
            this.ColDeptName.MinimumWidth = 6;
            this.ColDeptName.Name = "ColDeptName";
            this.ColDeptName.ReadOnly = true;
            this.ColDeptName.Width = 125;
            // 
            // ColGDZCLBName
            // 
            this.ColGDZCLBName.DataPropertyName = "GDZCLBName";
            this.ColGDZCLBName.HeaderText = "类别";
            this.ColGDZCLBName.MinimumWidth = 6;
            this.ColGDZCLBName.Name = "ColGDZCLBName";
            this.ColGDZCLBName.ReadOnly = true;
            this.ColGDZCLBName.Width = 125;
            // 
            // ColGDZCZJFSName
            // 
            this.ColGDZCZJFSName.DataPropertyName = "GDZCZJFSName";
            this.ColGDZCZJFSName.HeaderText = "增加方式";
            this.ColGDZCZJFSName.MinimumWidth = 6;
            this.ColGDZCZJFSName.Name = "ColGDZCZJFSName";
            this.ColGDZCZJFSName.ReadOnly = true;
            this.ColGDZCZJFSName.Width = 125;
            // 
            // ColFStatus
            // 
            this.ColFStatus.DataPropertyName = "FStatus";
            this.ColFStatus.HeaderText = "状态";
            this.ColFStatus.MinimumWidth = 6;
            this.ColFStatus.Name = "ColFStatus";
            this.ColFStatus.ReadOnly = true;
            this.ColFStatus.Visible = false;
            this.ColFStatus.Width = 125;
            // 
            // ColStatusName
            // 
            this.ColStatusName.DataPropertyName = "StatusName";
            this.ColStatusName.HeaderText = "状态";
            this.ColStatusName.MinimumWidth = 6;
            this.ColStatusName.Name = "ColStatusName";
            this.ColStatusName.ReadOnly = true;
            this.ColStatusName.Width = 125;
            // 
            // ColRecordDate
            // 
            this.ColRecordDate.DataPropertyName = "RecordDate";
            this.ColRecordDate.HeaderText = "入账日期";
            this.ColRecordDate.MinimumWidth = 6;
            this.ColRecordDate.Name = "ColRecordDate";
            this.ColRecordDate.ReadOnly = true;
            this.ColRecordDate.Width = 125;
            // 
            // ColVoucherID
            // 
            this.ColVoucherID.DataPropertyName = "VoucherID";
            this.ColVoucherID.HeaderText = "凭证ID";
            this.ColVoucherID.MinimumWidth = 6;
            this.ColVoucherID.Name = "ColVoucherID";
            this.ColVoucherID.ReadOnly = true;
            this.ColVoucherID.Visible = false;
            this.ColVoucherID.Width = 125;
            // 
            // ColVoucherName
            // 
            this.ColVoucherName.DataPropertyName = "VoucherName";
            this.ColVoucherName.HeaderText = "资产凭证";
            this.ColVoucherName.MinimumWidth = 6;
            this.ColVoucherName.Name = "ColVoucherName";
            this.ColVoucherName.ReadOnly = true;
            this.ColVoucherName.Width = 125;
            // 
            // ColCleanVoucherID
            // 
            this.ColCleanVoucherID.DataPropertyName = "CleanVoucherID";
            this.ColCleanVoucherID.HeaderText = "清理凭证ID";
            this.ColCleanVoucherID.MinimumWidth = 6;
            this.ColCleanVoucherID.Name = "ColCleanVoucherID";
            this.ColCleanVoucherID.ReadOnly = true;
            this.ColCleanVoucherID.Visible = false;
            this.ColCleanVoucherID.Width = 125;
            // 
            // ColCleanVoucherName
            // 
            this.ColCleanVoucherName.DataPropertyName = "CleanVoucherName";
            this.ColCleanVoucherName.HeaderText = "清理凭证";
            this.ColCleanVoucherName.MinimumWidth = 6;
            this.ColCleanVoucherName.Name = "ColCleanVoucherName";
            this.ColCleanVoucherName.ReadOnly = true;
            this.ColCleanVoucherName.Width = 125;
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
            this.labelRecNum.Location = new System.Drawing.Point(148, 18);
            this.labelRecNum.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelRecNum.Name = "labelRecNum";
            this.labelRecNum.Size = new System.Drawing.Size(15, 15);
            this.labelRecNum.TabIndex = 2;
            this.labelRecNum.Text = "0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(65, 17);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 15);
            this.label2.TabIndex = 1;
            this.label2.Text = "记录数量:";
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1229, 24);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // AssetList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1229, 411);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "AssetList";
            this.Text = "固定资产-列表";
            this.Load += new System.EventHandler(this.FormAssetList_Load);
            this.Resize += new System.EventHandler(this.AssetList_Resize);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolNew;
        private System.Windows.Forms.ToolStripButton toolView;
        private System.Windows.Forms.ToolStripButton toolModify;
        private System.Windows.Forms.ToolStripButton toolDel;
        private System.Windows.Forms.ToolStripSeparator toolStripSplitButton1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button buttonQuery;
        private System.Windows.Forms.ComboBox comboBoxRecNum;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelRecNum;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxFind;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonSplit;
        private System.Windows.Forms.ToolStripButton toolRefresh;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolClose;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripButton toolFormat;
        private System.Windows.Forms.ToolStripButton toolExportExcel;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ToolStripButton toolAudit;
        private System.Windows.Forms.ToolStripButton toolUnAudit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolVchMake;
        private System.Windows.Forms.ToolStripButton toolVchDel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolCleanVchMake;
        private System.Windows.Forms.ToolStripButton toolCleanVchDel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColUnit;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColYuanZhi;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColLeiJiZheJiu;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColJinZhi;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColMethod;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColDeptName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColGDZCLBName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColGDZCZJFSName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColFStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColStatusName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColRecordDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColVoucherID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColVoucherName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCleanVoucherID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColCleanVoucherName;
        private System.Windows.Forms.ComboBox cmbClean;
        private System.Windows.Forms.Label label5;
    }
}
