namespace xFin{
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Resources;
    using System.Drawing;
    using System;

    public partial class VchTplList: Form {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private ToolStrip toolStrip1;
        private ToolStripButton toolNew;
        private ToolStripButton toolView;
        private ToolStripButton toolModify;
        private ToolStripButton toolDel;
        private SplitContainer splitContainer1;
        private DataGridView dataGridView1;
        private Button buttonQuery;
        private Label labelRecNum;
        private Label label2;
        private Button buttonSplit;
        private ToolStripButton toolRefresh;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolClose;
        private MenuStrip menuStrip1;
        private ToolStripSeparator toolStripSeparator3;
        private DataGridViewTextBoxColumn ColTID;
        private DataGridViewTextBoxColumn ColID;
        private DataGridViewTextBoxColumn ColBillName;
        private DataGridViewTextBoxColumn ColName;
        private DataGridViewTextBoxColumn ColFTable;
        private DataGridViewTextBoxColumn ColTranType;
        private DataGridViewTextBoxColumn ColMxTable;
        private DataGridViewCheckBoxColumn ColFDefault;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private ToolStripButton toolDefault;
        private ToolStripButton toolRestore;
        private ToolStripSeparator toolStripSeparator2;

        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(VchTplList));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.toolStrip1 = new ToolStrip();
            this.toolNew = new ToolStripButton();
            this.toolView = new ToolStripButton();
            this.toolModify = new ToolStripButton();
            this.toolDel = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.toolDefault = new ToolStripButton();
            this.toolRefresh = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolClose = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolRestore = new ToolStripButton();
            this.splitContainer1 = new SplitContainer();
            this.buttonQuery = new Button();
            this.buttonSplit = new Button();
            this.labelRecNum = new Label();
            this.label2 = new Label();
            this.dataGridView1 = new DataGridView();
            this.ColTID = new DataGridViewTextBoxColumn();
            this.ColID = new DataGridViewTextBoxColumn();
            this.ColBillName = new DataGridViewTextBoxColumn();
            this.ColName = new DataGridViewTextBoxColumn();
            this.ColFTable = new DataGridViewTextBoxColumn();
            this.ColTranType = new DataGridViewTextBoxColumn();
            this.ColMxTable = new DataGridViewTextBoxColumn();
            this.ColFDefault = new DataGridViewCheckBoxColumn();
            this.menuStrip1 = new MenuStrip();
            this.openFileDialog1 = new OpenFileDialog();
            this.saveFileDialog1 = new SaveFileDialog();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            this.toolStrip1.BackgroundImage = ((Image)(resources.GetObject("toolStrip1.BackgroundImage")));
            this.toolStrip1.ImageScalingSize = new Size(20, 20);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolNew,
            this.toolView,
            this.toolModify,
            this.toolDel,
            this.toolStripSeparator3,
            this.toolDefault,
            this.toolRefresh,
            this.toolStripSeparator1,
            this.toolClose,
            this.toolStripSeparator2,
            this.toolRestore});
            this.toolStrip1.Location = new Point(0, 30);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(1151, 47);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            this.toolNew.Image = ((Image)(resources.GetObject("toolNew.Image")));
            this.toolNew.ImageTransparentColor = Color.Magenta;
            this.toolNew.Name = "toolNew";
            this.toolNew.Size = new Size(43, 44);
            this.toolNew.Text = "新增";
            this.toolNew.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolNew.Click += new System.EventHandler(this.toolNew_Click);
            this.toolView.Image = ((Image)(resources.GetObject("toolView.Image")));
            this.toolView.ImageTransparentColor = Color.Magenta;
            this.toolView.Name = "toolView";
            this.toolView.Size = new Size(43, 44);
            this.toolView.Text = "查看";
            this.toolView.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolView.Click += new System.EventHandler(this.toolView_Click);
            this.toolModify.Image = ((Image)(resources.GetObject("toolModify.Image")));
            this.toolModify.ImageTransparentColor = Color.Magenta;
            this.toolModify.Name = "toolModify";
            this.toolModify.Size = new Size(43, 44);
            this.toolModify.Text = "修改";
            this.toolModify.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolModify.Click += new System.EventHandler(this.toolModify_Click);
            this.toolDel.Image = ((Image)(resources.GetObject("toolDel.Image")));
            this.toolDel.ImageTransparentColor = Color.Magenta;
            this.toolDel.Name = "toolDel";
            this.toolDel.Size = new Size(43, 44);
            this.toolDel.Text = "删除";
            this.toolDel.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolDel.Click += new System.EventHandler(this.toolDel_Click);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 47);
            this.toolDefault.Image = ((Image)(resources.GetObject("toolDefault.Image")));
            this.toolDefault.ImageTransparentColor = Color.Magenta;
            this.toolDefault.Name = "toolDefault";
            this.toolDefault.Size = new Size(43, 44);
            this.toolDefault.Text = "默认";
            this.toolDefault.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolDefault.Click += new System.EventHandler(this.toolDefault_Click);
            this.toolRefresh.Image = ((Image)(resources.GetObject("toolRefresh.Image")));
            this.toolRefresh.ImageTransparentColor = Color.Magenta;
            this.toolRefresh.Name = "toolRefresh";
            this.toolRefresh.Size = new Size(43, 44);
            this.toolRefresh.Text = "刷新";
            this.toolRefresh.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolRefresh.Click += new System.EventHandler(this.buttonQuery_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 47);
            this.toolClose.Image = ((Image)(resources.GetObject("toolClose.Image")));
            this.toolClose.ImageTransparentColor = Color.Magenta;
            this.toolClose.Name = "toolClose";
            this.toolClose.Size = new Size(43, 44);
            this.toolClose.Text = "关闭";
            this.toolClose.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolClose.Click += new System.EventHandler(this.toolClose_Click);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 47);
            this.toolRestore.Image = ((Image)(resources.GetObject("toolRestore.Image")));
            this.toolRestore.ImageTransparentColor = Color.Magenta;
            this.toolRestore.Name = "toolRestore";
            this.toolRestore.Size = new Size(43, 44);
            this.toolRestore.Text = "恢复";
            this.toolRestore.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolRestore.Visible = false;
            this.toolRestore.Click += new System.EventHandler(this.toolRestore_Click);
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 77);
            this.splitContainer1.Margin = new Padding(4);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.BackColor = Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.splitContainer1.Panel1.Controls.Add(this.buttonQuery);
            this.splitContainer1.Panel1.Paint += new PaintEventHandler(this.splitContainer1_Panel1_Paint);
            this.splitContainer1.Panel1MinSize = 0;
            this.splitContainer1.Panel2.BackColor = Color.OldLace;
            this.splitContainer1.Panel2.Controls.Add(this.buttonSplit);
            this.splitContainer1.Panel2.Controls.Add(this.labelRecNum);
            this.splitContainer1.Panel2.Controls.Add(this.label2);
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView1);
            this.splitContainer1.Size = new Size(1151, 345);
            this.splitContainer1.SplitterDistance = 230;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 2;
            this.buttonQuery.Location = new Point(71, 57);
            this.buttonQuery.Margin = new Padding(4);
            this.buttonQuery.Name = "buttonQuery";
            this.buttonQuery.Size = new Size(97, 29);
            this.buttonQuery.TabIndex = 0;
            this.buttonQuery.Text = "查询";
            this.buttonQuery.UseVisualStyleBackColor = true;
            this.buttonQuery.Click += new System.EventHandler(this.buttonQuery_Click);
            this.buttonSplit.BackColor = Color.Thistle;
            this.buttonSplit.Location = new Point(4, 8);
            this.buttonSplit.Margin = new Padding(4);
            this.buttonSplit.Name = "buttonSplit";
            this.buttonSplit.Size = new Size(39, 29);
            this.buttonSplit.TabIndex = 3;
            this.buttonSplit.Text = "<<";
            this.buttonSplit.UseVisualStyleBackColor = false;
            this.buttonSplit.Click += new System.EventHandler(this.buttonSplit_Click);
            this.labelRecNum.AutoSize = true;
            this.labelRecNum.Location = new Point(118, 15);
            this.labelRecNum.Margin = new Padding(4, 0, 4, 0);
            this.labelRecNum.Name = "labelRecNum";
            this.labelRecNum.Size = new Size(15, 15);
            this.labelRecNum.TabIndex = 2;
            this.labelRecNum.Text = "0";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(65, 15);
            this.label2.Margin = new Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(45, 15);
            this.label2.TabIndex = 1;
            this.label2.Text = "计数:";
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
                        | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("宋体", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.ColTID,
            this.ColID,
            this.ColBillName,
            this.ColName,
            this.ColFTable,
            this.ColTranType,
            this.ColMxTable,
            this.ColFDefault});
            this.dataGridView1.Location = new Point(4, 40);
            this.dataGridView1.Margin = new Padding(4);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowHeadersWidth = 51;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(900, 301);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dataGridView1_CellFormatting);
            this.dataGridView1.CellPainting += new DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
            this.dataGridView1.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.dataGridView1_RowPostPaint);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.toolModify_Click);
            this.ColTID.DataPropertyName = "TID";
            this.ColTID.HeaderText = "TID";
            this.ColTID.MinimumWidth = 6;
            this.ColTID.Name = "ColTID";
            this.ColTID.ReadOnly = true;
            this.ColTID.Visible = false;
            this.ColTID.Width = 125;
            this.ColID.DataPropertyName = "ID";
            this.ColID.HeaderText = "ID";
            this.ColID.MinimumWidth = 6;
            this.ColID.Name = "ColID";
            this.ColID.ReadOnly = true;
            this.ColID.Width = 125;
            this.ColBillName.DataPropertyName = "BillName";
            this.ColBillName.HeaderText = "单据";
            this.ColBillName.MinimumWidth = 6;
            this.ColBillName.Name = "ColBillName";
            this.ColBillName.ReadOnly = true;
            this.ColBillName.Width = 225;
            this.ColName.DataPropertyName = "Name";
            this.ColName.HeaderText = "模板名称";
            this.ColName.MinimumWidth = 6;
            this.ColName.Name = "ColName";
            this.ColName.ReadOnly = true;
            this.ColName.Width = 225;
            this.ColFTable.DataPropertyName = "FTable";
            this.ColFTable.HeaderText = "FTable";
            this.ColFTable.MinimumWidth = 6;
            this.ColFTable.Name = "ColFTable";
            this.ColFTable.ReadOnly = true;
            this.ColFTable.Visible = false;
            this.ColFTable.Width = 125;
            this.ColTranType.DataPropertyName = "TranType";
            this.ColTranType.HeaderText = "TranType";
            this.ColTranType.MinimumWidth = 6;
            this.ColTranType.Name = "ColTranType";
            this.ColTranType.ReadOnly = true;
            this.ColTranType.Visible = false;
            this.ColTranType.Width = 125;
            this.ColMxTable.DataPropertyName = "MxTable";
            this.ColMxTable.HeaderText = "MxTable";
            this.ColMxTable.MinimumWidth = 6;
            this.ColMxTable.Name = "ColMxTable";
            this.ColMxTable.ReadOnly = true;
            this.ColMxTable.Visible = false;
            this.ColMxTable.Width = 125;
            this.ColFDefault.DataPropertyName = "FDefault";
            this.ColFDefault.FalseValue = "0";
            this.ColFDefault.HeaderText = "默认";
            this.ColFDefault.MinimumWidth = 6;
            this.ColFDefault.Name = "ColFDefault";
            this.ColFDefault.ReadOnly = true;
            this.ColFDefault.Resizable = DataGridViewTriState.True;
            this.ColFDefault.SortMode = DataGridViewColumnSortMode.Automatic;
            this.ColFDefault.TrueValue = "1";
            this.ColFDefault.Width = 125;
            this.menuStrip1.ImageScalingSize = new Size(20, 20);
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(1151, 30);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip1";
            this.openFileDialog1.FileName = "openFileDialog1";
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1151, 422);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new Padding(4);
            this.Name = "VchTplList";
            this.Text = "凭证模板-列表";
            this.Load += new System.EventHandler(this.FormVchList_Load);
            this.Resize += new System.EventHandler(this.FormVchList_Resize);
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
    }
}
