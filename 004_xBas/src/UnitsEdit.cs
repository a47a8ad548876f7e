/*
 * Lets the user edit named units, each with a conversion ratio to the base unit held in Unit. The
 * caller fills Unit and Units before showing the form. Load splits Units into grid rows. Save
 * rebuilds Units as semicolon-joined name=ratio(Unit) entries, appends one single-entry dictionary
 * per kept row to UnitList, and closes with DialogResult.OK. Close leaves both fields as they
 * were.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace xBas
{
    //多计量单位编辑
    public class UnitsEdit : Form
    {
        /// <summary>
        /// Base unit name, written in parentheses after every entry that Save produces.
        /// </summary>
        public string Unit;
        /// <summary>
        /// Both input and output text, e.g. "box=12(pcs);case=144(pcs)"; an empty string gives no
        /// rows.
        /// </summary>
        public string Units;
        /// <summary>
        /// Save fills this with one dictionary per kept row, mapping name to ratio, and adds to it
        /// without clearing it first.
        /// </summary>
        public List<Dictionary<string, decimal>> UnitList;
        private ToolStrip toolStrip1;
        private ToolStripButton toolSave;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolClose;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn ColName;
        private DataGridViewTextBoxColumn ColRatio;
        private DataGridViewTextBoxColumn ColWlID;
        private DataGridViewTextBoxColumn ColID;
        private DataGridViewTextBoxColumn ColTID;
        private IContainer components = null;
        public UnitsEdit()
        {
            this.InitializeComponent();
            this.UnitList = new List<Dictionary<string, decimal>>();
        }

        private void UnitsEdit_Load(object sender, EventArgs e)
        {
            // Each entry splits at '='; only the text before '(' is shown as the ratio, so the
            // base-unit suffix is dropped. Without '(' the whole text after '=' is the ratio.
            if (this.Units != "")
            {
                string[] arr = this.Units.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < arr.Length; i++)
                {
                    // For example, "box=12(pcs)" gives the name "box" and the ratio text "12".
                    string[] arr1 = arr[i].Split('=');
                    string units = arr1[0];
                    int j = arr1[1].IndexOf("(");
                    string ratio = j >= 0 ? arr1[1].Substring(0, j) : arr1[1];
                    this.dataGridView1.Rows.Add();
                    // Rows.Add inserts above the grid's blank new row, so the added row sits at
                    // index i.
                    this.dataGridView1[this.ColName.Name, i].Value = units;
                    this.dataGridView1[this.ColRatio.Name, i].Value = ratio;
                }
            }
        }

        void toolSave_Click(object sender, EventArgs e)
        {
            // Commits any cell still being edited, so its typed value is read below.
            this.dataGridView1.EndEdit();
            this.Units = "";
            foreach (DataGridViewRow dr in this.dataGridView1.Rows)
            {
                // Skips the blank new row and any row with no name or no ratio.
                if (dr.Cells[this.ColName.Index].Value == null || dr.Cells[this.ColRatio.Index].Value == null) continue;

                string units = dr.Cells[this.ColName.Index].Value.ToString();
                decimal ratio = 0;
                // A ratio that fails to parse stays 0, and the next check drops it.
                decimal.TryParse(dr.Cells[this.ColRatio.Index].Value.ToString(), out ratio);

                // Rows with an empty name, a ratio of zero or less, or a ratio of exactly 1 are
                // left out of both Units and UnitList.
                if (units == "" || ratio <= 0 || ratio == 1) continue;

                if (this.Units.Length > 0)
                {
                    this.Units += ";";
                }
                // With Unit "pcs", name "box" and ratio 12, this appends "box=12(pcs)", the form
                // Load parses.
                this.Units += units + "=" + ratio.ToString() + "(" + this.Unit + ")";
                Dictionary<string, decimal> d = new Dictionary<string, decimal>();
                d[units] = ratio;
                this.UnitList.Add(d);
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Closes without setting DialogResult to OK, so the caller should ignore Units and
        /// UnitList.
        /// </summary>
        private void toolClose_Click(object sender, EventArgs e)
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UnitsEdit));
            DataGridViewCellStyle ratioStyle = new DataGridViewCellStyle();
            this.toolStrip1 = new ToolStrip();
            this.toolSave = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolClose = new ToolStripButton();
            this.dataGridView1 = new DataGridView();
            this.ColName = new DataGridViewTextBoxColumn();
            this.ColRatio = new DataGridViewTextBoxColumn();
            this.ColWlID = new DataGridViewTextBoxColumn();
            this.ColID = new DataGridViewTextBoxColumn();
            this.ColTID = new DataGridViewTextBoxColumn();
            this.toolStrip1.SuspendLayout();
            ((ISupportInitialize)this.dataGridView1).BeginInit();
            this.SuspendLayout();
            // toolStrip1
            this.toolStrip1.BackgroundImage = (Image)resources.GetObject("toolStrip1.BackgroundImage");
            this.toolStrip1.ImageScalingSize = new Size(20, 20);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.toolSave, this.toolStripSeparator1, this.toolClose });
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(438, 47);
            this.toolStrip1.TabIndex = 9;
            this.toolStrip1.Text = "toolStrip1";
            // toolSave
            this.toolSave.Image = (Image)resources.GetObject("toolSave.Image");
            this.toolSave.ImageTransparentColor = Color.Magenta;
            this.toolSave.Name = "toolSave";
            this.toolSave.Size = new Size(43, 44);
            this.toolSave.Text = "确定";
            this.toolSave.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolSave.Click += new EventHandler(this.toolSave_Click);
            // toolStripSeparator1
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 47);
            // toolClose
            this.toolClose.Image = (Image)resources.GetObject("toolClose.Image");
            this.toolClose.ImageTransparentColor = Color.Magenta;
            this.toolClose.Name = "toolClose";
            this.toolClose.Size = new Size(43, 44);
            this.toolClose.Text = "关闭";
            this.toolClose.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolClose.Click += new EventHandler(this.toolClose_Click);
            // dataGridView1
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] { this.ColName, this.ColRatio, this.ColWlID, this.ColID, this.ColTID });
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Location = new Point(0, 47);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidth = 51;
            this.dataGridView1.RowTemplate.Height = 27;
            this.dataGridView1.Size = new Size(438, 403);
            this.dataGridView1.TabIndex = 10;
            // ColName
            this.ColName.DataPropertyName = "Name";
            this.ColName.HeaderText = "单位名称";
            this.ColName.MinimumWidth = 6;
            this.ColName.Name = "ColName";
            this.ColName.Width = 125;
            // ColRatio
            this.ColRatio.DataPropertyName = "Ratio";
            ratioStyle.Format = "N4";
            this.ColRatio.DefaultCellStyle = ratioStyle;
            this.ColRatio.HeaderText = "换算系数";
            this.ColRatio.MinimumWidth = 6;
            this.ColRatio.Name = "ColRatio";
            this.ColRatio.Width = 125;
            // ColWlID
            this.ColWlID.DataPropertyName = "WlID";
            this.ColWlID.HeaderText = "WlID";
            this.ColWlID.MinimumWidth = 6;
            this.ColWlID.Name = "ColWlID";
            this.ColWlID.Visible = false;
            this.ColWlID.Width = 125;
            // ColID
            this.ColID.DataPropertyName = "ID";
            this.ColID.HeaderText = "ID";
            this.ColID.MinimumWidth = 6;
            this.ColID.Name = "ColID";
            this.ColID.Visible = false;
            this.ColID.Width = 125;
            // ColTID
            this.ColTID.DataPropertyName = "TID";
            this.ColTID.HeaderText = "TID";
            this.ColTID.MinimumWidth = 6;
            this.ColTID.Name = "ColTID";
            this.ColTID.Visible = false;
            this.ColTID.Width = 125;
            // UnitsEdit
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(438, 450);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "UnitsEdit";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "多计量单位";
            this.Load += new EventHandler(this.UnitsEdit_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((ISupportInitialize)this.dataGridView1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
