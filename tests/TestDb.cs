using System;
using System.Data.SQLite;
using System.IO;
using yPub;

namespace Tests
{
    /// <summary>
    /// Fresh databases made from the shipped SQL (data/*.sql), with the process state set as a login sets it.
    /// </summary>
    public static class TestDb
    {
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
            Pub.Lite = new SQLite("Data Source=" + Make("initial.sql"));
            Pub.SjkLjfs = "INI";
            Pub.TID = 1;
            Pub.FUserID = 1;
            Pub.FUser = "admin";
            Pub.IsAdmin = true;
            Pub.Demo = true;
            Pub.FinCurYear = Pub.Lite.GetStr("select Value from sys_param where FType='Finance' and FKey='CurrentYear'");
            Pub.FinCurPeriod = Pub.Lite.GetStr("select Value from sys_param where FType='Finance' and FKey='CurrentPeriod'");
        }
    }
}
