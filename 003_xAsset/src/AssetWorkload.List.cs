/*
 * Lists workload records in a grid and runs add, view, modify, delete and export actions on the
 * selected row, along with audit, unaudit, disable and enable actions whose buttons start hidden.
 * buttonQuery_Click is the single refresh path: it reads the row limit and search text, calls
 * branoNo.Asset.Workload.List and binds the returned array to the grid. Each action first checks a
 * named user power through branoNo.User.CheckUserPower and returns if that check fails. Actions
 * read the record's ID and code from the ColID and ColCode cells of the current cell's row, and
 * most of them re-run the query after a successful change. On load, the form positions the
 * splitter, selects the first row limit and runs the first query.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Printing;

namespace xAsset
{
    /// <summary>
    /// Form whose controls, column bindings and event wiring are all built in InitializeComponent,
    /// which the constructor calls.
    /// </summary>
    public class AssetWorkloadList : Form
    {
        DataTable ListDt;
        DataSet ds;
        DataSet ListDs;
        private ToolStrip toolStrip1;
        private ToolStripButton toolNew;
        private ToolStripButton toolView;
        private ToolStripButton toolModify;
        private ToolStripButton toolDel;
        private ToolStripSeparator toolStripSplitButton1;
        private SplitContainer splitContainer1;
        private Button buttonQuery;
        private ComboBox comboBoxRecNum;
        private Label label1;
        private Label labelRecNum;
        private Label label2;
        private TextBox textBoxFind;
        private Label label3;
        private Button buttonSplit;
        private ToolStripButton toolRefresh;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolClose;
        private MenuStrip menuStrip1;
        private ToolStripButton toolFormat;
        private ToolStripButton toolExportExcel;
        private DataGridView dataGridView1;

        private ToolStripButton toolAudit;
        private ToolStripButton toolUnAudit;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolDisable;
        private ToolStripButton toolEnable;
        private ToolStripSeparator toolStripSeparator3;
        private DataGridViewTextBoxColumn ColID;
        private DataGridViewTextBoxColumn ColCode;
        private DataGridViewTextBoxColumn ColName;
        private DataGridViewTextBoxColumn ColYear;
        private DataGridViewTextBoxColumn ColPeriod;
        private DataGridViewTextBoxColumn ColWorkload;
        private DataGridViewTextBoxColumn ColFStatus;
        /// <summary>
        /// Dispose disposes this container only when it is non-null.
        /// </summary>
        private IContainer components = null;

        public AssetWorkloadList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shared refresh routine, also wired to the Refresh toolbar button; other handlers call it
        /// with null arguments, which it never reads.
        /// </summary>
        private void buttonQuery_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // The combo box is a DropDownList, so its text is one of its items: "不限制" becomes
                // a size of 0, and any other item is parsed, e.g. "200" gives 200.
                int iMaxRows = 50;
                if (comboBoxRecNum.Text == "不限制") iMaxRows = 0;
                else iMaxRows = Convert.ToInt32(comboBoxRecNum.Text);

                // The limit and the search text both go to the list call as strings, under the
                // keys "size" and "search".
                Dictionary<string, string> queryPara = new Dictionary<string, string>();
                queryPara["size"] = iMaxRows.ToString();
                queryPara["search"] = textBoxFind.Text;

                peltaNor.Asset.Workload[] list = branoNo.Asset.Workload.List(queryPara);
                // Turning off auto-generation keeps only the seven designer columns, which bind by
                // DataPropertyName to the properties ID, Code, Name, Year, Period, workload and
                // UpdateAt.
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = list;

                // A null result still gets bound, and the count label shows 0 in that case.
                if (list != null)
                {
                    labelRecNum.Text = list.Length.ToString();
                }
                else
                {
                    labelRecNum.Text = "0";
                }

                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                // The cursor is reset separately on each path, so any exception from parsing, the
                // list call or binding ends in a message box with a normal cursor.
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "提示");
            }
        }

        private void toolNew_Click(object sender, EventArgs e)
        {
            // Opens the edit form in "New" mode with id 0 and an empty code, and refreshes the
            // list only if the dialog returns OK.
            if (!branoNo.User.CheckUserPower("asset_workload_add", 1)) return;

            AssetWorkloadEdit fEdit = new AssetWorkloadEdit("New", 0, "");
            fEdit.Text = "工作量0";
            if (fEdit.ShowDialog() == DialogResult.OK)
            {
                buttonQuery_Click(null, null);
            }
        }

        /// <summary>
        /// Also handles the grid's DoubleClick, so double-clicking a row needs the edit power as
        /// well.
        /// </summary>
        private void toolModify_Click(object sender, EventArgs e)
        {


            if (!branoNo.User.CheckUserPower("asset_workload_edit", 1)) return;

            // CurrentCell is null when the grid has no rows, so the user is told there is no
            // record.
            if (dataGridView1.CurrentCell == null)
            {
                MessageBox.Show("没有相关记录!", "提示");
                return;
            }

            // With full-row selection, the current cell's row index points to the selected record,
            // whose ID cell is converted to an int.
            int id = Convert.ToInt32(dataGridView1["ColID", dataGridView1.CurrentCell.RowIndex].Value);
            string code = dataGridView1["ColCode", dataGridView1.CurrentCell.RowIndex].Value.ToString();
            string stype = "Modify";

            AssetWorkloadEdit fEdit = new AssetWorkloadEdit(stype, id, code);
            fEdit.Text = "工作量" + id.ToString();
            if (fEdit.ShowDialog() == DialogResult.OK)
            {
                buttonQuery_Click(null, null);
            }
        }

        /// <summary>
        /// Opens the edit form in "View" mode; the dialog result is ignored, so the list is not
        /// refreshed afterwards.
        /// </summary>
        private void toolView_Click(object sender, EventArgs e)
        {
            if (!branoNo.User.CheckUserPower("asset_workload_view", 1)) return;

            if (dataGridView1.CurrentCell == null)
            {
                MessageBox.Show("没有相关记录!", "提示");
                return;
            }

            int id = Convert.ToInt32(dataGridView1["ColID", dataGridView1.CurrentCell.RowIndex].Value);
            string code = dataGridView1["ColCode", dataGridView1.CurrentCell.RowIndex].Value.ToString();

            AssetWorkloadEdit fEdit = new AssetWorkloadEdit("View", id, code);
            fEdit.Text = "工作量" + id.ToString();
            fEdit.ShowDialog();
        }

        private void toolDel_Click(object sender, EventArgs e)
        {


            if (!branoNo.User.CheckUserPower("asset_workload_del", 1)) return;


            if (dataGridView1.CurrentCell == null)
            {
                MessageBox.Show("没有相关记录!", "提示");
                return;
            }

            int id = Convert.ToInt32(dataGridView1["ColID", dataGridView1.CurrentCell.RowIndex].Value);
            string code = dataGridView1["ColCode", dataGridView1.CurrentCell.RowIndex].Value.ToString();

            // Button2 ("No") is the default, so pressing Enter cancels the delete.
            if (MessageBox.Show("您确定要删除[" + code + "]吗?", "选择", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;

            // Delete reports success with an empty string; any other text is shown as the error
            // and the list stays unchanged.
            string sErrorInfo = branoNo.Asset.Workload.Delete(id);
            if (sErrorInfo == "")
            {
                buttonQuery_Click(null, null);
            }
            else
            {
                MessageBox.Show(sErrorInfo, "错误");
            }

        }

        /// <summary>
        /// FixedPanel.Panel1 keeps the search panel's width when the form resizes; selecting index
        /// 0 picks the "50" limit before the first query.
        /// </summary>
        private void FormCLDAList_Load(object sender, EventArgs e)
        {
            splitContainer1.SplitterDistance = yPub.Pub.Other_SplitterDistance;
            splitContainer1.FixedPanel = FixedPanel.Panel1;

            if (comboBoxRecNum.Items.Count > 0) comboBoxRecNum.SelectedIndex = 0;
            buttonQuery_Click(null, null);
        }

        private void buttonSplit_Click(object sender, EventArgs e)
        {
            // The button text holds the panel state: "<<" collapses the search panel to width 0
            // and switches to ">>", and ">>" restores the shared splitter width.
            if (buttonSplit.Text == "<<")
            {
                splitContainer1.SplitterDistance = 0;
                buttonSplit.Text = ">>";
            }
            else
            {
                splitContainer1.SplitterDistance = yPub.Pub.Other_SplitterDistance;
                buttonSplit.Text = "<<";
            }


        }

        private void toolClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }



        private void toolFormat_Click(object sender, EventArgs e)
        {

        }

        private void splitContainer1_Panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Checks the bas_currency_audit power and calls branoNo.Basic.Currency.SubmitAudit for the
        /// row's ID; an empty grid makes it return silently, with no message.
        /// </summary>
        private void toolAudit_Click(object sender, EventArgs e)
        {

            if (!branoNo.User.CheckUserPower("bas_currency_audit", 1)) return;


            if (dataGridView1.CurrentCell == null) return;

            int iRowIndex = dataGridView1.CurrentCell.RowIndex;
            int id = Convert.ToInt32(dataGridView1["ColID", iRowIndex].Value);
            string sCode = dataGridView1["ColCode", iRowIndex].Value.ToString();
            string sName = dataGridView1["ColName", iRowIndex].Value.ToString();

            // The confirmation shows the row's code and name, and its default button is No.
            if (MessageBox.Show("你确定要审核:[" + sCode + "]" + sName + " 吗?", "选择", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;

            string sErrorInfo = branoNo.Basic.Currency.SubmitAudit(id);
            if (sErrorInfo == "")
            {

                // A successful audit shows a completion message before refreshing.
                MessageBox.Show("审核完成!", "提示");
                buttonQuery_Click(null, null);
            }
            else
            {
                MessageBox.Show(sErrorInfo, "错误");
            }
        }

        /// <summary>
        /// Same flow as audit, using the bas_currency_unaudit power and Currency.UnAudit.
        /// </summary>
        private void toolUnAudit_Click(object sender, EventArgs e)
        {

            if (!branoNo.User.CheckUserPower("bas_currency_unaudit", 1)) return;


            if (dataGridView1.CurrentCell == null) return;

            int iRowIndex = dataGridView1.CurrentCell.RowIndex;
            int id = Convert.ToInt32(dataGridView1["ColID", iRowIndex].Value);
            string sCode = dataGridView1["ColCode", iRowIndex].Value.ToString();
            string sName = dataGridView1["ColName", iRowIndex].Value.ToString();

            if (MessageBox.Show("你确定要反审:[" + sCode + "]" + sName + " 吗?", "选择", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;

            string sErrorInfo = branoNo.Basic.Currency.UnAudit(id);
            if (sErrorInfo == "")
            {

                MessageBox.Show("反审完成!", "提示");
                buttonQuery_Click(null, null);
            }
            else
            {
                MessageBox.Show(sErrorInfo, "错误");
            }
        }

        /// <summary>
        /// Uses the bas_currency_disable power and Currency.Disable; on success it refreshes
        /// without a completion message.
        /// </summary>
        private void toolDisable_Click(object sender, EventArgs e)
        {

            if (!branoNo.User.CheckUserPower("bas_currency_disable", 1)) return;


            if (dataGridView1.CurrentCell == null) return;

            int iRowIndex = dataGridView1.CurrentCell.RowIndex;
            int id = Convert.ToInt32(dataGridView1["ColID", iRowIndex].Value);
            string sCode = dataGridView1["ColCode", iRowIndex].Value.ToString();
            string sName = dataGridView1["ColName", iRowIndex].Value.ToString();

            if (MessageBox.Show("你确定要禁用:[" + sCode + "]" + sName + " 吗?", "选择", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;

            string sErrorInfo = branoNo.Basic.Currency.Disable(id);
            if (sErrorInfo == "")
            {
                buttonQuery_Click(null, null);
            }
            else
            {
                MessageBox.Show(sErrorInfo, "错误");
            }
        }

        /// <summary>
        /// Uses the bas_currency_enable power and Currency.Enable; on success it refreshes without
        /// a completion message.
        /// </summary>
        private void toolEnable_Click(object sender, EventArgs e)
        {


            if (!branoNo.User.CheckUserPower("bas_currency_enable", 1)) return;


            if (dataGridView1.CurrentCell == null) return;

            int iRowIndex = dataGridView1.CurrentCell.RowIndex;
            int id = Convert.ToInt32(dataGridView1["ColID", iRowIndex].Value);
            string sCode = dataGridView1["ColCode", iRowIndex].Value.ToString();
            string sName = dataGridView1["ColName", iRowIndex].Value.ToString();

            if (MessageBox.Show("你确定要启用:[" + sCode + "]" + sName + " 吗?", "选择", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;

            string sErrorInfo = branoNo.Basic.Currency.Enable(id);
            if (sErrorInfo == "")
            {
                buttonQuery_Click(null, null);
            }
            else
            {
                MessageBox.Show(sErrorInfo, "错误");
            }
        }


        /// <summary>
        /// Passes the grid itself to yUtil.FormExport, so the export works from the rows currently
        /// loaded.
        /// </summary>
        private void toolExportExcel_Click(object sender, EventArgs e)
        {

            if (!branoNo.User.CheckUserPower("asset_workload_export", 1)) return;


            yUtil.FormExport fExport = new yUtil.FormExport(this.dataGridView1);
            fExport.ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the Refresh button to buttonQuery_Click and the grid's DoubleClick to
        /// toolModify_Click, and hides the format, audit, unaudit, disable and enable buttons plus
        /// two separators; the grid is read-only, uses full-row selection and has no new-row line.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AssetWorkloadList));
            this.toolStrip1 = new ToolStrip();
            this.toolNew = new ToolStripButton();
            this.toolView = new ToolStripButton();
            this.toolModify = new ToolStripButton();
            this.toolDel = new ToolStripButton();
            this.toolStripSplitButton1 = new ToolStripSeparator();
            this.toolRefresh = new ToolStripButton();
            this.toolFormat = new ToolStripButton();
            this.toolExportExcel = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolAudit = new ToolStripButton();
            this.toolUnAudit = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.toolDisable = new ToolStripButton();
            this.toolEnable = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.toolClose = new ToolStripButton();
            this.splitContainer1 = new SplitContainer();
            this.textBoxFind = new TextBox();
            this.comboBoxRecNum = new ComboBox();
            this.label3 = new Label();
            this.label1 = new Label();
            this.buttonQuery = new Button();
            this.dataGridView1 = new DataGridView();
            this.ColID = new DataGridViewTextBoxColumn();
            this.ColCode = new DataGridViewTextBoxColumn();
            this.ColName = new DataGridViewTextBoxColumn();
            this.ColYear = new DataGridViewTextBoxColumn();
            this.ColPeriod = new DataGridViewTextBoxColumn();
            this.ColWorkload = new DataGridViewTextBoxColumn();
            this.ColFStatus = new DataGridViewTextBoxColumn();
            this.buttonSplit = new Button();
            this.labelRecNum = new Label();
            this.label2 = new Label();
            this.menuStrip1 = new MenuStrip();
            this.toolStrip1.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // toolStrip1
            this.toolStrip1.ImageScalingSize = new Size(20, 20);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolNew,
                this.toolView,
                this.toolModify,
                this.toolDel,
                this.toolStripSplitButton1,
                this.toolRefresh,
                this.toolFormat,
                this.toolExportExcel,
                this.toolStripSeparator1,
                this.toolAudit,
                this.toolUnAudit,
                this.toolStripSeparator2,
                this.toolDisable,
                this.toolEnable,
                this.toolStripSeparator3,
                this.toolClose});
            this.toolStrip1.Location = new Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(1229, 47);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // toolNew
            this.toolNew.Image = ((Image)(resources.GetObject("toolNew.Image")));
            this.toolNew.ImageTransparentColor = Color.Magenta;
            this.toolNew.Name = "toolNew";
            this.toolNew.Size = new Size(43, 44);
            this.toolNew.Text = "新增";
            this.toolNew.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolNew.Click += new EventHandler(this.toolNew_Click);
            // toolView
            this.toolView.Image = ((Image)(resources.GetObject("toolView.Image")));
            this.toolView.ImageTransparentColor = Color.Magenta;
            this.toolView.Name = "toolView";
            this.toolView.Size = new Size(43, 44);
            this.toolView.Text = "查看";
            this.toolView.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolView.Click += new EventHandler(this.toolView_Click);
            // toolModify
            this.toolModify.Image = ((Image)(resources.GetObject("toolModify.Image")));
            this.toolModify.ImageTransparentColor = Color.Magenta;
            this.toolModify.Name = "toolModify";
            this.toolModify.Size = new Size(43, 44);
            this.toolModify.Text = "修改";
            this.toolModify.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolModify.Click += new EventHandler(this.toolModify_Click);
            // toolDel
            this.toolDel.Image = ((Image)(resources.GetObject("toolDel.Image")));
            this.toolDel.ImageTransparentColor = Color.Magenta;
            this.toolDel.Name = "toolDel";
            this.toolDel.Size = new Size(43, 44);
            this.toolDel.Text = "删除";
            this.toolDel.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolDel.Click += new EventHandler(this.toolDel_Click);
            // toolStripSplitButton1
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            this.toolStripSplitButton1.Size = new Size(6, 47);
            // toolRefresh
            this.toolRefresh.Image = ((Image)(resources.GetObject("toolRefresh.Image")));
            this.toolRefresh.ImageTransparentColor = Color.Magenta;
            this.toolRefresh.Name = "toolRefresh";
            this.toolRefresh.Size = new Size(43, 44);
            this.toolRefresh.Text = "刷新";
            this.toolRefresh.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolRefresh.Click += new EventHandler(this.buttonQuery_Click);
            // toolFormat
            this.toolFormat.Image = ((Image)(resources.GetObject("toolFormat.Image")));
            this.toolFormat.ImageTransparentColor = Color.Magenta;
            this.toolFormat.Name = "toolFormat";
            this.toolFormat.Size = new Size(43, 44);
            this.toolFormat.Text = "格式";
            this.toolFormat.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolFormat.Visible = false;
            this.toolFormat.Click += new EventHandler(this.toolFormat_Click);
            // toolExportExcel
            this.toolExportExcel.Image = ((Image)(resources.GetObject("toolExportExcel.Image")));
            this.toolExportExcel.ImageTransparentColor = Color.Magenta;
            this.toolExportExcel.Name = "toolExportExcel";
            this.toolExportExcel.Size = new Size(43, 44);
            this.toolExportExcel.Text = "导出";
            this.toolExportExcel.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolExportExcel.Click += new EventHandler(this.toolExportExcel_Click);
            // toolStripSeparator1
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 47);
            // toolAudit
            this.toolAudit.Image = ((Image)(resources.GetObject("toolAudit.Image")));
            this.toolAudit.ImageTransparentColor = Color.Magenta;
            this.toolAudit.Name = "toolAudit";
            this.toolAudit.Size = new Size(43, 44);
            this.toolAudit.Text = "审核";
            this.toolAudit.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolAudit.Visible = false;
            this.toolAudit.Click += new EventHandler(this.toolAudit_Click);
            // toolUnAudit
            this.toolUnAudit.Image = ((Image)(resources.GetObject("toolUnAudit.Image")));
            this.toolUnAudit.ImageTransparentColor = Color.Magenta;
            this.toolUnAudit.Name = "toolUnAudit";
            this.toolUnAudit.Size = new Size(43, 44);
            this.toolUnAudit.Text = "反审";
            this.toolUnAudit.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolUnAudit.Visible = false;
            this.toolUnAudit.Click += new EventHandler(this.toolUnAudit_Click);
            // toolStripSeparator2
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 47);
            this.toolStripSeparator2.Visible = false;
            // toolDisable
            this.toolDisable.Image = ((Image)(resources.GetObject("toolDisable.Image")));
            this.toolDisable.ImageTransparentColor = Color.Magenta;
            this.toolDisable.Name = "toolDisable";
            this.toolDisable.Size = new Size(43, 44);
            this.toolDisable.Text = "禁用";
            this.toolDisable.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolDisable.Visible = false;
            this.toolDisable.Click += new EventHandler(this.toolDisable_Click);
            // toolEnable
            this.toolEnable.Image = ((Image)(resources.GetObject("toolEnable.Image")));
            this.toolEnable.ImageTransparentColor = Color.Magenta;
            this.toolEnable.Name = "toolEnable";
            this.toolEnable.Size = new Size(43, 44);
            this.toolEnable.Text = "启用";
            this.toolEnable.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolEnable.Visible = false;
            this.toolEnable.Click += new EventHandler(this.toolEnable_Click);
            // toolStripSeparator3
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 47);
            this.toolStripSeparator3.Visible = false;
            // toolClose
            this.toolClose.Image = ((Image)(resources.GetObject("toolClose.Image")));
            this.toolClose.ImageTransparentColor = Color.Magenta;
            this.toolClose.Name = "toolClose";
            this.toolClose.Size = new Size(43, 44);
            this.toolClose.Text = "关闭";
            this.toolClose.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolClose.Click += new EventHandler(this.toolClose_Click);
            // splitContainer1
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 71);
            this.splitContainer1.Margin = new Padding(4);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.BackColor = Color.FromArgb(224, 224, 224);
            this.splitContainer1.Panel1.Controls.Add(this.textBoxFind);
            this.splitContainer1.Panel1.Controls.Add(this.comboBoxRecNum);
            this.splitContainer1.Panel1.Controls.Add(this.label3);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel1.Controls.Add(this.buttonQuery);
            this.splitContainer1.Panel1.Paint += new PaintEventHandler(this.splitContainer1_Panel1_Paint);
            this.splitContainer1.Panel1MinSize = 0;
            this.splitContainer1.Panel2.BackColor = Color.OldLace;
            this.splitContainer1.Panel2.Controls.Add(this.dataGridView1);
            this.splitContainer1.Panel2.Controls.Add(this.buttonSplit);
            this.splitContainer1.Panel2.Controls.Add(this.labelRecNum);
            this.splitContainer1.Panel2.Controls.Add(this.label2);
            this.splitContainer1.Size = new Size(1229, 340);
            this.splitContainer1.SplitterDistance = 230;
            this.splitContainer1.SplitterWidth = 5;
            this.splitContainer1.TabIndex = 2;
            // textBoxFind
            this.textBoxFind.Location = new Point(95, 14);
            this.textBoxFind.Margin = new Padding(4);
            this.textBoxFind.Name = "textBoxFind";
            this.textBoxFind.Size = new Size(110, 25);
            this.textBoxFind.TabIndex = 3;
            // comboBoxRecNum
            this.comboBoxRecNum.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxRecNum.FormattingEnabled = true;
            this.comboBoxRecNum.Items.AddRange(new object[] {
                "50",
                "100",
                "200",
                "500",
                "1000",
                "2000",
                "不限制"});
            this.comboBoxRecNum.Location = new Point(95, 54);
            this.comboBoxRecNum.Margin = new Padding(4);
            this.comboBoxRecNum.Name = "comboBoxRecNum";
            this.comboBoxRecNum.Size = new Size(110, 23);
            this.comboBoxRecNum.TabIndex = 2;
            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new Point(16, 18);
            this.label3.Margin = new Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(67, 15);
            this.label3.TabIndex = 1;
            this.label3.Text = "搜索内容";
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new Point(4, 58);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(82, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "查询记录数";
            // buttonQuery
            this.buttonQuery.Location = new Point(61, 102);
            this.buttonQuery.Margin = new Padding(4);
            this.buttonQuery.Name = "buttonQuery";
            this.buttonQuery.Size = new Size(59, 29);
            this.buttonQuery.TabIndex = 0;
            this.buttonQuery.Text = "查询";
            this.buttonQuery.UseVisualStyleBackColor = true;
            this.buttonQuery.Click += new EventHandler(this.buttonQuery_Click);
            // dataGridView1
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                this.ColID,
                this.ColCode,
                this.ColName,
                this.ColYear,
                this.ColPeriod,
                this.ColWorkload,
                this.ColFStatus});
            this.dataGridView1.Location = new Point(4, 38);
            this.dataGridView1.Margin = new Padding(4);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersWidth = 51;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(981, 299);
            this.dataGridView1.TabIndex = 4;
            this.dataGridView1.DoubleClick += new EventHandler(this.toolModify_Click);
            // ColID
            this.ColID.DataPropertyName = "ID";
            this.ColID.HeaderText = "ID";
            this.ColID.MinimumWidth = 6;
            this.ColID.Name = "ColID";
            this.ColID.ReadOnly = true;
            this.ColID.Width = 50;
            // ColCode
            this.ColCode.DataPropertyName = "Code";
            this.ColCode.HeaderText = "代码";
            this.ColCode.MinimumWidth = 6;
            this.ColCode.Name = "ColCode";
            this.ColCode.ReadOnly = true;
            this.ColCode.Width = 70;
            // ColName
            this.ColName.DataPropertyName = "Name";
            this.ColName.HeaderText = "名称";
            this.ColName.MinimumWidth = 6;
            this.ColName.Name = "ColName";
            this.ColName.ReadOnly = true;
            this.ColName.Width = 125;
            // ColYear
            this.ColYear.DataPropertyName = "Year";
            this.ColYear.HeaderText = "年";
            this.ColYear.MinimumWidth = 6;
            this.ColYear.Name = "ColYear";
            this.ColYear.ReadOnly = true;
            this.ColYear.Width = 125;
            // ColPeriod
            this.ColPeriod.DataPropertyName = "Period";
            this.ColPeriod.HeaderText = "月";
            this.ColPeriod.MinimumWidth = 6;
            this.ColPeriod.Name = "ColPeriod";
            this.ColPeriod.ReadOnly = true;
            this.ColPeriod.Width = 125;
            // ColWorkload
            this.ColWorkload.DataPropertyName = "workload";
            this.ColWorkload.HeaderText = "工作量";
            this.ColWorkload.MinimumWidth = 6;
            this.ColWorkload.Name = "ColWorkload";
            this.ColWorkload.ReadOnly = true;
            this.ColWorkload.Width = 125;
            // ColFStatus
            this.ColFStatus.DataPropertyName = "UpdateAt";
            this.ColFStatus.HeaderText = "更新时间";
            this.ColFStatus.MinimumWidth = 6;
            this.ColFStatus.Name = "ColFStatus";
            this.ColFStatus.ReadOnly = true;
            this.ColFStatus.Width = 125;
            // buttonSplit
            this.buttonSplit.BackColor = Color.Thistle;
            this.buttonSplit.Location = new Point(4, 8);
            this.buttonSplit.Margin = new Padding(4);
            this.buttonSplit.Name = "buttonSplit";
            this.buttonSplit.Size = new Size(39, 29);
            this.buttonSplit.TabIndex = 3;
            this.buttonSplit.Text = "<<";
            this.buttonSplit.UseVisualStyleBackColor = false;
            this.buttonSplit.Click += new EventHandler(this.buttonSplit_Click);
            // labelRecNum
            this.labelRecNum.AutoSize = true;
            this.labelRecNum.Location = new Point(148, 18);
            this.labelRecNum.Margin = new Padding(4, 0, 4, 0);
            this.labelRecNum.Name = "labelRecNum";
            this.labelRecNum.Size = new Size(15, 15);
            this.labelRecNum.TabIndex = 2;
            this.labelRecNum.Text = "0";
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new Point(65, 17);
            this.label2.Margin = new Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(75, 15);
            this.label2.TabIndex = 1;
            this.label2.Text = "记录数量:";
            // menuStrip1
            this.menuStrip1.ImageScalingSize = new Size(20, 20);
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(1229, 24);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip1";
            // AssetWorkloadList
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1229, 411);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new Padding(4);
            this.Name = "AssetWorkloadList";
            this.Text = "工作量-列表";
            this.Load += new EventHandler(this.FormCLDAList_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
