/*
 * Edits the list column settings for one window, one grid row per column name with its title,
 * visibility, width and order. LoadData merges the rows stored for formName under UserID 0 with
 * the names in props. SaveData replaces all stored rows for formName with the grid rows. The
 * default button deletes them and rebuilds the grid from props alone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace xBas
{
    /// <summary>
    /// 列表格式设定：窗口 FormName 的每一列（实体的每个属性）一行，可改标题、是否显示、宽度和次序，
    /// 存在 sys_listformat（branoNo.System.Listformat，本地库），"默认"删除该窗口的设定。
    /// </summary>
    public class ListFormat : Form
    {
        private string formName;
        private PropertyInfo[] props;

        private ToolStrip toolStrip1;
        private ToolStripButton toolSave;
        private ToolStripButton toolDefault;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolClose;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn ColName;
        private DataGridViewTextBoxColumn ColTitle;
        private DataGridViewCheckBoxColumn ColVisible;
        private DataGridViewTextBoxColumn ColWidth;
        private DataGridViewTextBoxColumn ColIndex;
        private IContainer components = null;

        public ListFormat(string FormName, PropertyInfo[] Props)
        {
            InitializeComponent();
            formName = FormName ?? "";
            props = Props ?? new PropertyInfo[0];
        }

        private void ListFormat_Load(object sender, EventArgs e)
        {
            this.Text = "列表格式-" + formName;
            LoadData();
        }

        /// <summary>
        /// 已保存的设定在前（按次序），其余属性按默认（显示、宽 100）排在后面。
        /// </summary>
        private void LoadData()
        {
            // Rows are read with UserID "0" and FormName, the same pair SaveData writes, so only
            // this window's shared settings come back.
            DataTable saved = branoNo.System.Listformat.List(new Dictionary<string, string> { { "UserID", "0" }, { "FormName", formName } });
            dataGridView1.Rows.Clear();
            List<string> done = new List<string>();
            foreach (DataRow dr in saved.Rows)
            {
                string name = dr["ColName"].ToString();
                // A name stored twice keeps its first row, and stored names with no matching
                // property are still shown.
                if (done.Contains(name)) continue;
                done.Add(name);
                dataGridView1.Rows.Add(name, dr["ColTitle"].ToString(), Convert.ToInt32(dr["ColVisible"]) == 1,
                    Convert.ToInt32(dr["ColWidth"]), Convert.ToInt32(dr["FIndex"]));
            }
            foreach (PropertyInfo p in props)
            {
                if (done.Contains(p.Name)) continue;
                done.Add(p.Name);
                // The order is done.Count after the add, so with 3 saved rows the first new
                // property gets 4 and the next gets 5.
                dataGridView1.Rows.Add(p.Name, p.Name, true, 100, done.Count);
            }
        }

        /// <summary>
        /// Parses a cell value and falls back to def for null or non-integer text, so "abc" gives
        /// def.
        /// </summary>
        private static int ToInt(object v, int def)
        {
            int i;
            if (v != null && int.TryParse(v.ToString(), out i)) return i;
            return def;
        }

        /// <summary>
        /// 先删除本窗口原有设定再逐列写入；返回 "" 为成功。
        /// </summary>
        private string SaveData()
        {
            // Commits the cell being typed in so that its value is read below.
            dataGridView1.EndEdit();
            // All stored rows go first, and if an Add fails later, the rows added before it stay,
            // the rest are not written and the error text is returned.
            string str = branoNo.System.Listformat.Delete(formName);
            if (str != "") return str;
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                DataGridViewRow row = dataGridView1.Rows[i];
                if (row.IsNewRow) continue;
                peltaNor.System.Listformat item = new peltaNor.System.Listformat();
                item.UserID = 0;
                item.FormName = formName;
                item.ColName = Convert.ToString(row.Cells[ColName.Index].Value);
                item.ColTitle = Convert.ToString(row.Cells[ColTitle.Index].Value);
                // An unset check box (null) counts as hidden and is stored as 0.
                item.ColVisible = Convert.ToBoolean(row.Cells[ColVisible.Index].Value ?? false) ? 1 : 0;
                item.ColWidth = ToInt(row.Cells[ColWidth.Index].Value, 100);
                item.ColAlign = "";
                item.ColFormat = "";
                // An empty or non-numeric order falls back to the row position plus one, so row 0
                // gets 1.
                item.FIndex = ToInt(row.Cells[ColIndex.Index].Value, i + 1);
                item.ColMerge = 0;
                str = branoNo.System.Listformat.Add(item);
                if (str != "") return str;
            }
            return "";
        }

        private void toolSave_Click(object sender, EventArgs e)
        {
            string str = SaveData();
            if (str == "")
            {
                // Setting DialogResult closes a form shown with ShowDialog and tells the caller
                // the save worked, while on failure the form stays open.
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(str, "错误");
            }
        }

        private void toolDefault_Click(object sender, EventArgs e)
        {
            // Once the stored rows are gone, LoadData has no saved rows to merge, so each property
            // returns to its name as title, shown, width 100.
            branoNo.System.Listformat.Delete(formName);
            LoadData();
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ListFormat));
            toolStrip1 = new ToolStrip();
            toolSave = new ToolStripButton();
            toolDefault = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            toolClose = new ToolStripButton();
            dataGridView1 = new DataGridView();
            ColName = new DataGridViewTextBoxColumn();
            ColTitle = new DataGridViewTextBoxColumn();
            ColVisible = new DataGridViewCheckBoxColumn();
            ColWidth = new DataGridViewTextBoxColumn();
            ColIndex = new DataGridViewTextBoxColumn();
            toolStrip1.SuspendLayout();
            ((ISupportInitialize)dataGridView1).BeginInit();
            SuspendLayout();
            // toolStrip1
            toolStrip1.ImageScalingSize = new Size(20, 20);
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolSave, toolDefault, toolStripSeparator1, toolClose });
            toolStrip1.Location = new Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(560, 47);
            toolStrip1.TabIndex = 0;
            // toolSave
            toolSave.Image = (Image)resources.GetObject("toolSave.Image");
            toolSave.ImageTransparentColor = Color.Magenta;
            toolSave.Name = "toolSave";
            toolSave.Text = "保存";
            toolSave.TextImageRelation = TextImageRelation.ImageAboveText;
            toolSave.Click += new EventHandler(toolSave_Click);
            // toolDefault
            toolDefault.Image = (Image)resources.GetObject("toolDefault.Image");
            toolDefault.ImageTransparentColor = Color.Magenta;
            toolDefault.Name = "toolDefault";
            toolDefault.Text = "默认";
            toolDefault.TextImageRelation = TextImageRelation.ImageAboveText;
            toolDefault.Click += new EventHandler(toolDefault_Click);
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
            // dataGridView1
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { ColName, ColTitle, ColVisible, ColWidth, ColIndex });
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.Name = "dataGridView1";
            dataGridView1.RowHeadersWidth = 30;
            dataGridView1.TabIndex = 1;
            // ColName
            ColName.HeaderText = "列名";
            ColName.Name = "ColName";
            ColName.ReadOnly = true;
            ColName.Width = 140;
            // ColTitle
            ColTitle.HeaderText = "标题";
            ColTitle.Name = "ColTitle";
            ColTitle.Width = 140;
            // ColVisible
            ColVisible.HeaderText = "显示";
            ColVisible.Name = "ColVisible";
            ColVisible.Width = 60;
            // ColWidth
            ColWidth.HeaderText = "宽度";
            ColWidth.Name = "ColWidth";
            ColWidth.Width = 70;
            // ColIndex
            ColIndex.HeaderText = "次序";
            ColIndex.Name = "ColIndex";
            ColIndex.Width = 70;
            // ListFormat
            AutoScaleDimensions = new SizeF(8F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(560, 450);
            Controls.Add(dataGridView1);
            Controls.Add(toolStrip1);
            Name = "ListFormat";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "列表格式";
            Load += new EventHandler(ListFormat_Load);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ((ISupportInitialize)dataGridView1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
