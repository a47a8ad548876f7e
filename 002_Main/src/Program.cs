/*
 * Shows the login dialog modally and exits unless it returns OK. On OK it creates the MDI parent,
 * stores it in Pub.MDI and runs the message loop on it.
 */
using System;
using System.Windows.Forms;

namespace Main
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
           
            FormLogin login = new FormLogin();

            if (login.ShowDialog() != DialogResult.OK)
            {
                login.Dispose();

                Application.Exit();
            }
            else
            {
                login.Dispose();

                // This must be set before Run, because MyPublic opens MDI children under Pub.MDI.
                yPub.Pub.MDI = new MDIParent();
                Application.Run(yPub.Pub.MDI);
            }
        }
    }
}
