/*
 * Tests the main program's login, the opening of functions by code and the frequently used
 * function list. xUnit creates the Stub fixture once for the class, so a single ApiStub process
 * serves every test. Only the list test points Pub.ApiBaseUrl at that process. Each test starts
 * from TestDb.Fresh, and the tests that change the current directory restore it in a finally
 * block.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using yPub;

namespace Tests
{
    /// <summary>
    /// Main.exe: login, opening functions by code, and the frequently used list of the main menu screen.
    /// </summary>
    public class MainTests : IClassFixture<Stub>
    {
        private readonly Stub stub;

        public MainTests(Stub stub)
        {
            this.stub = stub;
        }

        [Fact]
        public void LoginOpensTheChosenSetAndSetsTheState()
        {
            TestDb.Fresh();
            // Lays out a temporary folder with the account-set database copied as data/demo.db and
            // the registry copied as evdadorLite.db. Login then runs with this folder as the
            // current directory, so the relative paths asserted below resolve inside it.
            string dir = Path.Combine(Path.GetTempPath(), "m" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "data"));
            // Substring strips the "Data Source=" prefix from each connection string to leave the
            // file path.
            File.Copy(new SQLite(Pub.SjkConnStr).conn.Substring("Data Source=".Length), Path.Combine(dir, "data", "demo.db"));
            File.Copy(Pub.LiteSet.conn.Substring("Data Source=".Length), Path.Combine(dir, "evdadorLite.db"));
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = dir;
            try
            {
                // The registry is now named by a relative file URI, so it is read from the
                // temporary folder.
                Pub.SjkConnStr = "URI=file:evdadorLite.db";
                var login = new Main.FormLogin();
                var tenant = (peltaNor.System.Tenant)TestDb.Get<ComboBox>(login, "comboTenant").SelectedItem;
                Assert.Equal("demo", tenant.Name);

                bool ok = true;
                // ok starts as true, so the next assert proves that Login returned false rather
                // than that the lambda never ran.
                Assert.Equal(new[] { "密码不正确!" }, TestDb.Boxes(() => ok = Main.FormLogin.Login(tenant, "admin", "x")));
                Assert.False(ok);

                Assert.True(Main.FormLogin.Login(tenant, "admin", "123456"));
                Assert.Equal("Data Source=data/demo.db", Pub.Lite.conn);
                Assert.Equal(1, Pub.TID);
                Assert.Equal("2026", Pub.FinCurYear);
                Assert.False(string.IsNullOrEmpty(Pub.Token));
                Assert.True(Pub.Demo);
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
            }
        }

        [Fact]
        public void FunctionGoOpensModulesByCodeAndRefusesOthers()
        {
            TestDb.Fresh();
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            try
            {
                Pub.MDI = new Main.MDIParent();
                Main.MyPublic.menuTable = null;
                Main.MyPublic.FunctionGo("211");
                Assert.Contains(Pub.MDI.MdiChildren, f => f is xBas.KjkmList);

                Assert.Equal(new[] { "功能：999 不存在或已被禁用！" }, TestDb.Boxes(() => Main.MyPublic.FunctionGo("999")));

                // Once admin rights and all powers are removed, opening 511 must be refused and no
                // asset list may appear.
                Pub.IsAdmin = false;
                Pub.Powers = new string[] { };
                Assert.Equal(new[] { "您没有该项权限!" }, TestDb.Boxes(() => Main.MyPublic.FunctionGo("511")));
                Assert.DoesNotContain(Pub.MDI.MdiChildren, f => f is xAsset.AssetList);
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                Pub.MDI.Dispose();
            }
        }

        [Fact]
        public void FrequentlyUsedListIsKeptThroughTheApiServer()
        {
            TestDb.Fresh();
            Pub.ApiBaseUrl = stub.Url;

            var form = new Main.FormMain();
            // Calls the load handler by reflection instead of showing the form.
            TestDb.Click(form, "FormMain_Load");
            // Selects the second top class and moves every node of its function tree into the
            // often list. Moving the second entry up then puts it first, which the reload below
            // checks.
            TestDb.Get<ListBox>(form, "listBoxTopClass").SelectedIndex = 1;
            var tree = TestDb.Get<TreeView>(form, "treeViewFunction");
            foreach (TreeNode node in tree.Nodes)
            {
                tree.SelectedNode = node;
                TestDb.Click(form, "buttonToRight_Click");
            }
            var often = TestDb.Get<ListBox>(form, "listBoxFuncOften");
            often.SelectedIndex = 1;
            TestDb.Click(form, "buttonToUp_Click");

            // A second FormMain loads the list again, so the order checked here is the one saved
            // through the stub server.
            var again = new Main.FormMain();
            TestDb.Click(again, "FormMain_Load");
            Assert.Equal(new[] { "21E 成本项目", "211 会计科目" }, TestDb.Get<ListBox>(again, "listBoxFuncOften").Items.Cast<string>());

            often = TestDb.Get<ListBox>(again, "listBoxFuncOften");
            often.SelectedIndex = 0;
            TestDb.Click(again, "buttonToLeft_Click");
            // Removing the first entry must leave only 211 saved for the user. The check reads the
            // table through Menuoften.ListByUserid rather than through the form.
            Assert.Equal("211 会计科目", branoNo.System.Menuoften.ListByUserid(Pub.FUserID).Rows.Cast<System.Data.DataRow>().Single()["Menu"]);
        }
    }
}
