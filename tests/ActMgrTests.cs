/*
 * Drives the account-set manager's jobs through branoNo.System.ActMgr, branoNo.User and the ActMgr
 * forms. xunit builds a new instance for each test, so the constructor gives every test its own
 * registry database, points the app domain's base directory and the current directory at the test
 * binaries folder, and sets Pub to a logged-in admin. Dispose puts both directories back
 * afterwards. Tests on computers, users, tenant users and online users call UseStub. UseStub moves
 * Pub.LiteSet and Pub.ApiBaseUrl to the Stub fixture, which xunit creates once and shares across
 * the whole class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Act = branoNo.System.ActMgr;

namespace Tests
{
    /// <summary>
    /// ActMgr.exe's jobs through branoNo as its forms call them, on a registry made from the shipped SQL.
    /// Data initialisation, backup and restore work in tests/bin/data and tests/bin/data.bak.
    /// </summary>
    public class ActMgrTests : IClassFixture<Stub>, IDisposable
    {
        /// <summary>
        /// Shared ApiStub process injected through IClassFixture; only tests that call UseStub use
        /// it, and its state carries over between those tests.
        /// </summary>
        Stub stub;
        /// <summary>
        /// Field initialisers run before the constructor body, so these hold the directories as
        /// they were before any change, for Dispose to restore.
        /// </summary>
        string bin = AppDomain.CurrentDomain.BaseDirectory, cwd = Environment.CurrentDirectory;
        /// <summary>
        /// Reaches the domain's setup object through the non-public SetupInformationNoCopy
        /// property, so the constructor can set ApplicationBase and Dispose can reset it.
        /// </summary>
        AppDomainSetup setup = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(AppDomain.CurrentDomain);

        public ActMgrTests(Stub stub)
        {
            this.stub = stub;
            // As in the program: the base directory ends with '/' (ActMgr appends "data\\" to it; xunit's on Mono
            // does not), and it is the current directory (ActMgr opens "data/<Name>.db" relative to it).
            setup.ApplicationBase = bin.TrimEnd('/') + "/";
            Environment.CurrentDirectory = bin;
            // TestDb.Make writes a new temp file on each call, so a tenant deleted or disabled in
            // one test is not seen by the next.
            Pub.LiteSet = new yPub.SQLite("Data Source=" + TestDb.Make("registry.sql", "api.sql"));
            // The demo-mode refusals expected in NewAndAttachRefusedInDemo and EditRefusedInDemo
            // rest on this flag.
            Pub.Demo = true;
            Pub.FUserID = 1;
            Pub.FUser = Pub.FUserName = "admin";
            // A random token per test; OnLineUsers later looks for this value in the stub's online
            // list and takes it offline.
            Pub.Token = Guid.NewGuid().ToString();
            // Creates the folders that initialisation, backup and restore read and write;
            // CreateDirectory does nothing when they already exist.
            Directory.CreateDirectory(Path.Combine(bin, "data"));
            Directory.CreateDirectory(Path.Combine(bin, "data.bak"));
        }

        public void Dispose()
        {
            // Restores the base directory exactly as captured, without the trailing '/' that the
            // constructor added.
            setup.ApplicationBase = bin;
            Environment.CurrentDirectory = cwd;
        }

        /// <summary>
        /// After this call, the registry made in the constructor is no longer used; reads and
        /// writes go to the stub's database and API.
        /// </summary>
        void UseStub()
        {
            Pub.LiteSet = new yPub.SQLite("Data Source=" + stub.Db);
            Pub.ApiBaseUrl = stub.Url;
        }

        /// <summary>
        /// Builds a dictionary from alternating keys and values: P("AID", 2, "Name", "x") gives
        /// AID→2 and Name→"x". A repeated key keeps its last value. A non-string key fails the
        /// cast. An odd argument count throws IndexOutOfRangeException on the missing last value.
        /// </summary>
        static Dictionary<string, object> P(params object[] kv)
        {
            var p = new Dictionary<string, object>();
            for (int i = 0; i < kv.Length; i += 2) p[(string)kv[i]] = kv[i + 1];
            return p;
        }

        /// <summary>
        /// Showing the form runs its Load handling before the test uses it; the caller must close
        /// or dispose the returned form.
        /// </summary>
        static ActMgr.FormMain Shown()
        {
            var f = new ActMgr.FormMain();
            f.Show();
            return f;
        }

        [Fact]
        public void Login()
        {
            // Cleared first, so the check below shows that the login call itself set the user ID
            // to 1.
            Pub.FUserID = 0;
            Assert.True(branoNo.User.CheckUserActMgr("admin", "123456", ""));
            Assert.Equal(1, Pub.FUserID);
        }

        [Fact]
        public void LoginWrongPasswordRefused()
        {
            bool ok = true;
            // The wrong password must show exactly one message box with the wrong-password text,
            // and the call must return false.
            Assert.Equal(new[] { "密码不正确!" }, TestDb.Boxes(() => ok = branoNo.User.CheckUserActMgr("admin", "654321", "")));
            Assert.False(ok);
        }

        [Fact]
        public void List()
        {
            // A null filter lists both seeded tenants in order: demo, audited, and company,
            // created, both made by admin.
            var t = Act.TenantList(null);
            Assert.Equal("demo 已审核 admin,company 创建 admin", string.Join(",", t.Select(x => x.Name + " " + x.StatusName + " " + x.CreateUserName)));
        }

        [Fact]
        public void NewAndAttachRefusedInDemo()
        {
            // The refusal comes back in Msg, and the count shows that no third tenant was added.
            Assert.Equal("演示状态不能增加账套!", Act.Add(P("Name", "shop", "StartYear", 2026, "StartPeriod", 1, "FStatus", 100)).Msg);
            Assert.Equal(2, Act.TenantList(null).Length);
        }

        [Fact]
        public void EditRefusedInDemo()
        {
            // Edit returns its message as a plain string; reading AID 2 back confirms that its
            // name is unchanged.
            Assert.Equal("演示状态不能修改账套!", Act.Edit(P("AID", "2", "Name", "shop", "StartYear", 2026, "StartPeriod", 1)));
            Assert.Equal("company", Act.Get("2")["Name"]);
        }

        [Fact]
        public void DisableEnable()
        {
            // An empty string means success; tenant AID 2 goes to status -1 when disabled and back
            // to 1 when enabled.
            Assert.Equal("", Act.Disable("2"));
            Assert.Equal(-1, Act.TenantList(null)[1].FStatus);
            Assert.Equal("", Act.Enable("2"));
            Assert.Equal(1, Act.TenantList(null)[1].FStatus);
        }

        [Fact]
        public void Delete()
        {
            // Disabling AID 2 first lets Delete succeed, leaving one tenant.
            Act.Disable("2");
            Assert.Equal("", Act.Delete("2"));
            Assert.Single(Act.TenantList(null));
        }

        [Fact]
        public void DeleteEnabledRefused()
        {
            // AID 1 has not been disabled, so Delete returns the failure message and both tenants
            // remain.
            Assert.Equal("账套删除失败！", Act.Delete("1"));
            Assert.Equal(2, Act.TenantList(null).Length);
        }

        [Fact]
        public void DataInit()
        {
            // Deleting company.db first means the query below can only read a database that ActIni
            // created.
            string fn = Path.Combine(bin, "data", "company.db");
            File.Delete(fn);
            File.Copy(TestDb.Make("initial.sql"), Path.Combine(bin, "data", "initial.db"), true);
            // Initialising AID 2 at year 2025 and period 7 moves its status to 100, and the new
            // database holds 2025 and 7 as both the start and the current year and period.
            Assert.Equal("", Act.ActIni(P("AID", 2, "TID", 1, "Name", "company", "StartYear", 2025, "StartPeriod", 7)));
            Assert.Equal(100, Act.TenantList(null)[1].FStatus);
            Assert.Equal("2025,7,2025,7", new yPub.SQLite("Data Source=" + fn).GetStr("select group_concat(Value) from sys_param where FType='Finance' and (FKey like 'Start%' or FKey like 'Current%')"));
        }

        [Fact]
        public void DataInitRefusedUnlessCreated()
        {
            var f = Shown();
            // Lite is cleared so that any initialisation would leave it non-null; the handler must
            // show one box instead and leave it null.
            Pub.Lite = null;
            Assert.Single(TestDb.Boxes(() => typeof(ActMgr.FormMain).GetMethod("toolDB_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, null })));
            Assert.Null(Pub.Lite);
            f.Dispose();
        }

        [Fact]
        public void Backup()
        {
            // The content "d" is what the backup copy is compared against.
            File.WriteAllText(Path.Combine(bin, "data", "demo.db"), "d");
            // Backup records BackupAt and BackupFile on tenant 1; the file is looked up by that
            // name under data.bak and then deleted.
            Assert.Equal("", Act.TenantBackup(P("AID", 1, "Name", "demo")));
            var t = Act.TenantList(null)[0];
            Assert.NotEqual("", t.BackupAt);
            Assert.Equal("d", File.ReadAllText(Path.Combine(bin, "data.bak", t.BackupFile)));
            File.Delete(Path.Combine(bin, "data.bak", t.BackupFile));
        }

        [Fact]
        public void DumpBackupWritesTheWholeDumpToTheFile()
        {
            // Works in its own temp folder; ini keeps the previous Pub.iniFile so it can be set
            // back at the end.
            string dir = Path.Combine(Path.GetTempPath(), "dump" + Guid.NewGuid().ToString("N")) + "/", ini = Pub.iniFile;
            Directory.CreateDirectory(dir);
            // A shell script named mysqldump.exe reads one line from standard input and then
            // writes 200000 'x' bytes; chmod makes it runnable.
            File.WriteAllText(dir + "mysqldump.exe", "#!/bin/sh\nread key\nhead -c 200000 /dev/zero | tr '\\0' x\n");
            Process.Start("chmod", "+x " + dir + "mysqldump.exe").WaitForExit();
            // The INI points the Backup section's tool and backup paths at the temp folder and
            // names database d.
            File.WriteAllText(dir + "xSet.INI", "[Backup]\nToolPath=" + dir + "\nBackupPath=" + dir + "\nDbf=d\nKey=k\n");
            Pub.iniFile = dir + "xSet.INI";
            var f = Shown();
            // The handler must end with exactly one message box with the text shown here.
            Assert.Equal(new[] { "p.ExitCode == 0" }, TestDb.Boxes(() => TestDb.Click(f, "toolBackup_Click2")));
            // Exactly one backup_d_*.sql file must exist, and it must hold all 200000 bytes the
            // script wrote.
            Assert.Equal(200000, new FileInfo(Directory.GetFiles(dir, "backup_d_*.sql").Single()).Length);
            f.Dispose();
            Pub.iniFile = ini;
            Directory.Delete(dir, true);
        }

        [Fact]
        public void Restore()
        {
            File.WriteAllText(Path.Combine(bin, "data.bak", "r.bak"), "r");
            // The test expects restore to copy data.bak/r.bak to data/r.db, named from the Name
            // value.
            Assert.Equal("", Act.TenantRestore(P("AID", 1, "Name", "r", "BackupFile", "r.bak")));
            Assert.Equal("r", File.ReadAllText(Path.Combine(bin, "data", "r.db")));
        }

        [Fact]
        public void LicenceWrongCodeRefused()
        {
            // The seeded licence reports product Mini; a wrong verification code returns the
            // English error and leaves the stored VerificationCode empty.
            Assert.Equal("Mini", Act.LicenseGet()["Product"]);
            Assert.Equal("VerificationCode is error !", Act.LicenseSave(P("LicenseCode", "1", "Product", "Mini", "Customer", "c", "Phone", "1", "VerificationCode", "x")));
            Assert.Equal("", Act.LicenseGet()["VerificationCode"]);
        }

        [Fact]
        public void ExitWritesLog()
        {
            // Closing the main form must write the exit entry to sys_userlog in the registry.
            Shown().Close();
            Assert.Equal("退出账套管理", Pub.LiteSet.GetStr("select Description from sys_userlog"));
        }

        [Fact]
        public void Computers()
        {
            // Renames the first listed computer and disables it; the list must then show both
            // changes before the computer is enabled again for later stub tests.
            UseStub();
            string id = branoNo.System.Computer.List().Rows[0]["ID"].ToString();
            Assert.Equal("", branoNo.System.Computer.Edit(P("ID", int.Parse(id), "Description", "前台")));
            Assert.Equal("", branoNo.System.Computer.Disable(id));
            DataRow r = branoNo.System.Computer.List().Rows[0];
            Assert.Equal("前台 禁用", r["Description"] + " " + r["StatusName"]);
            Assert.Equal("", branoNo.System.Computer.Enable(id));
        }

        [Fact]
        public void Users()
        {
            UseStub();
            // UserAdd and UserEdit report success as code "0", while UserResetKey and
            // UserModifyKey return an empty string.
            Assert.Equal("0", Act.UserAdd(P("Name", "u1", "Description", "", "Phone", "", "Email", "", "Key", ""))["code"].ToString());
            int id = Convert.ToInt32(branoNo.System.User.AvailableList(null).Select("Name='u1'")[0]["ID"]);
            Assert.Equal("0", Act.UserEdit(P("ID", id, "Name", "u1", "Description", "会计"))["code"].ToString());
            // Password chain: reset to 654321, change it to abc, then the manager login must
            // accept abc.
            Assert.Equal("", Act.UserResetKey(id, "654321"));
            Assert.Equal("", Act.UserModifyKey(id, "654321", "abc"));
            Assert.True(branoNo.User.CheckUserActMgr("u1", "abc", ""));
            Pub.TID = 0;   // 账套管理的用户不属任何账套，密码在注册库
            // After the change to def succeeds, the manager login is checked against the new
            // password.
            Assert.Equal("", branoNo.System.User.ModifyKey(id, "abc", "def"));
            Assert.True(branoNo.User.CheckUserActMgr("u1", "def", ""));
        }

        [Fact]
        public void TenantUsers()
        {
            UseStub();
            // User 1 of tenant 1 is enabled again afterwards, because the stub is shared by the
            // class's other tests.
            Assert.Equal("", branoNo.System.TenantUser.Disable("1", "1"));
            Assert.Equal("禁用", branoNo.System.TenantUser.List("1").Rows[0]["StatusName"]);
            Assert.Equal("", branoNo.System.TenantUser.Enable("1", "1"));
        }

        [Fact]
        public void OnLineUsers()
        {
            UseStub();
            // The constructor's token must be among the stub's online users, and OffLine on it
            // returns code 0.
            Assert.Contains(Act.OnLineUserList().Rows.Cast<DataRow>(), r => r["Token"].ToString() == Pub.Token);
            Assert.Equal("0", Act.OffLine(Pub.Token)["code"].ToString());
        }
    }
}
