/*
 * Lists the default subject sets stored in Pub.LiteSet and imports the chosen one into the current
 * book. On load, a grouped query over bas_account gives one row per TID with a generated name and
 * a subject count. OK, or a double-click on the grid, reads the TID of the current row and calls
 * ImportDefault, treating an empty returned string as success. Errors, whether thrown or returned,
 * are shown and the dialog stays open.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace xBas
{
    /// <summary>
    /// 选择默认会计科目表并引入：注册库（Pub.LiteSet）里每个 TID 的科目组与科目是一套默认科目，
    /// 选中后由 branoNo.Basic.Account.ImportDefault(TID) 复制到当前账套，成功后以 OK 关闭。
    /// </summary>
    public class KjkmImportSel : Form
    {
        /// <summary>选中的默认科目表 TID；成功引入后为引入的那一套。</summary>
        public int TID;

        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn ColTID;
        private DataGridViewTextBoxColumn ColName;
        private DataGridViewTextBoxColumn ColCount;
        private Button buttonOK;
        private Button buttonCancel;
        private IContainer components = null;

        public KjkmImportSel()
        {
            InitializeComponent();
        }

        private void KjkmImportSel_Load(object sender, EventArgs e)
        {
            DataTable dt = null;
            try
            {
                // The name is built in SQL; for example, TID 2 gives 默认会计科目2. Cnt is the number of
                // subjects in that set.
                string sql = "select TID, '默认会计科目' || TID Name, count(1) Cnt from bas_account group by TID order by TID";
                dt = Pub.LiteSet.GetDataTable(sql);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示");
            }
            dataGridView1.AutoGenerateColumns = false;
            // If the query failed, dt is still null here, and the grid is left with no rows.
            dataGridView1.DataSource = dt;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // With full-row selection and MultiSelect off, the current cell's row is the chosen
            // set.
            if (dataGridView1.CurrentCell == null)
            {
                MessageBox.Show("请选择要引入的默认会计科目！", "提示");
                return;
            }
            // Set before the import runs, so TID holds the attempted set even when the import
            // fails.
            TID = Convert.ToInt32(dataGridView1[ColTID.Name, dataGridView1.CurrentCell.RowIndex].Value);

            this.Cursor = Cursors.WaitCursor;
            string str;
            try
            {
                str = branoNo.Basic.Account.ImportDefault(TID);
            }
            catch (Exception ex)
            {
                str = ex.Message;
            }
            // Restored on both the success and error paths before any message box appears.
            this.Cursor = Cursors.Default;

            if (str == "")
            {
                MessageBox.Show("引入默认会计科目完成！", "提示");
                // Closes the dialog with OK so the caller knows the import succeeded and can read
                // TID.
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(str, "错误");
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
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
            dataGridView1 = new DataGridView();
            ColTID = new DataGridViewTextBoxColumn();
            ColName = new DataGridViewTextBoxColumn();
            ColCount = new DataGridViewTextBoxColumn();
            buttonOK = new Button();
            buttonCancel = new Button();
            ((ISupportInitialize)dataGridView1).BeginInit();
            SuspendLayout();
            // dataGridView1
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.ReadOnly = true;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.MultiSelect = false;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { ColTID, ColName, ColCount });
            dataGridView1.Location = new Point(8, 8);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.RowHeadersWidth = 30;
            dataGridView1.Size = new Size(420, 200);
            dataGridView1.TabIndex = 0;
            dataGridView1.DoubleClick += new EventHandler(buttonOK_Click);
            // ColTID
            ColTID.DataPropertyName = "TID";
            ColTID.HeaderText = "编号";
            ColTID.Name = "ColTID";
            ColTID.Width = 60;
            // ColName
            ColName.DataPropertyName = "Name";
            ColName.HeaderText = "默认科目表";
            ColName.Name = "ColName";
            ColName.Width = 200;
            // ColCount
            ColCount.DataPropertyName = "Cnt";
            ColCount.HeaderText = "科目数";
            ColCount.Name = "ColCount";
            ColCount.Width = 80;
            // buttonOK
            buttonOK.Location = new Point(228, 218);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(90, 32);
            buttonOK.TabIndex = 1;
            buttonOK.Text = "引入";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new EventHandler(buttonOK_Click);
            // buttonCancel
            buttonCancel.Location = new Point(338, 218);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(90, 32);
            buttonCancel.TabIndex = 2;
            buttonCancel.Text = "取消";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new EventHandler(buttonCancel_Click);
            // KjkmImportSel
            CancelButton = buttonCancel;
            AutoScaleDimensions = new SizeF(8F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(436, 260);
            Controls.AddRange(new Control[] { dataGridView1, buttonOK, buttonCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "KjkmImportSel";
            StartPosition = FormStartPosition.CenterParent;
            Text = "引入默认会计科目";
            Load += new EventHandler(KjkmImportSel_Load);
            ((ISupportInitialize)dataGridView1).EndInit();
            ResumeLayout(false);
        }
    }
}
