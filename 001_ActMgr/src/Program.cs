/*
 * Starts the app by loading settings into Pub and showing the login dialog, then runs the main
 * form only if login returns OK.
 */
using System;
using System.Windows.Forms;

namespace ActMgr
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both calls must come before any window is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // 账套注册库 evdadorLite.db（Pub.SjkConnStr，程序目录为当前目录）与 xSet.INI 的设置
            Pub.LiteSet = new yPub.SQLite();
            // 许可（branoNo.License.CheckLicenseSimple 经 Ado 读 Pub.Lite）在注册库中
            Pub.Lite = Pub.LiteSet;
            Pub.SjkLjfs = yUtil.Kernel.IniReadValue("System", "SjkLjfs", Pub.iniFile);
            Pub.ApiBaseUrl = yUtil.Kernel.IniReadValue("System", "ApiBaseUrl", Pub.iniFile);

            FormLogin login = new FormLogin();
            // The login form is disposed on both paths; any result other than OK lets Main return
            // and the program exit.
            if (login.ShowDialog() == DialogResult.OK)
            {
                login.Dispose();
                Application.Run(new FormMain());
            }
            else
                login.Dispose();
        }
    }
}
