/*
 * Tests that drive the xFin WinForms screens the way a user would: the voucher template editor and
 * list, voucher posting, the two statement parameter dialogs, and voucher printing. Each test
 * opens a form, sets its controls by name, clicks its buttons, and then checks the strings
 * gathered by TestDb.Boxes and the rows read back from the database with Pub.Lite. Each test
 * starts with TestDb.Fresh. The template tests expect one template to be there already, so the
 * first new one gets ID 2.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using branoNo.Finance;
using peltaNor.Finance;
using xFin;
using Xunit;

namespace Tests
{
    public class XFinTests
    {
        /// <summary>
        /// Find searches nested containers too. A missing name makes the [0] index throw, and a
        /// control of another type makes the cast throw, so a renamed control fails the test at
        /// once.
        /// </summary>
        private static T Ctl<T>(Form f, string name) where T : Control
        {
            return (T)f.Controls.Find(name, true)[0];
        }

        private static List<string> Click(Form f, string tool)
        {
            // Runs the named tool strip item's click handler synchronously and returns whatever
            // TestDb.Boxes collected while it ran.
            return TestDb.Boxes(() => Ctl<ToolStrip>(f, "toolStrip1").Items[tool].PerformClick());
        }

        /// <summary>
        /// New template of the 领料单 bill with the given lines, saved by VchTplEdit's 保存 button.
        /// </summary>
        private static List<string> NewTpl(params string[][] lines)
        {
            // Show comes before the controls are set, so anything the form does on Load is already
            // in place. FindStringExact gives -1 for an unknown entry, which clears the selection.
            var f = new VchTplEdit("New", 0, null);
            f.Show();
            var bill = Ctl<ComboBox>(f, "comboBill");
            bill.SelectedIndex = bill.FindStringExact("领料单");
            Ctl<TextBox>(f, "textName").Text = "领料凭证2";
            var date = Ctl<ComboBox>(f, "comboDateField");
            date.SelectedIndex = date.FindStringExact("单据日期");
            // Each array fills the grid's cells in column order. The tests pass six cells:
            // summary, account code, blank, debit/credit side, amount expression, blank.
            foreach (string[] l in lines) Ctl<DataGridView>(f, "dataGridView1").Rows.Add(l);
            var boxes = Click(f, "toolSave");
            f.Close();
            return boxes;
        }

        [Fact]
        public void TemplateNewEditView()
        {
            TestDb.Fresh();
            // The first line's code 5101 is expected to resolve to AccountID 23, and the second
            // line's credit side is expected to be stored as DC -1.
            Assert.Equal(new[] { "保存成功!" }, NewTpl(new[] { "领料", "5101", "", "借", "b.Amount", "" }, new[] { "领料", "1403", "", "贷", "b.Amount", "" }));
            Vouchertpl t = VoucherTpl.Get(2);
            Assert.Equal("LLD", t.TranType);
            Assert.Equal("Date", t.DateField);
            Assert.Equal(23, t.Mx[0].AccountID);
            Assert.Equal(-1, t.Mx[1].DC);

            // Modify mode reloads template 2 and fills in the account name column from the stored
            // account.
            var f = new VchTplEdit("Modify", 2, null);
            f.Show();
            var g = Ctl<DataGridView>(f, "dataGridView1");
            Assert.Equal("制造费用", g["ColAccountName", 0].Value);
            // Removing row 1 and adding a new row replaces the credit line. The new code, 1405,
            // must save as AccountID 7.
            g.Rows.RemoveAt(1);
            g.Rows.Add("领料", "1405", "", "贷", "b.Amount", "");
            Assert.Equal(new[] { "保存成功!" }, Click(f, "toolSave"));
            f.Close();
            Assert.Equal(7, VoucherTpl.Get(2).Mx[1].AccountID);

            f = new VchTplEdit("View", 2, null);
            f.Show();
            // View mode makes the grid read-only but still shows the saved name.
            Assert.True(Ctl<DataGridView>(f, "dataGridView1").ReadOnly);
            Assert.Equal("领料凭证2", Ctl<TextBox>(f, "textName").Text);
            f.Close();
        }

        [Fact]
        public void TemplateWithoutLinesRefused()
        {
            TestDb.Fresh();
            Assert.Equal(new[] { "模板没有分录!" }, NewTpl());
            // The refused save leaves only the template that was already there.
            Assert.Equal(1, Pub.Lite.GetInt("select count(1) from fin_vouchertpl"));
        }

        [Fact]
        public void TemplateListDefaultDelete()
        {
            TestDb.Fresh();
            NewTpl(new[] { "领料", "5101", "", "借", "b.Amount", "" }, new[] { "领料", "1403", "", "贷", "b.Amount", "" });
            // Making template 2 the default clears FDefault on template 1, so only one of the two
            // rows is flagged.
            Assert.Equal(0, VoucherTpl.Default(2).Code);
            Assert.Equal(0, Pub.Lite.GetInt("select FDefault from fin_vouchertpl where ID=1"));
            Assert.Equal(1, Pub.Lite.GetInt("select FDefault from fin_vouchertpl where ID=2"));

            // An empty string means the delete succeeded. The template's lines in fin_vouchertplmx
            // go with it, and the list's record count drops to 1.
            Assert.Equal("", VoucherTpl.Delete(1));
            Assert.Equal(0, Pub.Lite.GetInt("select count(1) from fin_vouchertplmx where PID=1"));
            var f = new VchTplList();
            f.Show();
            Assert.Equal("1", Ctl<Label>(f, "labelRecNum").Text);
            f.Close();
        }

        /// <summary>
        /// Two types named Voucher are used, so both are qualified: the peltaNor one holds the data
        /// and the branoNo one saves and audits it. The voucher moves 100 from account 3 (credit)
        /// to account 1 (debit). Save fills v.ID and v.Ver, which Audit then needs.
        /// </summary>
        private static peltaNor.Finance.Voucher Vch(string date, bool audit)
        {
            var v = new peltaNor.Finance.Voucher { VoucherTypeID = 1, CreateDate = DateTime.Parse(date), Details = new List<Vouchermx> {
                new Vouchermx { Explanation = "提现", AccountID = 1, Debit = "100" }, new Vouchermx { Explanation = "提现", AccountID = 3, Credit = "100" } } };
            Assert.Equal(0, branoNo.Finance.Voucher.Save(v).Code);
            if (audit) Assert.Equal(0, branoNo.Finance.Voucher.Audit(v.ID, v.Ver).Code);
            return v;
        }

        /// <summary>
        /// frmVchPost: all unposted vouchers, or those up to the date.
        /// </summary>
        private static List<string> Post(DateTime? before)
        {
            var f = new frmVchPost();
            f.Show();
            // With null, the dialog keeps its default choice, which the test without a date uses
            // for all unposted vouchers.
            if (before != null)
            {
                Ctl<RadioButton>(f, "radioBefore").Checked = true;
                Ctl<DateTimePicker>(f, "date1").Value = before.Value;
            }
            return TestDb.Boxes(() => Ctl<Button>(f, "buttonOK").PerformClick());
        }

        [Fact]
        public void PostAuditedVouchersUpToDate()
        {
            TestDb.Fresh();
            var a = Vch("2026-01-10", true);
            var b = Vch("2026-01-20", true);
            // With a cutoff of 2026-01-10, only the first voucher falls in range, so one is
            // counted and posted. The second stays unposted, and account 1's balance in currency 0
            // gets the 100 debit.
            Assert.Equal(new[] { "待过账凭证:1张，已过账凭证：1张。" }, Post(new DateTime(2026, 1, 10)));
            Assert.Equal(1, Pub.Lite.GetInt("select Posted from fin_voucher where ID=" + a.ID));
            Assert.Equal(0, Pub.Lite.GetInt("select Posted from fin_voucher where ID=" + b.ID));
            Assert.Equal(100, Pub.Lite.GetInt("select Debit from fin_balance where AccountID=1 and CurrencyID=0"));
        }

        [Fact]
        public void PostSkipsUnauditedVoucher()
        {
            TestDb.Fresh();
            Vch("2026-01-10", false);
            // An unaudited voucher is neither counted nor posted.
            Assert.Equal(new[] { "待过账凭证:0张，已过账凭证：0张。" }, Post(null));
        }

        [Fact]
        public void StatementParamsSavedAndReadBack()
        {
            TestDb.Fresh();
            // The SYBParam values set before Show are saved under key 2000 when OK is clicked. The
            // bool is stored as its ToString text, "True".
            var s = new SYBParam { Year = "2026", Period = "2", Period2 = "5", Currency = "1", UnPostedVch = true };
            s.Show();
            Ctl<Button>(s, "buttonOK").PerformClick();
            var p = Statement.ParamQuery("2000");
            Assert.Equal("5", p["Period2"]);
            Assert.Equal("1", p["Currency"]);
            Assert.Equal("True", p["UnPostedVch"]);

            var l = new LRBParam { Year = "2026", Period = "3", Currency = "0" };
            l.Show();
            // The text box overrides the Period of 3 set beforehand. LRBParam saves that one
            // period as both Period and Period2 under key 2001, and key 2000 stays unchanged.
            Ctl<TextBox>(l, "textBoxPeriod").Text = "4";
            Ctl<Button>(l, "buttonOK").PerformClick();
            p = Statement.ParamQuery("2001");
            Assert.Equal("4", p["Period"]);
            Assert.Equal("4", p["Period2"]);
            Assert.Equal("5", Statement.ParamQuery("2000")["Period2"]);
        }

        [Fact]
        public void StatementParamsReopenWithTheSavedValues()
        {
            TestDb.Fresh();
            var s = new SYBParam();
            s.Show();
            Ctl<TextBox>(s, "textBoxPeriod").Text = "2";
            Ctl<TextBox>(s, "textBoxPeriod2").Text = "5";
            Ctl<ComboBox>(s, "comboCurrency").SelectedIndex = 1;
            Ctl<CheckBox>(s, "checkWGZ").Checked = true;
            Ctl<Button>(s, "buttonOK").PerformClick();
            // A new dialog must show the saved values. Currency index 1 shows as 人民币, and the year
            // shows 2026 even though it was never typed.
            s = new SYBParam();
            s.Show();
            Assert.Equal("2026 2 5 人民币 True", string.Join(" ", Ctl<TextBox>(s, "textBoxYear").Text, Ctl<TextBox>(s, "textBoxPeriod").Text,
                Ctl<TextBox>(s, "textBoxPeriod2").Text, Ctl<ComboBox>(s, "comboCurrency").Text, Ctl<CheckBox>(s, "checkWGZ").Checked));
            s.Close();

            var l = new LRBParam();
            l.Show();
            // Before anything is saved, LRBParam starts at period 1. After a save it reopens with
            // the saved period and shows (综合本位币) as the currency.
            Assert.Equal("1", Ctl<TextBox>(l, "textBoxPeriod").Text);
            Ctl<TextBox>(l, "textBoxPeriod").Text = "3";
            Ctl<Button>(l, "buttonOK").PerformClick();
            l = new LRBParam();
            l.Show();
            Assert.Equal("3", Ctl<TextBox>(l, "textBoxPeriod").Text);
            Assert.Equal("(综合本位币)", Ctl<ComboBox>(l, "comboCurrency").Text);
            l.Close();
        }

        [Fact]
        public void PrintsLaysOutEachVoucherWithTheDefaultPrintSet()
        {
            TestDb.Fresh();
            var a = Vch("2026-01-10", false);
            var b = Vch("2026-01-20", false);
            // Unaudited vouchers print too. Each voucher takes one page, laid out with the default
            // print set. On every page, accounts 1 and 3 appear as code followed by name, next to
            // the amount 100.
            PrintdataPage page = branoNo.Finance.Voucher.Prints(new[] { a.ID, b.ID });
            Assert.Equal(2, page.Pages);
            Assert.Equal("记账凭证", page.PrintSet.Title);
            foreach (int n in new[] { 1, 2 })
            {
                var texts = new List<string>();
                foreach (Printdata t in page.List) if (t.Page == n) texts.Add(t.FText);
                Assert.Contains("1001库存现金", texts);
                Assert.Contains("1002.01银行存款_工商银行", texts);
                Assert.Contains("100", texts);
            }
        }
    }
}
