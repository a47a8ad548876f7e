namespace xJXC
{
    partial class CBHS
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
            this.components = new System.ComponentModel.Container();
            this.radioAll = new System.Windows.Forms.RadioButton();
            this.radioPart = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxWlDm1 = new System.Windows.Forms.TextBox();
            this.textBoxWlDm2 = new System.Windows.Forms.TextBox();
            this.buttonWl1 = new System.Windows.Forms.Button();
            this.buttonWl2 = new System.Windows.Forms.Button();
            this.buttonView = new System.Windows.Forms.Button();
            this.buttonJZ = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.本期已经审核没有单价的入库单ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.本期没有审核的单据ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkCost = new System.Windows.Forms.CheckBox();
            this.textBoxCost = new System.Windows.Forms.TextBox();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioAll
            // 
            this.radioAll.AutoSize = true;
            this.radioAll.Location = new System.Drawing.Point(33, 42);
            this.radioAll.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.radioAll.Name = "radioAll";
            this.radioAll.Size = new System.Drawing.Size(148, 19);
            this.radioAll.TabIndex = 0;
            this.radioAll.TabStop = true;
            this.radioAll.Text = "结转本期所有物料";
            this.radioAll.UseVisualStyleBackColor = true;
            // 
            // radioPart
            // 
            this.radioPart.AutoSize = true;
            this.radioPart.Location = new System.Drawing.Point(33, 94);
            this.radioPart.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.radioPart.Name = "radioPart";
            this.radioPart.Size = new System.Drawing.Size(163, 19);
            this.radioPart.TabIndex = 1;
            this.radioPart.TabStop = true;
            this.radioPart.Text = "结转指定物料代码段";
            this.radioPart.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(60, 140);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "物料代码:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(108, 175);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "至:";
            // 
            // textBoxWlDm1
            // 
            this.textBoxWlDm1.Location = new System.Drawing.Point(140, 136);
            this.textBoxWlDm1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxWlDm1.Name = "textBoxWlDm1";
            this.textBoxWlDm1.Size = new System.Drawing.Size(184, 25);
            this.textBoxWlDm1.TabIndex = 3;
            // 
            // textBoxWlDm2
            // 
            this.textBoxWlDm2.Location = new System.Drawing.Point(140, 170);
            this.textBoxWlDm2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxWlDm2.Name = "textBoxWlDm2";
            this.textBoxWlDm2.Size = new System.Drawing.Size(184, 25);
            this.textBoxWlDm2.TabIndex = 3;
            // 
            // buttonWl1
            // 
            this.buttonWl1.Location = new System.Drawing.Point(333, 134);
            this.buttonWl1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonWl1.Name = "buttonWl1";
            this.buttonWl1.Size = new System.Drawing.Size(40, 29);
            this.buttonWl1.TabIndex = 4;
            this.buttonWl1.Text = ">>";
            this.buttonWl1.UseVisualStyleBackColor = true;
            this.buttonWl1.Click += new System.EventHandler(this.buttonWl1_Click);
            // 
            // buttonWl2
            // 
            this.buttonWl2.Location = new System.Drawing.Point(333, 169);
            this.buttonWl2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonWl2.Name = "buttonWl2";
            this.buttonWl2.Size = new System.Drawing.Size(40, 29);
            this.buttonWl2.TabIndex = 4;
            this.buttonWl2.Text = ">>";
            this.buttonWl2.UseVisualStyleBackColor = true;
            this.buttonWl2.Click += new System.EventHandler(this.buttonWl2_Click);
            // 
            // buttonView
            // 
            this.buttonView.Location = new System.Drawing.Point(16, 288);
            this.buttonView.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonView.Name = "buttonView";
            this.buttonView.Size = new System.Drawing.Size(100, 29);
            this.buttonView.TabIndex = 5;
            this.buttonView.Text = "查看";
            this.buttonView.UseVisualStyleBackColor = true;
            this.buttonView.Click += new System.EventHandler(this.buttonView_Click);
            // 
            // buttonJZ
            // 
            this.buttonJZ.Location = new System.Drawing.Point(144, 288);
            this.buttonJZ.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonJZ.Name = "buttonJZ";
            this.buttonJZ.Size = new System.Drawing.Size(100, 29);
            this.buttonJZ.TabIndex = 5;
            this.buttonJZ.Text = "结转";
            this.buttonJZ.UseVisualStyleBackColor = true;
            this.buttonJZ.Click += new System.EventHandler(this.buttonJZ_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(273, 288);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 29);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "退出";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.本期已经审核没有单价的入库单ToolStripMenuItem,
            this.本期没有审核的单据ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(289, 80);
            // 
            // 本期已经审核没有单价的入库单ToolStripMenuItem
            // 
            this.本期已经审核没有单价的入库单ToolStripMenuItem.Name = "本期已经审核没有单价的入库单ToolStripMenuItem";
            this.本期已经审核没有单价的入库单ToolStripMenuItem.Size = new System.Drawing.Size(288, 24);
            this.本期已经审核没有单价的入库单ToolStripMenuItem.Text = "本期已经审核没有单价的入库单";
            this.本期已经审核没有单价的入库单ToolStripMenuItem.Click += new System.EventHandler(this.本期已经审核没有单价的入库单ToolStripMenuItem_Click);
            // 
            // 本期没有审核的单据ToolStripMenuItem
            // 
            this.本期没有审核的单据ToolStripMenuItem.Name = "本期没有审核的单据ToolStripMenuItem";
            this.本期没有审核的单据ToolStripMenuItem.Size = new System.Drawing.Size(288, 24);
            this.本期没有审核的单据ToolStripMenuItem.Text = "本期没有审核的单据";
            this.本期没有审核的单据ToolStripMenuItem.Click += new System.EventHandler(this.本期没有审核的单据ToolStripMenuItem_Click);
            // 
            // checkCost
            // 
            this.checkCost.AutoSize = true;
            this.checkCost.Location = new System.Drawing.Point(33, 224);
            this.checkCost.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.checkCost.Name = "checkCost";
            this.checkCost.Size = new System.Drawing.Size(89, 19);
            this.checkCost.TabIndex = 6;
            this.checkCost.Text = "指定成本";
            this.checkCost.UseVisualStyleBackColor = true;
            this.checkCost.CheckedChanged += new System.EventHandler(this.checkCost_CheckedChanged);
            // 
            // textBoxCost
            // 
            this.textBoxCost.Location = new System.Drawing.Point(140, 221);
            this.textBoxCost.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBoxCost.Name = "textBoxCost";
            this.textBoxCost.ReadOnly = true;
            this.textBoxCost.Size = new System.Drawing.Size(184, 25);
            this.textBoxCost.TabIndex = 7;
            this.textBoxCost.Text = "0.00";
            this.textBoxCost.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // CBHS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(389, 341);
            this.Controls.Add(this.textBoxCost);
            this.Controls.Add(this.checkCost);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonJZ);
            this.Controls.Add(this.buttonView);
            this.Controls.Add(this.buttonWl2);
            this.Controls.Add(this.buttonWl1);
            this.Controls.Add(this.textBoxWlDm2);
            this.Controls.Add(this.textBoxWlDm1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.radioPart);
            this.Controls.Add(this.radioAll);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CBHS";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "存货成本核算";
            this.Load += new System.EventHandler(this.CBHS_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.RadioButton radioAll;
        private System.Windows.Forms.RadioButton radioPart;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxWlDm1;
        private System.Windows.Forms.TextBox textBoxWlDm2;
        private System.Windows.Forms.Button buttonWl1;
        private System.Windows.Forms.Button buttonWl2;
        private System.Windows.Forms.Button buttonView;
        private System.Windows.Forms.Button buttonJZ;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 本期已经审核没有单价的入库单ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 本期没有审核的单据ToolStripMenuItem;
        private System.Windows.Forms.CheckBox checkCost;
        private System.Windows.Forms.TextBox textBoxCost;
    }
}
