/*
 * Shows one cost item record in a Windows Forms window, where it can be viewed, created or changed
 * through three text fields: code, name and mnemonic code. The constructor stores the mode, record
 * ID and number. On Load, LoadData fetches the record by ID and fills the fields, and the form
 * then applies the View restrictions. Saving checks the fields, copies them into the held item,
 * and calls Add in New mode or Edit in Modify mode; an empty returned message counts as success.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using yPub;
using branoNo;

namespace xBas
{
    public class CostItemEdit : Form
    {
        /// <summary>
        /// Holds the fetched record, or a blank object when nothing matched the ID; saving writes
        /// the text boxes into this same object, so other properties of a fetched record go to Edit
        /// unchanged.
        /// </summary>
        private peltaNor.Basic.Costitem item;
        /// <summary>
        /// The code checks for the values "New", "Modify" and "View"; LoadData can overwrite this
        /// with "View".
        /// </summary>
        private string mode;
        private int fid;
        private string fnumber;
        /// <summary>
        /// SetNav compares fnumber with these two numbers to decide which navigation buttons are
        /// enabled.
        /// </summary>
        private string fnumberfirst;
        private string fnumberlast;
        private DataRow dataRow;
        private DataSet ds;

        private ToolStrip toolStrip1;
        private ToolStripButton toolNew;
        private ToolStripButton toolSave;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolFirst;
        private ToolStripButton toolPrevious;
        private ToolStripButton toolNext;
        private ToolStripButton toolLast;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolClose;
        private MenuStrip menuStrip1;
        private BindingSource binData;
        private Label label2;
        private TextBox textBoxName;
        private Label label4;
        private Label label1;
        private TextBox textBoxMnemonicCode;
        private TextBox textBoxCode;
        private IContainer components = null;

        public CostItemEdit(string Mode, int FID, string FNumber)
        {
            // The controls must exist before the Load handler and the other methods use them.
            InitializeComponent();

            mode = Mode;
            fid = FID;
            fnumber = FNumber;
        }

        private void WlItemEdit_Load(object sender, EventArgs e)
        {
            LoadData();

            // This check runs after LoadData, so a View mode forced by the record's status also
            // locks the fields.
            if (mode == "View")
            {
                toolSave.Enabled = false;

                textBoxCode.ReadOnly = true;
                textBoxName.ReadOnly = true;
                textBoxMnemonicCode.ReadOnly = true;
            }
        }

        private void LoadData()
        {
            Dictionary<string, string> cs = new Dictionary<string, string>();
            cs["ID"] = fid.ToString();
            // The lookup criteria go in a dictionary; only "ID" is set here, from the fid passed
            // to the constructor.
            item = branoNo.Basic.Costitem.Get(cs);

            if ((object)item != null)
            {
                // A status outside 0 to 9 (for example -1 or 10) makes the record read-only
                // whatever mode the caller asked for.
                if (item.FStatus < 0 || item.FStatus > 9) mode = "View";

                textBoxCode.Text = item.Code;
                textBoxName.Text = item.Name;
                textBoxMnemonicCode.Text = item.MnemonicCode;
            }
            else { item = new peltaNor.Basic.Costitem(); }
        }

        /// <summary>
        /// New mode, or an empty first or last number, disables all four buttons. Otherwise first
        /// and previous are off at the first number, and next and last are off at the last. For a
        /// single record, where first equals last equals fnumber, all four end up disabled.
        /// </summary>
        private void SetNav()
        {
            if (mode == "New")
            {
                toolFirst.Enabled = false;
                toolPrevious.Enabled = false;
                toolNext.Enabled = false;
                toolLast.Enabled = false;
            }
            else if (fnumberfirst == "" || fnumberlast == "")
            {
                toolFirst.Enabled = false;
                toolPrevious.Enabled = false;
                toolNext.Enabled = false;
                toolLast.Enabled = false;
            }
            else
            {
                if (fnumber == fnumberfirst)
                {
                    toolFirst.Enabled = false;
                    toolPrevious.Enabled = false;
                }
                else
                {
                    toolFirst.Enabled = true;
                    toolPrevious.Enabled = true;
                }

                if (fnumber == fnumberlast)
                {
                    toolNext.Enabled = false;
                    toolLast.Enabled = false;
                }
                else
                {
                    toolNext.Enabled = true;
                    toolLast.Enabled = true;
                }
            }
        }

        private void toolClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private bool SaveBefore()
        {
            // EndEdit commits any pending edit on the binding source before the fields are
            // checked.
            binData.EndEdit();

            // Code and name are required, but the mnemonic code may be left empty.
            if (textBoxCode.Text == "" || textBoxName.Text == "")
            {
                MessageBox.Show("代码、名称不能为空！", "提示");
                return false;
            }
            else { return true; }
        }

        private void toolSave_Click(object sender, EventArgs e)
        {
            if (!SaveBefore()) { return; }

            item.Code = textBoxCode.Text;
            item.Name = textBoxName.Text;
            item.MnemonicCode = textBoxMnemonicCode.Text;

            // Any mode other than New or Modify (View, for example) does nothing after validation.
            if (mode == "New")
            {
                string strMsg = branoNo.Basic.Costitem.Add(item);
                if (strMsg == "")
                {
                    MessageBox.Show("保存完成！", "提示");

                    // Setting DialogResult closes a form that was shown modally and reports OK to
                    // its caller.
                    DialogResult = DialogResult.OK;
                }
                else { MessageBox.Show(strMsg, "错误"); }
            }
            else if (mode == "Modify")
            {
                string strMsg = branoNo.Basic.Costitem.Edit(item);
                if (strMsg == "")
                {
                    MessageBox.Show("保存完成！", "提示");

                    DialogResult = DialogResult.OK;
                }
                else { MessageBox.Show(strMsg, "错误"); }
            }
        }

        private void toolFirst_Click(object sender, EventArgs e)
        {

        }

        private void toolPrevious_Click(object sender, EventArgs e)
        {

        }

        private void toolNext_Click(object sender, EventArgs e)
        {

        }

        private void toolLast_Click(object sender, EventArgs e)
        {

        }

        private void toolNew_Click(object sender, EventArgs e)
        {
            // If the current user lacks the "bas_costitem_add" right, nothing happens.
            if (!User.CheckUserPower(Pub.FUserID, "bas_costitem_add", 1)) { return; }

            CostItemEdit fm = new CostItemEdit("New", 0, "");
            fm.Text = "成本项目-新增";
            // This window closes before the new blank-entry form is opened, so only one edit form
            // stays open.
            this.Close();

            Pub.OpenForm(fm, true);
        }

        protected override void Dispose(bool disposing)
        {
            // Only managed components are released here, and only when called from Dispose rather
            // than a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CostItemEdit));
            toolStrip1 = new ToolStrip();
            toolNew = new ToolStripButton();
            toolSave = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            toolFirst = new ToolStripButton();
            toolPrevious = new ToolStripButton();
            toolNext = new ToolStripButton();
            toolLast = new ToolStripButton();
            toolStripSeparator2 = new ToolStripSeparator();
            toolClose = new ToolStripButton();
            menuStrip1 = new MenuStrip();
            binData = new BindingSource(components);
            label2 = new Label();
            textBoxName = new TextBox();
            label4 = new Label();
            label1 = new Label();
            textBoxMnemonicCode = new TextBox();
            textBoxCode = new TextBox();
            toolStrip1.SuspendLayout();
            ((ISupportInitialize)binData).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            toolStrip1.BackgroundImage = (System.Drawing.Image)resources.GetObject("toolStrip1.BackgroundImage");
            toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            toolStrip1.Items.AddRange(new ToolStripItem[] {
                toolNew,
                toolSave,
                toolStripSeparator1,
                toolFirst,
                toolPrevious,
                toolNext,
                toolLast,
                toolStripSeparator2,
                toolClose});
            toolStrip1.Location = new System.Drawing.Point(0, 24);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(835, 47);
            toolStrip1.TabIndex = 8;
            toolStrip1.Text = "toolStrip1";
            // 
            // toolNew
            // 
            toolNew.Image = (System.Drawing.Image)resources.GetObject("toolNew.Image");
            toolNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolNew.Name = "toolNew";
            toolNew.Size = new System.Drawing.Size(43, 44);
            toolNew.Text = "新增";
            toolNew.TextImageRelation = TextImageRelation.ImageAboveText;
            toolNew.Visible = false;
            toolNew.Click += new EventHandler(toolNew_Click);
            // 
            // toolSave
            // 
            toolSave.Image = (System.Drawing.Image)resources.GetObject("toolSave.Image");
            toolSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolSave.Name = "toolSave";
            toolSave.Size = new System.Drawing.Size(43, 44);
            toolSave.Text = "保存";
            toolSave.TextImageRelation = TextImageRelation.ImageAboveText;
            toolSave.Click += new EventHandler(toolSave_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(6, 47);
            // 
            // toolFirst
            // 
            toolFirst.Image = (System.Drawing.Image)resources.GetObject("toolFirst.Image");
            toolFirst.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolFirst.Name = "toolFirst";
            toolFirst.Size = new System.Drawing.Size(43, 44);
            toolFirst.Text = "最前";
            toolFirst.TextImageRelation = TextImageRelation.ImageAboveText;
            toolFirst.Visible = false;
            toolFirst.Click += new EventHandler(toolFirst_Click);
            // 
            // toolPrevious
            // 
            toolPrevious.Image = (System.Drawing.Image)resources.GetObject("toolPrevious.Image");
            toolPrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolPrevious.Name = "toolPrevious";
            toolPrevious.Size = new System.Drawing.Size(43, 44);
            toolPrevious.Text = "往前";
            toolPrevious.TextImageRelation = TextImageRelation.ImageAboveText;
            toolPrevious.Visible = false;
            toolPrevious.Click += new EventHandler(toolPrevious_Click);
            // 
            // toolNext
            // 
            toolNext.Image = (System.Drawing.Image)resources.GetObject("toolNext.Image");
            toolNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolNext.Name = "toolNext";
            toolNext.Size = new System.Drawing.Size(43, 44);
            toolNext.Text = "往后";
            toolNext.TextImageRelation = TextImageRelation.ImageAboveText;
            toolNext.Visible = false;
            toolNext.Click += new EventHandler(toolNext_Click);
            // 
            // toolLast
            // 
            toolLast.Image = (System.Drawing.Image)resources.GetObject("toolLast.Image");
            toolLast.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolLast.Name = "toolLast";
            toolLast.Size = new System.Drawing.Size(43, 44);
            toolLast.Text = "最后";
            toolLast.TextImageRelation = TextImageRelation.ImageAboveText;
            toolLast.Visible = false;
            toolLast.Click += new EventHandler(toolLast_Click);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(6, 47);
            toolStripSeparator2.Visible = false;
            // 
            // toolClose
            // 
            toolClose.Image = (System.Drawing.Image)resources.GetObject("toolClose.Image");
            toolClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolClose.Name = "toolClose";
            toolClose.Size = new System.Drawing.Size(43, 44);
            toolClose.Text = "关闭";
            toolClose.TextImageRelation = TextImageRelation.ImageAboveText;
            toolClose.Click += new EventHandler(toolClose_Click);
            // 
            // menuStrip1
            // 
            menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            menuStrip1.Location = new System.Drawing.Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Size = new System.Drawing.Size(835, 24);
            menuStrip1.TabIndex = 9;
            menuStrip1.Text = "menuStrip1";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(297, 140);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(37, 15);
            label2.TabIndex = 51;
            label2.Text = "名称";
            // 
            // textBoxName
            // 
            textBoxName.Location = new System.Drawing.Point(371, 140);
            textBoxName.Name = "textBoxName";
            textBoxName.Size = new System.Drawing.Size(406, 25);
            textBoxName.TabIndex = 50;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(48, 189);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(52, 15);
            label4.TabIndex = 49;
            label4.Text = "助记码";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(48, 140);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(37, 15);
            label1.TabIndex = 48;
            label1.Text = "代码";
            // 
            // textBoxMnemonicCode
            // 
            textBoxMnemonicCode.Location = new System.Drawing.Point(122, 189);
            textBoxMnemonicCode.Name = "textBoxMnemonicCode";
            textBoxMnemonicCode.Size = new System.Drawing.Size(135, 25);
            textBoxMnemonicCode.TabIndex = 47;
            // 
            // textBoxCode
            // 
            textBoxCode.Location = new System.Drawing.Point(122, 140);
            textBoxCode.Name = "textBoxCode";
            textBoxCode.Size = new System.Drawing.Size(135, 25);
            textBoxCode.TabIndex = 46;
            // 
            // CostItemEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(835, 327);
            this.Controls.Add(label2);
            this.Controls.Add(textBoxName);
            this.Controls.Add(label4);
            this.Controls.Add(label1);
            this.Controls.Add(textBoxMnemonicCode);
            this.Controls.Add(textBoxCode);
            this.Controls.Add(toolStrip1);
            this.Controls.Add(menuStrip1);
            this.MainMenuStrip = menuStrip1;
            this.Margin = new Padding(4);
            this.Name = "CostItemEdit";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "成本项目-";
            this.Load += new EventHandler(WlItemEdit_Load);
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ((ISupportInitialize)binData).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
