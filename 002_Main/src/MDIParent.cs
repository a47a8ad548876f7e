/*
 * Maximized MDI container. On Load it shows the Pub.TName and Pub.FUser values set at login in its
 * title, then calls FunctionGo with "A" and then "B". The menu repeats either call or closes the
 * form.
 */
using System;
using System.Windows.Forms;

namespace Main
{
    /// <summary>
    /// 工作区（Pub.MDI）：打开时显示主界面和快捷功能，菜单可重新打开它们或退出
    /// </summary>
    public class MDIParent : Form
    {
        private MenuStrip menuStrip1;
        private ToolStripMenuItem menuMain;
        private ToolStripMenuItem menuQuick;
        private ToolStripMenuItem menuExit;

        public MDIParent()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.menuStrip1 = new MenuStrip();
            this.menuMain = new ToolStripMenuItem();
            this.menuQuick = new ToolStripMenuItem();
            this.menuExit = new ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.menuMain, this.menuQuick, this.menuExit });
            this.menuStrip1.Name = "menuStrip1";
            // 
            // menuMain
            // 
            this.menuMain.Name = "menuMain";
            this.menuMain.Text = "主界面";
            this.menuMain.Click += new EventHandler(this.menuMain_Click);
            // 
            // menuQuick
            // 
            this.menuQuick.Name = "menuQuick";
            this.menuQuick.Text = "快捷功能";
            this.menuQuick.Click += new EventHandler(this.menuQuick_Click);
            // 
            // menuExit
            // 
            this.menuExit.Name = "menuExit";
            this.menuExit.Text = "退出";
            this.menuExit.Click += new EventHandler(this.menuExit_Click);
            // 
            // MDIParent
            // 
            this.ClientSize = new System.Drawing.Size(1024, 700);
            this.Controls.Add(this.menuStrip1);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MDIParent";
            this.Text = "财务管理";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.MDIParent_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void MDIParent_Load(object sender, EventArgs e)
        {
            // Read at Load, so Pub must be filled before the form is shown.
            this.Text = "财务管理 - " + Pub.TName + " - " + Pub.FUser;
            MyPublic.FunctionGo("A");
            MyPublic.FunctionGo("B");
        }

        private void menuMain_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("A");
        }

        private void menuQuick_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("B");
        }

        private void menuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
