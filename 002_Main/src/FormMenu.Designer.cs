namespace Main
{
    partial class FormMenu
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #region
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage sys;
        private System.Windows.Forms.TabPage bas;
        private System.Windows.Forms.TabPage fin;
        private System.Windows.Forms.TabPage cash;
        private System.Windows.Forms.TabPage jxc;
        private System.Windows.Forms.Button buttonSjrz;
        private System.Windows.Forms.Button buttonCHCS;
        private System.Windows.Forms.Button buttonKmcs;
        private System.Windows.Forms.Button buttonXtcs;
        private System.Windows.Forms.Button buttonKjkm;
        private System.Windows.Forms.Button buttonCNJZ;
        private System.Windows.Forms.Button buttonCNYZZDZ;
        private System.Windows.Forms.Button buttonZJTCB;
        private System.Windows.Forms.Button buttonZJRJZ;
        private System.Windows.Forms.Button buttonPZZ;
        private System.Windows.Forms.Button buttonBB;
        private System.Windows.Forms.Button buttonPZGZ;
        private System.Windows.Forms.Button buttonPZCX;
        private System.Windows.Forms.Button buttonPZLR;
        private System.Windows.Forms.Button buttonXJLL;
        private System.Windows.Forms.Button buttonSYB;
        private System.Windows.Forms.Button buttonZCFZ;
        private System.Windows.Forms.Button buttonKMYE;
        private System.Windows.Forms.Button buttonXSDD;
        private System.Windows.Forms.Button buttonCGDD;
        private System.Windows.Forms.Button buttonCB;
        private System.Windows.Forms.Button buttonWL;
        private System.Windows.Forms.Button buttonCK;
        private System.Windows.Forms.Button buttonYYXM;
        private System.Windows.Forms.Button buttonZY;
        private System.Windows.Forms.Button buttonAux;
        private System.Windows.Forms.Button buttonFY;
        private System.Windows.Forms.Button buttonBM;
        private System.Windows.Forms.Button buttonGYS;
        private System.Windows.Forms.Button buttonKH;
        private System.Windows.Forms.Button buttonWLDW;
        private System.Windows.Forms.Button buttonCW;
        private System.Windows.Forms.Button buttonPZHZB;
        private System.Windows.Forms.Button buttonCWJZ;
        private System.Windows.Forms.Button buttonSSPH;
        private System.Windows.Forms.Button buttonZB07;
        private System.Windows.Forms.Button buttonZB06;
        private System.Windows.Forms.Button buttonZB02;
        private System.Windows.Forms.Button buttonZB01;
        private System.Windows.Forms.Button buttonQTRKD;
        private System.Windows.Forms.Button buttonWGRK;
        private System.Windows.Forms.Button buttonDBD;
        private System.Windows.Forms.Button buttonXSCK;
        private System.Windows.Forms.Button buttonWLSFMXB;
        private System.Windows.Forms.Button buttonWLSFHZB;
        private System.Windows.Forms.Button buttonCHJZ;
        private System.Windows.Forms.Button buttonJSKC;
        private System.Windows.Forms.Button buttonCBHS;
        private System.Windows.Forms.Button buttonCRKLSZ;
        private System.Windows.Forms.Button buttonCHGZ;
        private System.Windows.Forms.Button buttonKCTZ;
        private System.Windows.Forms.Button buttonYhgl;
        private System.Windows.Forms.Button buttonJsgl;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.TabPage asset;
        private System.Windows.Forms.Button buttonWorkload;
        private System.Windows.Forms.Button buttonAssetSubWay;
        private System.Windows.Forms.Button buttonAssetAddWay;
        private System.Windows.Forms.Button buttonDepreciation;
        private System.Windows.Forms.Button buttonAssetKind;
        private System.Windows.Forms.Button buttonCardList;
        private System.Windows.Forms.Button buttonCard;
        private System.Windows.Forms.Button buttonNetValue;
        private System.Windows.Forms.Button buttonQTCKD;
        private System.Windows.Forms.Button buttonPZMB;
        private System.Windows.Forms.Button buttonLLD;
        private System.Windows.Forms.Button buttonCNCS;
        private System.Windows.Forms.Button buttonItemType;
        private System.Windows.Forms.Button buttonCPRK;
        private System.Windows.Forms.Button buttonWlPrice;
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMenu));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.fin = new System.Windows.Forms.TabPage();
            this.buttonPZMB = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.buttonZB07 = new System.Windows.Forms.Button();
            this.buttonZB06 = new System.Windows.Forms.Button();
            this.buttonZB02 = new System.Windows.Forms.Button();
            this.buttonZB01 = new System.Windows.Forms.Button();
            this.buttonXJLL = new System.Windows.Forms.Button();
            this.buttonSYB = new System.Windows.Forms.Button();
            this.buttonZCFZ = new System.Windows.Forms.Button();
            this.buttonSSPH = new System.Windows.Forms.Button();
            this.buttonKMYE = new System.Windows.Forms.Button();
            this.buttonCWJZ = new System.Windows.Forms.Button();
            this.buttonPZHZB = new System.Windows.Forms.Button();
            this.buttonPZGZ = new System.Windows.Forms.Button();
            this.buttonPZCX = new System.Windows.Forms.Button();
            this.buttonPZLR = new System.Windows.Forms.Button();
            this.cash = new System.Windows.Forms.TabPage();
            this.buttonCNJZ = new System.Windows.Forms.Button();
            this.buttonCNYZZDZ = new System.Windows.Forms.Button();
            this.buttonZJTCB = new System.Windows.Forms.Button();
            this.buttonZJRJZ = new System.Windows.Forms.Button();
            this.asset = new System.Windows.Forms.TabPage();
            this.buttonNetValue = new System.Windows.Forms.Button();
            this.buttonWorkload = new System.Windows.Forms.Button();
            this.buttonAssetSubWay = new System.Windows.Forms.Button();
            this.buttonAssetAddWay = new System.Windows.Forms.Button();
            this.buttonDepreciation = new System.Windows.Forms.Button();
            this.buttonAssetKind = new System.Windows.Forms.Button();
            this.buttonCardList = new System.Windows.Forms.Button();
            this.buttonCard = new System.Windows.Forms.Button();
            this.jxc = new System.Windows.Forms.TabPage();
            this.buttonLLD = new System.Windows.Forms.Button();
            this.buttonDBD = new System.Windows.Forms.Button();
            this.buttonQTCKD = new System.Windows.Forms.Button();
            this.buttonQTRKD = new System.Windows.Forms.Button();
            this.buttonXSDD = new System.Windows.Forms.Button();
            this.buttonXSCK = new System.Windows.Forms.Button();
            this.buttonCPRK = new System.Windows.Forms.Button();
            this.buttonWGRK = new System.Windows.Forms.Button();
            this.buttonWLSFMXB = new System.Windows.Forms.Button();
            this.buttonWLSFHZB = new System.Windows.Forms.Button();
            this.buttonCHJZ = new System.Windows.Forms.Button();
            this.buttonJSKC = new System.Windows.Forms.Button();
            this.buttonCBHS = new System.Windows.Forms.Button();
            this.buttonCRKLSZ = new System.Windows.Forms.Button();
            this.buttonCHGZ = new System.Windows.Forms.Button();
            this.buttonKCTZ = new System.Windows.Forms.Button();
            this.buttonCGDD = new System.Windows.Forms.Button();
            this.bas = new System.Windows.Forms.TabPage();
            this.buttonItemType = new System.Windows.Forms.Button();
            this.buttonCB = new System.Windows.Forms.Button();
            this.buttonWL = new System.Windows.Forms.Button();
            this.buttonCK = new System.Windows.Forms.Button();
            this.buttonYYXM = new System.Windows.Forms.Button();
            this.buttonZY = new System.Windows.Forms.Button();
            this.buttonAux = new System.Windows.Forms.Button();
            this.buttonFY = new System.Windows.Forms.Button();
            this.buttonBM = new System.Windows.Forms.Button();
            this.buttonPZZ = new System.Windows.Forms.Button();
            this.buttonGYS = new System.Windows.Forms.Button();
            this.buttonKH = new System.Windows.Forms.Button();
            this.buttonBB = new System.Windows.Forms.Button();
            this.buttonWLDW = new System.Windows.Forms.Button();
            this.buttonCW = new System.Windows.Forms.Button();
            this.buttonKjkm = new System.Windows.Forms.Button();
            this.sys = new System.Windows.Forms.TabPage();
            this.buttonJsgl = new System.Windows.Forms.Button();
            this.buttonYhgl = new System.Windows.Forms.Button();
            this.buttonSjrz = new System.Windows.Forms.Button();
            this.buttonCNCS = new System.Windows.Forms.Button();
            this.buttonCHCS = new System.Windows.Forms.Button();
            this.buttonKmcs = new System.Windows.Forms.Button();
            this.buttonXtcs = new System.Windows.Forms.Button();
            this.buttonWlPrice = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.fin.SuspendLayout();
            this.cash.SuspendLayout();
            this.asset.SuspendLayout();
            this.jxc.SuspendLayout();
            this.bas.SuspendLayout();
            this.sys.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1071, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.fin);
            this.tabControl1.Controls.Add(this.cash);
            this.tabControl1.Controls.Add(this.asset);
            this.tabControl1.Controls.Add(this.jxc);
            this.tabControl1.Controls.Add(this.bas);
            this.tabControl1.Controls.Add(this.sys);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabControl1.ItemSize = new System.Drawing.Size(38, 38);
            this.tabControl1.Location = new System.Drawing.Point(0, 24);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(4);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1071, 686);
            this.tabControl1.TabIndex = 3;
            // 
            // fin
            // 
            this.fin.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.fin.Controls.Add(this.buttonPZMB);
            this.fin.Controls.Add(this.button9);
            this.fin.Controls.Add(this.buttonZB07);
            this.fin.Controls.Add(this.buttonZB06);
            this.fin.Controls.Add(this.buttonZB02);
            this.fin.Controls.Add(this.buttonZB01);
            this.fin.Controls.Add(this.buttonXJLL);
            this.fin.Controls.Add(this.buttonSYB);
            this.fin.Controls.Add(this.buttonZCFZ);
            this.fin.Controls.Add(this.buttonSSPH);
            this.fin.Controls.Add(this.buttonKMYE);
            this.fin.Controls.Add(this.buttonCWJZ);
            this.fin.Controls.Add(this.buttonPZHZB);
            this.fin.Controls.Add(this.buttonPZGZ);
            this.fin.Controls.Add(this.buttonPZCX);
            this.fin.Controls.Add(this.buttonPZLR);
            this.fin.Location = new System.Drawing.Point(4, 42);
            this.fin.Margin = new System.Windows.Forms.Padding(4);
            this.fin.Name = "fin";
            this.fin.Size = new System.Drawing.Size(1063, 640);
            this.fin.TabIndex = 2;
            this.fin.Text = "财务管理";
            // 
            // buttonPZMB
            // 
            this.buttonPZMB.Image = ((System.Drawing.Image)(resources.GetObject("buttonPZMB.Image")));
            this.buttonPZMB.Location = new System.Drawing.Point(532, 188);
            this.buttonPZMB.Margin = new System.Windows.Forms.Padding(4);
            this.buttonPZMB.Name = "buttonPZMB";
            this.buttonPZMB.Size = new System.Drawing.Size(133, 100);
            this.buttonPZMB.TabIndex = 16;
            this.buttonPZMB.Text = "凭证模板";
            this.buttonPZMB.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonPZMB.UseVisualStyleBackColor = true;
            this.buttonPZMB.Click += new System.EventHandler(this.buttonPZMB_Click);
            // 
            // button9
            // 
            this.button9.Image = ((System.Drawing.Image)(resources.GetObject("button9.Image")));
            this.button9.Location = new System.Drawing.Point(203, 441);
            this.button9.Margin = new System.Windows.Forms.Padding(4);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(133, 100);
            this.button9.TabIndex = 15;
            this.button9.Text = "利润表";
            this.button9.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.buttonLRB_Click);
            // 
            // buttonZB07
            // 
            this.buttonZB07.Image = ((System.Drawing.Image)(resources.GetObject("buttonZB07.Image")));
            this.buttonZB07.Location = new System.Drawing.Point(532, 312);
            this.buttonZB07.Margin = new System.Windows.Forms.Padding(4);
            this.buttonZB07.Name = "buttonZB07";
            this.buttonZB07.Size = new System.Drawing.Size(133, 100);
            this.buttonZB07.TabIndex = 13;
            this.buttonZB07.Text = "核算项目明细账";
            this.buttonZB07.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonZB07.UseVisualStyleBackColor = true;
            this.buttonZB07.Click += new System.EventHandler(this.buttonZB07_Click);
            // 
            // buttonZB06
            // 
            this.buttonZB06.Image = ((System.Drawing.Image)(resources.GetObject("buttonZB06.Image")));
            this.buttonZB06.Location = new System.Drawing.Point(365, 312);
            this.buttonZB06.Margin = new System.Windows.Forms.Padding(4);
            this.buttonZB06.Name = "buttonZB06";
            this.buttonZB06.Size = new System.Drawing.Size(133, 100);
            this.buttonZB06.TabIndex = 14;
            this.buttonZB06.Text = "核算项目总账";
            this.buttonZB06.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonZB06.UseVisualStyleBackColor = true;
            this.buttonZB06.Click += new System.EventHandler(this.buttonZB06_Click);
            // 
            // buttonZB02
            // 
            this.buttonZB02.Image = ((System.Drawing.Image)(resources.GetObject("buttonZB02.Image")));
            this.buttonZB02.Location = new System.Drawing.Point(203, 312);
            this.buttonZB02.Margin = new System.Windows.Forms.Padding(4);
            this.buttonZB02.Name = "buttonZB02";
            this.buttonZB02.Size = new System.Drawing.Size(133, 100);
            this.buttonZB02.TabIndex = 12;
            this.buttonZB02.Text = "明细分类账";
            this.buttonZB02.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonZB02.UseVisualStyleBackColor = true;
            this.buttonZB02.Click += new System.EventHandler(this.buttonZB02_Click);
            // 
            // buttonZB01
            // 
            this.buttonZB01.Image = ((System.Drawing.Image)(resources.GetObject("buttonZB01.Image")));
            this.buttonZB01.Location = new System.Drawing.Point(37, 312);
            this.buttonZB01.Margin = new System.Windows.Forms.Padding(4);
            this.buttonZB01.Name = "buttonZB01";
            this.buttonZB01.Size = new System.Drawing.Size(133, 100);
            this.buttonZB01.TabIndex = 11;
            this.buttonZB01.Text = "总分类账";
            this.buttonZB01.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonZB01.UseVisualStyleBackColor = true;
            this.buttonZB01.Click += new System.EventHandler(this.buttonZB01_Click);
            // 
            // buttonXJLL
            // 
            this.buttonXJLL.Image = ((System.Drawing.Image)(resources.GetObject("buttonXJLL.Image")));
            this.buttonXJLL.Location = new System.Drawing.Point(532, 441);
            this.buttonXJLL.Margin = new System.Windows.Forms.Padding(4);
            this.buttonXJLL.Name = "buttonXJLL";
            this.buttonXJLL.Size = new System.Drawing.Size(133, 100);
            this.buttonXJLL.TabIndex = 10;
            this.buttonXJLL.Text = "现金流量表";
            this.buttonXJLL.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonXJLL.UseVisualStyleBackColor = true;
            this.buttonXJLL.Click += new System.EventHandler(this.buttonXJLL_Click);
            // 
            // buttonSYB
            // 
            this.buttonSYB.Image = ((System.Drawing.Image)(resources.GetObject("buttonSYB.Image")));
            this.buttonSYB.Location = new System.Drawing.Point(365, 441);
            this.buttonSYB.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSYB.Name = "buttonSYB";
            this.buttonSYB.Size = new System.Drawing.Size(133, 100);
            this.buttonSYB.TabIndex = 9;
            this.buttonSYB.Text = "损益表";
            this.buttonSYB.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonSYB.UseVisualStyleBackColor = true;
            this.buttonSYB.Click += new System.EventHandler(this.buttonSYB_Click);
            // 
            // buttonZCFZ
            // 
            this.buttonZCFZ.Image = ((System.Drawing.Image)(resources.GetObject("buttonZCFZ.Image")));
            this.buttonZCFZ.Location = new System.Drawing.Point(37, 441);
            this.buttonZCFZ.Margin = new System.Windows.Forms.Padding(4);
            this.buttonZCFZ.Name = "buttonZCFZ";
            this.buttonZCFZ.Size = new System.Drawing.Size(133, 100);
            this.buttonZCFZ.TabIndex = 8;
            this.buttonZCFZ.Text = "资产负债表";
            this.buttonZCFZ.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonZCFZ.UseVisualStyleBackColor = true;
            this.buttonZCFZ.Click += new System.EventHandler(this.buttonZCFZ_Click);
            // 
            // buttonSSPH
            // 
            this.buttonSSPH.Image = ((System.Drawing.Image)(resources.GetObject("buttonSSPH.Image")));
            this.buttonSSPH.Location = new System.Drawing.Point(203, 188);
            this.buttonSSPH.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSSPH.Name = "buttonSSPH";
            this.buttonSSPH.Size = new System.Drawing.Size(133, 100);
            this.buttonSSPH.TabIndex = 7;
            this.buttonSSPH.Text = "试算平衡表";
            this.buttonSSPH.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonSSPH.UseVisualStyleBackColor = true;
            this.buttonSSPH.Click += new System.EventHandler(this.buttonSSPH_Click);
            // 
            // buttonKMYE
            // 
            this.buttonKMYE.Image = ((System.Drawing.Image)(resources.GetObject("buttonKMYE.Image")));
            this.buttonKMYE.Location = new System.Drawing.Point(37, 188);
            this.buttonKMYE.Margin = new System.Windows.Forms.Padding(4);
            this.buttonKMYE.Name = "buttonKMYE";
            this.buttonKMYE.Size = new System.Drawing.Size(133, 100);
            this.buttonKMYE.TabIndex = 7;
            this.buttonKMYE.Text = "科目余额表";
            this.buttonKMYE.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonKMYE.UseVisualStyleBackColor = true;
            this.buttonKMYE.Click += new System.EventHandler(this.buttonKMYE_Click);
            // 
            // buttonCWJZ
            // 
            this.buttonCWJZ.Image = ((System.Drawing.Image)(resources.GetObject("buttonCWJZ.Image")));
            this.buttonCWJZ.Location = new System.Drawing.Point(532, 58);
            this.buttonCWJZ.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCWJZ.Name = "buttonCWJZ";
            this.buttonCWJZ.Size = new System.Drawing.Size(133, 100);
            this.buttonCWJZ.TabIndex = 6;
            this.buttonCWJZ.Text = "财务结账";
            this.buttonCWJZ.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonCWJZ.UseVisualStyleBackColor = true;
            this.buttonCWJZ.Click += new System.EventHandler(this.buttonCWJZ_Click);
            // 
            // buttonPZHZB
            // 
            this.buttonPZHZB.Image = ((System.Drawing.Image)(resources.GetObject("buttonPZHZB.Image")));
            this.buttonPZHZB.Location = new System.Drawing.Point(365, 188);
            this.buttonPZHZB.Margin = new System.Windows.Forms.Padding(4);
            this.buttonPZHZB.Name = "buttonPZHZB";
            this.buttonPZHZB.Size = new System.Drawing.Size(133, 100);
            this.buttonPZHZB.TabIndex = 6;
            this.buttonPZHZB.Text = "凭证汇总表";
            this.buttonPZHZB.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonPZHZB.UseVisualStyleBackColor = true;
            this.buttonPZHZB.Click += new System.EventHandler(this.buttonPZHZB_Click);
            // 
            // buttonPZGZ
            // 
            this.buttonPZGZ.Image = ((System.Drawing.Image)(resources.GetObject("buttonPZGZ.Image")));
            this.buttonPZGZ.Location = new System.Drawing.Point(365, 58);
            this.buttonPZGZ.Margin = new System.Windows.Forms.Padding(4);
            this.buttonPZGZ.Name = "buttonPZGZ";
            this.buttonPZGZ.Size = new System.Drawing.Size(133, 100);
            this.buttonPZGZ.TabIndex = 6;
            this.buttonPZGZ.Text = "凭证过账";
            this.buttonPZGZ.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonPZGZ.UseVisualStyleBackColor = true;
            this.buttonPZGZ.Click += new System.EventHandler(this.buttonPZGZ_Click);
            // 
            // buttonPZCX
            // 
            this.buttonPZCX.Image = ((System.Drawing.Image)(resources.GetObject("buttonPZCX.Image")));
            this.buttonPZCX.Location = new System.Drawing.Point(203, 58);
            this.buttonPZCX.Margin = new System.Windows.Forms.Padding(4);
            this.buttonPZCX.Name = "buttonPZCX";
            this.buttonPZCX.Size = new System.Drawing.Size(133, 100);
            this.buttonPZCX.TabIndex = 5;
            this.buttonPZCX.Text = "凭证管理";
            this.buttonPZCX.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonPZCX.UseVisualStyleBackColor = true;
            this.buttonPZCX.Click += new System.EventHandler(this.buttonPZCX_Click);
            // 
            // buttonPZLR
            // 
            this.buttonPZLR.Image = ((System.Drawing.Image)(resources.GetObject("buttonPZLR.Image")));
            this.buttonPZLR.Location = new System.Drawing.Point(37, 58);
            this.buttonPZLR.Margin = new System.Windows.Forms.Padding(4);
            this.buttonPZLR.Name = "buttonPZLR";
            this.buttonPZLR.Size = new System.Drawing.Size(133, 100);
            this.buttonPZLR.TabIndex = 4;
            this.buttonPZLR.Text = "凭证录入";
            this.buttonPZLR.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonPZLR.UseVisualStyleBackColor = true;
            this.buttonPZLR.Click += new System.EventHandler(this.buttonPZLR_Click);
            // 
            // cash
            // 
            this.cash.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.cash.Controls.Add(this.buttonCNJZ);
            this.cash.Controls.Add(this.buttonCNYZZDZ);
            this.cash.Controls.Add(this.buttonZJTCB);
            this.cash.Controls.Add(this.buttonZJRJZ);
            this.cash.Location = new System.Drawing.Point(4, 42);
            this.cash.Margin = new System.Windows.Forms.Padding(4);
            this.cash.Name = "cash";
            this.cash.Size = new System.Drawing.Size(1063, 640);
            this.cash.TabIndex = 3;
            this.cash.Text = "出纳管理";
            // 
            // buttonCNJZ
            // 
            this.buttonCNJZ.Image = ((System.Drawing.Image)(resources.GetObject("buttonCNJZ.Image")));
            this.buttonCNJZ.Location = new System.Drawing.Point(544, 92);
            this.buttonCNJZ.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCNJZ.Name = "buttonCNJZ";
            this.buttonCNJZ.Size = new System.Drawing.Size(133, 100);
            this.buttonCNJZ.TabIndex = 7;
            this.buttonCNJZ.Text = "出纳结账";
            this.buttonCNJZ.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonCNJZ.UseVisualStyleBackColor = true;
            this.buttonCNJZ.Click += new System.EventHandler(this.buttonCNJZ_Click);
            // 
            // buttonCNYZZDZ
            // 
            this.buttonCNYZZDZ.Image = ((System.Drawing.Image)(resources.GetObject("buttonCNYZZDZ.Image")));
            this.buttonCNYZZDZ.Location = new System.Drawing.Point(377, 92);
            this.buttonCNYZZDZ.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCNYZZDZ.Name = "buttonCNYZZDZ";
            this.buttonCNYZZDZ.Size = new System.Drawing.Size(133, 100);
            this.buttonCNYZZDZ.TabIndex = 6;
            this.buttonCNYZZDZ.Text = "与总账对账";
            this.buttonCNYZZDZ.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonCNYZZDZ.UseVisualStyleBackColor = true;
            this.buttonCNYZZDZ.Click += new System.EventHandler(this.buttonCNYZZDZ_Click);
            // 
            // buttonZJTCB
            // 
            this.buttonZJTCB.Image = ((System.Drawing.Image)(resources.GetObject("buttonZJTCB.Image")));
            this.buttonZJTCB.Location = new System.Drawing.Point(209, 92);
            this.buttonZJTCB.Margin = new System.Windows.Forms.Padding(4);
            this.buttonZJTCB.Name = "buttonZJTCB";
            this.buttonZJTCB.Size = new System.Drawing.Size(133, 100);
            this.buttonZJTCB.TabIndex = 5;
            this.buttonZJTCB.Text = "资金头寸表";
            this.buttonZJTCB.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonZJTCB.UseVisualStyleBackColor = true;
            this.buttonZJTCB.Click += new System.EventHandler(this.buttonZJTCB_Click);
            // 
            // buttonZJRJZ
            // 
            this.buttonZJRJZ.Image = ((System.Drawing.Image)(resources.GetObject("buttonZJRJZ.Image")));
            this.buttonZJRJZ.Location = new System.Drawing.Point(43, 92);
            this.buttonZJRJZ.Margin = new System.Windows.Forms.Padding(4);
            this.buttonZJRJZ.Name = "buttonZJRJZ";
            this.buttonZJRJZ.Size = new System.Drawing.Size(133, 100);
            this.buttonZJRJZ.TabIndex = 4;
            this.buttonZJRJZ.Text = "资金日记账";
            this.buttonZJRJZ.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonZJRJZ.UseVisualStyleBackColor = true;
            this.buttonZJRJZ.Click += new System.EventHandler(this.buttonZJRJZ_Click);
            // 
            // asset
            // 
            this.asset.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.asset.Controls.Add(this.buttonNetValue);
            this.asset.Controls.Add(this.buttonWorkload);
            this.asset.Controls.Add(this.buttonAssetSubWay);
            this.asset.Controls.Add(this.buttonAssetAddWay);
            this.asset.Controls.Add(this.buttonDepreciation);
            this.asset.Controls.Add(this.buttonAssetKind);
            this.asset.Controls.Add(this.buttonCardList);
            this.asset.Controls.Add(this.buttonCard);
            this.asset.Location = new System.Drawing.Point(4, 42);
            this.asset.Name = "asset";
            this.asset.Size = new System.Drawing.Size(1063, 640);
            this.asset.TabIndex = 5;
            this.asset.Text = "固定资产";
            // 
            // buttonNetValue
            // 
            this.buttonNetValue.Image = ((System.Drawing.Image)(resources.GetObject("buttonNetValue.Image")));
            this.buttonNetValue.Location = new System.Drawing.Point(370, 197);
            this.buttonNetValue.Margin = new System.Windows.Forms.Padding(4);
            this.buttonNetValue.Name = "buttonNetValue";
            this.buttonNetValue.Size = new System.Drawing.Size(133, 100);
            this.buttonNetValue.TabIndex = 15;
            this.buttonNetValue.Text = "净值明细";
            this.buttonNetValue.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonNetValue.UseVisualStyleBackColor = true;
            this.buttonNetValue.Click += new System.EventHandler(this.buttonNetValue_Click);
            // 
            // buttonWorkload
            // 
            this.buttonWorkload.Image = ((System.Drawing.Image)(resources.GetObject("buttonWorkload.Image")));
            this.buttonWorkload.Location = new System.Drawing.Point(41, 197);
            this.buttonWorkload.Margin = new System.Windows.Forms.Padding(4);
            this.buttonWorkload.Name = "buttonWorkload";
            this.buttonWorkload.Size = new System.Drawing.Size(133, 100);
            this.buttonWorkload.TabIndex = 13;
            this.buttonWorkload.Text = "工作量列表";
            this.buttonWorkload.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonWorkload.UseVisualStyleBackColor = true;
            this.buttonWorkload.Click += new System.EventHandler(this.buttonWorkload_Click);
            // 
            // buttonAssetSubWay
            // 
            this.buttonAssetSubWay.Image = ((System.Drawing.Image)(resources.GetObject("buttonAssetSubWay.Image")));
            this.buttonAssetSubWay.Location = new System.Drawing.Point(41, 328);
            this.buttonAssetSubWay.Margin = new System.Windows.Forms.Padding(4);
            this.buttonAssetSubWay.Name = "buttonAssetSubWay";
            this.buttonAssetSubWay.Size = new System.Drawing.Size(133, 100);
            this.buttonAssetSubWay.TabIndex = 14;
            this.buttonAssetSubWay.Text = "资减方式";
            this.buttonAssetSubWay.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonAssetSubWay.UseVisualStyleBackColor = true;
            this.buttonAssetSubWay.Visible = false;
            this.buttonAssetSubWay.Click += new System.EventHandler(this.buttonAssetSubWay_Click);
            // 
            // buttonAssetAddWay
            // 
            this.buttonAssetAddWay.Image = ((System.Drawing.Image)(resources.GetObject("buttonAssetAddWay.Image")));
            this.buttonAssetAddWay.Location = new System.Drawing.Point(536, 61);
            this.buttonAssetAddWay.Margin = new System.Windows.Forms.Padding(4);
            this.buttonAssetAddWay.Name = "buttonAssetAddWay";
            this.buttonAssetAddWay.Size = new System.Drawing.Size(133, 100);
            this.buttonAssetAddWay.TabIndex = 10;
            this.buttonAssetAddWay.Text = "资增方式";
            this.buttonAssetAddWay.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonAssetAddWay.UseVisualStyleBackColor = true;
            this.buttonAssetAddWay.Click += new System.EventHandler(this.buttonAssetAddWay_Click);
            // 
            // buttonDepreciation
            // 
            this.buttonDepreciation.Image = ((System.Drawing.Image)(resources.GetObject("buttonDepreciation.Image")));
            this.buttonDepreciation.Location = new System.Drawing.Point(203, 197);
            this.buttonDepreciation.Margin = new System.Windows.Forms.Padding(4);
            this.buttonDepreciation.Name = "buttonDepreciation";
            this.buttonDepreciation.Size = new System.Drawing.Size(133, 100);
            this.buttonDepreciation.TabIndex = 11;
            this.buttonDepreciation.Text = "累计折旧";
            this.buttonDepreciation.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonDepreciation.UseVisualStyleBackColor = true;
            this.buttonDepreciation.Click += new System.EventHandler(this.buttonDepreciation_Click);
            // 
            // buttonAssetKind
            // 
            this.buttonAssetKind.Image = ((System.Drawing.Image)(resources.GetObject("buttonAssetKind.Image")));
            this.buttonAssetKind.Location = new System.Drawing.Point(369, 61);
            this.buttonAssetKind.Margin = new System.Windows.Forms.Padding(4);
            this.buttonAssetKind.Name = "buttonAssetKind";
            this.buttonAssetKind.Size = new System.Drawing.Size(133, 100);
            this.buttonAssetKind.TabIndex = 12;
            this.buttonAssetKind.Text = "资产种类";
            this.buttonAssetKind.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonAssetKind.UseVisualStyleBackColor = true;
            this.buttonAssetKind.Click += new System.EventHandler(this.buttonAssetKind_Click);
            // 
            // buttonCardList
            // 
            this.buttonCardList.Image = ((System.Drawing.Image)(resources.GetObject("buttonCardList.Image")));
            this.buttonCardList.Location = new System.Drawing.Point(207, 61);
            this.buttonCardList.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCardList.Name = "buttonCardList";
            this.buttonCardList.Size = new System.Drawing.Size(133, 100);
            this.buttonCardList.TabIndex = 9;
            this.buttonCardList.Text = "资产列表";
            this.buttonCardList.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonCardList.UseVisualStyleBackColor = true;
            this.buttonCardList.Click += new System.EventHandler(this.buttonCardList_Click);
            // 
            // buttonCard
            // 
            this.buttonCard.Image = ((System.Drawing.Image)(resources.GetObject("buttonCard.Image")));
            this.buttonCard.Location = new System.Drawing.Point(41, 61);
            this.buttonCard.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCard.Name = "buttonCard";
            this.buttonCard.Size = new System.Drawing.Size(133, 100);
            this.buttonCard.TabIndex = 8;
            this.buttonCard.Text = "资产卡片";
            this.buttonCard.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonCard.UseVisualStyleBackColor = true;
            this.buttonCard.Click += new System.EventHandler(this.buttonCard_Click);
            // 
            // jxc
            // 
            this.jxc.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.jxc.Controls.Add(this.buttonLLD);
            this.jxc.Controls.Add(this.buttonDBD);
            this.jxc.Controls.Add(this.buttonQTCKD);
            this.jxc.Controls.Add(this.buttonQTRKD);
            this.jxc.Controls.Add(this.buttonXSDD);
            this.jxc.Controls.Add(this.buttonXSCK);
            this.jxc.Controls.Add(this.buttonCPRK);
            this.jxc.Controls.Add(this.buttonWGRK);
            this.jxc.Controls.Add(this.buttonWLSFMXB);
            this.jxc.Controls.Add(this.buttonWLSFHZB);
            this.jxc.Controls.Add(this.buttonCHJZ);
            this.jxc.Controls.Add(this.buttonJSKC);
            this.jxc.Controls.Add(this.buttonCBHS);
            this.jxc.Controls.Add(this.buttonCRKLSZ);
            this.jxc.Controls.Add(this.buttonCHGZ);
            this.jxc.Controls.Add(this.buttonKCTZ);
            this.jxc.Controls.Add(this.buttonCGDD);
            this.jxc.Location = new System.Drawing.Point(4, 42);
            this.jxc.Margin = new System.Windows.Forms.Padding(4);
            this.jxc.Name = "jxc";
            this.jxc.Size = new System.Drawing.Size(1063, 640);
            this.jxc.TabIndex = 4;
            this.jxc.Text = "进销存";
            // 
            // buttonLLD
            // 
            this.buttonLLD.Image = ((System.Drawing.Image)(resources.GetObject("buttonLLD.Image")));
            this.buttonLLD.Location = new System.Drawing.Point(527, 32);
            this.buttonLLD.Margin = new System.Windows.Forms.Padding(4);
            this.buttonLLD.Name = "buttonLLD";
            this.buttonLLD.Size = new System.Drawing.Size(133, 100);
            this.buttonLLD.TabIndex = 8;
            this.buttonLLD.Text = "领料单";
            this.buttonLLD.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonLLD.UseVisualStyleBackColor = true;
            this.buttonLLD.Click += new System.EventHandler(this.buttonLLD_Click_1);
            // 
            // buttonDBD
            // 
            this.buttonDBD.Image = ((System.Drawing.Image)(resources.GetObject("buttonDBD.Image")));
            this.buttonDBD.Location = new System.Drawing.Point(360, 165);
            this.buttonDBD.Margin = new System.Windows.Forms.Padding(4);
            this.buttonDBD.Name = "buttonDBD";
            this.buttonDBD.Size = new System.Drawing.Size(133, 100);
            this.buttonDBD.TabIndex = 7;
            this.buttonDBD.Text = "调拨单";
            this.buttonDBD.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonDBD.UseVisualStyleBackColor = true;
            this.buttonDBD.Click += new System.EventHandler(this.buttonDBD_Click);
            // 
            // buttonQTCKD
            // 
            this.buttonQTCKD.Image = ((System.Drawing.Image)(resources.GetObject("buttonQTCKD.Image")));
            this.buttonQTCKD.Location = new System.Drawing.Point(527, 165);
            this.buttonQTCKD.Margin = new System.Windows.Forms.Padding(4);
            this.buttonQTCKD.Name = "buttonQTCKD";
            this.buttonQTCKD.Size = new System.Drawing.Size(133, 100);
            this.buttonQTCKD.TabIndex = 7;
            this.buttonQTCKD.Text = "其他出库单";
            this.buttonQTCKD.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonQTCKD.UseVisualStyleBackColor = true;
            this.buttonQTCKD.Click += new System.EventHandler(this.buttonQTCKD_Click);
            // 
            // buttonQTRKD
            // 
            this.buttonQTRKD.Image = ((System.Drawing.Image)(resources.GetObject("buttonQTRKD.Image")));
            this.buttonQTRKD.Location = new System.Drawing.Point(192, 165);
            this.buttonQTRKD.Margin = new System.Windows.Forms.Padding(4);
            this.buttonQTRKD.Name = "buttonQTRKD";
            this.buttonQTRKD.Size = new System.Drawing.Size(133, 100);
            this.buttonQTRKD.TabIndex = 7;
            this.buttonQTRKD.Text = "其他入库单";
            this.buttonQTRKD.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonQTRKD.UseVisualStyleBackColor = true;
            this.buttonQTRKD.Click += new System.EventHandler(this.buttonQTRKD_Click);
            // 
            // buttonXSDD
            // 
            this.buttonXSDD.Image = ((System.Drawing.Image)(resources.GetObject("buttonXSDD.Image")));
            this.buttonXSDD.Location = new System.Drawing.Point(192, 32);
            this.buttonXSDD.Margin = new System.Windows.Forms.Padding(4);
            this.buttonXSDD.Name = "buttonXSDD";
            this.buttonXSDD.Size = new System.Drawing.Size(133, 100);
            this.buttonXSDD.TabIndex = 7;
            this.buttonXSDD.Text = "销售订单";
            this.buttonXSDD.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonXSDD.UseVisualStyleBackColor = true;
            this.buttonXSDD.Click += new System.EventHandler(this.buttonXSDD_Click);
            // 
            // buttonXSCK
            // 
            this.buttonXSCK.Image = ((System.Drawing.Image)(resources.GetObject("buttonXSCK.Image")));
            this.buttonXSCK.Location = new System.Drawing.Point(688, 165);
            this.buttonXSCK.Margin = new System.Windows.Forms.Padding(4);
            this.buttonXSCK.Name = "buttonXSCK";
            this.buttonXSCK.Size = new System.Drawing.Size(133, 100);
            this.buttonXSCK.TabIndex = 6;
            this.buttonXSCK.Text = "销售出库单";
            this.buttonXSCK.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonXSCK.UseVisualStyleBackColor = true;
            this.buttonXSCK.Click += new System.EventHandler(this.buttonXSCK_Click);
            // 
            // buttonCPRK
            // 
            this.buttonCPRK.Image = ((System.Drawing.Image)(resources.GetObject("buttonCPRK.Image")));
            this.buttonCPRK.Location = new System.Drawing.Point(688, 32);
            this.buttonCPRK.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCPRK.Name = "buttonCPRK";
            this.buttonCPRK.Size = new System.Drawing.Size(133, 100);
            this.buttonCPRK.TabIndex = 6;
            this.buttonCPRK.Text = "产品入库单";
            this.buttonCPRK.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonCPRK.UseVisualStyleBackColor = true;
            this.buttonCPRK.Click += new System.EventHandler(this.buttonCPRK_Click);
            // 
            // buttonWGRK
            // 
            this.buttonWGRK.Image = ((System.Drawing.Image)(resources.GetObject("buttonWGRK.Image")));
            this.buttonWGRK.Location = new System.Drawing.Point(25, 165);
            this.buttonWGRK.Margin = new System.Windows.Forms.Padding(4);
            this.buttonWGRK.Name = "buttonWGRK";
            this.buttonWGRK.Size = new System.Drawing.Size(133, 100);
            this.buttonWGRK.TabIndex = 6;
            this.buttonWGRK.Text = "外购入库单";
            this.buttonWGRK.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonWGRK.UseVisualStyleBackColor = true;
            this.buttonWGRK.Click += new System.EventHandler(this.buttonWGRK_Click);
            // 
            // buttonWLSFMXB
            // 
            this.buttonWLSFMXB.Image = ((System.Drawing.Image)(resources.GetObject("buttonWLSFMXB.Image")));
            this.buttonWLSFMXB.Location = new System.Drawing.Point(688, 293);
            this.buttonWLSFMXB.Margin = new System.Windows.Forms.Padding(4);
            this.buttonWLSFMXB.Name = "buttonWLSFMXB";
            this.buttonWLSFMXB.Size = new System.Drawing.Size(133, 100);
            this.buttonWLSFMXB.TabIndex = 6;
            this.buttonWLSFMXB.Text = "物料收发明细表";
            this.buttonWLSFMXB.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonWLSFMXB.UseVisualStyleBackColor = true;
            this.buttonWLSFMXB.Click += new System.EventHandler(this.buttonWLSFMXB_Click);
            // 
            // buttonWLSFHZB
            // 
            this.buttonWLSFHZB.Image = ((System.Drawing.Image)(resources.GetObject("buttonWLSFHZB.Image")));
            this.buttonWLSFHZB.Location = new System.Drawing.Point(527, 293);
            this.buttonWLSFHZB.Margin = new System.Windows.Forms.Padding(4);
            this.buttonWLSFHZB.Name = "buttonWLSFHZB";
            this.buttonWLSFHZB.Size = new System.Drawing.Size(133, 100);
            this.buttonWLSFHZB.TabIndex = 6;
            this.buttonWLSFHZB.Text = "物料收发汇总表";
            this.buttonWLSFHZB.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonWLSFHZB.UseVisualStyleBackColor = true;
            this.buttonWLSFHZB.Click += new System.EventHandler(this.buttonWLSFHZB_Click);
            // 
            // buttonCHJZ
            // 
            this.buttonCHJZ.Image = ((System.Drawing.Image)(resources.GetObject("buttonCHJZ.Image")));
            this.buttonCHJZ.Location = new System.Drawing.Point(360, 425);
            this.buttonCHJZ.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCHJZ.Name = "buttonCHJZ";
            this.buttonCHJZ.Size = new System.Drawing.Size(133, 100);
            this.buttonCHJZ.TabIndex = 6;
            this.buttonCHJZ.Text = "存货结账";
            this.buttonCHJZ.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonCHJZ.UseVisualStyleBackColor = true;
            this.buttonCHJZ.Click += new System.EventHandler(this.buttonCHJZ_Click);
            // 
            // buttonJSKC
            // 
            this.buttonJSKC.Image = ((System.Drawing.Image)(resources.GetObject("buttonJSKC.Image")));
            this.buttonJSKC.Location = new System.Drawing.Point(25, 293);
            this.buttonJSKC.Margin = new System.Windows.Forms.Padding(4);
            this.buttonJSKC.Name = "buttonJSKC";
            this.buttonJSKC.Size = new System.Drawing.Size(133, 100);
            this.buttonJSKC.TabIndex = 6;
            this.buttonJSKC.Text = "即时库存";
            this.buttonJSKC.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonJSKC.UseVisualStyleBackColor = true;
            this.buttonJSKC.Click += new System.EventHandler(this.buttonJSKC_Click);
            // 
            // buttonCBHS
            // 
            this.buttonCBHS.Image = ((System.Drawing.Image)(resources.GetObject("buttonCBHS.Image")));
            this.buttonCBHS.Location = new System.Drawing.Point(192, 425);
            this.buttonCBHS.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCBHS.Name = "buttonCBHS";
            this.buttonCBHS.Size = new System.Drawing.Size(133, 100);
            this.buttonCBHS.TabIndex = 6;
            this.buttonCBHS.Text = "成本核算";
            this.buttonCBHS.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonCBHS.UseVisualStyleBackColor = true;
            this.buttonCBHS.Click += new System.EventHandler(this.buttonCBHS_Click);
            // 
            // buttonCRKLSZ
            // 
            this.buttonCRKLSZ.Image = ((System.Drawing.Image)(resources.GetObject("buttonCRKLSZ.Image")));
            this.buttonCRKLSZ.Location = new System.Drawing.Point(360, 293);
            this.buttonCRKLSZ.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCRKLSZ.Name = "buttonCRKLSZ";
            this.buttonCRKLSZ.Size = new System.Drawing.Size(133, 100);
            this.buttonCRKLSZ.TabIndex = 6;
            this.buttonCRKLSZ.Text = "出入库流水账";
            this.buttonCRKLSZ.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonCRKLSZ.UseVisualStyleBackColor = true;
            this.buttonCRKLSZ.Click += new System.EventHandler(this.buttonCRKLSZ_Click);
            // 
            // buttonCHGZ
            // 
            this.buttonCHGZ.Image = ((System.Drawing.Image)(resources.GetObject("buttonCHGZ.Image")));
            this.buttonCHGZ.Location = new System.Drawing.Point(25, 425);
            this.buttonCHGZ.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCHGZ.Name = "buttonCHGZ";
            this.buttonCHGZ.Size = new System.Drawing.Size(133, 100);
            this.buttonCHGZ.TabIndex = 6;
            this.buttonCHGZ.Text = "存货关账";
            this.buttonCHGZ.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonCHGZ.UseVisualStyleBackColor = true;
            this.buttonCHGZ.Click += new System.EventHandler(this.buttonCHGZ_Click);
            // 
            // buttonKCTZ
            // 
            this.buttonKCTZ.Image = ((System.Drawing.Image)(resources.GetObject("buttonKCTZ.Image")));
            this.buttonKCTZ.Location = new System.Drawing.Point(192, 293);
            this.buttonKCTZ.Margin = new System.Windows.Forms.Padding(4);
            this.buttonKCTZ.Name = "buttonKCTZ";
            this.buttonKCTZ.Size = new System.Drawing.Size(133, 100);
            this.buttonKCTZ.TabIndex = 6;
            this.buttonKCTZ.Text = "库存台账";
            this.buttonKCTZ.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonKCTZ.UseVisualStyleBackColor = true;
            this.buttonKCTZ.Click += new System.EventHandler(this.buttonKCTZ_Click);
            // 
            // buttonCGDD
            // 
            this.buttonCGDD.Image = ((System.Drawing.Image)(resources.GetObject("buttonCGDD.Image")));
            this.buttonCGDD.Location = new System.Drawing.Point(25, 32);
            this.buttonCGDD.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCGDD.Name = "buttonCGDD";
            this.buttonCGDD.Size = new System.Drawing.Size(133, 100);
            this.buttonCGDD.TabIndex = 6;
            this.buttonCGDD.Text = "采购订单";
            this.buttonCGDD.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonCGDD.UseVisualStyleBackColor = true;
            this.buttonCGDD.Click += new System.EventHandler(this.buttonCGDD_Click);
            // 
            // bas
            // 
            this.bas.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.bas.Controls.Add(this.buttonItemType);
            this.bas.Controls.Add(this.buttonCB);
            this.bas.Controls.Add(this.buttonWlPrice);
            this.bas.Controls.Add(this.buttonWL);
            this.bas.Controls.Add(this.buttonCK);
            this.bas.Controls.Add(this.buttonYYXM);
            this.bas.Controls.Add(this.buttonZY);
            this.bas.Controls.Add(this.buttonAux);
            this.bas.Controls.Add(this.buttonFY);
            this.bas.Controls.Add(this.buttonBM);
            this.bas.Controls.Add(this.buttonPZZ);
            this.bas.Controls.Add(this.buttonGYS);
            this.bas.Controls.Add(this.buttonKH);
            this.bas.Controls.Add(this.buttonBB);
            this.bas.Controls.Add(this.buttonWLDW);
            this.bas.Controls.Add(this.buttonCW);
            this.bas.Controls.Add(this.buttonKjkm);
            this.bas.Location = new System.Drawing.Point(4, 42);
            this.bas.Margin = new System.Windows.Forms.Padding(4);
            this.bas.Name = "bas";
            this.bas.Padding = new System.Windows.Forms.Padding(4);
            this.bas.Size = new System.Drawing.Size(1063, 640);
            this.bas.TabIndex = 1;
            this.bas.Text = "基础资料";
            // 
            // buttonItemType
            // 
            this.buttonItemType.Image = ((System.Drawing.Image)(resources.GetObject("buttonItemType.Image")));
            this.buttonItemType.Location = new System.Drawing.Point(195, 316);
            this.buttonItemType.Margin = new System.Windows.Forms.Padding(4);
            this.buttonItemType.Name = "buttonItemType";
            this.buttonItemType.Size = new System.Drawing.Size(133, 100);
            this.buttonItemType.TabIndex = 4;
            this.buttonItemType.Text = "核算项目";
            this.buttonItemType.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonItemType.UseVisualStyleBackColor = true;
            this.buttonItemType.Click += new System.EventHandler(this.buttonItemType_Click);
            // 
            // buttonCB
            // 
            this.buttonCB.Image = ((System.Drawing.Image)(resources.GetObject("buttonCB.Image")));
            this.buttonCB.Location = new System.Drawing.Point(357, 192);
            this.buttonCB.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCB.Name = "buttonCB";
            this.buttonCB.Size = new System.Drawing.Size(133, 100);
            this.buttonCB.TabIndex = 3;
            this.buttonCB.Text = "成本";
            this.buttonCB.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonCB.UseVisualStyleBackColor = true;
            this.buttonCB.Click += new System.EventHandler(this.buttonCB_Click);
            // 
            // buttonWL
            // 
            this.buttonWL.Image = ((System.Drawing.Image)(resources.GetObject("buttonWL.Image")));
            this.buttonWL.Location = new System.Drawing.Point(29, 445);
            this.buttonWL.Margin = new System.Windows.Forms.Padding(4);
            this.buttonWL.Name = "buttonWL";
            this.buttonWL.Size = new System.Drawing.Size(133, 100);
            this.buttonWL.TabIndex = 3;
            this.buttonWL.Text = "物料";
            this.buttonWL.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonWL.UseVisualStyleBackColor = true;
            this.buttonWL.Click += new System.EventHandler(this.buttonWL_Click);
            // 
            // buttonCK
            // 
            this.buttonCK.Image = ((System.Drawing.Image)(resources.GetObject("buttonCK.Image")));
            this.buttonCK.Location = new System.Drawing.Point(527, 445);
            this.buttonCK.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCK.Name = "buttonCK";
            this.buttonCK.Size = new System.Drawing.Size(133, 100);
            this.buttonCK.TabIndex = 3;
            this.buttonCK.Text = "仓库";
            this.buttonCK.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonCK.UseVisualStyleBackColor = true;
            this.buttonCK.Click += new System.EventHandler(this.buttonCK_Click);
            // 
            // buttonYYXM
            // 
            this.buttonYYXM.Image = ((System.Drawing.Image)(resources.GetObject("buttonYYXM.Image")));
            this.buttonYYXM.Location = new System.Drawing.Point(29, 316);
            this.buttonYYXM.Margin = new System.Windows.Forms.Padding(4);
            this.buttonYYXM.Name = "buttonYYXM";
            this.buttonYYXM.Size = new System.Drawing.Size(133, 100);
            this.buttonYYXM.TabIndex = 3;
            this.buttonYYXM.Text = "项目";
            this.buttonYYXM.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonYYXM.UseVisualStyleBackColor = true;
            this.buttonYYXM.Click += new System.EventHandler(this.buttonYYXM_Click);
            // 
            // buttonZY
            // 
            this.buttonZY.Image = ((System.Drawing.Image)(resources.GetObject("buttonZY.Image")));
            this.buttonZY.Location = new System.Drawing.Point(195, 192);
            this.buttonZY.Margin = new System.Windows.Forms.Padding(4);
            this.buttonZY.Name = "buttonZY";
            this.buttonZY.Size = new System.Drawing.Size(133, 100);
            this.buttonZY.TabIndex = 3;
            this.buttonZY.Text = "职员";
            this.buttonZY.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonZY.UseVisualStyleBackColor = true;
            this.buttonZY.Click += new System.EventHandler(this.buttonZY_Click);
            // 
            // buttonAux
            // 
            this.buttonAux.Image = ((System.Drawing.Image)(resources.GetObject("buttonAux.Image")));
            this.buttonAux.Location = new System.Drawing.Point(357, 445);
            this.buttonAux.Margin = new System.Windows.Forms.Padding(4);
            this.buttonAux.Name = "buttonAux";
            this.buttonAux.Size = new System.Drawing.Size(133, 100);
            this.buttonAux.TabIndex = 3;
            this.buttonAux.Text = "辅助属性";
            this.buttonAux.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonAux.UseVisualStyleBackColor = true;
            this.buttonAux.Click += new System.EventHandler(this.buttonAux_Click);
            // 
            // buttonFY
            // 
            this.buttonFY.Image = ((System.Drawing.Image)(resources.GetObject("buttonFY.Image")));
            this.buttonFY.Location = new System.Drawing.Point(527, 192);
            this.buttonFY.Margin = new System.Windows.Forms.Padding(4);
            this.buttonFY.Name = "buttonFY";
            this.buttonFY.Size = new System.Drawing.Size(133, 100);
            this.buttonFY.TabIndex = 3;
            this.buttonFY.Text = "费用";
            this.buttonFY.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonFY.UseVisualStyleBackColor = true;
            this.buttonFY.Click += new System.EventHandler(this.buttonFY_Click);
            // 
            // buttonBM
            // 
            this.buttonBM.Image = ((System.Drawing.Image)(resources.GetObject("buttonBM.Image")));
            this.buttonBM.Location = new System.Drawing.Point(696, 59);
            this.buttonBM.Margin = new System.Windows.Forms.Padding(4);
            this.buttonBM.Name = "buttonBM";
            this.buttonBM.Size = new System.Drawing.Size(133, 100);
            this.buttonBM.TabIndex = 3;
            this.buttonBM.Text = "部门";
            this.buttonBM.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonBM.UseVisualStyleBackColor = true;
            this.buttonBM.Click += new System.EventHandler(this.buttonBM_Click);
            // 
            // buttonPZZ
            // 
            this.buttonPZZ.Image = ((System.Drawing.Image)(resources.GetObject("buttonPZZ.Image")));
            this.buttonPZZ.Location = new System.Drawing.Point(357, 59);
            this.buttonPZZ.Margin = new System.Windows.Forms.Padding(4);
            this.buttonPZZ.Name = "buttonPZZ";
            this.buttonPZZ.Size = new System.Drawing.Size(133, 100);
            this.buttonPZZ.TabIndex = 3;
            this.buttonPZZ.Text = "凭证字";
            this.buttonPZZ.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonPZZ.UseVisualStyleBackColor = true;
            this.buttonPZZ.Click += new System.EventHandler(this.buttonPZZ_Click);
            // 
            // buttonGYS
            // 
            this.buttonGYS.Image = ((System.Drawing.Image)(resources.GetObject("buttonGYS.Image")));
            this.buttonGYS.Location = new System.Drawing.Point(29, 192);
            this.buttonGYS.Margin = new System.Windows.Forms.Padding(4);
            this.buttonGYS.Name = "buttonGYS";
            this.buttonGYS.Size = new System.Drawing.Size(133, 100);
            this.buttonGYS.TabIndex = 2;
            this.buttonGYS.Text = "供应商";
            this.buttonGYS.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonGYS.UseVisualStyleBackColor = true;
            this.buttonGYS.Click += new System.EventHandler(this.buttonGYS_Click);
            // 
            // buttonKH
            // 
            this.buttonKH.Image = ((System.Drawing.Image)(resources.GetObject("buttonKH.Image")));
            this.buttonKH.Location = new System.Drawing.Point(527, 59);
            this.buttonKH.Margin = new System.Windows.Forms.Padding(4);
            this.buttonKH.Name = "buttonKH";
            this.buttonKH.Size = new System.Drawing.Size(133, 100);
            this.buttonKH.TabIndex = 2;
            this.buttonKH.Text = "客户";
            this.buttonKH.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonKH.UseVisualStyleBackColor = true;
            this.buttonKH.Click += new System.EventHandler(this.buttonKH_Click);
            // 
            // buttonBB
            // 
            this.buttonBB.Image = ((System.Drawing.Image)(resources.GetObject("buttonBB.Image")));
            this.buttonBB.Location = new System.Drawing.Point(195, 59);
            this.buttonBB.Margin = new System.Windows.Forms.Padding(4);
            this.buttonBB.Name = "buttonBB";
            this.buttonBB.Size = new System.Drawing.Size(133, 100);
            this.buttonBB.TabIndex = 2;
            this.buttonBB.Text = "币别";
            this.buttonBB.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonBB.UseVisualStyleBackColor = true;
            this.buttonBB.Click += new System.EventHandler(this.buttonBB_Click);
            // 
            // buttonWLDW
            // 
            this.buttonWLDW.Image = ((System.Drawing.Image)(resources.GetObject("buttonWLDW.Image")));
            this.buttonWLDW.Location = new System.Drawing.Point(696, 192);
            this.buttonWLDW.Margin = new System.Windows.Forms.Padding(4);
            this.buttonWLDW.Name = "buttonWLDW";
            this.buttonWLDW.Size = new System.Drawing.Size(133, 100);
            this.buttonWLDW.TabIndex = 1;
            this.buttonWLDW.Text = "往来";
            this.buttonWLDW.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonWLDW.UseVisualStyleBackColor = true;
            this.buttonWLDW.Click += new System.EventHandler(this.buttonWLDW_Click);
            // 
            // buttonCW
            // 
            this.buttonCW.Image = ((System.Drawing.Image)(resources.GetObject("buttonCW.Image")));
            this.buttonCW.Location = new System.Drawing.Point(696, 445);
            this.buttonCW.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCW.Name = "buttonCW";
            this.buttonCW.Size = new System.Drawing.Size(133, 100);
            this.buttonCW.TabIndex = 1;
            this.buttonCW.Text = "仓位";
            this.buttonCW.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonCW.UseVisualStyleBackColor = true;
            this.buttonCW.Click += new System.EventHandler(this.buttonCW_Click);
            // 
            // buttonKjkm
            // 
            this.buttonKjkm.Image = ((System.Drawing.Image)(resources.GetObject("buttonKjkm.Image")));
            this.buttonKjkm.Location = new System.Drawing.Point(29, 59);
            this.buttonKjkm.Margin = new System.Windows.Forms.Padding(4);
            this.buttonKjkm.Name = "buttonKjkm";
            this.buttonKjkm.Size = new System.Drawing.Size(133, 100);
            this.buttonKjkm.TabIndex = 1;
            this.buttonKjkm.Text = "会计科目";
            this.buttonKjkm.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonKjkm.UseVisualStyleBackColor = true;
            this.buttonKjkm.Click += new System.EventHandler(this.buttonKjkm_Click);
            // 
            // sys
            // 
            this.sys.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.sys.Controls.Add(this.buttonJsgl);
            this.sys.Controls.Add(this.buttonYhgl);
            this.sys.Controls.Add(this.buttonSjrz);
            this.sys.Controls.Add(this.buttonCNCS);
            this.sys.Controls.Add(this.buttonCHCS);
            this.sys.Controls.Add(this.buttonKmcs);
            this.sys.Controls.Add(this.buttonXtcs);
            this.sys.Location = new System.Drawing.Point(4, 42);
            this.sys.Margin = new System.Windows.Forms.Padding(4);
            this.sys.Name = "sys";
            this.sys.Padding = new System.Windows.Forms.Padding(4);
            this.sys.Size = new System.Drawing.Size(1063, 640);
            this.sys.TabIndex = 0;
            this.sys.Text = "系统管理";
            // 
            // buttonJsgl
            // 
            this.buttonJsgl.BackColor = System.Drawing.SystemColors.Window;
            this.buttonJsgl.Image = ((System.Drawing.Image)(resources.GetObject("buttonJsgl.Image")));
            this.buttonJsgl.Location = new System.Drawing.Point(33, 205);
            this.buttonJsgl.Margin = new System.Windows.Forms.Padding(4);
            this.buttonJsgl.Name = "buttonJsgl";
            this.buttonJsgl.Size = new System.Drawing.Size(133, 100);
            this.buttonJsgl.TabIndex = 7;
            this.buttonJsgl.Text = "角色管理";
            this.buttonJsgl.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonJsgl.UseVisualStyleBackColor = true;
            this.buttonJsgl.Click += new System.EventHandler(this.buttonJsgl_Click);
            // 
            // buttonYhgl
            // 
            this.buttonYhgl.BackColor = System.Drawing.SystemColors.Window;
            this.buttonYhgl.Image = ((System.Drawing.Image)(resources.GetObject("buttonYhgl.Image")));
            this.buttonYhgl.Location = new System.Drawing.Point(33, 64);
            this.buttonYhgl.Margin = new System.Windows.Forms.Padding(4);
            this.buttonYhgl.Name = "buttonYhgl";
            this.buttonYhgl.Size = new System.Drawing.Size(133, 100);
            this.buttonYhgl.TabIndex = 6;
            this.buttonYhgl.Text = "用户管理";
            this.buttonYhgl.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonYhgl.UseVisualStyleBackColor = true;
            this.buttonYhgl.Click += new System.EventHandler(this.buttonYhgl_Click);
            // 
            // buttonSjrz
            // 
            this.buttonSjrz.Image = ((System.Drawing.Image)(resources.GetObject("buttonSjrz.Image")));
            this.buttonSjrz.Location = new System.Drawing.Point(542, 64);
            this.buttonSjrz.Margin = new System.Windows.Forms.Padding(4);
            this.buttonSjrz.Name = "buttonSjrz";
            this.buttonSjrz.Size = new System.Drawing.Size(133, 100);
            this.buttonSjrz.TabIndex = 4;
            this.buttonSjrz.Text = "上机日志";
            this.buttonSjrz.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonSjrz.UseVisualStyleBackColor = true;
            this.buttonSjrz.Click += new System.EventHandler(this.buttonSjrz_Click);
            // 
            // buttonCNCS
            // 
            this.buttonCNCS.Image = ((System.Drawing.Image)(resources.GetObject("buttonCNCS.Image")));
            this.buttonCNCS.Location = new System.Drawing.Point(193, 205);
            this.buttonCNCS.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCNCS.Name = "buttonCNCS";
            this.buttonCNCS.Size = new System.Drawing.Size(133, 100);
            this.buttonCNCS.TabIndex = 3;
            this.buttonCNCS.Text = "出纳初始数据";
            this.buttonCNCS.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonCNCS.UseVisualStyleBackColor = true;
            this.buttonCNCS.Click += new System.EventHandler(this.buttonCNCS_Click);
            // 
            // buttonCHCS
            // 
            this.buttonCHCS.Image = ((System.Drawing.Image)(resources.GetObject("buttonCHCS.Image")));
            this.buttonCHCS.Location = new System.Drawing.Point(361, 205);
            this.buttonCHCS.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCHCS.Name = "buttonCHCS";
            this.buttonCHCS.Size = new System.Drawing.Size(133, 100);
            this.buttonCHCS.TabIndex = 3;
            this.buttonCHCS.Text = "存货初始数据";
            this.buttonCHCS.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonCHCS.UseVisualStyleBackColor = true;
            this.buttonCHCS.Click += new System.EventHandler(this.buttonChcs_Click);
            // 
            // buttonKmcs
            // 
            this.buttonKmcs.Image = ((System.Drawing.Image)(resources.GetObject("buttonKmcs.Image")));
            this.buttonKmcs.Location = new System.Drawing.Point(361, 64);
            this.buttonKmcs.Margin = new System.Windows.Forms.Padding(4);
            this.buttonKmcs.Name = "buttonKmcs";
            this.buttonKmcs.Size = new System.Drawing.Size(133, 100);
            this.buttonKmcs.TabIndex = 2;
            this.buttonKmcs.Text = "科目初始数据";
            this.buttonKmcs.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonKmcs.UseVisualStyleBackColor = true;
            this.buttonKmcs.Click += new System.EventHandler(this.buttonKmcs_Click);
            // 
            // buttonXtcs
            // 
            this.buttonXtcs.BackColor = System.Drawing.SystemColors.Window;
            this.buttonXtcs.Image = ((System.Drawing.Image)(resources.GetObject("buttonXtcs.Image")));
            this.buttonXtcs.Location = new System.Drawing.Point(193, 64);
            this.buttonXtcs.Margin = new System.Windows.Forms.Padding(4);
            this.buttonXtcs.Name = "buttonXtcs";
            this.buttonXtcs.Size = new System.Drawing.Size(133, 100);
            this.buttonXtcs.TabIndex = 1;
            this.buttonXtcs.Text = "系统参数";
            this.buttonXtcs.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonXtcs.UseVisualStyleBackColor = true;
            this.buttonXtcs.Click += new System.EventHandler(this.buttonXtcs_Click);
            // 
            // buttonWlPrice
            // 
            this.buttonWlPrice.Image = ((System.Drawing.Image)(resources.GetObject("buttonWlPrice.Image")));
            this.buttonWlPrice.Location = new System.Drawing.Point(195, 445);
            this.buttonWlPrice.Margin = new System.Windows.Forms.Padding(4);
            this.buttonWlPrice.Name = "buttonWlPrice";
            this.buttonWlPrice.Size = new System.Drawing.Size(133, 100);
            this.buttonWlPrice.TabIndex = 3;
            this.buttonWlPrice.Text = "物料价格";
            this.buttonWlPrice.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonWlPrice.UseVisualStyleBackColor = true;
            this.buttonWlPrice.Click += new System.EventHandler(this.buttonWlPrice_Click);
            // 
            // FormMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1071, 710);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FormMenu";
            this.Text = "导航图";
            this.Load += new System.EventHandler(this.FormMenu_Load);
            this.tabControl1.ResumeLayout(false);
            this.fin.ResumeLayout(false);
            this.cash.ResumeLayout(false);
            this.asset.ResumeLayout(false);
            this.jxc.ResumeLayout(false);
            this.bas.ResumeLayout(false);
            this.sys.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
