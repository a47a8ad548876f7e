using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using yPub;

namespace Tests
{
    /// <summary>
    /// Fresh databases made from the shipped SQL (data/*.sql), with the process state set as a login sets it.
    /// </summary>
    public static class TestDb
    {
        /// <summary>
        /// Mono finalizes undisposed forms after the static fonts when the test domain unloads, and that crashes the
        /// run: dispose the open forms and finalize the rest while everything is still alive.
        /// </summary>
        static TestDb()
        {
            AppDomain.CurrentDomain.DomainUnload += (s, e) =>
            {
                foreach (Form f in new List<Form>(System.Linq.Enumerable.Cast<Form>(Application.OpenForms)))
                {
                    f.Dispose();
                }
                GC.Collect();
                GC.WaitForPendingFinalizers();
            };
        }

        public static string DataDir
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "data", "initial.sql")))
                {
                    dir = Path.GetDirectoryName(dir.TrimEnd('/', '\\'));
                }
                return Path.Combine(dir, "data");
            }
        }

        /// <summary>
        /// Runs the SQL files in order into a new database file and returns its path.
        /// </summary>
        public static string Make(params string[] sqlFiles)
        {
            string file = Path.Combine(Path.GetTempPath(), "t" + Guid.NewGuid().ToString("N") + ".db");
            using (var con = new SQLiteConnection("Data Source=" + file))
            {
                con.Open();
                foreach (string f in sqlFiles)
                {
                    using (var cmd = new SQLiteCommand(File.ReadAllText(Path.Combine(DataDir, f)), con))
                    {
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            return file;
        }

        /// <summary>
        /// New registry and account-set databases, logged in as the seeded admin (ID 1) of TID 1.
        /// </summary>
        public static void Fresh()
        {
            Pub.LiteSet = new SQLite("Data Source=" + Make("registry.sql", "api.sql"));
            Pub.SjkConnStr = "Data Source=" + Make("initial.sql");
            Pub.Lite = new SQLite(Pub.SjkConnStr);
            Pub.SjkLjfs = "INI";
            Pub.TID = 1;
            Pub.FUserID = 1;
            Pub.FUser = "admin";
            Pub.IsAdmin = true;
            Pub.Demo = true;
            Pub.FinCurYear = Pub.Lite.GetStr("select Value from sys_param where FType='Finance' and FKey='CurrentYear'");
            Pub.FinCurPeriod = Pub.Lite.GetStr("select Value from sys_param where FType='Finance' and FKey='CurrentPeriod'");
        }
    
        /// <summary>A form's private field, e.g. a control.</summary>
        public static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);
        }

        /// <summary>Calls a private event handler such as "toolSave_Click".</summary>
        public static void Click(object o, string handler)
        {
            o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public)
                .Invoke(o, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Runs the action and closes each message box it shows (Mono's MessageBoxForm); returns their texts.
        /// </summary>
        public static List<string> Boxes(Action action)
        {
            var texts = new List<string>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.GetType().Name.Contains("MessageBox"))
                    {
                        texts.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                        f.Close();
                        return;
                    }
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return texts;
        }
    }

    /// <summary>
    /// out/ApiStub.exe run from a temp folder on its own registry and a free port.
    /// </summary>
    public class Stub : IDisposable
    {
        public string Db, Url;
        string dir = Path.Combine(Path.GetTempPath(), "stub" + Guid.NewGuid().ToString("N"));
        Process p;

        public Stub()
        {
            Directory.CreateDirectory(dir);
            foreach (string f in new[] { "ApiStub.exe", "ApiStub.exe.config", "Newtonsoft.Json.dll", "System.Data.SQLite.dll", "libe_sqlite3.so" })
                File.Copy(Path.Combine(TestDb.DataDir, "..", "out", f), Path.Combine(dir, f));
            Db = Path.Combine(dir, "evdadorLite.db");
            File.Copy(TestDb.Make("registry.sql", "api.sql"), Db, true);
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            File.WriteAllText(Path.Combine(dir, "xSet.INI"), "[System]\nApiBaseUrl=" + Url + "\n");
            p = Process.Start(new ProcessStartInfo("mono", Path.Combine(dir, "ApiStub.exe")) { UseShellExecute = false, RedirectStandardOutput = true });
            p.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            p.Kill();
            p.WaitForExit();
            Directory.Delete(dir, true);
        }
    }
}
