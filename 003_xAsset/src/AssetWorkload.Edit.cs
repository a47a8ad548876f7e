/*
 * Edits one asset workload record, made up of a card, a year, a period and a workload amount. On
 * load, the form lists cards, builds a new record with the current year and period parameters or
 * loads an existing one, and drops to View when CanEdit objects. On save, the record is rechecked
 * with CanEdit using the edited values before Workload.Save. InitializeComponent builds the
 * controls and wires the Load and button handlers.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace xAsset
{
    /// <summary>
    /// 工作量：新增、修改、查看。保存成功后返回 OK，列表据此刷新。
    /// </summary>
    public class AssetWorkloadEdit : Form
    {
        private peltaNor.Asset.Workload item;
        /// <summary>
        /// Can be switched to "View" on load when CanEdit returns a message for an existing record.
        /// </summary>
        private string mode;
        private int fid;

        private ToolStrip toolStrip1;
        private ToolStripButton toolSave;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolClose;
        private MenuStrip menuStrip1;
        private Label label1;
        private ComboBox comboBoxCard;
        private Label label2;
        private TextBox textBoxYear;
        private Label label3;
        private TextBox textBoxPeriod;
        private Label label4;
        private TextBox textBoxWorkload;
        private IContainer components = null;

        /// <summary>
        /// Mode 为 "New"、"Modify" 或 "View"；FID 为工作量记录 ID（新增为 0）。
        /// </summary>
        public AssetWorkloadEdit(string Mode, int FID, string FNumber)
        {
            InitializeComponent();

            mode = Mode;
            fid = FID;
        }

        private void AssetWorkloadEdit_Load(object sender, EventArgs e)
        {
            // 资产下拉：Key 为卡片 ID；Card.List 最后一行是"合计"（ID 0），不列出
            comboBoxCard.ValueMember = "Key";
            comboBoxCard.DisplayMember = "Value";
            foreach (peltaNor.Asset.Card c in branoNo.Asset.Card.List(null))
            {
                if (c.ID != 0) comboBoxCard.Items.Add(new DictionaryEntry(c.ID, c.Code + " " + c.Name));
            }

            if (mode == "New")
            {
                item = new peltaNor.Asset.Workload();
                // A new record defaults to the "Asset" parameters CurrentYear and CurrentPeriod;
                // the user can still change both.
                item.Year = Convert.ToInt32(evriNo.System.Param.GetValue("Asset", "CurrentYear"));
                item.Period = Convert.ToInt32(evriNo.System.Param.GetValue("Asset", "CurrentPeriod"));
            }
            else
            {
                item = branoNo.Asset.Workload.Get(fid);
                // 该期已计提折旧的工作量只能查看
                if (branoNo.Asset.Workload.CanEdit(item) != "") mode = "View";
            }

            // Selects the card whose key equals ZCID, and the last match wins. If no listed card
            // matches, nothing is selected, and SaveData then refuses with the pick-an-asset
            // message.
            for (int i = 0; i < comboBoxCard.Items.Count; i++)
            {
                if (Convert.ToInt32(((DictionaryEntry)comboBoxCard.Items[i]).Key) == item.ZCID) comboBoxCard.SelectedIndex = i;
            }
            textBoxYear.Text = item.Year.ToString();
            textBoxPeriod.Text = item.Period.ToString();
            textBoxWorkload.Text = item.workload.ToString();

            if (mode == "View")
            {
                toolSave.Enabled = false;
            }
        }

        /// <summary>
        /// 把界面的值写回记录并保存，返回 "" 为成功，否则为提示信息。
        /// </summary>
        private string SaveData()
        {
            if (comboBoxCard.SelectedItem == null)
            {
                return "请选择资产！";
            }

            item.ZCID = Convert.ToInt32(((DictionaryEntry)comboBoxCard.SelectedItem).Key);
            item.Year = Convert.ToInt32(textBoxYear.Text);
            item.Period = Convert.ToInt32(textBoxPeriod.Text);
            item.workload = Convert.ToDecimal(textBoxWorkload.Text);

            // Rechecked with the edited card, year and period, so moving a record into a period
            // that CanEdit refuses is also blocked.
            string msg = branoNo.Asset.Workload.CanEdit(item);
            if (msg != "") return msg;

            return branoNo.Asset.Workload.Save(item);
        }

        private void toolSave_Click(object sender, EventArgs e)
        {
            string sErrorInfo;
            try
            {
                sErrorInfo = SaveData();
            }
            catch (Exception ex)
            {
                sErrorInfo = ex.Message;
            }

            if (sErrorInfo == "")
            {
                MessageBox.Show("保存完成！", "提示");
                // Unlike the card form, nothing closes the form here; it closes only when shown
                // with ShowDialog.
                DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(sErrorInfo, "错误");
            }
        }

        private void toolClose_Click(object sender, EventArgs e)
        {
            this.Close();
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
        /// Button images come from the form's resources. Tab order runs card, year, period,
        /// workload.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AssetWorkloadEdit));
            this.toolStrip1 = new ToolStrip();
            this.toolSave = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolClose = new ToolStripButton();
            this.menuStrip1 = new MenuStrip();
            this.label1 = new Label();
            this.comboBoxCard = new ComboBox();
            this.label2 = new Label();
            this.textBoxYear = new TextBox();
            this.label3 = new Label();
            this.textBoxPeriod = new TextBox();
            this.label4 = new Label();
            this.textBoxWorkload = new TextBox();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // toolStrip1
            this.toolStrip1.ImageScalingSize = new Size(20, 20);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolSave,
                this.toolStripSeparator1,
                this.toolClose});
            this.toolStrip1.Location = new Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(480, 47);
            this.toolStrip1.TabIndex = 10;
            this.toolStrip1.Text = "toolStrip1";
            // toolSave
            this.toolSave.Image = ((Image)(resources.GetObject("toolSave.Image")));
            this.toolSave.ImageTransparentColor = Color.Magenta;
            this.toolSave.Name = "toolSave";
            this.toolSave.Size = new Size(43, 44);
            this.toolSave.Text = "保存";
            this.toolSave.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolSave.Click += new EventHandler(this.toolSave_Click);
            // toolStripSeparator1
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 47);
            // toolClose
            this.toolClose.Image = ((Image)(resources.GetObject("toolClose.Image")));
            this.toolClose.ImageTransparentColor = Color.Magenta;
            this.toolClose.Name = "toolClose";
            this.toolClose.Size = new Size(43, 44);
            this.toolClose.Text = "关闭";
            this.toolClose.TextImageRelation = TextImageRelation.ImageAboveText;
            this.toolClose.Click += new EventHandler(this.toolClose_Click);
            // menuStrip1
            this.menuStrip1.ImageScalingSize = new Size(20, 20);
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(480, 24);
            this.menuStrip1.TabIndex = 11;
            this.menuStrip1.Text = "menuStrip1";
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new Point(40, 99);
            this.label1.Name = "label1";
            this.label1.Size = new Size(37, 15);
            this.label1.TabIndex = 4;
            this.label1.Text = "资产";
            // comboBoxCard
            this.comboBoxCard.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxCard.FormattingEnabled = true;
            this.comboBoxCard.Location = new Point(130, 95);
            this.comboBoxCard.Name = "comboBoxCard";
            this.comboBoxCard.Size = new Size(300, 23);
            this.comboBoxCard.TabIndex = 0;
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new Point(40, 139);
            this.label2.Name = "label2";
            this.label2.Size = new Size(37, 15);
            this.label2.TabIndex = 5;
            this.label2.Text = "年度";
            // textBoxYear
            this.textBoxYear.Location = new Point(130, 135);
            this.textBoxYear.Name = "textBoxYear";
            this.textBoxYear.Size = new Size(120, 25);
            this.textBoxYear.TabIndex = 1;
            // label3
            this.label3.AutoSize = true;
            this.label3.Location = new Point(40, 179);
            this.label3.Name = "label3";
            this.label3.Size = new Size(37, 15);
            this.label3.TabIndex = 6;
            this.label3.Text = "期间";
            // textBoxPeriod
            this.textBoxPeriod.Location = new Point(130, 175);
            this.textBoxPeriod.Name = "textBoxPeriod";
            this.textBoxPeriod.Size = new Size(120, 25);
            this.textBoxPeriod.TabIndex = 2;
            // label4
            this.label4.AutoSize = true;
            this.label4.Location = new Point(40, 219);
            this.label4.Name = "label4";
            this.label4.Size = new Size(52, 15);
            this.label4.TabIndex = 7;
            this.label4.Text = "工作量";
            // textBoxWorkload
            this.textBoxWorkload.Location = new Point(130, 215);
            this.textBoxWorkload.Name = "textBoxWorkload";
            this.textBoxWorkload.Size = new Size(120, 25);
            this.textBoxWorkload.TabIndex = 3;
            // AssetWorkloadEdit
            this.AutoScaleDimensions = new SizeF(8F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(480, 270);
            this.Controls.Add(this.textBoxWorkload);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxPeriod);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxYear);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboBoxCard);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "AssetWorkloadEdit";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "工作量";
            this.Load += new EventHandler(this.AssetWorkloadEdit_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
