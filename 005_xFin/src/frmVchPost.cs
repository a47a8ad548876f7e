/*
 * Three WinForms dialogs are defined here: one posts vouchers in a batch, and two collect report
 * parameters and save them. The two parameter dialogs share one pattern. On load they fill a
 * currency list and, when the caller left Year null, restore the values last saved under their ID
 * (2001 or 2000) through Statement.ParamQuery, then copy the public fields into the controls. On
 * OK they copy the controls back into those fields and save six key/value rows with
 * Statement.ParamSet. They then return DialogResult.OK so the caller can read the fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using peltaNor.Finance;
using branoNo.Finance;
using peltaNor;

namespace xFin
{
    /// <summary>
    /// Dialog that posts either all vouchers or only those before a chosen date, in one call.
    /// </summary>
    public class frmVchPost : Form
    {
        private GroupBox groupBox1;
        private DateTimePicker date1;
        private RadioButton radioBefore;
        private RadioButton radioAll;
        private Button buttonCancel;
        private Button buttonOK;
        private IContainer components = null;

        public frmVchPost()
        {
            InitializeComponent();
        }

        private void radioBefore_CheckedChanged(object sender, EventArgs e)
        {
            // The date picker is shown only for the before-date choice, but its value is read in
            // buttonOK_Click in both cases.
            if (radioBefore.Checked)
                date1.Visible = true;
            else
                date1.Visible = false;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

			// The all-vouchers flag and the picker date, formatted as yyyy-MM-dd text, are both
			// passed, so the posting call decides whether the date matters. Its returned text
			// becomes the message-box body.
			string strInfo = branoNo.Finance.Voucher.VoucherPostBath(radioAll.Checked, date1.Value.ToString("yyyy-MM-dd"));
			this.Cursor = Cursors.Default;
			MessageBox.Show(strInfo, "过账信息");
			Close();
        }

        private void VchPost_Load(object sender, EventArgs e)
        {
            // Replaces the fixed designer date with today, so the picker starts at the current
            // day.
            date1.Value = DateTime.Today;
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
            groupBox1 = new GroupBox();
            buttonCancel = new Button();
            buttonOK = new Button();
            radioAll = new RadioButton();
            radioBefore = new RadioButton();
            date1 = new DateTimePicker();
            groupBox1.SuspendLayout();
            this.SuspendLayout();
            //
            // groupBox1
            //
            groupBox1.Controls.Add(date1);
            groupBox1.Controls.Add(radioBefore);
            groupBox1.Controls.Add(radioAll);
            groupBox1.Location = new Point(12, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(305, 114);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "凭证范围";
            //
            // buttonCancel
            //
            buttonCancel.Location = new Point(88, 158);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(75, 23);
            buttonCancel.TabIndex = 1;
            buttonCancel.Text = "取消";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new EventHandler(buttonCancel_Click);
            //
            // buttonOK
            //
            buttonOK.Location = new Point(218, 158);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(75, 23);
            buttonOK.TabIndex = 1;
            buttonOK.Text = "开始过账";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new EventHandler(buttonOK_Click);
            //
            // radioAll
            //
            radioAll.AutoSize = true;
            radioAll.Checked = true;
            radioAll.Location = new Point(20, 35);
            radioAll.Name = "radioAll";
            radioAll.Size = new Size(107, 16);
            radioAll.TabIndex = 0;
            radioAll.TabStop = true;
            radioAll.Text = "全部未过账凭证";
            radioAll.UseVisualStyleBackColor = true;
            //
            // radioBefore
            //
            radioBefore.AutoSize = true;
            radioBefore.Location = new Point(20, 71);
            radioBefore.Name = "radioBefore";
            radioBefore.Size = new Size(131, 16);
            radioBefore.TabIndex = 0;
            radioBefore.Text = "指定日期之前的凭证";
            radioBefore.UseVisualStyleBackColor = true;
            radioBefore.CheckedChanged += new EventHandler(radioBefore_CheckedChanged);
            //
            // date1
            //
            date1.CustomFormat = "yyyy-MM-dd";
            date1.Format = DateTimePickerFormat.Custom;
            date1.Location = new Point(170, 71);
            date1.Name = "date1";
            date1.Size = new Size(111, 21);
            date1.TabIndex = 1;
            date1.Value = new DateTime(2014, 6, 25, 0, 0, 0, 0);
            date1.Visible = false;
            //
            // VchPost
            //
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(329, 208);
            this.Controls.Add(buttonOK);
            this.Controls.Add(buttonCancel);
            this.Controls.Add(groupBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VchPost";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "凭证过账";
            this.Load += new EventHandler(VchPost_Load);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
}

    /// <summary>
    /// Single-period parameter dialog. Its public fields act as input when a caller sets them
    /// before showing it, and as output after OK.
    /// </summary>
    public class LRBParam : Form
    {
        public string Year;
        public string Period;
        public string Period2;
        public string Currency;
        public bool UnPostedVch;

        private Label label1;
        private Label label2;
        private TextBox textBoxYear;
        private TextBox textBoxPeriod;
        private Label label6;
        private ComboBox comboCurrency;
        private CheckBox checkWGZ;
        private Button buttonOK;
        private Button buttonCancel;
        private Label label4;
        private IContainer components = null;
        
        public LRBParam()
        {
            InitializeComponent();
        }
        
        private void buttonOK_Click(object sender, EventArgs e)
        {
            Year = textBoxYear.Text;
            Period = textBoxPeriod.Text;
            // Items are DictionaryEntry objects whose Key is the currency ID string, with "0" for
            // the base-currency entry added on load.
            Currency = ((System.Collections.DictionaryEntry)comboCurrency.SelectedItem).Key.ToString();
            UnPostedVch = checkWGZ.Checked;

            // All six rows use ID 2001, the same ID that ZCFZBParam_Load passes to ParamQuery, so
            // the next open restores these values.
            peltaNor.Finance.RptParam[] rptp = new RptParam[6];
            rptp[0] = new RptParam() { ID = 2001, FKey = "Year", Value = Year };
            // Year2 and Period2 repeat Year and Period, which stores the single period as a
            // one-period range. For example, Period "3" saves Period=3 and Period2=3.
            rptp[1] = new RptParam() { ID = 2001, FKey = "Year2", Value = Year };
            rptp[2] = new RptParam() { ID = 2001, FKey = "Period", Value = Period };
            rptp[3] = new RptParam() { ID = 2001, FKey = "Period2", Value = Period };
            rptp[4] = new RptParam() { ID = 2001, FKey = "Currency", Value = Currency };
            // bool.ToString() writes "True" or "False"; the load step compares against "True" to
            // read it back.
            rptp[5] = new RptParam() { ID = 2001, FKey = "UnPostedVch", Value = UnPostedVch.ToString() };
            branoNo.Finance.Statement.ParamSet(rptp);

            // Setting DialogResult tells ShowDialog callers that OK was chosen and the fields are
            // filled.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void ZCFZBParam_Load(object sender, EventArgs e)
        {
            DataTable tb=branoNo.Basic.Currency.List(null);

            // Clearing first keeps a repeated load from adding the entries twice.
            comboCurrency.Items.Clear();
            comboCurrency.Items.Add(new System.Collections.DictionaryEntry("0", "(综合本位币)"));

            foreach (DataRow dr in tb.Rows)
            {
                comboCurrency.Items.Add(new System.Collections.DictionaryEntry(dr["ID"].ToString(), dr["Name"].ToString()));
            }

            // These name the DictionaryEntry properties, so the list shows currency names while
            // each item keeps its ID key.
            comboCurrency.ValueMember = "Key";
            comboCurrency.DisplayMember = "Value";
            // Index 0 is the fallback. It stays selected when Currency matches no key, for example
            // when Currency is still null because nothing was saved.
            comboCurrency.SelectedIndex = 0;

            // Main 按功能代码打开时没有给字段赋值：取上次确定时保存的参数（2001）
            if (Year == null)
            {
                Dictionary<string, string> p = branoNo.Finance.Statement.ParamQuery("2001");
                // An empty result leaves the fields null, and setting TextBox.Text to null shows
                // an empty box.
                if (p.Count > 0)
                {
                    // The indexer throws KeyNotFoundException if a saved set lacks one of these
                    // keys.
                    Year = p["Year"];
                    Period = p["Period"];
                    Currency = p["Currency"];
                    UnPostedVch = p["UnPostedVch"] == "True";
                }
            }

            textBoxYear.Text = Year;
            textBoxPeriod.Text = Period;

            // Selects the first item whose key string equals Currency; keys are compared as text.
            for (int i = 0; i < comboCurrency.Items.Count; i++)
            {
                if (((System.Collections.DictionaryEntry)comboCurrency.Items[i]).Key.ToString() == Currency)
                {
                    comboCurrency.SelectedIndex = i;
                    break;
                }
            }

            // Pushes the saved or caller-set flag into the checkbox. It is false when nothing was
            // restored.
            checkWGZ.Checked = UnPostedVch;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves the public fields and the saved parameters as they were.
            DialogResult = DialogResult.Cancel;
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
            label1 = new Label();
            label2 = new Label();
            textBoxYear = new TextBox();
            textBoxPeriod = new TextBox();
            label6 = new Label();
            comboCurrency = new ComboBox();
            checkWGZ = new CheckBox();
            buttonOK = new Button();
            buttonCancel = new Button();
            label4 = new Label();
            this.SuspendLayout();
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new Point(19, 12);
            label1.Name = "label1";
            label1.Size = new Size(59, 12);
            label1.TabIndex = 0;
            label1.Text = "会计年度:";
            //
            // label2
            //
            label2.AutoSize = true;
            label2.Location = new Point(215, 12);
            label2.Name = "label2";
            label2.Size = new Size(59, 12);
            label2.TabIndex = 0;
            label2.Text = "会计期间:";
            //
            // textBoxYear
            //
            textBoxYear.Location = new Point(84, 9);
            textBoxYear.Name = "textBoxYear";
            textBoxYear.Size = new Size(100, 21);
            textBoxYear.TabIndex = 1;
            textBoxYear.Text = "0";
            textBoxYear.TextAlign = HorizontalAlignment.Center;
            //
            // textBoxPeriod
            //
            textBoxPeriod.Location = new Point(280, 9);
            textBoxPeriod.Name = "textBoxPeriod";
            textBoxPeriod.Size = new Size(72, 21);
            textBoxPeriod.TabIndex = 1;
            textBoxPeriod.Text = "0";
            textBoxPeriod.TextAlign = HorizontalAlignment.Center;
            //
            // label6
            //
            label6.AutoSize = true;
            label6.Location = new Point(19, 60);
            label6.Name = "label6";
            label6.Size = new Size(35, 12);
            label6.TabIndex = 0;
            label6.Text = "币别:";
            //
            // comboCurrency
            //
            comboCurrency.FormattingEnabled = true;
            comboCurrency.Location = new Point(84, 57);
            comboCurrency.Name = "comboCurrency";
            comboCurrency.Size = new Size(100, 20);
            comboCurrency.TabIndex = 3;
            //
            // checkWGZ
            //
            checkWGZ.AutoSize = true;
            checkWGZ.Location = new Point(217, 57);
            checkWGZ.Name = "checkWGZ";
            checkWGZ.Size = new Size(156, 16);
            checkWGZ.TabIndex = 4;
            checkWGZ.Text = "包括当前期间未过账凭证";
            checkWGZ.UseVisualStyleBackColor = true;
            //
            // buttonOK
            //
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Location = new Point(103, 103);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(75, 23);
            buttonOK.TabIndex = 5;
            buttonOK.Text = "确定";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new EventHandler(buttonOK_Click);
            //
            // buttonCancel
            //
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(232, 103);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(75, 23);
            buttonCancel.TabIndex = 5;
            buttonCancel.Text = "取消";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new EventHandler(buttonCancel_Click);
            //
            // label4
            //
            label4.AutoSize = true;
            label4.Location = new Point(369, 12);
            label4.Name = "label4";
            label4.Size = new Size(17, 12);
            label4.TabIndex = 0;
            label4.Text = "月";
            //
            // LRBParam
            //
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(426, 138);
            this.Controls.Add(buttonCancel);
            this.Controls.Add(buttonOK);
            this.Controls.Add(checkWGZ);
            this.Controls.Add(comboCurrency);
            this.Controls.Add(textBoxPeriod);
            this.Controls.Add(textBoxYear);
            this.Controls.Add(label6);
            this.Controls.Add(label4);
            this.Controls.Add(label2);
            this.Controls.Add(label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LRBParam";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "利润表取数参数";
            this.Load += new EventHandler(ZCFZBParam_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Same flow as LRBParam, except it takes a period range (Period to Period2) and saves under ID
    /// 2000.
    /// </summary>
    public class SYBParam : Form
    {
        public string Year;
        public string Period;
        public string Period2;
        public string Currency;
        public bool UnPostedVch;

        private Label label1;
        private Label label2;
        private TextBox textBoxYear;
        private TextBox textBoxPeriod;
        private Label label6;
        private ComboBox comboCurrency;
        private CheckBox checkWGZ;
        private Button buttonOK;
        private Button buttonCancel;
        private Label label3;
        private TextBox textBoxPeriod2;
        private Label label4;
        private IContainer components = null;

        public SYBParam()
        {
            InitializeComponent();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Year = textBoxYear.Text;
            Period = textBoxPeriod.Text;
            Period2 = textBoxPeriod2.Text;
            Currency = ((System.Collections.DictionaryEntry)comboCurrency.SelectedItem).Key.ToString();
            UnPostedVch = checkWGZ.Checked;

            peltaNor.Finance.RptParam[] rptp = new RptParam[6];
            rptp[0] = new RptParam() { ID = 2000, FKey = "Year", Value = Year };
            rptp[1] = new RptParam() { ID = 2000, FKey = "Year2", Value = Year };
            rptp[2] = new RptParam() { ID = 2000, FKey = "Period", Value = Period };
            // Unlike LRBParam, Period2 comes from its own text box, so the saved range can span
            // several periods.
            rptp[3] = new RptParam() { ID = 2000, FKey = "Period2", Value = Period2 };
            rptp[4] = new RptParam() { ID = 2000, FKey = "Currency", Value = Currency };
            rptp[5] = new RptParam() { ID = 2000, FKey = "UnPostedVch", Value = UnPostedVch.ToString() };
            branoNo.Finance.Statement.ParamSet(rptp);

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Identical to the LRBParam load, apart from the ID 2000 and the extra Period2 field.
        /// </summary>
        private void ZCFZBParam_Load(object sender, EventArgs e)
        {
            DataTable tb = branoNo.Basic.Currency.List(null);
            comboCurrency.Items.Clear();
            comboCurrency.Items.Add(new System.Collections.DictionaryEntry("0", "(综合本位币)"));

            foreach (DataRow dr in tb.Rows)
            {
                comboCurrency.Items.Add(new System.Collections.DictionaryEntry(dr["ID"].ToString(), dr["Name"].ToString()));
            }

            comboCurrency.ValueMember = "Key";
            comboCurrency.DisplayMember = "Value";
            comboCurrency.SelectedIndex = 0;

            // Main 按功能代码打开时没有给字段赋值：取上次确定时保存的参数（2000）
            if (Year == null)
            {
                // Restores the set written by buttonOK_Click under ID 2000, including the range
                // end, Period2.
                Dictionary<string, string> p = branoNo.Finance.Statement.ParamQuery("2000");
                if (p.Count > 0)
                {
                    Year = p["Year"];
                    Period = p["Period"];
                    Period2 = p["Period2"];
                    Currency = p["Currency"];
                    UnPostedVch = p["UnPostedVch"] == "True";
                }
            }

            textBoxYear.Text = Year;
            textBoxPeriod.Text = Period;
            textBoxPeriod2.Text = Period2;

            // When the restored Currency is not in the current list, index 0 (the base-currency
            // entry) stays selected.
            for (int i = 0; i < comboCurrency.Items.Count; i++)
            {
                if (((System.Collections.DictionaryEntry)comboCurrency.Items[i]).Key.ToString() == Currency)
                {
                    comboCurrency.SelectedIndex = i;
                    break;
                }
            }

            checkWGZ.Checked = UnPostedVch;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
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
            label1 = new Label();
            label2 = new Label();
            textBoxYear = new TextBox();
            textBoxPeriod = new TextBox();
            label6 = new Label();
            comboCurrency = new ComboBox();
            checkWGZ = new CheckBox();
            buttonOK = new Button();
            buttonCancel = new Button();
            label3 = new Label();
            textBoxPeriod2 = new TextBox();
            label4 = new Label();
            this.SuspendLayout();
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new Point(19, 12);
            label1.Name = "label1";
            label1.Size = new Size(59, 12);
            label1.TabIndex = 0;
            label1.Text = "会计年度:";
            //
            // label2
            //
            label2.AutoSize = true;
            label2.Location = new Point(215, 12);
            label2.Name = "label2";
            label2.Size = new Size(59, 12);
            label2.TabIndex = 0;
            label2.Text = "会计期间:";
            //
            // textBoxYear
            //
            textBoxYear.Location = new Point(84, 9);
            textBoxYear.Name = "textBoxYear";
            textBoxYear.Size = new Size(100, 21);
            textBoxYear.TabIndex = 1;
            textBoxYear.Text = "0";
            textBoxYear.TextAlign = HorizontalAlignment.Center;
            //
            // textBoxPeriod
            //
            textBoxPeriod.Location = new Point(280, 9);
            textBoxPeriod.Name = "textBoxPeriod";
            textBoxPeriod.Size = new Size(27, 21);
            textBoxPeriod.TabIndex = 1;
            textBoxPeriod.Text = "0";
            textBoxPeriod.TextAlign = HorizontalAlignment.Center;
            //
            // label6
            //
            label6.AutoSize = true;
            label6.Location = new Point(19, 60);
            label6.Name = "label6";
            label6.Size = new Size(35, 12);
            label6.TabIndex = 0;
            label6.Text = "币别:";
            //
            // comboCurrency
            //
            comboCurrency.FormattingEnabled = true;
            comboCurrency.Location = new Point(84, 57);
            comboCurrency.Name = "comboCurrency";
            comboCurrency.Size = new Size(100, 20);
            comboCurrency.TabIndex = 3;
            //
            // checkWGZ
            //
            checkWGZ.AutoSize = true;
            checkWGZ.Location = new Point(217, 57);
            checkWGZ.Name = "checkWGZ";
            checkWGZ.Size = new Size(156, 16);
            checkWGZ.TabIndex = 4;
            checkWGZ.Text = "包括当前期间未过账凭证";
            checkWGZ.UseVisualStyleBackColor = true;
            //
            // buttonOK
            //
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Location = new Point(103, 103);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(75, 23);
            buttonOK.TabIndex = 5;
            buttonOK.Text = "确定";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += new EventHandler(buttonOK_Click);
            //
            // buttonCancel
            //
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(232, 103);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(75, 23);
            buttonCancel.TabIndex = 5;
            buttonCancel.Text = "取消";
            buttonCancel.UseVisualStyleBackColor = true;
            buttonCancel.Click += new EventHandler(buttonCancel_Click);
            //
            // label3
            //
            label3.AutoSize = true;
            label3.Location = new Point(313, 12);
            label3.Name = "label3";
            label3.Size = new Size(17, 12);
            label3.TabIndex = 0;
            label3.Text = "至";
            //
            // textBoxPeriod2
            //
            textBoxPeriod2.Location = new Point(336, 9);
            textBoxPeriod2.Name = "textBoxPeriod2";
            textBoxPeriod2.Size = new Size(27, 21);
            textBoxPeriod2.TabIndex = 1;
            textBoxPeriod2.Text = "0";
            textBoxPeriod2.TextAlign = HorizontalAlignment.Center;
            //
            // label4
            //
            label4.AutoSize = true;
            label4.Location = new Point(369, 12);
            label4.Name = "label4";
            label4.Size = new Size(17, 12);
            label4.TabIndex = 0;
            label4.Text = "月";
            //
            // SYBParam
            //
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(426, 138);
            this.Controls.Add(buttonCancel);
            this.Controls.Add(buttonOK);
            this.Controls.Add(checkWGZ);
            this.Controls.Add(comboCurrency);
            this.Controls.Add(textBoxPeriod2);
            this.Controls.Add(textBoxPeriod);
            this.Controls.Add(textBoxYear);
            this.Controls.Add(label6);
            this.Controls.Add(label4);
            this.Controls.Add(label3);
            this.Controls.Add(label2);
            this.Controls.Add(label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SYBParam";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "损益表取数参数";
            this.Load += new EventHandler(ZCFZBParam_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
