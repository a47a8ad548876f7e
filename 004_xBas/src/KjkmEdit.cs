/*
 * Edits one accounting subject in the mode passed to the constructor. On load the combo lists are
 * filled before LoadData selects values in them, so SelectedValue can match list rows; the mode,
 * possibly changed by LoadData, then sets the title and locks the inputs for View. LoadData reads
 * the subject by ID into item or starts a blank one, and SaveData writes the inputs back into
 * item, checks for an empty or duplicate code, and saves. After an OK close, the public ID field
 * carries the saved subject's ID back to the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using yUtil;

namespace xBas
{
    /// <summary>
    /// 会计科目的新增、修改、查看。保存走本地的 branoNo.Basic.Account.Save，成功后 ID 为保存的科目 ID，
    /// 窗口以 OK 关闭。
    /// </summary>
    public class KjkmEdit : Form
    {
        /// <summary>
        /// 保存成功后为科目 ID；修改、查看时从打开起就是该科目的 ID。
        /// </summary>
        public int ID;

        /// <summary>
        /// LoadData can change this from "Modify" to "New" when the subject is missing.
        /// </summary>
        private string mode;
        /// <summary>
        /// Used only in the window title.
        /// </summary>
        private string code;
        /// <summary>
        /// The object the inputs are loaded from and written into; it is reused across repeated
        /// save attempts.
        /// </summary>
        private peltaNor.Basic.Account item;

        private ToolStrip toolStrip1;
        private ToolStripButton toolSave;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolClose;
        private Label labelCode;
        private TextBox textBoxCode;
        private Label labelName;
        private TextBox textBoxName;
        private Label labelMnemonicCode;
        private TextBox textBoxMnemonicCode;
        private Label labelGroup;
        private ComboBox comboBoxGroup;
        private Label labelDC;
        private ComboBox comboBoxDC;
        private Label labelCurrency;
        private ComboBox comboBoxCurrency;
        private CheckBox checkBoxIsCash;
        private CheckBox checkBoxIsBank;
        private CheckBox checkBoxIsCashFlow;
        private Label labelFullName;
        private TextBox textBoxFullName;
        private IContainer components = null;

        /// <summary>
        /// Mode 为 "New"、"Modify" 或 "View"；FID 为修改、查看的科目 ID，FNumber 为其代码（只作窗口标题）。
        /// </summary>
        public KjkmEdit(string Mode, int FID, string FNumber)
        {
            InitializeComponent();
            mode = Mode;
            ID = FID;
            code = FNumber ?? "";
        }

        private void KjkmEdit_Load(object sender, EventArgs e)
        {
            // Order matters: LoadData sets SelectedValue, which needs the combo lists to be bound
            // already.
            LoadCombo();
            LoadData();

            // Tested after LoadData, so a Modify whose subject no longer exists is titled as a new
            // subject.
            if (mode == "New")
            {
                this.Text = "会计科目-新增";
            }
            else if (mode == "Modify")
            {
                this.Text = "会计科目-修改 " + code;
            }
            else
            {
                this.Text = "会计科目-查看 " + code;
                // Save is disabled here, and toolSave_Click also refuses any mode other than New
                // or Modify.
                toolSave.Enabled = false;
                textBoxCode.ReadOnly = true;
                textBoxName.ReadOnly = true;
                textBoxMnemonicCode.ReadOnly = true;
                comboBoxGroup.Enabled = false;
                comboBoxDC.Enabled = false;
                comboBoxCurrency.Enabled = false;
                checkBoxIsCash.Enabled = false;
                checkBoxIsBank.Enabled = false;
                checkBoxIsCashFlow.Enabled = false;
            }
        }

        /// <summary>
        /// 科目类型取科目组（不含类别本身），余额方向为借 1、贷 -1，币别取本账套的币别。
        /// </summary>
        private void LoadCombo()
        {
            comboBoxGroup.DisplayMember = "Name";
            comboBoxGroup.ValueMember = "ID";
            // Group entries take their ID from the GroupID column of the detail list, so the
            // subject's GroupID is matched against that column.
            comboBoxGroup.DataSource = IdNameTable(branoNo.Basic.Acctgroup.ListDetail(null), "GroupID");

            DataTable dc = new DataTable();
            dc.Columns.Add("ID", typeof(int));
            dc.Columns.Add("Name", typeof(string));
            // These 1 and -1 values are what the subject's DC holds; a new subject is preset to 1
            // in LoadData.
            dc.Rows.Add(1, "借");
            dc.Rows.Add(-1, "贷");
            comboBoxDC.DisplayMember = "Name";
            comboBoxDC.ValueMember = "ID";
            comboBoxDC.DataSource = dc;

            comboBoxCurrency.DisplayMember = "Name";
            comboBoxCurrency.ValueMember = "ID";
            comboBoxCurrency.DataSource = IdNameTable(branoNo.Basic.Currency.List(null), "ID");
        }

        /// <summary>
        /// SQLite gives integer columns as Int64; the lists get an int ID (and the FDefault flag where
        /// there is one) so that SelectedValue can be set and read as the int the model holds.
        /// </summary>
        private static DataTable IdNameTable(DataTable src, string idColumn)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("ID", typeof(int));
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("FDefault", typeof(int));
            foreach (DataRow r in src.Rows)
            {
                // Source tables with no FDefault column, or rows with null there, get 0, so
                // LoadData's default-currency scan picks only rows flagged 1.
                int fdefault = src.Columns.Contains("FDefault") && r["FDefault"] != DBNull.Value ? Convert.ToInt32(r["FDefault"]) : 0;
                dt.Rows.Add(Convert.ToInt32(r[idColumn]), r["Name"].ToString(), fdefault);
            }
            return dt;
        }

        private void LoadData()
        {
            item = null;
            if (mode != "New")
            {
                // A null row means no subject has this ID.
                DataRow dr = branoNo.Basic.Account.Get(new Dictionary<string, string> { { "ID", ID.ToString() } });
                if (dr != null)
                {
                    item = (peltaNor.Basic.Account)yDataTable.ToObject(dr, typeof(peltaNor.Basic.Account));
                }
            }

            if (item == null)
            {
                // 新增（或要修改的科目已不存在）：按新增处理，默认借方、本位币
                item = new peltaNor.Basic.Account();
                // A missing subject in Modify becomes New, so the next save inserts rather than
                // updates; View stays View and just shows empty fields.
                if (mode != "View") mode = "New";
                // Clears the constructor's ID, since no subject with that ID was loaded.
                ID = 0;
                comboBoxDC.SelectedValue = 1;
                DataTable currency = comboBoxCurrency.DataSource as DataTable;
                if (currency != null)
                {
                    // The loop does not stop at the first match, so if several currencies carry
                    // FDefault 1, the last one is selected; if none does, the selection stays as
                    // binding left it.
                    foreach (DataRow r in currency.Rows)
                    {
                        if (Convert.ToInt32(r["FDefault"]) == 1)
                        {
                            comboBoxCurrency.SelectedValue = Convert.ToInt32(r["ID"]);
                        }
                    }
                }
                return;
            }

            // Replaces the FNumber passed in with the stored code; the title is set after
            // LoadData, so it shows this value.
            code = item.Code;
            textBoxCode.Text = item.Code;
            textBoxName.Text = item.Name;
            textBoxFullName.Text = item.FullName;
            textBoxMnemonicCode.Text = item.MnemonicCode;
            comboBoxGroup.SelectedValue = item.GroupID;
            comboBoxDC.SelectedValue = item.DC;
            comboBoxCurrency.SelectedValue = item.CurrencyID;
            // Flags are stored as int; any value other than 1 shows as unchecked.
            checkBoxIsCash.Checked = item.IsCash == 1;
            checkBoxIsBank.Checked = item.IsBank == 1;
            checkBoxIsCashFlow.Checked = item.IsCashFlow == 1;
        }

        /// <summary>
        /// Returns 0 when nothing is selected (for example, an empty group list), so SaveData
        /// writes 0 instead of throwing.
        /// </summary>
        private static int SelectedInt(ComboBox combo)
        {
            if (combo.SelectedValue == null || combo.SelectedValue == DBNull.Value) return 0;
            return Convert.ToInt32(combo.SelectedValue);
        }

        /// <summary>
        /// 把界面上的值写回科目并保存；返回 "" 为成功，否则为要提示的错误。
        /// </summary>
        private string SaveData()
        {
            // 新增时每次保存都从 ID 0 开始（被拒绝的保存可能已给 item 分配了新 ID）
            if (mode == "New") item.ID = 0;
            item.Code = textBoxCode.Text.Trim();
            item.Name = textBoxName.Text.Trim();
            item.MnemonicCode = textBoxMnemonicCode.Text.Trim();
            item.GroupID = SelectedInt(comboBoxGroup);
            item.DC = SelectedInt(comboBoxDC);
            item.CurrencyID = SelectedInt(comboBoxCurrency);
            item.IsCash = checkBoxIsCash.Checked ? 1 : 0;
            item.IsBank = checkBoxIsBank.Checked ? 1 : 0;
            item.IsCashFlow = checkBoxIsCashFlow.Checked ? 1 : 0;

            // Values are trimmed first, so a code made only of spaces counts as empty.
            if (item.Code == "" || item.Name == "")
            {
                return "科目代码和名称不能为空";
            }

            // 同一账套里科目代码不能重复（修改时可以是自己的代码）
            DataRow same = branoNo.Basic.Account.Get(new Dictionary<string, string> { { "Code", item.Code } });
            // For a new subject item.ID is 0, so any row with this code conflicts. When editing ID
            // 7, code 1001 owned by ID 7 passes, but code 1002 owned by ID 9 is rejected.
            if (same != null && Convert.ToInt32(same["ID"]) != item.ID)
            {
                return "科目代码【" + item.Code + "】已经存在！";
            }

            // A nonzero Code on the result means failure, and its Msg is returned as the error
            // text.
            R r = branoNo.Basic.Account.Save(item);
            if (r.Code != 0)
            {
                return r.Msg;
            }
            // Copied after Save returns, so for a new subject ID is whatever Save left in item.ID.
            ID = item.ID;
            return "";
        }

        private void toolSave_Click(object sender, EventArgs e)
        {
            // Also blocks saving in View mode if the button were ever enabled.
            if (mode != "New" && mode != "Modify") return;

            string str = SaveData();
            if (str == "")
            {
                MessageBox.Show("保存完成！", "提示");
                // Setting DialogResult closes the modal form with OK; on an error the form stays
                // open with the entered values for another try.
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(str, "错误");
            }
        }

        private void toolClose_Click(object sender, EventArgs e)
        {
            // Closing without setting DialogResult leaves the caller a result other than OK, so ID
            // should not be read as saved.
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
        /// textBoxFullName is read-only here, and SaveData never reads it, so the full name only
        /// shows the loaded value.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(KjkmEdit));
            toolStrip1 = new ToolStrip();
            toolSave = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            toolClose = new ToolStripButton();
            labelCode = new Label();
            textBoxCode = new TextBox();
            labelName = new Label();
            textBoxName = new TextBox();
            labelFullName = new Label();
            textBoxFullName = new TextBox();
            labelMnemonicCode = new Label();
            textBoxMnemonicCode = new TextBox();
            labelGroup = new Label();
            comboBoxGroup = new ComboBox();
            labelDC = new Label();
            comboBoxDC = new ComboBox();
            labelCurrency = new Label();
            comboBoxCurrency = new ComboBox();
            checkBoxIsCash = new CheckBox();
            checkBoxIsBank = new CheckBox();
            checkBoxIsCashFlow = new CheckBox();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // toolStrip1
            // 
            toolStrip1.ImageScalingSize = new Size(20, 20);
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolSave, toolStripSeparator1, toolClose });
            toolStrip1.Location = new Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(620, 47);
            toolStrip1.TabIndex = 0;
            // 
            // toolSave
            // 
            toolSave.Image = (Image)resources.GetObject("toolSave.Image");
            toolSave.ImageTransparentColor = Color.Magenta;
            toolSave.Name = "toolSave";
            toolSave.Size = new Size(43, 44);
            toolSave.Text = "保存";
            toolSave.TextImageRelation = TextImageRelation.ImageAboveText;
            toolSave.Click += new EventHandler(toolSave_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(6, 47);
            // 
            // toolClose
            // 
            toolClose.Image = (Image)resources.GetObject("toolClose.Image");
            toolClose.ImageTransparentColor = Color.Magenta;
            toolClose.Name = "toolClose";
            toolClose.Size = new Size(43, 44);
            toolClose.Text = "关闭";
            toolClose.TextImageRelation = TextImageRelation.ImageAboveText;
            toolClose.Click += new EventHandler(toolClose_Click);
            // 
            // labels and fields, two columns
            // 
            SetLabel(labelCode, "labelCode", "科目代码", 30, 70);
            SetText(textBoxCode, "textBoxCode", 120, 66, 170, 1);
            SetLabel(labelName, "labelName", "科目名称", 320, 70);
            SetText(textBoxName, "textBoxName", 410, 66, 180, 2);
            SetLabel(labelFullName, "labelFullName", "科目全称", 30, 110);
            SetText(textBoxFullName, "textBoxFullName", 120, 106, 470, 3);
            textBoxFullName.ReadOnly = true;
            SetLabel(labelMnemonicCode, "labelMnemonicCode", "助记码", 30, 150);
            SetText(textBoxMnemonicCode, "textBoxMnemonicCode", 120, 146, 170, 4);
            SetLabel(labelGroup, "labelGroup", "科目类型", 320, 150);
            SetCombo(comboBoxGroup, "comboBoxGroup", 410, 146, 5);
            SetLabel(labelDC, "labelDC", "余额方向", 30, 190);
            SetCombo(comboBoxDC, "comboBoxDC", 120, 186, 6);
            SetLabel(labelCurrency, "labelCurrency", "币别", 320, 190);
            SetCombo(comboBoxCurrency, "comboBoxCurrency", 410, 186, 7);
            SetCheck(checkBoxIsCash, "checkBoxIsCash", "现金科目", 120, 230, 8);
            SetCheck(checkBoxIsBank, "checkBoxIsBank", "银行科目", 240, 230, 9);
            SetCheck(checkBoxIsCashFlow, "checkBoxIsCashFlow", "现金流量科目", 360, 230, 10);
            // 
            // KjkmEdit
            // 
            AutoScaleDimensions = new SizeF(8F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(620, 280);
            Controls.Add(toolStrip1);
            Controls.AddRange(new Control[] { labelCode, textBoxCode, labelName, textBoxName, labelFullName, textBoxFullName,
                labelMnemonicCode, textBoxMnemonicCode, labelGroup, comboBoxGroup, labelDC, comboBoxDC, labelCurrency,
                comboBoxCurrency, checkBoxIsCash, checkBoxIsBank, checkBoxIsCashFlow });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "KjkmEdit";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "会计科目";
            Load += new EventHandler(KjkmEdit_Load);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private static void SetLabel(Label label, string name, string text, int x, int y)
        {
            label.AutoSize = true;
            label.Location = new Point(x, y);
            label.Name = name;
            label.Text = text;
        }

        /// <summary>
        /// Height is fixed at 25; only width varies per field.
        /// </summary>
        private static void SetText(TextBox box, string name, int x, int y, int width, int tab)
        {
            box.Location = new Point(x, y);
            box.Name = name;
            box.Size = new Size(width, 25);
            box.TabIndex = tab;
        }

        private static void SetCombo(ComboBox combo, string name, int x, int y, int tab)
        {
            // DropDownList lets the user pick only list rows, never type a value.
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.Location = new Point(x, y);
            combo.Name = name;
            combo.Size = new Size(180, 23);
            combo.TabIndex = tab;
        }

        private static void SetCheck(CheckBox check, string name, string text, int x, int y, int tab)
        {
            check.AutoSize = true;
            check.Location = new Point(x, y);
            check.Name = name;
            check.Text = text;
            check.TabIndex = tab;
        }
    }
}
