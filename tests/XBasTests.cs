/*
 * Drives the xBas chart-of-accounts list and edit windows, account groups, default-chart import,
 * Excel export and import, status changes, list formats and several picker dialogs as real
 * WinForms forms, against a database that most tests reset first with TestDb.Fresh. XBasUi runs a
 * 30 ms timer that answers each message box and records its text. It hands every other modal
 * window to OnDialog, which runs inside that window's own modal loop. Its Dispose stops the timer,
 * disposes the dialogs and rethrows the first handler failure. Tests read controls by field name
 * through Get, press buttons through TestDb.Click, and check results both on screen and with
 * Pub.Lite queries. A test creates XBasUi and sets OnDialog or Answer before the action that
 * raises a window, and asserts Messages only after that action returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using xBas;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Drives the xBas forms as a user would: answers each message box (Mono's MessageBoxForm) and
    /// hands every other modal window to OnDialog, which fills it in and presses its buttons.
    /// </summary>
    internal sealed class XBasUi : IDisposable
    {
        /// <summary>
        /// Text of each message box, in the order the timer met them; tests compare the whole list,
        /// so one extra or missing box fails them.
        /// </summary>
        public readonly List<string> Messages = new List<string>();
        /// <summary>The answer to Yes/No questions.</summary>
        public DialogResult Answer = DialogResult.Yes;
        /// <summary>Called once for each modal window that is not a message box, inside its modal loop.</summary>
        public Action<Form> OnDialog;
        /// <summary>
        /// Each modal window handed to OnDialog, kept so Dispose can dispose it and so tests can
        /// count how many windows an action opened.
        /// </summary>
        public readonly List<Form> Dialogs = new List<Form>();

        /// <summary>
        /// A WinForms timer, so Tick runs on the UI thread and only while some message loop is
        /// pumping, such as a modal dialog's or a message box's.
        /// </summary>
        private readonly Timer timer;
        /// <summary>
        /// A box or dialog stays in OpenForms until it closes, so without this set a later tick
        /// would answer the same box again or hand a dialog to OnDialog twice.
        /// </summary>
        private readonly HashSet<Form> seen = new HashSet<Form>();

        /// <summary>
        /// The timer starts at once, so the object must exist before the click that raises a
        /// window, as each using block in the tests arranges.
        /// </summary>
        public XBasUi()
        {
            // 30 ms between ticks keeps the wait for each box short; each tick does at most one
            // form's work.
            timer = new Timer { Interval = 30 };
            timer.Tick += Tick;
            timer.Start();
        }

        /// <summary>
        /// Deals with at most one form per tick and returns after it, so windows that open together
        /// are handled over successive ticks.
        /// </summary>
        private void Tick(object sender, EventArgs e)
        {
            // A snapshot, so forms that open or close while the loop runs do not disturb the
            // enumeration.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
            {
                // A form not yet visible is skipped without being marked, so a later tick picks it
                // up once it shows.
                if (!f.Visible || seen.Contains(f)) continue;
                if (f.GetType().Name == "MessageBoxForm")
                {
                    seen.Add(f);
                    // Reads the box's private fields msgbox_text and msgbox_buttons; if either
                    // field is absent, GetField returns null and the next call throws inside the
                    // tick.
                    BindingFlags bf = BindingFlags.NonPublic | BindingFlags.Instance;
                    Messages.Add((string)f.GetType().GetField("msgbox_text", bf).GetValue(f));
                    var buttons = (MessageBoxButtons)f.GetType().GetField("msgbox_buttons", bf).GetValue(f);
                    // Setting DialogResult on a modal form closes it and makes MessageBox.Show
                    // return that value: Yes/No boxes get Answer, so with Answer set to No a
                    // delete question is refused, and every other button set gets OK.
                    f.DialogResult = buttons == MessageBoxButtons.YesNo ? Answer : DialogResult.OK;
                    return;
                }
                // Only modal windows are taken; forms the tests open with Show, such as the list
                // under test, are left alone.
                if (f.Modal)
                {
                    seen.Add(f);
                    Dialogs.Add(f);
                    Form form = f;
                    // Run the handler from the dialog's own loop, not inside this tick, so that
                    // message boxes it raises are answered by later ticks.
                    f.BeginInvoke((Action)(() =>
                    {
                        try
                        {
                            // With no handler the window is closed unanswered, so an unexpected
                            // dialog cannot block the test forever.
                            if (OnDialog != null) OnDialog(form);
                            else form.Close();
                        }
                        catch (Exception ex)
                        {
                            // A failed check inside the dialog closes it and fails the test on Dispose.
                            if (Error == null) Error = ex;
                            // Closing ends the dialog's modal loop, so the action under test
                            // returns and the test reaches Dispose, where the failure is rethrown.
                            form.Close();
                        }
                    }));
                    return;
                }
            }
        }

        /// <summary>
        /// Only the first failure is kept; it is stored rather than thrown because an exception
        /// inside the modal loop would not reach the test method.
        /// </summary>
        public Exception Error;

        /// <summary>
        /// Stops the timer first so no tick runs during disposal, and throws only after every
        /// dialog is disposed, so a failed check still cleans up.
        /// </summary>
        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
            // Undisposed dialogs would be finalized when the test domain unloads, which crashes Mono.
            foreach (Form d in Dialogs) d.Dispose();
            // The dialog's exception is kept as the inner exception, so its stack trace points at
            // the failing check.
            if (Error != null) throw new Exception("in dialog: " + Error.Message, Error);
        }

        /// <summary>
        /// Walks c's descendants depth first, parent before children, without c itself; the export
        /// test uses it to reach the controls of a dialog that has no named fields to read.
        /// </summary>
        public static IEnumerable<Control> All(Control c)
        {
            foreach (Control x in c.Controls)
            {
                yield return x;
                foreach (Control y in All(x)) yield return y;
            }
        }
    }

    public class XBasTests
    {
        /// <summary>
        /// Shorthand for TestDb.Get, which the tests use to read a form's control by its field
        /// name.
        /// </summary>
        private static T Get<T>(object o, string field) { return TestDb.Get<T>(o, field); }

        /// <summary>
        /// Opens the list modeless; DoEvents processes the messages queued by showing it before the
        /// tests read its tree and grid.
        /// </summary>
        private static KjkmList OpenKjkmList()
        {
            var f = new KjkmList();
            f.Show();
            Application.DoEvents();
            return f;
        }

        /// <summary>
        /// Reads ColCode of every grid row in display order, such as { "1601", "1602", "1606" }
        /// after node 1-102 is selected; a row with an empty code cell would throw here.
        /// </summary>
        private static List<string> Codes(KjkmList f)
        {
            var grid = Get<DataGridView>(f, "dataGridView1");
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ColCode"].Value.ToString()).ToList();
        }

        /// <summary>
        /// Making the cell current makes its row the grid's CurrentRow, which is the row the
        /// toolbar actions that follow act on in these tests.
        /// </summary>
        private static void SelectCode(KjkmList f, string code)
        {
            var grid = Get<DataGridView>(f, "dataGridView1");
            foreach (DataGridViewRow r in grid.Rows)
            {
                if (r.Cells["ColCode"].Value.ToString() == code)
                {
                    grid.CurrentCell = r.Cells["ColCode"];
                    return;
                }
            }
            // A missing code fails the test at once instead of letting a later action work on
            // whatever row was current.
            throw new Exception("no row " + code);
        }

        /// <summary>
        /// Finds a tree node by its key (such as "1-101") at any depth; returns null when absent,
        /// which the group tests use to check a deletion.
        /// </summary>
        private static TreeNode Node(KjkmList f, string name)
        {
            var tree = Get<TreeView>(f, "treeView1");
            TreeNode[] found = tree.Nodes.Find(name, true);
            return found.Length == 0 ? null : found[0];
        }

        /// <summary>
        /// FStatus of one account; the tests expect 100 after audit, 3 after unaudit, -1 after
        /// disable and 1 after enable.
        /// </summary>
        private static int Status(string code)
        {
            return Pub.Lite.GetInt("select FStatus from bas_account where Code='" + code + "'");
        }

        /// <summary>Fills the account edit window and presses 保存.</summary>
        private static void FillKjkm(Form f, string code, string name, int groupID, int dc)
        {
            // A null text or a 0 id leaves that field as the window loaded it, so the modify test
            // changes only the name.
            if (code != null) Get<TextBox>(f, "textBoxCode").Text = code;
            if (name != null) Get<TextBox>(f, "textBoxName").Text = name;
            // Values go through SelectedValue, so groupID is a group number such as 101, and dc is
            // 1 or -1; the export test shows -1 written as 贷.
            if (groupID != 0) Get<ComboBox>(f, "comboBoxGroup").SelectedValue = groupID;
            if (dc != 0) Get<ComboBox>(f, "comboBoxDC").SelectedValue = dc;
            // The window stays open after a refused save, so a test can fill the same window again
            // and press save once more.
            TestDb.Click(f, "toolSave_Click");
        }

        [Fact]
        public void KjkmList_ShowsGroupTreeAndFiltersByNode()
        {
            TestDb.Fresh();
            var f = OpenKjkmList();
            try
            {
                var tree = Get<TreeView>(f, "treeView1");
                // One root node, whose seven children are the account types in this order.
                Assert.Single(tree.Nodes);
                Assert.Equal("科目组", tree.Nodes[0].Text);
                Assert.Equal(new[] { "资产", "负债", "共同", "权益", "成本", "损益", "表外" },
                    tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray());
                Assert.Equal("流动资产", Node(f, "1-101").Text);
                // Group nodes hang under their type's node: 1-101 lies under 1-0.
                Assert.Same(Node(f, "1-0"), Node(f, "1-101").Parent);

                // The root shows the whole chart, ordered by code.
                Assert.Equal(34, Codes(f).Count);
                // The count label follows the number of rows loaded, 34 for the seeded chart.
                Assert.Equal("34", Get<Label>(f, "labelRecNum").Text);
                Assert.Equal("1001", Codes(f)[0]);

                // Setting SelectedNode raises the tree's selection event, so the grid is filtered
                // before the next line reads it; group 1-102 holds three accounts.
                tree.SelectedNode = Node(f, "1-102");
                Assert.Equal(new[] { "1601", "1602", "1606" }, Codes(f));

                // A type node shows every account of that type, here the five codes starting with
                // 2.
                tree.SelectedNode = Node(f, "2-0");
                Assert.True(Codes(f).All(c => c.StartsWith("2")));
                Assert.Equal(5, Codes(f).Count);
            }
            finally { f.Dispose(); }
        }

        [Fact]
        public void KjkmList_SearchFindsCodeOrFullName()
        {
            TestDb.Fresh();
            var f = OpenKjkmList();
            try
            {
                // No XBasUi is live in this test, so a message box would block; these searches
                // must raise none. "银行" matches 1002 by name and 1002.01 through its full name
                // 银行存款_工商银行.
                Get<ToolStripTextBox>(f, "searchVal").Text = "银行";
                TestDb.Click(f, "toolRefresh_Click");
                Assert.Equal(new[] { "1002", "1002.01" }, Codes(f));

                Get<ToolStripTextBox>(f, "searchVal").Text = "不存在的科目";
                TestDb.Click(f, "toolRefresh_Click");
                // A search with no match leaves the grid empty instead of raising a message.
                Assert.Empty(Codes(f));
            }
            finally { f.Dispose(); }
        }

        [Fact]
        public void KjkmList_NewAccountThroughEditWindow()
        {
            TestDb.Fresh();
            var f = OpenKjkmList();
            try
            {
                using (var ui = new XBasUi())
                {
                    // Runs inside the edit window's modal loop, so toolNew_Click returns only
                    // after this handler has saved and the window has closed.
                    ui.OnDialog = d =>
                    {
                        Assert.IsType<KjkmEdit>(d);
                        // Code 1002.02 lies under the existing 1002, so the save finds a parent;
                        // group 101 with DC 1.
                        FillKjkm(d, "1002.02", "建设银行", 101, 1);
                    };
                    TestDb.Click(f, "toolNew_Click");
                    Assert.Equal(new[] { "保存完成！" }, ui.Messages);
                }
                // After the edit window closes the list is reloaded and the new account becomes
                // the current row.
                Assert.Contains("1002.02", Codes(f));
                var grid = Get<DataGridView>(f, "dataGridView1");
                Assert.Equal("1002.02", grid.CurrentRow.Cells["ColCode"].Value.ToString());
                DataRow dr = Pub.Lite.GetDataRow("select * from bas_account where Code='1002.02'");
                // The full name is the parent's name, an underscore and the new name: 银行存款 + _ +
                // 建设银行.
                Assert.Equal("银行存款_建设银行", dr["FullName"].ToString());
                // PID is the parent 1002's ID; FLevel 2 counts the two parts of 1002.02; ID 35
                // follows the 34 seeded accounts.
                Assert.Equal(2L, Convert.ToInt64(dr["PID"]));
                Assert.Equal(2L, Convert.ToInt64(dr["FLevel"]));
                Assert.Equal(35L, Convert.ToInt64(dr["ID"]));
            }
            finally { f.Dispose(); }
        }

        [Fact]
        public void KjkmEdit_RefusesEmptyDuplicateAndOrphanCodes()
        {
            TestDb.Fresh();
            // Shown modeless and filled directly, so no OnDialog handler is involved; each refusal
            // shows one message and leaves the window open.
            var e = new KjkmEdit("New", 0, "");
            try
            {
                e.Show();
                Application.DoEvents();
                using (var ui = new XBasUi())
                {
                    // Empty code, a code that already exists, and a code whose first part 9999 has
                    // no level-one account: each is refused with its own message.
                    FillKjkm(e, "", "无代码", 101, 1);
                    FillKjkm(e, "1001", "重复的现金", 101, 1);
                    FillKjkm(e, "9999.01", "没有上级", 101, 1);
                    Assert.Equal(new[] { "科目代码和名称不能为空", "科目代码【1001】已经存在！", "找不到一级科目" }, ui.Messages);
                }
                // No refusal sets a DialogResult or writes a row: 1001 is still single and the
                // chart still has 34 accounts.
                Assert.Equal(DialogResult.None, e.DialogResult);
                Assert.Equal(1, Pub.Lite.GetInt("select count(1) from bas_account where Code='1001'"));
                Assert.Equal(34, Pub.Lite.GetInt("select count(1) from bas_account"));
                // The same window then saves a good code as a new account.
                using (var ui = new XBasUi())
                {
                    // After three refusals the same window still saves a valid code as a new
                    // account.
                    FillKjkm(e, "1002.02", "建设银行", 101, 1);
                    Assert.Equal(new[] { "保存完成！" }, ui.Messages);
                }
                Assert.Equal(1, Pub.Lite.GetInt("select count(1) from bas_account where Code='1002.02'"));
            }
            finally { e.Dispose(); }
        }

        [Fact]
        public void KjkmEdit_ModifyKeepsIdAndRenames()
        {
            TestDb.Fresh();
            // Modify mode for ID 3, which is account 1002.01; the window loads that row's fields,
            // including its full name and bank flag.
            var e = new KjkmEdit("Modify", 3, "1002.01");
            try
            {
                e.Show();
                Application.DoEvents();
                Assert.Equal("1002.01", Get<TextBox>(e, "textBoxCode").Text);
                Assert.Equal("银行存款_工商银行", Get<TextBox>(e, "textBoxFullName").Text);
                Assert.True(Get<CheckBox>(e, "checkBoxIsBank").Checked);
                using (var ui = new XBasUi())
                {
                    // Unchecked before saving to show that the flags are written from the
                    // checkboxes on save.
                    Get<CheckBox>(e, "checkBoxIsCashFlow").Checked = false;
                    // Null code and 0 group and DC keep the loaded values, so only the name
                    // changes.
                    FillKjkm(e, null, "工行基本户", 0, 0);
                    Assert.Equal(new[] { "保存完成！" }, ui.Messages);
                }
                // A successful save in Modify sets DialogResult to OK and keeps the ID it was
                // opened with.
                Assert.Equal(DialogResult.OK, e.DialogResult);
                Assert.Equal(3, e.ID);
                DataRow dr = Pub.Lite.GetDataRow("select * from bas_account where ID=3");
                Assert.Equal("工行基本户", dr["Name"].ToString());
                // The full name is rebuilt from the parent's name and the new name, while IsBank
                // stays as loaded.
                Assert.Equal("银行存款_工行基本户", dr["FullName"].ToString());
                Assert.Equal(0L, Convert.ToInt64(dr["IsCashFlow"]));
                Assert.Equal(1L, Convert.ToInt64(dr["IsBank"]));
                // Still 34 rows: Modify updated row 3 instead of adding one.
                Assert.Equal(34, Pub.Lite.GetInt("select count(1) from bas_account"));
            }
            finally { e.Dispose(); }
        }

        [Fact]
        public void KjkmList_ViewOpensReadOnly()
        {
            TestDb.Fresh();
            var f = OpenKjkmList();
            try
            {
                SelectCode(f, "1602");
                using (var ui = new XBasUi())
                {
                    ui.OnDialog = d =>
                    {
                        // The view window shows the selected account's values, including DC -1 and
                        // group 102.
                        Assert.Equal("1602", Get<TextBox>(d, "textBoxCode").Text);
                        Assert.Equal("累计折旧", Get<TextBox>(d, "textBoxName").Text);
                        Assert.Equal(-1, Get<ComboBox>(d, "comboBoxDC").SelectedValue);
                        Assert.Equal(102, Convert.ToInt32(Get<ComboBox>(d, "comboBoxGroup").SelectedValue));
                        // A read-only view: the code box is read-only and save is disabled.
                        Assert.True(Get<TextBox>(d, "textBoxCode").ReadOnly);
                        Assert.False(Get<ToolStripButton>(d, "toolSave").Enabled);
                        // Nothing can be saved, so the handler closes the window itself to let
                        // toolView_Click return.
                        d.Close();
                    };
                    TestDb.Click(f, "toolView_Click");
                    Assert.Single(ui.Dialogs);
                    Assert.Empty(ui.Messages);
                }
            }
            finally { f.Dispose(); }
        }

        [Fact]
        public void KjkmList_ModifyAuditedAccountOpensReadOnly()
        {
            TestDb.Fresh();
            // Status 100 is set in the database before the list opens, so the list loads 1001 as
            // audited.
            Pub.Lite.Update("update bas_account set FStatus=100 where Code='1001'");
            var f = OpenKjkmList();
            try
            {
                SelectCode(f, "1001");
                using (var ui = new XBasUi())
                {
                    bool saveEnabled = true;
                    // Enabled is captured inside the dialog's loop and checked only after the
                    // click returns, so the assert runs on the test's own path.
                    ui.OnDialog = d => { saveEnabled = Get<ToolStripButton>(d, "toolSave").Enabled; d.Close(); };
                    TestDb.Click(f, "toolModify_Click");
                    Assert.False(saveEnabled);
                }
            }
            finally { f.Dispose(); }
        }

        [Fact]
        public void KjkmList_DeleteAndItsRefusals()
        {
            TestDb.Fresh();
            var f = OpenKjkmList();
            try
            {
                using (var ui = new XBasUi())
                {
                    // "No" keeps the account.
                    ui.Answer = DialogResult.No;
                    // Every delete asks first; with No the account stays and no completion message
                    // follows.
                    SelectCode(f, "1221");
                    TestDb.Click(f, "toolDel_Click");
                    Assert.Contains("1221", Codes(f));

                    ui.Answer = DialogResult.Yes;
                    // 1221 is still the current row after the refused attempt, so the same delete
                    // now runs with Yes and removes it.
                    TestDb.Click(f, "toolDel_Click");
                    Assert.DoesNotContain("1221", Codes(f));

                    SelectCode(f, "1002");
                    // 1002 has the child 1002.01, so the delete is refused after the question.
                    TestDb.Click(f, "toolDel_Click");

                    Pub.Lite.Update("update bas_account set FStatus=100 where Code='1001'");
                    SelectCode(f, "1001");
                    // An account with status 100 is refused as well, also only after the question.
                    TestDb.Click(f, "toolDel_Click");

                    Assert.Equal(new[] {
                        "你确定要删除会计科目:[1221]其他应收款 吗?",
                        "你确定要删除会计科目:[1221]其他应收款 吗?", "删除完成!",
                        "你确定要删除会计科目:[1002]银行存款 吗?", "有下级的会计科目不能删除",
                        "你确定要删除会计科目:[1001]库存现金 吗?", "已经审核的会计科目不能删除" }, ui.Messages);
                }
                // 33 is the seeded 34 minus 1221; neither refused delete removed anything.
                Assert.Equal(33, Pub.Lite.GetInt("select count(1) from bas_account"));
            }
            finally { f.Dispose(); }
        }

        [Fact]
        public void KjkmList_DeleteLastChildMakesParentDetailAgain()
        {
            TestDb.Fresh();
            var f = OpenKjkmList();
            try
            {
                using (var ui = new XBasUi())
                {
                    // 1002.01 is the only child of 1002.
                    SelectCode(f, "1002.01");
                    TestDb.Click(f, "toolDel_Click");
                    Assert.Equal("删除完成!", ui.Messages.Last());
                }
                // With its last child gone, 1002's Detail is back to 1; the import test shows it
                // at 0 while 1002.01 exists.
                Assert.Equal(1, Pub.Lite.GetInt("select Detail from bas_account where Code='1002'"));
            }
            finally { f.Dispose(); }
        }

        [Fact]
        public void KjkmList_AuditAndUnaudit()
        {
            TestDb.Fresh();
            var f = OpenKjkmList();
            try
            {
                using (var ui = new XBasUi())
                {
                    SelectCode(f, "1122");
                    // Audit moves the account to status 100 and keeps 1122 as the current row, now
                    // shown as 已审核.
                    TestDb.Click(f, "toolAudit_Click");
                    Assert.Equal(100, Status("1122"));
                    var grid = Get<DataGridView>(f, "dataGridView1");
                    Assert.Equal("1122", grid.CurrentRow.Cells["ColCode"].Value.ToString());
                    Assert.Equal("已审核", grid.CurrentRow.Cells["ColStatusName"].Value.ToString());

                    // A second audit of an account already at 100 is refused after the question,
                    // and unaudit then moves it to 3.
                    TestDb.Click(f, "toolAudit_Click");
                    TestDb.Click(f, "toolUnAudit_Click");
                    Assert.Equal(3, Status("1122"));
                    // A second unaudit from 3 is refused, so the status stays 3.
                    TestDb.Click(f, "toolUnAudit_Click");

                    Assert.Equal(new[] {
                        "你确定要审核会计科目:[1122]应收账款 吗?", "审核完成!",
                        "你确定要审核会计科目:[1122]应收账款 吗?", "状态不正确，提交失败！",
                        "你确定要反审会计科目:[1122]应收账款 吗?", "反审完成!",
                        "你确定要反审会计科目:[1122]应收账款 吗?", "状态不正确，反审失败！" }, ui.Messages);
                }
                Assert.Equal(3, Status("1122"));
            }
            finally { f.Dispose(); }
        }

        [Fact]
        public void KjkmList_DisableAndEnable()
        {
            TestDb.Fresh();
            var f = OpenKjkmList();
            try
            {
                using (var ui = new XBasUi())
                {
                    SelectCode(f, "1405");
                    // Disable moves the account to -1; unlike audit it adds no completion message,
                    // so only its question appears in the list below.
                    TestDb.Click(f, "toolDisable_Click");
                    Assert.Equal(-1, Status("1405"));
                    // The list is reloaded from the root and still shows the disabled account.
                    SelectCode(f, "1405");
                    var grid = Get<DataGridView>(f, "dataGridView1");
                    Assert.Equal("禁用", grid.CurrentRow.Cells["ColStatusName"].Value.ToString());

                    // Disabling an account already at -1 is refused; enable then moves it to 1,
                    // and enabling again is refused.
                    TestDb.Click(f, "toolDisable_Click");
                    SelectCode(f, "1405");
                    TestDb.Click(f, "toolEnable_Click");
                    Assert.Equal(1, Status("1405"));
                    SelectCode(f, "1405");
                    TestDb.Click(f, "toolEnable_Click");

                    Assert.Equal(new[] {
                        "你确定要禁用会计科目:[1405]库存商品 吗?",
                        "你确定要禁用会计科目:[1405]库存商品 吗?", "状态不正确，禁用失败！",
                        "你确定要启用会计科目:[1405]库存商品 吗?",
                        "你确定要启用会计科目:[1405]库存商品 吗?", "状态不正确，启用失败！" }, ui.Messages);
                }
            }
            finally { f.Dispose(); }
        }

        [Fact]
        public void StatusService_HandsOnToStatus()
        {
            TestDb.Fresh();
            // The service works on a table name and an ID and returns "" on success or the refusal
            // text; ID 1 is account 1001.
            Assert.Equal("", xBas.Service.StatusService.Disable("bas_account", 1));
            Assert.Equal(-1, Status("1001"));
            Assert.Equal("状态不正确，禁用失败！", xBas.Service.StatusService.Disable("bas_account", 1));
            // Enable takes the disabled account from -1 to 1.
            Assert.Equal("", xBas.Service.StatusService.Enable("bas_account", 1));
            Assert.Equal(1, Status("1001"));
        }

        [Fact]
        public void KjkmList_ImportDefaultChart()
        {
            TestDb.Fresh();
            // Both the accounts and the account groups are emptied, so the import has to restore
            // both.
            Pub.Lite.Update("delete from bas_account");
            Pub.Lite.Update("delete from bas_acctgroup");
            var f = OpenKjkmList();
            try
            {
                Assert.Empty(Codes(f));
                using (var ui = new XBasUi())
                {
                    ui.OnDialog = d =>
                    {
                        // The selection window lists one default chart holding 34 accounts.
                        Assert.IsType<KjkmImportSel>(d);
                        var grid = Get<DataGridView>(d, "dataGridView1");
                        Assert.Equal(1, grid.Rows.Count);
                        Assert.Equal("34", grid.Rows[0].Cells["ColCount"].Value.ToString());
                        // The current row is the chart that OK imports.
                        grid.CurrentCell = grid.Rows[0].Cells["ColName"];
                        TestDb.Click(d, "buttonOK_Click");
                    };
                    // The confirmation question is Yes/No, answered with the default Yes.
                    TestDb.Click(f, "toolInDefault_Click");
                    Assert.Equal(new[] { "已经使用过的科目再引入可能引起混乱，确定要引入默认会计科目吗?", "引入默认会计科目完成！" }, ui.Messages);
                }
                Assert.Equal(34, Codes(f).Count);
                // The import restores all 17 groups, so group nodes such as 6-602 reappear in the
                // tree.
                Assert.Equal(17, Pub.Lite.GetInt("select count(1) from bas_acctgroup"));
                Assert.NotNull(Node(f, "6-602"));
                Assert.Equal("银行存款_工商银行", Pub.Lite.GetStr("select FullName from bas_account where Code='1002.01'"));
                // Full names and the Detail flag are rebuilt: 1002 has a child, so its Detail is
                // 0.
                Assert.Equal(0, Pub.Lite.GetInt("select Detail from bas_account where Code='1002'"));
            }
            finally { f.Dispose(); }
        }

        [Fact]
        public void KjkmImportSel_ShowsTheChartsRefusal()
        {
            TestDb.Fresh();
            // A second default chart whose only account has no account type.
            Pub.LiteSet.Update("insert into bas_account(TID, Code, Name, GroupID, DC) values(2, '1001', '现金', 0, 1)");
            var d = new KjkmImportSel();
            try
            {
                d.Show();
                Application.DoEvents();
                var grid = Get<DataGridView>(d, "dataGridView1");
                Assert.Equal(2, grid.Rows.Count);
                // Picking the second row selects chart 2.
                grid.CurrentCell = grid.Rows[1].Cells["ColName"];
                using (var ui = new XBasUi())
                {
                    TestDb.Click(d, "buttonOK_Click");
                    Assert.Equal(new[] { "【1001,现金】科目类型不能为空" }, ui.Messages);
                }
                // The refusal leaves DialogResult at None, so the window stays open, while TID
                // already holds the picked chart 2.
                Assert.Equal(DialogResult.None, d.DialogResult);
                Assert.Equal(2, d.TID);
            }
            finally { d.Dispose(); }
        }

        [Fact]
        public void KjkmList_ExportWritesTheChartToAnExcelFile()
        {
            TestDb.Fresh();
            // A unique name in the temporary folder, so runs cannot collide; the finally block
            // removes it.
            string file = Path.Combine(Path.GetTempPath(), "kjkm" + Guid.NewGuid().ToString("N") + ".xlsx");
            var f = OpenKjkmList();
            try
            {
                using (var ui = new XBasUi())
                {
                    // Mono's SaveFileDialog: type the file name and press Save.
                    ui.OnDialog = d =>
                    {
                        // Takes the second control whose type is exactly ComboBox in depth-first
                        // order and types the file name into it.
                        var combos = XBasUi.All(d).Where(c => c.GetType() == typeof(ComboBox)).ToList();
                        combos[1].Text = file;
                        // The Save button is found by its text, so the handler depends on the
                        // dialog's English labels.
                        XBasUi.All(d).OfType<Button>().First(b => b.Text == "Save").PerformClick();
                    };
                    TestDb.Click(f, "toolExportExcel_Click");
                    Assert.Single(ui.Dialogs);
                }
                Assert.True(File.Exists(file));
                // The first sheet row is read as column names.
                DataTable dt = MiniExcelLibs.MiniExcel.QueryAsDataTable(file, true);
                Assert.Equal(34, dt.Rows.Count);
                // Eight columns with these headers, in this order; ImportTable builds the same
                // headers.
                Assert.Equal(new[] { "科目代码", "科目名称", "助记码", "状态", "币别", "余额方向", "项目核算", "科目类型" },
                    dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());
                DataRow r = dt.Rows.Cast<DataRow>().First(x => x["科目代码"].ToString() == "1602");
                Assert.Equal("累计折旧", r["科目名称"].ToString());
                // 1602 has DC -1, written as 贷; an untouched account's status is written as 创建.
                Assert.Equal("贷", r["余额方向"].ToString());
                Assert.Equal("人民币", r["币别"].ToString());
                Assert.Equal("非流动资产", r["科目类型"].ToString());
                Assert.Equal("创建", r["状态"].ToString());

                // What Export writes, Import reads back (the Excel import's own step).
                Pub.Lite.Update("delete from bas_account where Code like '1002%'");
                // Import returns "" when every row is taken; the count is back to 34 and the full
                // name is rebuilt.
                Assert.Equal("", branoNo.Basic.Account.Import(dt));
                Assert.Equal(34, Pub.Lite.GetInt("select count(1) from bas_account"));
                Assert.Equal("银行存款_工商银行", Pub.Lite.GetStr("select FullName from bas_account where Code='1002.01'"));
            }
            finally
            {
                f.Dispose();
                // The file is removed even when an assert failed.
                if (File.Exists(file)) File.Delete(file);
            }
        }

        private static DataTable ImportTable()
        {
            // Same eight headers as the export; the columns are untyped, so each value arrives as
            // a string.
            var dt = new DataTable();
            foreach (string s in new[] { "科目代码", "科目名称", "助记码", "状态", "币别", "余额方向", "项目核算", "科目类型" })
            {
                dt.Columns.Add(s);
            }
            return dt;
        }

        [Fact]
        public void AccountImport_AddsUpdatesAndRefusesUnknownType()
        {
            TestDb.Fresh();
            DataTable dt = ImportTable();
            // A new child of 1002: status 已审核 is stored as 100 and type 流动资产 as group 101.
            dt.Rows.Add("1002.02", "建设银行", "jsyh", "已审核", "人民币", "借", "", "流动资产");
            // An existing code is updated in place: 1122 gets the new name and stays a single row.
            dt.Rows.Add("1122", "应收账款-改", "", "", "人民币", "借", "", "流动资产");
            // 贷 is stored as DC -1 and 流动负债 as group 201.
            dt.Rows.Add("2241", "其他应付款", "", "", "人民币", "贷", "", "流动负债");
            Assert.Equal("", branoNo.Basic.Account.Import(dt));

            DataRow dr = Pub.Lite.GetDataRow("select * from bas_account where Code='1002.02'");
            Assert.Equal("银行存款_建设银行", dr["FullName"].ToString());
            Assert.Equal(100L, Convert.ToInt64(dr["FStatus"]));
            Assert.Equal(101L, Convert.ToInt64(dr["GroupID"]));
            Assert.Equal("应收账款-改", Pub.Lite.GetStr("select Name from bas_account where Code='1122'"));
            Assert.Equal(1, Pub.Lite.GetInt("select count(1) from bas_account where Code='1122'"));
            Assert.Equal(-1, Pub.Lite.GetInt("select DC from bas_account where Code='2241'"));
            Assert.Equal(201, Pub.Lite.GetInt("select GroupID from bas_account where Code='2241'"));

            DataTable bad = ImportTable();
            bad.Rows.Add("2501.01", "银行长期借款", "", "", "人民币", "贷", "", "非流动负债");
            // An unknown type stops the import with a message naming that type.
            bad.Rows.Add("9001", "乱写的", "", "", "人民币", "借", "", "不存在的类型");
            Assert.Equal("科目类型【不存在的类型】不存在!", branoNo.Basic.Account.Import(bad));
            // Rows before the refused one stay saved.
            Assert.Equal(1, Pub.Lite.GetInt("select count(1) from bas_account where Code='2501.01'"));
            Assert.Equal(0, Pub.Lite.GetInt("select count(1) from bas_account where Code='9001'"));

            DataTable noType = ImportTable();
            // Without the type column the import is refused before any row is read.
            noType.Columns.Remove("科目类型");
            Assert.Equal("缺少【科目类型】列！", branoNo.Basic.Account.Import(noType));
        }

        private static void FillGroup(Form d, int typeID, int groupID, string name)
        {
            // 0 for typeID and a negative groupID leave those boxes as the dialog loaded them, as
            // the edit case needs.
            if (typeID != 0) Get<NumericUpDown>(d, "numTypeID").Value = typeID;
            if (groupID >= 0) Get<NumericUpDown>(d, "numGroupID").Value = groupID;
            Get<TextBox>(d, "textBoxName").Text = name;
            TestDb.Click(d, "buttonOK_Click");
        }

        [Fact]
        public void KjkmList_NewEditDeleteGroup()
        {
            TestDb.Fresh();
            var f = OpenKjkmList();
            try
            {
                var tree = Get<TreeView>(f, "treeView1");
                using (var ui = new XBasUi())
                {
                    // New group 1-103; a wrong group number and an existing group are refused first.
                    ui.OnDialog = d =>
                    {
                        // All four attempts run in one dialog, which stays open after each
                        // refusal: 50 is not 0 or a three-digit number starting with type 1, 101
                        // already exists, and the empty name is refused.
                        FillGroup(d, 1, 50, "其他流动资产");
                        FillGroup(d, 1, 101, "其他流动资产");
                        FillGroup(d, 1, 103, "");
                        FillGroup(d, 1, 103, "其他流动资产");
                    };
                    TestDb.Click(f, "ToolNewGroup_Click");
                    Assert.Equal(new[] { "分类为0或类别开头的三位数", "科目组[1-101]已经存在", "名称不能为空" }, ui.Messages);
                    // The fourth attempt saves group 103, and the tree shows it under key 1-103.
                    Assert.Equal("其他流动资产", Node(f, "1-103").Text);

                    // Edit the selected group: the dialog gets its name and numbers.
                    ui.Messages.Clear();
                    // The edit dialog opens for the selected node.
                    tree.SelectedNode = Node(f, "1-103");
                    ui.OnDialog = d =>
                    {
                        Assert.Equal("其他流动资产", Get<TextBox>(d, "textBoxName").Text);
                        Assert.Equal(103m, Get<NumericUpDown>(d, "numGroupID").Value);
                        // In edit mode the group number cannot be changed; only the name is saved.
                        Assert.False(Get<NumericUpDown>(d, "numGroupID").Enabled);
                        FillGroup(d, 0, -1, "其它流动资产");
                    };
                    TestDb.Click(f, "ToolModifyGroup_Click");
                    Assert.Equal("其它流动资产", Node(f, "1-103").Text);
                    Assert.Equal("其它流动资产", Pub.Lite.GetStr("select Name from bas_acctgroup where TypeID=1 and GroupID=103"));

                    // The root node is no group: editing it opens nothing and does not throw.
                    int dialogs = ui.Dialogs.Count;
                    // The root node carries no group, so the edit action opens no dialog.
                    tree.SelectedNode = tree.Nodes[0];
                    TestDb.Click(f, "ToolModifyGroup_Click");
                    Assert.Equal(dialogs, ui.Dialogs.Count);

                    // Delete: a group in use is refused, an unused one goes.
                    tree.SelectedNode = Node(f, "1-101");
                    // 1-101 is used by accounts and is refused after the question.
                    TestDb.Click(f, "ToolDelGroup_Click");
                    Assert.NotNull(Node(f, "1-101"));
                    tree.SelectedNode = Node(f, "1-103");
                    // The unused 1-103 is deleted with no completion message, as the list below
                    // shows.
                    TestDb.Click(f, "ToolDelGroup_Click");
                    Assert.Null(Node(f, "1-103"));
                    Assert.Equal(new[] {
                        "你确定要删除[1-101]流动资产吗？", "有会计科目使用不能删除",
                        "你确定要删除[1-103]其它流动资产吗？" }, ui.Messages);
                }
            }
            finally { f.Dispose(); }
        }

        [Fact]
        public void KjkmList_ColumnFormatIsSavedPerForm()
        {
            TestDb.Fresh();
            var f = OpenKjkmList();
            try
            {
                using (var ui = new XBasUi())
                {
                    ui.OnDialog = d =>
                    {
                        Assert.IsType<ListFormat>(d);
                        var grid = Get<DataGridView>(d, "dataGridView1");
                        // One row for each property of peltaNor.Basic.Account.
                        Assert.Equal(typeof(peltaNor.Basic.Account).GetProperties().Length, grid.Rows.Count);
                        DataGridViewRow code = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells["ColName"].Value.ToString() == "Code");
                        code.Cells["ColTitle"].Value = "科目代码";
                        code.Cells["ColWidth"].Value = 150;
                        // Saving writes one sys_listformat row per property under the form name
                        // KjkmList.
                        TestDb.Click(d, "toolSave_Click");
                    };
                    TestDb.Click(f, "toolFormat_Click");
                    Assert.Empty(ui.Messages);
                }
                Assert.Equal(typeof(peltaNor.Basic.Account).GetProperties().Length,
                    Pub.Lite.GetInt("select count(1) from sys_listformat where FormName='KjkmList'"));
                Assert.Equal("科目代码", Pub.Lite.GetStr("select ColTitle from sys_listformat where FormName='KjkmList' and ColName='Code'"));
                Assert.Equal(150, Pub.Lite.GetInt("select ColWidth from sys_listformat where FormName='KjkmList' and ColName='Code'"));

                // Reopened, the saved title is shown; 默认 drops the settings.
                var lf = new ListFormat("KjkmList", typeof(peltaNor.Basic.Account).GetProperties());
                lf.Show();
                Application.DoEvents();
                var g = Get<DataGridView>(lf, "dataGridView1");
                Assert.Equal("科目代码", g.Rows.Cast<DataGridViewRow>().First(r => r.Cells["ColName"].Value.ToString() == "Code").Cells["ColTitle"].Value);
                // The default action deletes that form's rows and resets each title to its
                // property name.
                TestDb.Click(lf, "toolDefault_Click");
                Assert.Equal(0, Pub.Lite.GetInt("select count(1) from sys_listformat where FormName='KjkmList'"));
                Assert.Equal("Code", g.Rows.Cast<DataGridViewRow>().First(r => r.Cells["ColName"].Value.ToString() == "Code").Cells["ColTitle"].Value);
                lf.Dispose();
            }
            finally { f.Dispose(); }
        }

        /// <summary>
        /// Opens a module form the way Main's FunctionOperate does: by class name from xBas.dll, with
        /// the sys_menu Parameter split at ',' and "int:" values made ints.
        /// </summary>
        private static Form CreateLikeMain(string functionCode)
        {
            // Reads the menu row whose ID is the function code; DllFile, ClassName and Parameter
            // describe the form to create.
            DataRow m = Pub.Lite.GetDataRow("select * from sys_menu where ID='" + functionCode + "'");
            // The assembly file is looked up in the folder that xBas.dll was loaded from.
            Assembly assem = Assembly.LoadFrom(Path.Combine(Path.GetDirectoryName(typeof(KjkmList).Assembly.Location), m["DllFile"].ToString()));
            Type type = assem.GetType(m["ClassName"].ToString());
            string par = m["Parameter"].ToString();
            // An empty parameter means the parameterless constructor.
            if (par == "") return (Form)Activator.CreateInstance(type);
            // Each comma-separated item containing "int:" loses its first four characters and
            // becomes an int, "null" becomes null, anything else stays a string: "a,int:5,null"
            // gives "a", 5 and null.
            object[] args = par.Split(',').Select(s => s.IndexOf("int:") >= 0 ? (object)Convert.ToInt32(s.Substring(4)) : s == "null" ? null : (object)s).ToArray();
            // Activator picks the constructor that matches these arguments; a null argument fits
            // any reference-typed parameter.
            return (Form)Activator.CreateInstance(type, args);
        }

        [Fact]
        public void Menu211_OpensTheChartOfAccounts()
        {
            TestDb.Fresh();
            Form f = CreateLikeMain("211");
            try
            {
                // Menu row 211 names KjkmList, which loads the whole 34-account chart.
                Assert.IsType<KjkmList>(f);
                f.Show();
                Application.DoEvents();
                Assert.Equal(34, Codes((KjkmList)f).Count);
            }
            finally { f.Dispose(); }
        }

        [Fact]
        public void Menu21E_CostItemNewThenEdit()
        {
            TestDb.Fresh();
            Form f = CreateLikeMain("21E");
            // Menu row 21E names CostItemEdit; it is shown with ShowDialog, so the handler runs in
            // its modal loop.
            Assert.IsType<CostItemEdit>(f);
            DialogResult result;
            using (var ui = new XBasUi())
            {
                ui.OnDialog = d =>
                {
                    Get<TextBox>(d, "textBoxCode").Text = "01";
                    // A save with only the code is refused; the window stays open and saves once
                    // the name is filled in.
                    TestDb.Click(d, "toolSave_Click");
                    Get<TextBox>(d, "textBoxName").Text = "直接材料";
                    Get<TextBox>(d, "textBoxMnemonicCode").Text = "zjcl";
                    TestDb.Click(d, "toolSave_Click");
                };
                result = f.ShowDialog();
                Assert.Equal(new[] { "代码、名称不能为空！", "保存完成！" }, ui.Messages);
            }
            f.Dispose();
            Assert.Equal(DialogResult.OK, result);
            DataRow dr = Pub.Lite.GetDataRow("select * from bas_costitem where Code='01'");
            Assert.Equal("直接材料", dr["Name"].ToString());
            Assert.Equal("zjcl", dr["MnemonicCode"].ToString());
            int id = Convert.ToInt32(dr["ID"]);

            // Opens the saved item by its ID in Modify mode; the window loads its name.
            var e = new CostItemEdit("Modify", id, "01");
            using (var ui = new XBasUi())
            {
                ui.OnDialog = d =>
                {
                    Assert.Equal("直接材料", Get<TextBox>(d, "textBoxName").Text);
                    Get<TextBox>(d, "textBoxName").Text = "直接人工";
                    TestDb.Click(d, "toolSave_Click");
                };
                result = e.ShowDialog();
                Assert.Equal(new[] { "保存完成！" }, ui.Messages);
            }
            e.Dispose();
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("直接人工", Pub.Lite.GetStr("select Name from bas_costitem where ID=" + id));
            // Still one row: Modify updated the item instead of adding one.
            Assert.Equal(1, Pub.Lite.GetInt("select count(1) from bas_costitem"));
        }

        [Fact]
        public void UnitsEdit_ReturnsUnitsAndUnitList()
        {
            var d = new UnitsEdit();
            d.Unit = "个";
            // Units reads "name=ratio(base unit)" items; the saved string joins them with ';' and
            // writes the base unit in brackets.
            d.Units = "箱=12(个)";
            DialogResult result;
            using (var ui = new XBasUi())
            {
                ui.OnDialog = f =>
                {
                    var grid = Get<DataGridView>(f, "dataGridView1");
                    // The existing item is shown with its ratio as text.
                    Assert.Equal("箱", grid.Rows[0].Cells["ColName"].Value);
                    Assert.Equal("12", grid.Rows[0].Cells["ColRatio"].Value);
                    grid.Rows.Add("包", "6");
                    grid.Rows.Add("件", "1");   // ratio 1 is the base unit itself: dropped
                    grid.Rows.Add("坏", "abc"); // not a number: dropped
                    TestDb.Click(f, "toolSave_Click");
                };
                result = d.ShowDialog();
            }
            Assert.Equal(DialogResult.OK, result);
            // Only 箱 and 包 are kept: ratio 1 and the non-number are dropped.
            Assert.Equal("箱=12(个);包=6(个)", d.Units);
            // UnitList holds one dictionary per kept unit, mapping its name to its ratio as a
            // decimal.
            Assert.Equal(2, d.UnitList.Count);
            Assert.Equal(12m, d.UnitList[0]["箱"]);
            Assert.Equal(6m, d.UnitList[1]["包"]);
            d.Dispose();
        }

        [Fact]
        public void VoucherTplSel_ReturnsTheChosenTemplate()
        {
            var d = new VoucherTplSel();
            // The list is set before the window opens and fills the grid.
            d.list = new[]
            {
                new peltaNor.Finance.Vouchertpl { ID = 1, BillName = "领料单", Name = "领料单凭证" },
                new peltaNor.Finance.Vouchertpl { ID = 7, BillName = "外购入库单", Name = "外购入库凭证" },
            };
            DialogResult result;
            using (var ui = new XBasUi())
            {
                ui.OnDialog = f =>
                {
                    var grid = Get<DataGridView>(f, "dataGridView1");
                    Assert.Equal(2, grid.Rows.Count);
                    Assert.Equal("外购入库凭证", grid.Rows[1].Cells["ColName"].Value);
                    grid.CurrentCell = grid.Rows[1].Cells["ColName"];
                    TestDb.Click(f, "buttonOK_Click");
                };
                result = d.ShowDialog();
            }
            Assert.Equal(DialogResult.OK, result);
            // OK returns the ID of the current row's template, 7.
            Assert.Equal(7, d.ID);
            d.Dispose();

            // An empty list gives nothing to pick: OK leaves the window open.
            var empty = new VoucherTplSel();
            // With nothing to pick, OK sets no DialogResult and the ID stays 0.
            empty.list = new peltaNor.Finance.Vouchertpl[0];
            empty.Show();
            Application.DoEvents();
            TestDb.Click(empty, "buttonOK_Click");
            Assert.Equal(DialogResult.None, empty.DialogResult);
            Assert.Equal(0, empty.ID);
            empty.Dispose();
        }

        [Fact]
        public void ItemFind_PicksAMaterialForCBHS()
        {
            TestDb.Fresh();
            Pub.Lite.Update("insert into bas_wlitem(Code, Name, MnemonicCode, Unit) values('01.001', '螺丝', 'ls', '个'), ('01.002', '螺母', 'lm', '个'), ('02.001', '钢板', 'gb', '张')");
            // Shown with an empty search text, so all four materials are listed at first.
            var d = new ItemFind("选择物料", "", "bas_wlitem", 0, "", "1");
            DialogResult result;
            using (var ui = new XBasUi())
            {
                ui.OnDialog = f =>
                {
                    var grid = Get<DataGridView>(f, "dataGridView1");
                    // The three added and the seeded 01 钢材.
                    Assert.Equal(4, grid.Rows.Count);
                    Assert.Equal("选择物料", f.Text);
                    // "螺" matches two names, so the second row is 01.002.
                    Get<TextBox>(f, "textBoxFind").Text = "螺";
                    TestDb.Click(f, "buttonFind_Click");
                    Assert.Equal(2, grid.Rows.Count);
                    grid.CurrentCell = grid.Rows[1].Cells["ColName"];
                    TestDb.Click(f, "buttonOK_Click");
                };
                result = d.ShowDialog();
                Assert.Empty(ui.Messages);
            }
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("01.002", d.FNumber);
            Assert.Equal("螺母", d.FName);
            d.Dispose();

            // Nothing found: OK picks nothing and the window stays open.
            var none = new ItemFind("选择物料", "没有这种物料", "bas_wlitem", 0, "", "1");
            none.Show();
            Application.DoEvents();
            Assert.Equal(0, Get<DataGridView>(none, "dataGridView1").Rows.Count);
            TestDb.Click(none, "buttonOK_Click");
            Assert.Equal(DialogResult.None, none.DialogResult);
            Assert.Equal("", none.FNumber);
            none.Dispose();
        }

        [Fact]
        public void ItemFind_EnterInTheSearchBoxSearchesInTheListPicks()
        {
            TestDb.Fresh();
            Pub.Lite.Update("insert into bas_wlitem(Code, Name, MnemonicCode, Unit) values('01.001', '螺丝钉', 'lsd', '个'), ('01.002', '螺母', 'lm', '个')");
            var d = new ItemFind("选择物料", "", "bas_wlitem", 0, "", "1");
            DialogResult result;
            using (var ui = new XBasUi())
            {
                ui.OnDialog = f =>
                {
                    var box = Get<TextBox>(f, "textBoxFind");
                    var grid = Get<DataGridView>(f, "dataGridView1");
                    // Enter as the message loop hands it on (WM_KEYDOWN, VK_RETURN) to the focused control.
                    Func<Control, bool> enter = c =>
                    {
                        c.Focus();
                        Message m = Message.Create(c.Handle, 0x100, (IntPtr)13, IntPtr.Zero);
                        // PreProcessMessage returns true when the control or its form handled the
                        // key.
                        return c.PreProcessMessage(ref m);
                    };
                    box.Text = "lsd";
                    // Enter in the search box runs the search, narrowing to the one match, and
                    // does not close the window.
                    Assert.True(enter(box));
                    Assert.Equal(DialogResult.None, f.DialogResult);
                    Assert.Equal(1, grid.Rows.Count);
                    // Enter in the grid picks the current row and closes the window with OK.
                    Assert.True(enter(grid));
                };
                result = d.ShowDialog();
            }
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("螺丝钉", d.FName);
            d.Dispose();
        }

        [Fact]
        public void ItemTypeList_ShowsTheTypesAndRefreshes()
        {
            TestDb.Fresh();
            var f = new ItemTypeList();
            try
            {
                f.Show();
                Application.DoEvents();
                var grid = Get<DataGridView>(f, "dataGridView1");
                // Finds a row by its ColID value and returns its name; it throws if the id is
                // absent.
                Func<int, string> name = id => grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToInt32(r.Cells["ColID"].Value) == id).Cells["ColName"].Value.ToString();
                // The ids the code uses: EM_itemtype and the ids written in branoNo.
                Assert.Equal("客户", name(1));
                Assert.Equal("供应商", name(2));
                Assert.Equal("职员", name(3));
                Assert.Equal("部门", name(4));
                Assert.Equal("往来单位", name(12));
                Assert.Equal("营业项目", name(13));
                int n = grid.Rows.Count;

                // Add returns "" on success; the new type appears after a refresh with ID 10001.
                Assert.Equal("", branoNo.Basic.Itemtype.Add(new peltaNor.Basic.Itemtype { Code = "98", Name = "合同" }));
                TestDb.Click(f, "toolRefresh_Click");
                Assert.Equal(n + 1, grid.Rows.Count);
                Assert.Equal("合同", name(10001));
                // The count label follows the reloaded rows.
                Assert.Equal((n + 1).ToString(), Get<Label>(f, "labelRecNum").Text);
            }
            finally { f.Dispose(); }
        }

        [Fact]
        public void WlPriceList_ShowsPricesSearchesAndRefreshes()
        {
            TestDb.Fresh();
            // Explicit IDs, so the price rows below can refer to them by WlID.
            Pub.Lite.Update("insert into bas_wlitem(ID, Code, Name, Model, Unit) values(101, '01.001', '螺丝', 'M6', '个'), (102, '02.001', '钢板', '2mm', '张')");
            Pub.Lite.Update("insert into bas_wl_price(WlID, Year, Period, InPrice, OutPrice) values(101, 2026, 1, 0.5, 0.6), (102, 2026, 1, 100, 110)");
            var f = new WlPriceList();
            // Created without using, so Dispose runs in the finally before the form is disposed.
            var ui = new XBasUi();
            try
            {
                f.Show();
                Application.DoEvents();
                var grid = Get<DataGridView>(f, "dataGridView1");
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal("01.001", grid.Rows[0].Cells["ColWlCode"].Value);
                Assert.Equal(0.5m, grid.Rows[0].Cells["ColInPrice"].Value);

                Get<ToolStripTextBox>(f, "searchVal").Text = "钢";
                // "钢" matches only 钢板.
                TestDb.Click(f, "toolRefresh_Click");
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("钢板", grid.Rows[0].Cells["ColWlName"].Value);

                Get<ToolStripTextBox>(f, "searchVal").Text = "";
                // A second period for 101 gives three price rows after the refresh.
                Pub.Lite.Update("insert into bas_wl_price(WlID, Year, Period, InPrice, OutPrice) values(101, 2026, 2, 0.55, 0.65)");
                TestDb.Click(f, "toolRefresh_Click");
                Assert.Equal(3, grid.Rows.Count);
                // Newest period first.
                Assert.Equal(2, grid.Rows[0].Cells["ColPeriod"].Value);
                // No message box appeared during loading, searching or refreshing.
                Assert.Empty(ui.Messages);
            }
            finally { ui.Dispose(); f.Dispose(); }
        }
    }
}
