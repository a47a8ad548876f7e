/*
 * Picker dialog for one basic-data table. Query sends the table, the type ID and the trimmed
 * search text to Item.ItemQuery and binds the result, optionally filtered to detail rows. On load
 * it runs once and moves to the row whose code matches the given code. Pick copies the current
 * row's ID, code and name into the public fields and returns OK; the OK button, a double-click and
 * Enter in the grid all use it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace xBas
{
    /// <summary>
    /// 基础资料选择：按代码、名称、助记码查找一张基础资料表（如 bas_wlitem），选中一行后返回 OK，
    /// 调用者读 FID、FNumber、FName。
    /// </summary>
    public class ItemFind : Form
    {
        /// <summary>选中行的 ID、代码、名称；未选时为 0 和空串。</summary>
        public int FID;
        public string FNumber = "";
        public string FName = "";

        /// <summary>
        /// Passed to ItemQuery as-is; an empty table name leaves the choice to the type ID, as the
        /// constructor notes.
        /// </summary>
        private string table;
        private int typeID;
        private string code;
        private string detail;

        private TextBox textBoxFind;
        private Button buttonFind;
        private DataGridView dataGridView1;
        private Button buttonOK;
        private Button buttonCancel;
        private DataGridViewTextBoxColumn ColID;
        private DataGridViewTextBoxColumn ColCode;
        private DataGridViewTextBoxColumn ColName;
        private DataGridViewTextBoxColumn ColMnemonicCode;
        private IContainer components = null;

        /// <summary>
        /// Title 为窗口标题，FindStr 为初始查找文字，FTable 为资料表（为空时按 TypeID 取 bas_itemtype.FTable），
        /// Code 为初始定位的代码，Detail 为 "1" 时只列明细资料（只对有 Detail 列的表起作用）。
        /// </summary>
        public ItemFind(string Title, string FindStr, string FTable, int TypeID, string Code, string Detail)
        {
            InitializeComponent();
            this.Text = Title;
            textBoxFind.Text = FindStr ?? "";
            table = FTable ?? "";
            typeID = TypeID;
            code = Code ?? "";
            detail = Detail ?? "";
        }

        private void ItemFind_Load(object sender, EventArgs e)
        {
            Query();
            // 有初始代码时定位到该行
            if (code != "")
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Compares the displayed code text exactly and stops at the first match; with
                    // no match the grid's default current cell stays.
                    if (Convert.ToString(dataGridView1[ColCode.Name, i].Value) == code)
                    {
                        dataGridView1.CurrentCell = dataGridView1[ColCode.Name, i];
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 按查找文字重新查询；出错时列表为空并提示。
        /// </summary>
        public void Query()
        {
            // The query gets the raw search text under "where"; how it is matched is decided
            // inside ItemQuery.
            Dictionary<string, string> p = new Dictionary<string, string>();
            p["table"] = table;
            p["TypeID"] = typeID.ToString();
            p["where"] = textBoxFind.Text.Trim();
            DataTable dt = null;
            try
            {
                dt = branoNo.Basic.Item.ItemQuery(p);
                // The filter applies only to the view, and only when the result has a Detail
                // column; otherwise every row is shown.
                if (dt != null && detail == "1" && dt.Columns.Contains("Detail"))
                {
                    dt.DefaultView.RowFilter = "Detail=1";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示");
            }
            // With automatic columns off, only the four designer columns appear, bound by their
            // DataPropertyName: ID, Code, Name and MnemonicCode.
            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.DataSource = dt == null ? null : dt.DefaultView;
        }

        /// <summary>
        /// 取当前行为选中结果并以 OK 关闭；没有当前行时什么也不做。
        /// </summary>
        public bool Pick()
        {
            // Returns false so ProcessCmdKey can pass Enter on when the grid has no current row.
            // Cells are read by column name, and the hidden ID column still holds its value.
            if (dataGridView1.CurrentCell == null) return false;
            int r = dataGridView1.CurrentCell.RowIndex;
            FID = Convert.ToInt32(dataGridView1[ColID.Name, r].Value);
            FNumber = Convert.ToString(dataGridView1[ColCode.Name, r].Value);
            FName = Convert.ToString(dataGridView1[ColName.Name, r].Value);
            DialogResult = DialogResult.OK;
            return true;
        }

        private void buttonFind_Click(object sender, EventArgs e)
        {
            Query();
        }

        /// <summary>
        /// 回车：在查找框里是查找（否则 AcceptButton 取走回车去确定），在列表里是确定（否则列表只把它当作下移一行）。
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter && textBoxFind.Focused)
            {
                Query();
                return true;
            }
            if (keyData == Keys.Enter && dataGridView1.Focused && Pick())
            {
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Pick();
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

        /// <summary>
        /// The grid's DoubleClick shares buttonOK_Click, so a double-click picks the current row.
        /// </summary>
        private void InitializeComponent()
        {
            textBoxFind = new TextBox();
            buttonFind = new Button();
            dataGridView1 = new DataGridView();
            buttonOK = new Button();
            buttonCancel = new Button();
            ColID = new DataGridViewTextBoxColumn();
            ColCode = new DataGridViewTextBoxColumn();
            ColName = new DataGridViewTextBoxColumn();
            ColMnemonicCode = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)dataGridView1).BeginInit();
            SuspendLayout();
            // textBoxFind
            textBoxFind.Location = new Point(8, 10);
            textBoxFind.Name = "textBoxFind";
            textBoxFind.Size = new Size(300, 25);
            textBoxFind.TabIndex = 0;
            // buttonFind
            buttonFind.Location = new Point(316, 8);
            buttonFind.Name = "buttonFind";
            buttonFind.Size = new Size(75, 29);
            buttonFind.TabIndex = 1;
            buttonFind.Text = "查找";
            buttonFind.UseVisualStyleBackColor = true;
            buttonFind.Click += new EventHandler(buttonFind_Click);
            // dataGridView1
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.ReadOnly = true;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Columns.AddRange(new DataGridViewColumn[] { ColID, ColCode, ColName, ColMnemonicCode });
            dataGridView1.Location = new Point(8, 44);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.RowHeadersWidth = 30;
            dataGridView1.RowTemplate.Height = 23;
            dataGridView1.Size = new Size(590, 300);
            dataGridView1.TabIndex = 2;
            dataGridView1.DoubleClick += new EventHandler(buttonOK_Click);
            // ColID
            ColID.DataPropertyName = "ID";
            ColID.HeaderText = "ID";
            ColID.Name = "ColID";
            ColID.Visible = false;
            // ColCode
            ColCode.DataPropertyName = "Code";
            ColCode.HeaderText = "代码";
            ColCode.Name = "ColCode";
            ColCode.Width = 120;
            // ColName
            ColName.DataPropertyName = "Name";
            ColName.HeaderText = "名称";
            ColName.Name = "ColName";
            ColName.Width = 260;
            // ColMnemonicCode
            ColMnemonicCode.DataPropertyName = "MnemonicCode";
            ColMnemonicCode.HeaderText = "助记码";
            ColMnemonicCode.Name = "ColMnemonicCode";
            ColMnemonicCode.Width = 120;
            // buttonOK
            buttonOK.Location = new Point(402, 352);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(90, 32);
            buttonOK.TabIndex = 3;
            buttonOK.Text = "确定";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new EventHandler(buttonOK_Click);
            // buttonCancel
            buttonCancel.Location = new Point(508, 352);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(90, 32);
            buttonCancel.TabIndex = 4;
            buttonCancel.Text = "取消";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new EventHandler(buttonCancel_Click);
            // ItemFind
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            AutoScaleDimensions = new SizeF(8F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(606, 392);
            Controls.Add(textBoxFind);
            Controls.Add(buttonFind);
            Controls.Add(dataGridView1);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ItemFind";
            StartPosition = FormStartPosition.CenterParent;
            Text = "选择";
            Load += new EventHandler(ItemFind_Load);
            ((ISupportInitialize)dataGridView1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
