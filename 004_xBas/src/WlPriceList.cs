/*
 * Shows a read-only grid of material prices per year and period, loaded by Query on form load, on
 * the refresh button and on Enter in the search box. Query sends the trimmed search text, binds
 * the returned list to the grid and shows its count. SetCol ties each column to a property of the
 * list items, with number formats for the two price columns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace xBas
{
    /// <summary>
    /// 物料价格列表（evriNo.Basic.WlPrice.List）：各期的入库、出库单价，可按物料代码、名称、规格查找并刷新。
    /// </summary>
    public class WlPriceList : Form
    {
        private ToolStrip toolStrip1;
        private ToolStripTextBox searchVal;
        private ToolStripButton toolRefresh;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolClose;
        private Label label1;
        private Label labelRecNum;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn ColYear;
        private DataGridViewTextBoxColumn ColPeriod;
        private DataGridViewTextBoxColumn ColWlCode;
        private DataGridViewTextBoxColumn ColWlName;
        private DataGridViewTextBoxColumn ColWlModel;
        private DataGridViewTextBoxColumn ColWlUnit;
        private DataGridViewTextBoxColumn ColInPrice;
        private DataGridViewTextBoxColumn ColOutPrice;
        private IContainer components = null;

        public WlPriceList()
        {
            InitializeComponent();
        }

        private void WlPriceList_Load(object sender, EventArgs e)
        {
            // Under Mono a ToolStripTextBox stays as wide as its text; keep the search box at its designed width.
            searchVal.TextBox.MinimumSize = new Size(160, 0);
            Query();
        }

        private void Query()
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                Dictionary<string, string> p = new Dictionary<string, string>();
                // The trimmed box text is sent under "search", so an empty box sends an empty
                // string.
                p["search"] = searchVal.Text.Trim();
                p["size"] = "0";
                List<peltaNor.Basic.WlPrice> list = evriNo.Basic.WlPrice.List(p);
                // With column generation off, only the eight columns set up by SetCol show, each
                // filled from its DataPropertyName.
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = list;
                labelRecNum.Text = list.Count.ToString();
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                // On failure the cursor is reset, the previous rows and count stay, and the
                // message is shown.
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "提示");
            }
        }

        private void toolRefresh_Click(object sender, EventArgs e)
        {
            Query();
        }

        private void searchVal_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is Enter, and marking it handled stops the key from being processed
            // further.
            if (e.KeyChar == Convert.ToChar(13))
            {
                Query();
                e.Handled = true;
            }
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

        /// <summary>
        /// Binds col to property prop and names it "Col" + prop, so "InPrice" gives "ColInPrice". A
        /// non-empty format also right-aligns the cells, and "N6" shows 12.5 as 12.500000.
        /// </summary>
        private static void SetCol(DataGridViewTextBoxColumn col, string prop, string title, int width, string format)
        {
            col.DataPropertyName = prop;
            col.HeaderText = title;
            col.Name = "Col" + prop;
            col.Width = width;
            if (format != "")
            {
                col.DefaultCellStyle.Format = format;
                col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
        }

        /// <summary>
        /// The grid is anchored on all sides, so it grows with the form below the toolbar and the
        /// record count.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WlPriceList));
            toolStrip1 = new ToolStrip();
            searchVal = new ToolStripTextBox();
            toolRefresh = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            toolClose = new ToolStripButton();
            label1 = new Label();
            labelRecNum = new Label();
            dataGridView1 = new DataGridView();
            ColYear = new DataGridViewTextBoxColumn();
            ColPeriod = new DataGridViewTextBoxColumn();
            ColWlCode = new DataGridViewTextBoxColumn();
            ColWlName = new DataGridViewTextBoxColumn();
            ColWlModel = new DataGridViewTextBoxColumn();
            ColWlUnit = new DataGridViewTextBoxColumn();
            ColInPrice = new DataGridViewTextBoxColumn();
            ColOutPrice = new DataGridViewTextBoxColumn();
            toolStrip1.SuspendLayout();
            ((ISupportInitialize)dataGridView1).BeginInit();
            SuspendLayout();
            // toolStrip1
            toolStrip1.ImageScalingSize = new Size(20, 20);
            toolStrip1.Items.AddRange(new ToolStripItem[] { searchVal, toolRefresh, toolStripSeparator1, toolClose });
            toolStrip1.Location = new Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(900, 47);
            toolStrip1.TabIndex = 0;
            // searchVal
            searchVal.Name = "searchVal";
            searchVal.Size = new Size(160, 47);
            searchVal.KeyPress += new KeyPressEventHandler(searchVal_KeyPress);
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
            // columns
            SetCol(ColYear, "Year", "年度", 70, "");
            SetCol(ColPeriod, "Period", "期间", 60, "");
            SetCol(ColWlCode, "WlCode", "物料代码", 110, "");
            SetCol(ColWlName, "WlName", "物料名称", 180, "");
            SetCol(ColWlModel, "WlModel", "规格型号", 120, "");
            SetCol(ColWlUnit, "WlUnit", "单位", 60, "");
            SetCol(ColInPrice, "InPrice", "入库单价", 110, "N6");
            SetCol(ColOutPrice, "OutPrice", "出库单价", 110, "N6");
            // dataGridView1
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.ReadOnly = true;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { ColYear, ColPeriod, ColWlCode, ColWlName, ColWlModel, ColWlUnit, ColInPrice, ColOutPrice });
            dataGridView1.Location = new Point(4, 82);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.Size = new Size(892, 364);
            dataGridView1.TabIndex = 1;
            // WlPriceList
            AutoScaleDimensions = new SizeF(8F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(900, 450);
            Controls.Add(dataGridView1);
            Controls.Add(labelRecNum);
            Controls.Add(label1);
            Controls.Add(toolStrip1);
            Name = "WlPriceList";
            Text = "物料价格-列表";
            Load += new EventHandler(WlPriceList_Load);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ((ISupportInitialize)dataGridView1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
