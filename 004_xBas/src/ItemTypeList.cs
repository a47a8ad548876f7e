/*
 * Shows the accounting item type list returned by branoNo.Basic.Itemtype.ListAccItem in a
 * read-only grid, with the row count beside it. Query runs when the form loads and again on each
 * Refresh click. If the call throws, the cursor is restored, the message is shown, and the grid
 * keeps whatever it showed before.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace xBas
{
    /// <summary>
    /// 核算项目种类列表（branoNo.Basic.Itemtype.ListAccItem），可刷新。
    /// </summary>
    public class ItemTypeList : Form
    {
        private ToolStrip toolStrip1;
        private ToolStripButton toolRefresh;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolClose;
        private Label label1;
        private Label labelRecNum;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn ColID;
        private DataGridViewTextBoxColumn ColCode;
        private DataGridViewTextBoxColumn ColName;
        private DataGridViewTextBoxColumn ColFTable;
        private IContainer components = null;

        public ItemTypeList()
        {
            InitializeComponent();
        }

        private void ItemTypeList_Load(object sender, EventArgs e)
        {
            Query();
        }

        private void Query()
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                DataTable dt = branoNo.Basic.Itemtype.ListAccItem();
                // The grid binds to this sorted view, not the table, so rows show in ID order
                // while dt keeps its own row order.
                dt.DefaultView.Sort = "ID";
                // With automatic columns off, only the four designer columns appear. They are
                // matched to ID, Code, Name and FTable by DataPropertyName, so any other result
                // columns stay hidden.
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = dt.DefaultView;
                // The view has no filter, so the table's row count equals the number of grid rows.
                labelRecNum.Text = dt.Rows.Count.ToString();
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "提示");
            }
        }

        private void toolRefresh_Click(object sender, EventArgs e)
        {
            Query();
        }

        private void toolClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ItemTypeList));
            toolStrip1 = new ToolStrip();
            toolRefresh = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            toolClose = new ToolStripButton();
            label1 = new Label();
            labelRecNum = new Label();
            dataGridView1 = new DataGridView();
            ColID = new DataGridViewTextBoxColumn();
            ColCode = new DataGridViewTextBoxColumn();
            ColName = new DataGridViewTextBoxColumn();
            ColFTable = new DataGridViewTextBoxColumn();
            toolStrip1.SuspendLayout();
            ((ISupportInitialize)dataGridView1).BeginInit();
            SuspendLayout();
            // toolStrip1
            toolStrip1.ImageScalingSize = new Size(20, 20);
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolRefresh, toolStripSeparator1, toolClose });
            toolStrip1.Location = new Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(800, 47);
            toolStrip1.TabIndex = 0;
            // toolRefresh
            toolRefresh.Image = (Image)resources.GetObject("toolRefresh.Image");
            toolRefresh.ImageTransparentColor = Color.Magenta;
            toolRefresh.Name = "toolRefresh";
            toolRefresh.Text = "刷新";
            toolRefresh.TextImageRelation = TextImageRelation.ImageAboveText;
            toolRefresh.Click += new EventHandler(toolRefresh_Click);
            // toolStripSeparator1
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 47);
            // toolClose
            toolClose.Image = (Image)resources.GetObject("toolClose.Image");
            toolClose.ImageTransparentColor = Color.Magenta;
            toolClose.Name = "toolClose";
            toolClose.Text = "关闭";
            toolClose.TextImageRelation = TextImageRelation.ImageAboveText;
            toolClose.Click += new EventHandler(toolClose_Click);
            // label1
            label1.AutoSize = true;
            label1.Location = new Point(12, 58);
            label1.Name = "label1";
            label1.Text = "记录数量:";
            // labelRecNum
            labelRecNum.AutoSize = true;
            labelRecNum.Location = new Point(90, 58);
            labelRecNum.Name = "labelRecNum";
            labelRecNum.Text = "0";
            // dataGridView1
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.ReadOnly = true;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { ColID, ColCode, ColName, ColFTable });
            dataGridView1.Location = new Point(4, 82);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.Size = new Size(792, 364);
            dataGridView1.TabIndex = 1;
            // ColID
            ColID.DataPropertyName = "ID";
            ColID.HeaderText = "ID";
            ColID.Name = "ColID";
            ColID.Width = 80;
            // ColCode
            ColCode.DataPropertyName = "Code";
            ColCode.HeaderText = "代码";
            ColCode.Name = "ColCode";
            ColCode.Width = 100;
            // ColName
            ColName.DataPropertyName = "Name";
            ColName.HeaderText = "名称";
            ColName.Name = "ColName";
            ColName.Width = 200;
            // ColFTable
            ColFTable.DataPropertyName = "FTable";
            ColFTable.HeaderText = "资料表";
            ColFTable.Name = "ColFTable";
            ColFTable.Width = 160;
            // ItemTypeList
            AutoScaleDimensions = new SizeF(8F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(800, 450);
            Controls.Add(dataGridView1);
            Controls.Add(labelRecNum);
            Controls.Add(label1);
            Controls.Add(toolStrip1);
            Name = "ItemTypeList";
            Text = "核算项目种类-列表";
            Load += new EventHandler(ItemTypeList_Load);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ((ISupportInitialize)dataGridView1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
