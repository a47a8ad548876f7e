using System;
using System.Data;
using System.Windows.Forms;

namespace Main
{
    public class FormMain : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.listBoxTopClass = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.treeViewFunction = new System.Windows.Forms.TreeView();
            this.label2 = new System.Windows.Forms.Label();
            this.listBoxFuncOften = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonToRight = new System.Windows.Forms.Button();
            this.buttonToLeft = new System.Windows.Forms.Button();
            this.buttonExpandAll = new System.Windows.Forms.Button();
            this.buttonCollapseAll = new System.Windows.Forms.Button();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolKeMu = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolLPZ = new System.Windows.Forms.ToolStripButton();
            this.toolCPZ = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMXZ = new System.Windows.Forms.ToolStripButton();
            this.toolYEB = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolComputer = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolShareFile = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolBeiwanglu = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolExit = new System.Windows.Forms.ToolStripButton();
            this.buttonToUp = new System.Windows.Forms.Button();
            this.buttonToDown = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBoxTopClass
            // 
            this.listBoxTopClass.Font = new System.Drawing.Font("宋体", 11F);
            this.listBoxTopClass.FormattingEnabled = true;
            this.listBoxTopClass.ItemHeight = 18;
            this.listBoxTopClass.Items.AddRange(new object[] {
            "业务处理"});
            this.listBoxTopClass.Location = new System.Drawing.Point(16, 106);
            this.listBoxTopClass.Margin = new System.Windows.Forms.Padding(4);
            this.listBoxTopClass.Name = "listBoxTopClass";
            this.listBoxTopClass.Size = new System.Drawing.Size(216, 382);
            this.listBoxTopClass.TabIndex = 0;
            this.listBoxTopClass.SelectedIndexChanged += new System.EventHandler(this.listBoxTopClass_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 85);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "模块";
            // 
            // treeViewFunction
            // 
            this.treeViewFunction.Font = new System.Drawing.Font("宋体", 11F);
            this.treeViewFunction.Location = new System.Drawing.Point(264, 106);
            this.treeViewFunction.Margin = new System.Windows.Forms.Padding(4);
            this.treeViewFunction.Name = "treeViewFunction";
            this.treeViewFunction.Size = new System.Drawing.Size(552, 398);
            this.treeViewFunction.TabIndex = 2;
            this.treeViewFunction.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewFunction_AfterSelect);
            this.treeViewFunction.DoubleClick += new System.EventHandler(this.treeViewFunction_DoubleClick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(261, 85);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 15);
            this.label2.TabIndex = 3;
            this.label2.Text = "功能";
            // 
            // listBoxFuncOften
            // 
            this.listBoxFuncOften.Font = new System.Drawing.Font("宋体", 11F);
            this.listBoxFuncOften.FormattingEnabled = true;
            this.listBoxFuncOften.ItemHeight = 18;
            this.listBoxFuncOften.Location = new System.Drawing.Point(997, 106);
            this.listBoxFuncOften.Margin = new System.Windows.Forms.Padding(4);
            this.listBoxFuncOften.Name = "listBoxFuncOften";
            this.listBoxFuncOften.Size = new System.Drawing.Size(304, 382);
            this.listBoxFuncOften.TabIndex = 4;
            this.listBoxFuncOften.DoubleClick += new System.EventHandler(this.listBoxShortCuts_DoubleClick);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(995, 85);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(67, 15);
            this.label3.TabIndex = 5;
            this.label3.Text = "常用功能";
            // 
            // buttonToRight
            // 
            this.buttonToRight.BackColor = System.Drawing.Color.BurlyWood;
            this.buttonToRight.Image = ((System.Drawing.Image)(resources.GetObject("buttonToRight.Image")));
            this.buttonToRight.Location = new System.Drawing.Point(868, 222);
            this.buttonToRight.Margin = new System.Windows.Forms.Padding(4);
            this.buttonToRight.Name = "buttonToRight";
            this.buttonToRight.Size = new System.Drawing.Size(100, 35);
            this.buttonToRight.TabIndex = 6;
            this.buttonToRight.UseVisualStyleBackColor = false;
            this.buttonToRight.Click += new System.EventHandler(this.buttonToRight_Click);
            // 
            // buttonToLeft
            // 
            this.buttonToLeft.BackColor = System.Drawing.Color.BurlyWood;
            this.buttonToLeft.Image = ((System.Drawing.Image)(resources.GetObject("buttonToLeft.Image")));
            this.buttonToLeft.Location = new System.Drawing.Point(868, 311);
            this.buttonToLeft.Margin = new System.Windows.Forms.Padding(4);
            this.buttonToLeft.Name = "buttonToLeft";
            this.buttonToLeft.Size = new System.Drawing.Size(100, 36);
            this.buttonToLeft.TabIndex = 6;
            this.buttonToLeft.UseVisualStyleBackColor = false;
            this.buttonToLeft.Click += new System.EventHandler(this.buttonToLeft_Click);
            // 
            // buttonExpandAll
            // 
            this.buttonExpandAll.BackColor = System.Drawing.Color.BurlyWood;
            this.buttonExpandAll.Location = new System.Drawing.Point(497, 75);
            this.buttonExpandAll.Margin = new System.Windows.Forms.Padding(4);
            this.buttonExpandAll.Name = "buttonExpandAll";
            this.buttonExpandAll.Size = new System.Drawing.Size(69, 25);
            this.buttonExpandAll.TabIndex = 7;
            this.buttonExpandAll.Text = "展开";
            this.buttonExpandAll.UseVisualStyleBackColor = false;
            this.buttonExpandAll.Click += new System.EventHandler(this.buttonExpandAll_Click);
            // 
            // buttonCollapseAll
            // 
            this.buttonCollapseAll.BackColor = System.Drawing.Color.BurlyWood;
            this.buttonCollapseAll.Location = new System.Drawing.Point(575, 75);
            this.buttonCollapseAll.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCollapseAll.Name = "buttonCollapseAll";
            this.buttonCollapseAll.Size = new System.Drawing.Size(69, 25);
            this.buttonCollapseAll.TabIndex = 7;
            this.buttonCollapseAll.Text = "折叠";
            this.buttonCollapseAll.UseVisualStyleBackColor = false;
            this.buttonCollapseAll.Click += new System.EventHandler(this.buttonCollapseAll_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.AutoSize = false;
            this.toolStrip1.BackColor = System.Drawing.Color.BurlyWood;
            this.toolStrip1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolStrip1.BackgroundImage")));
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolKeMu,
            this.toolStripSeparator1,
            this.toolLPZ,
            this.toolCPZ,
            this.toolStripSeparator2,
            this.toolMXZ,
            this.toolYEB,
            this.toolStripSeparator3,
            this.toolComputer,
            this.toolStripButton1,
            this.toolStripSeparator4,
            this.toolRefresh,
            this.toolStripSeparator5,
            this.toolExit,
            this.toolBeiwanglu,
            this.toolShareFile});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1340, 44);
            this.toolStrip1.TabIndex = 8;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolKeMu
            // 
            this.toolKeMu.Image = ((System.Drawing.Image)(resources.GetObject("toolKeMu.Image")));
            this.toolKeMu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolKeMu.Name = "toolKeMu";
            this.toolKeMu.Size = new System.Drawing.Size(63, 41);
            this.toolKeMu.Text = "科目";
            this.toolKeMu.Click += new System.EventHandler(this.toolKeMu_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 44);
            // 
            // toolLPZ
            // 
            this.toolLPZ.Image = ((System.Drawing.Image)(resources.GetObject("toolLPZ.Image")));
            this.toolLPZ.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolLPZ.Name = "toolLPZ";
            this.toolLPZ.Size = new System.Drawing.Size(78, 41);
            this.toolLPZ.Text = "录凭证";
            this.toolLPZ.Click += new System.EventHandler(this.toolLPZ_Click);
            // 
            // toolCPZ
            // 
            this.toolCPZ.Image = ((System.Drawing.Image)(resources.GetObject("toolCPZ.Image")));
            this.toolCPZ.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolCPZ.Name = "toolCPZ";
            this.toolCPZ.Size = new System.Drawing.Size(78, 41);
            this.toolCPZ.Text = "查凭证";
            this.toolCPZ.Click += new System.EventHandler(this.toolCPZ_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 44);
            // 
            // toolMXZ
            // 
            this.toolMXZ.Image = ((System.Drawing.Image)(resources.GetObject("toolMXZ.Image")));
            this.toolMXZ.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolMXZ.Name = "toolMXZ";
            this.toolMXZ.Size = new System.Drawing.Size(78, 41);
            this.toolMXZ.Text = "明细账";
            this.toolMXZ.Click += new System.EventHandler(this.toolMXZ_Click);
            // 
            // toolYEB
            // 
            this.toolYEB.Image = ((System.Drawing.Image)(resources.GetObject("toolYEB.Image")));
            this.toolYEB.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolYEB.Name = "toolYEB";
            this.toolYEB.Size = new System.Drawing.Size(78, 41);
            this.toolYEB.Text = "余额表";
            this.toolYEB.Click += new System.EventHandler(this.toolYEB_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 44);
            // 
            // toolComputer
            // 
            this.toolComputer.Image = ((System.Drawing.Image)(resources.GetObject("toolComputer.Image")));
            this.toolComputer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolComputer.Name = "toolComputer";
            this.toolComputer.Size = new System.Drawing.Size(78, 41);
            this.toolComputer.Text = "计算器";
            this.toolComputer.Click += new System.EventHandler(this.toolComputer_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(6, 44);
            // 
            // toolShareFile
            // 
            this.toolShareFile.Image = ((System.Drawing.Image)(resources.GetObject("toolShareFile.Image")));
            this.toolShareFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolShareFile.Name = "toolShareFile";
            this.toolShareFile.Size = new System.Drawing.Size(93, 41);
            this.toolShareFile.Text = "共享文件";
            this.toolShareFile.Visible = false;
            this.toolShareFile.Click += new System.EventHandler(this.toolShareFile_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 44);
            // 
            // toolBeiwanglu
            // 
            this.toolBeiwanglu.Image = ((System.Drawing.Image)(resources.GetObject("toolBeiwanglu.Image")));
            this.toolBeiwanglu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBeiwanglu.Name = "toolBeiwanglu";
            this.toolBeiwanglu.Size = new System.Drawing.Size(78, 41);
            this.toolBeiwanglu.Text = "备忘录";
            this.toolBeiwanglu.Visible = false;
            this.toolBeiwanglu.Click += new System.EventHandler(this.toolBeiwanglu_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 44);
            // 
            // toolExit
            // 
            this.toolExit.Image = ((System.Drawing.Image)(resources.GetObject("toolExit.Image")));
            this.toolExit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolExit.Name = "toolExit";
            this.toolExit.Size = new System.Drawing.Size(63, 41);
            this.toolExit.Text = "退出";
            this.toolExit.Click += new System.EventHandler(this.toolExit_Click);
            // 
            // buttonToUp
            // 
            this.buttonToUp.BackColor = System.Drawing.Color.BurlyWood;
            this.buttonToUp.Image = ((System.Drawing.Image)(resources.GetObject("buttonToUp.Image")));
            this.buttonToUp.Location = new System.Drawing.Point(868, 464);
            this.buttonToUp.Margin = new System.Windows.Forms.Padding(4);
            this.buttonToUp.Name = "buttonToUp";
            this.buttonToUp.Size = new System.Drawing.Size(100, 35);
            this.buttonToUp.TabIndex = 6;
            this.buttonToUp.UseVisualStyleBackColor = false;
            this.buttonToUp.Click += new System.EventHandler(this.buttonToUp_Click);
            // 
            // buttonToDown
            // 
            this.buttonToDown.BackColor = System.Drawing.Color.BurlyWood;
            this.buttonToDown.Image = ((System.Drawing.Image)(resources.GetObject("buttonToDown.Image")));
            this.buttonToDown.Location = new System.Drawing.Point(868, 552);
            this.buttonToDown.Margin = new System.Windows.Forms.Padding(4);
            this.buttonToDown.Name = "buttonToDown";
            this.buttonToDown.Size = new System.Drawing.Size(100, 36);
            this.buttonToDown.TabIndex = 6;
            this.buttonToDown.UseVisualStyleBackColor = false;
            this.buttonToDown.Click += new System.EventHandler(this.buttonToDown_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1340, 24);
            this.menuStrip1.TabIndex = 9;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // toolRefresh
            // 
            this.toolRefresh.Image = ((System.Drawing.Image)(resources.GetObject("toolRefresh.Image")));
            this.toolRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolRefresh.Name = "toolRefresh";
            this.toolRefresh.Size = new System.Drawing.Size(63, 41);
            this.toolRefresh.Text = "刷新";
            this.toolRefresh.Click += new System.EventHandler(this.toolRefresh_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Snow;
            this.ClientSize = new System.Drawing.Size(1340, 618);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.buttonCollapseAll);
            this.Controls.Add(this.buttonExpandAll);
            this.Controls.Add(this.buttonToDown);
            this.Controls.Add(this.buttonToLeft);
            this.Controls.Add(this.buttonToUp);
            this.Controls.Add(this.buttonToRight);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.listBoxFuncOften);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.treeViewFunction);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listBoxTopClass);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FormMain";
            this.Text = "主界面";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FormMain_Paint);
            this.Resize += new System.EventHandler(this.FormMain_Resize);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private System.Data.DataTable menuTable;
		private System.Windows.Forms.ListBox listBoxTopClass;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TreeView treeViewFunction;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ListBox listBoxFuncOften;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button buttonToRight;
		private System.Windows.Forms.Button buttonToLeft;
		private System.Windows.Forms.Button buttonExpandAll;
		private System.Windows.Forms.Button buttonCollapseAll;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolExit;
		private System.Windows.Forms.Button buttonToUp;
		private System.Windows.Forms.Button buttonToDown;
        private System.Windows.Forms.ToolStripButton toolComputer;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripSeparator toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolKeMu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolLPZ;
        private System.Windows.Forms.ToolStripButton toolCPZ;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolMXZ;
        private System.Windows.Forms.ToolStripButton toolYEB;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolShareFile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolBeiwanglu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton toolRefresh;
        #region 窗体代码
        public FormMain( )
		{
			InitializeComponent();

            menuTable = branoNo.System.Menu.ListByUserid( yPub.Pub.FUserID );

		}
		// 屏幕大小改变事件
		private void FormMain_Resize( object sender, System.EventArgs e )
		{
            toolStrip1.Left = 0;
            toolStrip1.Top = 20;
            toolStrip1.Width = this.Width;
            listBoxTopClass.Height = this.Height - 113;
            treeViewFunction.Height = listBoxTopClass.Height;
            listBoxFuncOften.Height = listBoxTopClass.Height;
            listBoxFuncOften.Width = this.Width - 765;
		}
        // 功能的双击事件
        private void treeViewFunction_DoubleClick(object sender, System.EventArgs e)
        {
            if (treeViewFunction.SelectedNode == null) return;
            if (treeViewFunction.SelectedNode.GetNodeCount(true) > 0) return;
            string id = treeViewFunction.SelectedNode.Text;
            int i = id.IndexOf(' ');
            if (i > 0)
            {
                id = id.Substring(0, i);
            }
            DataRow[] drs = menuTable.Select("ID='" + id + "'", "FIndex");
            if (drs.Length == 1)
            {
                try
                {
                    MyPublic.FunctionOperate(id, drs[0]["DllFile"].ToString(), drs[0]["ClassName"].ToString(), drs[0]["Parameter"].ToString(), drs[0]["RunMode"].ToString(), drs[0]["Power"].ToString());
                }
                catch (System.Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, "error");
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("功能：" + id + " 不存在或已被禁用！", "提示",
                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        private void treeViewFunction_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {

        }
        // 快捷功能双击事件
        private void listBoxShortCuts_DoubleClick(object sender, System.EventArgs e)
        {
            if (listBoxFuncOften.SelectedItem == null) return;
            string id = listBoxFuncOften.SelectedItem.ToString();
            int i = id.IndexOf(' ');
            if (i > 0)
            {
                id = id.Substring(0, i);
            }
            DataRow[] drs = menuTable.Select("ID='" + id + "'", "FIndex");
            if (drs.Length == 1)
            {
                try
                {
                    MyPublic.FunctionOperate(id, drs[0]["DllFile"].ToString(), drs[0]["ClassName"].ToString(), drs[0]["Parameter"].ToString(), drs[0]["RunMode"].ToString(), drs[0]["Power"].ToString());
                }
                catch (System.Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, "error");
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("功能：" + id + " 不存在或已被禁用！", "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        private void FormMain_Load( object sender, System.EventArgs e )
		{
			// 数据
			DataRow[] rows = menuTable.Select( "PID='0'", "FIndex" );
			listBoxTopClass.Items.Clear();
			if ( rows.Length == 0 ) return;
			for ( int i = 0; i < rows.Length; i++ )
			{
				listBoxTopClass.Items.Add( new System.Collections.DictionaryEntry( rows[ i ][ "ID" ].ToString(), rows[ i ][ "Name" ].ToString() ) );
			}
			listBoxTopClass.ValueMember = "Key";
			listBoxTopClass.DisplayMember = "Value";
			if ( listBoxTopClass.Items.Count > 0 )
			{
				listBoxTopClass.SelectedIndex = 0;
			}
            DataTable dt = branoNo.System.Menuoften.ListByUserid( yPub.Pub.FUserID );
            listBoxFuncOften.Items.Clear();
            for ( int j = 0; j < dt.Rows.Count; j++ )
            {
                listBoxFuncOften.Items.Add( dt.Rows[ j ][ "Menu" ].ToString() );
            }
            dt.Dispose();
		}

        private void SaveFuncOften()
        {
            // 删除原来的
            string ErrInfo = branoNo.System.Menuoften.DeleteByUserid( yPub.Pub.FUserID );
            string js = "[";
            // 增加新的
            for ( int i = 0; i < listBoxFuncOften.Items.Count; i++ )
            {
                if ( i > 0 )
                {
                    js = js + ",";

                }
                js = js + "{\"UserID\":" + yPub.Pub.FUserID.ToString() + ",\"FIndex\":" + i.ToString() + ",\"Menu\":\"" + listBoxFuncOften.Items[ i ].ToString() + "\"}";
            }
            js = js + "]";
            ErrInfo = branoNo.System.Menuoften.Adds( js );
        }

		private void buttonExpandAll_Click( object sender, System.EventArgs e )
		{
			treeViewFunction.ExpandAll();
			treeViewFunction.Focus();
		}

		private void buttonCollapseAll_Click( object sender, System.EventArgs e )
		{
			treeViewFunction.CollapseAll();
			treeViewFunction.Focus();
		}

		private void toolExit_Click( object sender, System.EventArgs e )
		{
            yPub.Pub.MDI.Close();
		}

		private void buttonToLeft_Click( object sender, System.EventArgs e )
		{
			// 取消快捷菜单
			if ( listBoxFuncOften.SelectedIndex >= 0 )
			{
				listBoxFuncOften.Items.RemoveAt( listBoxFuncOften.SelectedIndex );
			}
			SaveFuncOften();
		}

		private void buttonToRight_Click( object sender, System.EventArgs e )
		{
			// 将菜单项加到快捷列表中
			String s = "";
            try
            {
                s = treeViewFunction.SelectedNode.Text;

                // 查询是否已经存在
                for ( int i = 0; i < listBoxFuncOften.Items.Count; i++ )
                {
                    if ( listBoxFuncOften.Items[ i ].ToString() == s ) return;
                }
                listBoxFuncOften.Items.Add( s );
                // 选中
                for ( int i = 0; i < listBoxFuncOften.Items.Count; i++ )
                {
                    if ( listBoxFuncOften.Items[ i ].ToString() == s )
                    {
                        listBoxFuncOften.SelectedIndex = i;
                        break;
                    }
                }
            }
            catch
            {
            }
			SaveFuncOften();
		}

		private void buttonToUp_Click( object sender, System.EventArgs e )
		{
			// 上移
			int i = listBoxFuncOften.SelectedIndex;
			if ( i > 0 )
			{
				String s = listBoxFuncOften.Items[ i ].ToString();
				listBoxFuncOften.Items.RemoveAt( i );
				listBoxFuncOften.Items.Insert( i - 1, s );
				SaveFuncOften();
				// 选中
				for ( int j = 0; j < listBoxFuncOften.Items.Count; j++ )
				{
					if ( listBoxFuncOften.Items[ j ].ToString() == s )
					{
						listBoxFuncOften.SelectedIndex = j;
						break;
					}
				}
			}
		}

		private void buttonToDown_Click( object sender, System.EventArgs e )
		{
			// 下移
			int i = listBoxFuncOften.SelectedIndex;
			if ( ( i >= 0 ) && ( i < listBoxFuncOften.Items.Count - 1 ) )
			{
				String s = listBoxFuncOften.Items[ i ].ToString();
				listBoxFuncOften.Items.RemoveAt( i );
				listBoxFuncOften.Items.Insert( i + 1, s );
				SaveFuncOften();
				// 选中
				for ( int j = 0; j < listBoxFuncOften.Items.Count; j++ )
				{
					if ( listBoxFuncOften.Items[ j ].ToString() == s )
					{
						listBoxFuncOften.SelectedIndex = j;
						break;
					}
				}
			}
		}

        private void toolComputer_Click(object sender, System.EventArgs e)
        {
            System.Diagnostics.Process.Start("calc.exe");
        }

        private void listBoxTopClass_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string Klass = "0";
            // 点击左边类目列表
            if (listBoxTopClass.SelectedItem == null) return;
            Klass = ((System.Collections.DictionaryEntry)listBoxTopClass.SelectedItem).Key.ToString();

            DataRow[] drs = menuTable.Select("PID='" + Klass.Substring(0, 1) + "'", "FIndex");
            // 构建菜单树
            treeViewFunction.Nodes.Clear();
            for (int i = 0; i < drs.Length; i++)
            {
                TreeNode root = treeViewFunction.Nodes.Add(drs[i]["ID"].ToString(), drs[i]["ID"].ToString() + " " + drs[i]["Name"].ToString());
                DataRow[] drs2 = menuTable.Select("PID='" + drs[i]["ID"].ToString() + "'", "FIndex");
                for (int j = 0; j < drs2.Length; j++)
                {
                    root.Nodes.Add(drs2[j]["ID"].ToString(), drs2[j]["ID"].ToString() + " " + drs2[j]["Name"].ToString());
                }
            }
            treeViewFunction.ExpandAll();
        }

        private void toolKeMu_Click(object sender, System.EventArgs e)
        {
            MyPublic.FunctionGo("211");
        }

        private void toolLPZ_Click(object sender, System.EventArgs e)
        {
            MyPublic.FunctionGo("311");
        }

        private void toolCPZ_Click(object sender, System.EventArgs e)
        {
            MyPublic.FunctionGo("312");
        }

        private void toolMXZ_Click(object sender, System.EventArgs e)
        {
            MyPublic.FunctionGo("322");
        }

        private void toolYEB_Click(object sender, System.EventArgs e)
        {
            MyPublic.FunctionGo("331");
        }

        private void FormMain_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            this.Text = "主界面";
        }

        private void toolShareFile_Click(object sender, System.EventArgs e)
        {
           
        }

        private void toolBeiwanglu_Click(object sender, System.EventArgs e)
        {
            
        }

        // 刷新菜单
        private void toolRefresh_Click(object sender, System.EventArgs e)
        {
            menuTable = branoNo.System.Menu.ListByUserid( yPub.Pub.FUserID );
            FormMain_Load( null, null );
        }
        #endregion

    }
}
