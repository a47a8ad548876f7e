/*
 * Modal picker that shows the entries in list and returns the ID of the chosen one. The caller
 * sets list before showing the form. Either OK or a double-click on the grid reads the ID cell of
 * the current row into ID and ends the dialog with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using peltaNor.Finance;
namespace xBas
{
    /// <summary>
    /// 凭证模板选择
    /// </summary>
    public class VoucherTplSel : Form
    {
        public Vouchertpl[] list;
        /// <summary>
        /// Set only on OK; otherwise it keeps whatever value it held before.
        /// </summary>
        public int ID;

        private DataGridView dataGridView1;
        private Button buttonOK;
        private Button buttonCancel;
        private DataGridViewTextBoxColumn ColID;
        private DataGridViewTextBoxColumn ColBillName;
        private DataGridViewTextBoxColumn ColName;
        private IContainer components = null;
        public VoucherTplSel()
        {
            this.InitializeComponent();
        }

        private void VoucherTplSel_Load(object sender, EventArgs e)
        {
            // Turned off so that only the three designed columns appear, each bound through its
            // DataPropertyName.
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.DataSource = list;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Does nothing when the grid has no current cell, such as when list is empty.
            if (this.dataGridView1.CurrentCell == null) return;

            this.ID = Convert.ToInt32(this.dataGridView1[this.ColID.Name, this.dataGridView1.CurrentCell.RowIndex].Value);
            // Setting this closes a form shown with ShowDialog.
            this.DialogResult = DialogResult.OK;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dataGridView1 = new DataGridView();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.ColID = new DataGridViewTextBoxColumn();
            this.ColBillName = new DataGridViewTextBoxColumn();
            this.ColName = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)this.dataGridView1).BeginInit();
            this.SuspendLayout();
            // dataGridView1
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] { this.ColID, this.ColBillName, this.ColName });
            this.dataGridView1.Location = new Point(2, 2);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersWidth = 51;
            this.dataGridView1.RowTemplate.Height = 27;
            this.dataGridView1.Size = new Size(602, 293);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.DoubleClick += new EventHandler(this.buttonOK_Click);
            // buttonOK
            this.buttonOK.Location = new Point(359, 307);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(75, 37);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "确定";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // buttonCancel
            this.buttonCancel.Location = new Point(144, 308);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 36);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // ColID
            this.ColID.DataPropertyName = "ID";
            this.ColID.HeaderText = "ID";
            this.ColID.MinimumWidth = 6;
            this.ColID.Name = "ColID";
            this.ColID.ReadOnly = true;
            this.ColID.Width = 70;
            // ColBillName
            this.ColBillName.DataPropertyName = "BillName";
            this.ColBillName.HeaderText = "单据名称";
            this.ColBillName.MinimumWidth = 6;
            this.ColBillName.Name = "ColBillName";
            this.ColBillName.ReadOnly = true;
            this.ColBillName.Width = 150;
            // ColName
            this.ColName.DataPropertyName = "Name";
            this.ColName.HeaderText = "模板名称";
            this.ColName.MinimumWidth = 6;
            this.ColName.Name = "ColName";
            this.ColName.ReadOnly = true;
            this.ColName.Width = 260;
            // VoucherTplSel
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(606, 356);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.dataGridView1);
            this.Name = "VoucherTplSel";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "凭证模板选择";
            this.Load += new EventHandler(this.VoucherTplSel_Load);
            ((ISupportInitialize)this.dataGridView1).EndInit();
            this.ResumeLayout(false);
        }
    }
}
