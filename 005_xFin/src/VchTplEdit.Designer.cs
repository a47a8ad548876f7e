namespace xFin{
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Resources;
    using System.Drawing;
    using System;

    public partial class VchTplEdit: Form {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private ToolStrip toolStrip1;
        private ToolStripButton toolSave;
        private ToolStripButton toolDelRow;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolClose;
        private Panel panel1;
        private Label label1;
        private ComboBox comboBill;
        private Label label2;
        private TextBox textName;
        private Label label3;
        private ComboBox comboDateField;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn ColExplanation;
        private DataGridViewTextBoxColumn ColAccountCode;
        private DataGridViewTextBoxColumn ColAccountName;
        private DataGridViewComboBoxColumn ColDC;
        private DataGridViewTextBoxColumn ColAmount;
        private DataGridViewTextBoxColumn ColDetailMx;

        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(VchTplEdit));
            this.toolStrip1 = new ToolStrip();
            this.toolSave = new ToolStripButton();
            this.toolDelRow = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolClose = new ToolStripButton();
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.comboBill = new ComboBox();
            this.label2 = new Label();
            this.textName = new TextBox();
            this.label3 = new Label();
            this.comboDateField = new ComboBox();
            this.dataGridView1 = new DataGridView();
            this.ColExplanation = new DataGridViewTextBoxColumn();
            this.ColAccountCode = new DataGridViewTextBoxColumn();
            this.ColAccountName = new DataGridViewTextBoxColumn();
            this.ColDC = new DataGridViewComboBoxColumn();
            this.ColAmount = new DataGridViewTextBoxColumn();
            this.ColDetailMx = new DataGridViewTextBoxColumn();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            this.toolStrip1.BackgroundImage = ((Image)(resources.GetObject("toolStrip1.BackgroundImage")));
            this.toolStrip1.ImageScalingSize = new Size(20, 20);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolSave,
            this.toolDelRow,
            this.toolStripSeparator1,
            this.toolClose});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(900, 47);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            this.toolSave.Image = ((Image)(resources.GetObject("toolSave.Image")));
            this.toolSave.ImageTransparentColor = Color.Magenta;
            this.toolSave.Name = "toolSave";
            this.toolSave.Size = new Size(43, 44);
            this.toolSave.Text = "保存";
            this.toolSave.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolSave.Click += new System.EventHandler(this.toolSave_Click);
            this.toolDelRow.Image = ((Image)(resources.GetObject("toolDelRow.Image")));
            this.toolDelRow.ImageTransparentColor = Color.Magenta;
            this.toolDelRow.Name = "toolDelRow";
            this.toolDelRow.Size = new Size(43, 44);
            this.toolDelRow.Text = "删行";
            this.toolDelRow.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolDelRow.Click += new System.EventHandler(this.toolDelRow_Click);
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 47);
            this.toolClose.Image = ((Image)(resources.GetObject("toolClose.Image")));
            this.toolClose.ImageTransparentColor = Color.Magenta;
            this.toolClose.Name = "toolClose";
            this.toolClose.Size = new Size(43, 44);
            this.toolClose.Text = "关闭";
            this.toolClose.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolClose.Click += new System.EventHandler(this.toolClose_Click);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.comboBill);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.textName);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.comboDateField);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 47);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(900, 50);
            this.panel1.TabIndex = 1;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 17);
            this.label1.Name = "label1";
            this.label1.Size = new Size(45, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "单据:";
            this.comboBill.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBill.FormattingEnabled = true;
            this.comboBill.Location = new Point(63, 13);
            this.comboBill.Name = "comboBill";
            this.comboBill.Size = new Size(160, 23);
            this.comboBill.TabIndex = 1;
            this.comboBill.SelectedIndexChanged += new System.EventHandler(this.comboBill_SelectedIndexChanged);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(250, 17);
            this.label2.Name = "label2";
            this.label2.Size = new Size(75, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "模板名称:";
            this.textName.Location = new Point(331, 13);
            this.textName.Name = "textName";
            this.textName.Size = new Size(220, 25);
            this.textName.TabIndex = 3;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(578, 17);
            this.label3.Name = "label3";
            this.label3.Size = new Size(75, 15);
            this.label3.TabIndex = 4;
            this.label3.Text = "日期字段:";
            this.comboDateField.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboDateField.FormattingEnabled = true;
            this.comboDateField.Location = new Point(659, 13);
            this.comboDateField.Name = "comboDateField";
            this.comboDateField.Size = new Size(160, 23);
            this.comboDateField.TabIndex = 5;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.ColExplanation,
            this.ColAccountCode,
            this.ColAccountName,
            this.ColDC,
            this.ColAmount,
            this.ColDetailMx});
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Location = new Point(0, 97);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidth = 51;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new Size(900, 353);
            this.dataGridView1.TabIndex = 2;
            this.dataGridView1.CellEndEdit += new DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.ColExplanation.HeaderText = "摘要";
            this.ColExplanation.MinimumWidth = 6;
            this.ColExplanation.Name = "ColExplanation";
            this.ColExplanation.Width = 200;
            this.ColAccountCode.HeaderText = "科目代码";
            this.ColAccountCode.MinimumWidth = 6;
            this.ColAccountCode.Name = "ColAccountCode";
            this.ColAccountCode.Width = 120;
            this.ColAccountName.HeaderText = "科目名称";
            this.ColAccountName.MinimumWidth = 6;
            this.ColAccountName.Name = "ColAccountName";
            this.ColAccountName.ReadOnly = true;
            this.ColAccountName.Width = 200;
            this.ColDC.HeaderText = "借贷";
            this.ColDC.Items.AddRange(new object[] {
            "借",
            "贷"});
            this.ColDC.MinimumWidth = 6;
            this.ColDC.Name = "ColDC";
            this.ColDC.Width = 70;
            this.ColAmount.HeaderText = "金额公式";
            this.ColAmount.MinimumWidth = 6;
            this.ColAmount.Name = "ColAmount";
            this.ColAmount.Width = 200;
            this.ColDetailMx.HeaderText = "DetailMx";
            this.ColDetailMx.MinimumWidth = 6;
            this.ColDetailMx.Name = "ColDetailMx";
            this.ColDetailMx.Visible = false;
            this.ColDetailMx.Width = 125;
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(900, 450);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "VchTplEdit";
            this.Text = "凭证模板";
            this.Load += new System.EventHandler(this.VchTplEdit_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
