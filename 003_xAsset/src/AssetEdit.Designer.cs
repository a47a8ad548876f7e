namespace xAsset
{
    partial class AssetEdit
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssetEdit));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolClose = new System.Windows.Forms.ToolStripButton();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.textBoxCode = new System.Windows.Forms.TextBox();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.comboBoxKind = new System.Windows.Forms.ComboBox();
            this.comboBoxAddWay = new System.Windows.Forms.ComboBox();
            this.textBoxUnit = new System.Windows.Forms.TextBox();
            this.textBoxQty = new System.Windows.Forms.TextBox();
            this.comboBoxDept = new System.Windows.Forms.ComboBox();
            this.dateTimePickerRecordDate = new System.Windows.Forms.DateTimePicker();
            this.comboBoxMethod = new System.Windows.Forms.ComboBox();
            this.textBoxQiShu = new System.Windows.Forms.TextBox();
            this.textBoxYuanZhi = new System.Windows.Forms.TextBox();
            this.textBoxYuJiJinCanZhi = new System.Windows.Forms.TextBox();
            this.textBoxQcZheJiu = new System.Windows.Forms.TextBox();
            this.textBoxTotalWork = new System.Windows.Forms.TextBox();
            this.textBoxLeiJiZheJiu = new System.Windows.Forms.TextBox();
            this.textBoxJinZhi = new System.Windows.Forms.TextBox();
            this.comboBoxGDZCKM = new System.Windows.Forms.ComboBox();
            this.comboBoxLJZJKM = new System.Windows.Forms.ComboBox();
            this.comboBoxFKKM = new System.Windows.Forms.ComboBox();
            this.comboBoxFYKM = new System.Windows.Forms.ComboBox();
            this.comboBoxCleanKM = new System.Windows.Forms.ComboBox();
            this.textBoxNote = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolSave,
            this.toolStripSeparator1,
            this.toolClose});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(820, 47);
            this.toolStrip1.TabIndex = 90;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolSave
            // 
            this.toolSave.Image = ((System.Drawing.Image)(resources.GetObject("toolSave.Image")));
            this.toolSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolSave.Name = "toolSave";
            this.toolSave.Size = new System.Drawing.Size(43, 44);
            this.toolSave.Text = "保存";
            this.toolSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolSave.Click += new System.EventHandler(this.toolSave_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 47);
            // 
            // toolClose
            // 
            this.toolClose.Image = ((System.Drawing.Image)(resources.GetObject("toolClose.Image")));
            this.toolClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolClose.Name = "toolClose";
            this.toolClose.Size = new System.Drawing.Size(43, 44);
            this.toolClose.Text = "关闭";
            this.toolClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolClose.Click += new System.EventHandler(this.toolClose_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(820, 24);
            this.menuStrip1.TabIndex = 91;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 99);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(97, 15);
            this.label1.TabIndex = 101;
            this.label1.Text = "资产编号";
            // 
            // textBoxCode
            // 
            this.textBoxCode.Location = new System.Drawing.Point(150, 95);
            this.textBoxCode.Name = "textBoxCode";
            this.textBoxCode.Size = new System.Drawing.Size(250, 25);
            this.textBoxCode.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(430, 99);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(97, 15);
            this.label2.TabIndex = 102;
            this.label2.Text = "资产名称";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(550, 95);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(250, 25);
            this.textBoxName.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(30, 137);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(97, 15);
            this.label3.TabIndex = 103;
            this.label3.Text = "资产类别";
            // 
            // comboBoxKind
            // 
            this.comboBoxKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxKind.FormattingEnabled = true;
            this.comboBoxKind.Location = new System.Drawing.Point(150, 133);
            this.comboBoxKind.Name = "comboBoxKind";
            this.comboBoxKind.Size = new System.Drawing.Size(250, 25);
            this.comboBoxKind.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(430, 137);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(97, 15);
            this.label4.TabIndex = 104;
            this.label4.Text = "增加方式";
            // 
            // comboBoxAddWay
            // 
            this.comboBoxAddWay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAddWay.FormattingEnabled = true;
            this.comboBoxAddWay.Location = new System.Drawing.Point(550, 133);
            this.comboBoxAddWay.Name = "comboBoxAddWay";
            this.comboBoxAddWay.Size = new System.Drawing.Size(250, 25);
            this.comboBoxAddWay.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(30, 175);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(97, 15);
            this.label5.TabIndex = 105;
            this.label5.Text = "单位";
            // 
            // textBoxUnit
            // 
            this.textBoxUnit.Location = new System.Drawing.Point(150, 171);
            this.textBoxUnit.Name = "textBoxUnit";
            this.textBoxUnit.Size = new System.Drawing.Size(250, 25);
            this.textBoxUnit.TabIndex = 4;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(430, 175);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(97, 15);
            this.label6.TabIndex = 106;
            this.label6.Text = "数量";
            // 
            // textBoxQty
            // 
            this.textBoxQty.Location = new System.Drawing.Point(550, 171);
            this.textBoxQty.Name = "textBoxQty";
            this.textBoxQty.Size = new System.Drawing.Size(250, 25);
            this.textBoxQty.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(30, 213);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(97, 15);
            this.label7.TabIndex = 107;
            this.label7.Text = "使用部门";
            // 
            // comboBoxDept
            // 
            this.comboBoxDept.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDept.FormattingEnabled = true;
            this.comboBoxDept.Location = new System.Drawing.Point(150, 209);
            this.comboBoxDept.Name = "comboBoxDept";
            this.comboBoxDept.Size = new System.Drawing.Size(250, 25);
            this.comboBoxDept.TabIndex = 6;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(430, 213);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(97, 15);
            this.label8.TabIndex = 108;
            this.label8.Text = "入账日期";
            // 
            // dateTimePickerRecordDate
            // 
            this.dateTimePickerRecordDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerRecordDate.Location = new System.Drawing.Point(550, 209);
            this.dateTimePickerRecordDate.Name = "dateTimePickerRecordDate";
            this.dateTimePickerRecordDate.Size = new System.Drawing.Size(250, 25);
            this.dateTimePickerRecordDate.TabIndex = 7;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(30, 251);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(97, 15);
            this.label9.TabIndex = 109;
            this.label9.Text = "折旧方法";
            // 
            // comboBoxMethod
            // 
            this.comboBoxMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMethod.FormattingEnabled = true;
            this.comboBoxMethod.Location = new System.Drawing.Point(150, 247);
            this.comboBoxMethod.Name = "comboBoxMethod";
            this.comboBoxMethod.Size = new System.Drawing.Size(250, 25);
            this.comboBoxMethod.TabIndex = 8;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(430, 251);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(97, 15);
            this.label10.TabIndex = 110;
            this.label10.Text = "折旧期数";
            // 
            // textBoxQiShu
            // 
            this.textBoxQiShu.Location = new System.Drawing.Point(550, 247);
            this.textBoxQiShu.Name = "textBoxQiShu";
            this.textBoxQiShu.Size = new System.Drawing.Size(250, 25);
            this.textBoxQiShu.TabIndex = 9;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(30, 289);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(97, 15);
            this.label11.TabIndex = 111;
            this.label11.Text = "原值";
            // 
            // textBoxYuanZhi
            // 
            this.textBoxYuanZhi.Location = new System.Drawing.Point(150, 285);
            this.textBoxYuanZhi.Name = "textBoxYuanZhi";
            this.textBoxYuanZhi.Size = new System.Drawing.Size(250, 25);
            this.textBoxYuanZhi.TabIndex = 10;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(430, 289);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(97, 15);
            this.label12.TabIndex = 112;
            this.label12.Text = "预计净残值";
            // 
            // textBoxYuJiJinCanZhi
            // 
            this.textBoxYuJiJinCanZhi.Location = new System.Drawing.Point(550, 285);
            this.textBoxYuJiJinCanZhi.Name = "textBoxYuJiJinCanZhi";
            this.textBoxYuJiJinCanZhi.Size = new System.Drawing.Size(250, 25);
            this.textBoxYuJiJinCanZhi.TabIndex = 11;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(30, 327);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(97, 15);
            this.label13.TabIndex = 113;
            this.label13.Text = "期初累计折旧";
            // 
            // textBoxQcZheJiu
            // 
            this.textBoxQcZheJiu.Location = new System.Drawing.Point(150, 323);
            this.textBoxQcZheJiu.Name = "textBoxQcZheJiu";
            this.textBoxQcZheJiu.Size = new System.Drawing.Size(250, 25);
            this.textBoxQcZheJiu.TabIndex = 12;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(430, 327);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(97, 15);
            this.label14.TabIndex = 114;
            this.label14.Text = "总工作量";
            // 
            // textBoxTotalWork
            // 
            this.textBoxTotalWork.Location = new System.Drawing.Point(550, 323);
            this.textBoxTotalWork.Name = "textBoxTotalWork";
            this.textBoxTotalWork.Size = new System.Drawing.Size(250, 25);
            this.textBoxTotalWork.TabIndex = 13;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(30, 365);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(97, 15);
            this.label15.TabIndex = 115;
            this.label15.Text = "累计折旧";
            // 
            // textBoxLeiJiZheJiu
            // 
            this.textBoxLeiJiZheJiu.ReadOnly = true;
            this.textBoxLeiJiZheJiu.Location = new System.Drawing.Point(150, 361);
            this.textBoxLeiJiZheJiu.Name = "textBoxLeiJiZheJiu";
            this.textBoxLeiJiZheJiu.Size = new System.Drawing.Size(250, 25);
            this.textBoxLeiJiZheJiu.TabIndex = 14;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(430, 365);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(97, 15);
            this.label16.TabIndex = 116;
            this.label16.Text = "净值";
            // 
            // textBoxJinZhi
            // 
            this.textBoxJinZhi.ReadOnly = true;
            this.textBoxJinZhi.Location = new System.Drawing.Point(550, 361);
            this.textBoxJinZhi.Name = "textBoxJinZhi";
            this.textBoxJinZhi.Size = new System.Drawing.Size(250, 25);
            this.textBoxJinZhi.TabIndex = 15;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(30, 403);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(97, 15);
            this.label17.TabIndex = 117;
            this.label17.Text = "固定资产科目";
            // 
            // comboBoxGDZCKM
            // 
            this.comboBoxGDZCKM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGDZCKM.FormattingEnabled = true;
            this.comboBoxGDZCKM.Location = new System.Drawing.Point(150, 399);
            this.comboBoxGDZCKM.Name = "comboBoxGDZCKM";
            this.comboBoxGDZCKM.Size = new System.Drawing.Size(250, 25);
            this.comboBoxGDZCKM.TabIndex = 16;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(430, 403);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(97, 15);
            this.label18.TabIndex = 118;
            this.label18.Text = "累计折旧科目";
            // 
            // comboBoxLJZJKM
            // 
            this.comboBoxLJZJKM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLJZJKM.FormattingEnabled = true;
            this.comboBoxLJZJKM.Location = new System.Drawing.Point(550, 399);
            this.comboBoxLJZJKM.Name = "comboBoxLJZJKM";
            this.comboBoxLJZJKM.Size = new System.Drawing.Size(250, 25);
            this.comboBoxLJZJKM.TabIndex = 17;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(30, 441);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(97, 15);
            this.label19.TabIndex = 119;
            this.label19.Text = "付款科目";
            // 
            // comboBoxFKKM
            // 
            this.comboBoxFKKM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFKKM.FormattingEnabled = true;
            this.comboBoxFKKM.Location = new System.Drawing.Point(150, 437);
            this.comboBoxFKKM.Name = "comboBoxFKKM";
            this.comboBoxFKKM.Size = new System.Drawing.Size(250, 25);
            this.comboBoxFKKM.TabIndex = 18;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(430, 441);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(97, 15);
            this.label20.TabIndex = 120;
            this.label20.Text = "折旧费用科目";
            // 
            // comboBoxFYKM
            // 
            this.comboBoxFYKM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFYKM.FormattingEnabled = true;
            this.comboBoxFYKM.Location = new System.Drawing.Point(550, 437);
            this.comboBoxFYKM.Name = "comboBoxFYKM";
            this.comboBoxFYKM.Size = new System.Drawing.Size(250, 25);
            this.comboBoxFYKM.TabIndex = 19;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(30, 479);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(97, 15);
            this.label21.TabIndex = 121;
            this.label21.Text = "清理科目";
            // 
            // comboBoxCleanKM
            // 
            this.comboBoxCleanKM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCleanKM.FormattingEnabled = true;
            this.comboBoxCleanKM.Location = new System.Drawing.Point(150, 475);
            this.comboBoxCleanKM.Name = "comboBoxCleanKM";
            this.comboBoxCleanKM.Size = new System.Drawing.Size(250, 25);
            this.comboBoxCleanKM.TabIndex = 20;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(30, 517);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(97, 15);
            this.label22.TabIndex = 122;
            this.label22.Text = "备注";
            // 
            // textBoxNote
            // 
            this.textBoxNote.Location = new System.Drawing.Point(150, 513);
            this.textBoxNote.Name = "textBoxNote";
            this.textBoxNote.Size = new System.Drawing.Size(650, 25);
            this.textBoxNote.TabIndex = 21;
            // 
            // AssetEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(820, 581);
            this.Controls.Add(this.textBoxCode);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.comboBoxKind);
            this.Controls.Add(this.comboBoxAddWay);
            this.Controls.Add(this.textBoxUnit);
            this.Controls.Add(this.textBoxQty);
            this.Controls.Add(this.comboBoxDept);
            this.Controls.Add(this.dateTimePickerRecordDate);
            this.Controls.Add(this.comboBoxMethod);
            this.Controls.Add(this.textBoxQiShu);
            this.Controls.Add(this.textBoxYuanZhi);
            this.Controls.Add(this.textBoxYuJiJinCanZhi);
            this.Controls.Add(this.textBoxQcZheJiu);
            this.Controls.Add(this.textBoxTotalWork);
            this.Controls.Add(this.textBoxLeiJiZheJiu);
            this.Controls.Add(this.textBoxJinZhi);
            this.Controls.Add(this.comboBoxGDZCKM);
            this.Controls.Add(this.comboBoxLJZJKM);
            this.Controls.Add(this.comboBoxFKKM);
            this.Controls.Add(this.comboBoxFYKM);
            this.Controls.Add(this.comboBoxCleanKM);
            this.Controls.Add(this.textBoxNote);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "AssetEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "固定资产";
            this.Load += new System.EventHandler(this.AssetEdit_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolClose;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.TextBox textBoxCode;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.ComboBox comboBoxKind;
        private System.Windows.Forms.ComboBox comboBoxAddWay;
        private System.Windows.Forms.TextBox textBoxUnit;
        private System.Windows.Forms.TextBox textBoxQty;
        private System.Windows.Forms.ComboBox comboBoxDept;
        private System.Windows.Forms.DateTimePicker dateTimePickerRecordDate;
        private System.Windows.Forms.ComboBox comboBoxMethod;
        private System.Windows.Forms.TextBox textBoxQiShu;
        private System.Windows.Forms.TextBox textBoxYuanZhi;
        private System.Windows.Forms.TextBox textBoxYuJiJinCanZhi;
        private System.Windows.Forms.TextBox textBoxQcZheJiu;
        private System.Windows.Forms.TextBox textBoxTotalWork;
        private System.Windows.Forms.TextBox textBoxLeiJiZheJiu;
        private System.Windows.Forms.TextBox textBoxJinZhi;
        private System.Windows.Forms.ComboBox comboBoxGDZCKM;
        private System.Windows.Forms.ComboBox comboBoxLJZJKM;
        private System.Windows.Forms.ComboBox comboBoxFKKM;
        private System.Windows.Forms.ComboBox comboBoxFYKM;
        private System.Windows.Forms.ComboBox comboBoxCleanKM;
        private System.Windows.Forms.TextBox textBoxNote;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
    }
}
