/*
 * Drives the stock and cost-transfer forms end to end. Each test rebuilds the databases with
 * TestDb.Fresh and saves bills through the bill classes' Save methods. It then works the form's
 * controls, found by name, and checks the message texts captured by TestDb.Boxes, the rewritten
 * prices or the grid row counts.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using branoNo.Jxc;
using peltaNor.Jxc;
using xBas;
using xJXC;
using Xunit;

namespace Tests
{
    public class JxcTests
    {
        /// <summary>
        /// Builds a one-line bill for material 1 in stock 1 whose amount is quantity times price.
        /// CbhsCostsIssuesAtWeightedAverage passes price 0 for the bill whose cost the transfer
        /// must fill in.
        /// </summary>
        static Stockbill Bill(decimal qty, decimal price)
        {
            return new Stockbill { Date = new DateTime(2026, 1, 10), StockID = 1,
                Mx = new[] { new Stockbillmx { WlID = 1, StockID = 1, Qty = qty, Price = price, Amount = qty * price } } };
        }

        /// <summary>
        /// Searches child controls recursively and takes the first match. A name that is not found
        /// throws IndexOutOfRangeException on the empty array.
        /// </summary>
        static T Ctl<T>(Form f, string name) where T : Control
        {
            return (T)f.Controls.Find(name, true)[0];
        }

        [Fact]
        public void CbhsCostsIssuesAtWeightedAverage()
        {
            TestDb.Fresh();
            Assert.Equal(0, Wgrkd.Save(Bill(10, 5)).Code);
            Assert.Equal(0, Qtrkd.Save(Bill(30, 6)).Code);
            Assert.Equal(0, Qtckd.Save(Bill(8, 0)).Code);
            var f = new CBHS();
            f.Show();
            Ctl<RadioButton>(f, "radioPart").Checked = true;
            // 两个 >> 按钮都用 ItemFind 选物料（列表按代码排序，第一行是 01）
            var t = new Timer { Interval = 50 };
            t.Tick += (s, e) => { foreach (Form x in Application.OpenForms) if (x is ItemFind i && i.Visible) { i.Pick(); return; } };
            t.Start();
            Ctl<Button>(f, "buttonWl1").PerformClick();
            Ctl<Button>(f, "buttonWl2").PerformClick();
            t.Dispose();
            Assert.Equal("01", Ctl<TextBox>(f, "textBoxWlDm2").Text);
            var boxes = TestDb.Boxes(() => Ctl<Button>(f, "buttonJZ").PerformClick());
            Assert.Equal(new[] { "成本结转完成！" }, boxes);
            // 手算：(10×5 + 30×6) / (10 + 30) = 230 / 40 = 5.75，出库 8 × 5.75 = 46
            var mx = Qtckd.List(new System.Collections.Generic.Dictionary<string, string>()).Single();
            Assert.Equal(5.75m, mx.Price);
            Assert.Equal(46m, mx.Amount);
        }

        [Fact]
        public void CbhsRefusesNegativeCost()
        {
            TestDb.Fresh();
            var f = new CBHS();
            f.Show();
            Ctl<CheckBox>(f, "checkCost").Checked = true;
            Ctl<TextBox>(f, "textBoxCost").Text = "-1";
            var boxes = TestDb.Boxes(() => Ctl<Button>(f, "buttonJZ").PerformClick());
            Assert.Equal(new[] { "成本不能为负数!" }, boxes);
            // The refusal must leave the form open, so the test closes it itself.
            Assert.False(f.IsDisposed);
            f.Close();
        }

        /// <summary>
        /// Checks that a bill list shows saved bills when it is first shown and again after its
        /// refresh button is clicked. It expects one row, whose material is 钢材, after the first
        /// save and two rows after the second.
        /// </summary>
        static void ListShowsBills(Form f, Func<Stockbill, yUtil.R> save)
        {
            TestDb.Fresh();
            save(Bill(3, 2));
            f.Show();
            var grid = Ctl<DataGridView>(f, "dataGridView1");
            Assert.Equal(1, grid.Rows.Count);
            Assert.Equal("钢材", grid["ColWlName", 0].Value);
            save(Bill(4, 2));
            Ctl<ToolStrip>(f, "toolStrip1").Items["toolRefresh"].PerformClick();
            Assert.Equal(2, grid.Rows.Count);
            f.Close();
        }

        [Fact]
        public void LldListShowsBills()
        {
            ListShowsBills(new LldList(), Lld.Save);
        }

        [Fact]
        public void CprkdListShowsBills()
        {
            ListShowsBills(new CprkdList(), Cprkd.Save);
        }
    }
}
