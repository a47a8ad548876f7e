/*
 * Creates or renames an account group. The caller sets the public TypeID, GroupID and GroupName
 * fields, and on load they are copied into the spinners and name box. Edit mode locks both
 * spinners. Before saving in New mode, the code looks up the pair to refuse duplicates, and after
 * a successful save the fields hold the saved values for the caller.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace xBas
{
    /// <summary>
    /// 会计科目组的新增、修改（branoNo.Basic.Acctgroup.Save）。类别 TypeID 为 1-9；组别 GroupID 为 0（类别本身）
    /// 或 100-999 的三位数。修改时类别、组别不能改，只改名称。
    /// </summary>
    public class AcctGroup : Form
    {
        /// <summary>修改时由调用者设好；保存成功后为保存的值。</summary>
        public string GroupName = "";
        /// <summary>
        /// Read before load and rewritten after a successful save; both can also be read after
        /// Cancel, unchanged.
        /// </summary>
        public int TypeID;
        public int GroupID;

        private string mode;

        private Label labelTypeID;
        private NumericUpDown numTypeID;
        private Label labelGroupID;
        private NumericUpDown numGroupID;
        private Label labelName;
        private TextBox textBoxName;
        private Button buttonOK;
        private Button buttonCancel;
        private IContainer components = null;

        /// <summary>
        /// Mode 为 "New" 或 "Edit"。
        /// </summary>
        public AcctGroup(string Mode)
        {
            InitializeComponent();
            mode = Mode;
        }

        private void AcctGroup_Load(object sender, EventArgs e)
        {
            if (mode == "Edit")
            {
                this.Text = "科目组-修改";
                // Setting a NumericUpDown value outside Minimum–Maximum throws, so values are
                // clamped first. For example, TypeID 0 shows 1 and GroupID 1200 shows 999.
                // SaveData reads the spinners, so a clamped value is the one saved.
                numTypeID.Value = Math.Max(numTypeID.Minimum, Math.Min(numTypeID.Maximum, TypeID));
                numGroupID.Value = Math.Max(numGroupID.Minimum, Math.Min(numGroupID.Maximum, GroupID));
                numTypeID.Enabled = false;
                numGroupID.Enabled = false;
            }
            else
            {
                this.Text = "科目组-新增";
                // Only positive values are applied, so TypeID 0 leaves the default of 1 and
                // GroupID 0 leaves 0.
                if (TypeID > 0) numTypeID.Value = Math.Min(numTypeID.Maximum, TypeID);
                if (GroupID > 0) numGroupID.Value = Math.Min(numGroupID.Maximum, GroupID);
            }
            textBoxName.Text = GroupName ?? "";
        }

        /// <summary>
        /// 返回 "" 为成功，否则为要提示的错误。
        /// </summary>
        private string SaveData()
        {
            peltaNor.Basic.Acctgroup item = new peltaNor.Basic.Acctgroup();
            item.TypeID = Convert.ToInt32(numTypeID.Value);
            item.GroupID = Convert.ToInt32(numGroupID.Value);
            item.Name = textBoxName.Text.Trim();

            if (item.Name == "")
            {
                return "名称不能为空";
            }
            // Save 对已有的类别、组别做修改，所以新增时先看是否已经有了
            if (mode != "Edit")
            {
                // A result that is null or has TypeID 0 counts as not found.
                peltaNor.Basic.Acctgroup old = branoNo.Basic.Acctgroup.Get(item.TypeID, item.GroupID, "");
                if (old != null && old.TypeID != 0)
                {
                    return "科目组[" + item.TypeID + "-" + item.GroupID + "]已经存在";
                }
            }

            string str = branoNo.Basic.Acctgroup.Save(item);
            // Writes back only on success, so after a failure the caller's fields keep their
            // earlier values.
            if (str == "")
            {
                TypeID = item.TypeID;
                GroupID = item.GroupID;
                GroupName = item.Name;
            }
            return str;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string str = SaveData();
            if (str == "")
            {
                // The OK button sets no DialogResult itself, so a failed save leaves the dialog
                // open with the error.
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
            labelTypeID = new Label();
            numTypeID = new NumericUpDown();
            labelGroupID = new Label();
            numGroupID = new NumericUpDown();
            labelName = new Label();
            textBoxName = new TextBox();
            buttonOK = new Button();
            buttonCancel = new Button();
            ((ISupportInitialize)numTypeID).BeginInit();
            ((ISupportInitialize)numGroupID).BeginInit();
            SuspendLayout();
            // labelTypeID
            labelTypeID.AutoSize = true;
            labelTypeID.Location = new Point(30, 24);
            labelTypeID.Name = "labelTypeID";
            labelTypeID.Text = "类别(1-9)";
            // numTypeID
            numTypeID.Location = new Point(130, 20);
            numTypeID.Minimum = 1;
            numTypeID.Maximum = 9;
            numTypeID.Name = "numTypeID";
            numTypeID.Size = new Size(80, 25);
            numTypeID.TabIndex = 0;
            numTypeID.Value = 1;
            // labelGroupID
            labelGroupID.AutoSize = true;
            labelGroupID.Location = new Point(30, 64);
            labelGroupID.Name = "labelGroupID";
            labelGroupID.Text = "组别";
            // numGroupID
            numGroupID.Location = new Point(130, 60);
            numGroupID.Minimum = 0;
            numGroupID.Maximum = 999;
            numGroupID.Name = "numGroupID";
            numGroupID.Size = new Size(80, 25);
            numGroupID.TabIndex = 1;
            // labelName
            labelName.AutoSize = true;
            labelName.Location = new Point(30, 104);
            labelName.Name = "labelName";
            labelName.Text = "名称";
            // textBoxName
            textBoxName.Location = new Point(130, 100);
            textBoxName.Name = "textBoxName";
            textBoxName.Size = new Size(200, 25);
            textBoxName.TabIndex = 2;
            // buttonOK
            buttonOK.Location = new Point(130, 145);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(90, 32);
            buttonOK.TabIndex = 3;
            buttonOK.Text = "确定";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new EventHandler(buttonOK_Click);
            // buttonCancel
            buttonCancel.Location = new Point(240, 145);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(90, 32);
            buttonCancel.TabIndex = 4;
            buttonCancel.Text = "取消";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new EventHandler(buttonCancel_Click);
            // AcctGroup
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            AutoScaleDimensions = new SizeF(8F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(370, 195);
            Controls.AddRange(new Control[] { labelTypeID, numTypeID, labelGroupID, numGroupID, labelName, textBoxName, buttonOK, buttonCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AcctGroup";
            StartPosition = FormStartPosition.CenterParent;
            Text = "科目组";
            Load += new EventHandler(AcctGroup_Load);
            ((ISupportInitialize)numTypeID).EndInit();
            ((ISupportInitialize)numGroupID).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
