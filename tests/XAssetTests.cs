/*
 * Exercises the fixed-asset forms and branoNo.Asset on a fresh account-set database in each test.
 * NewCard opens the 510 edit form the way the menu does, fills its boxes, picks combo entries by
 * text prefix, saves through the form's private SaveData and returns the new card's ID, and most
 * tests start from that card. Forms are driven by reflection through TestDb.Get and TestDb.Click
 * and are closed at the end. Vouchers, cleaning, depreciation and workload are then checked
 * through branoNo.Asset calls and direct SQL reads.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using xAsset;

namespace Tests
{
    /// <summary>
    /// 003_xAsset：资产卡片（510 新增、511 列表）与工作量（515），经窗体或窗体所调的 branoNo 方法。
    /// </summary>
    public class XAssetTests
    {
        static string Save(Form f)
        {
            // Invokes the non-public SaveData with no arguments; the tests treat an empty string
            // as success and any other text as the refusal message.
            return (string)f.GetType().GetMethod("SaveData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, null);
        }

        static void Pick(Form f, string combo, string text)
        {
            // Combo items are DictionaryEntry values. The loop never stops early, so the last item
            // whose text starts with the prefix wins. No match leaves the selection unchanged, and
            // a non-DictionaryEntry item fails the unboxing.
            ComboBox c = TestDb.Get<ComboBox>(f, combo);
            for (int i = 0; i < c.Items.Count; i++)
            {
                if (((DictionaryEntry)c.Items[i]).Value.ToString().StartsWith(text)) c.SelectedIndex = i;
            }
        }

        // 510：按 sys_menu 的 Parameter 构造（Main 把 "New,int:0," 拆成 "New"、0、""），填写后保存
        static int NewCard()
        {
            string[] p = Pub.Lite.GetStr("select Parameter from sys_menu where ID='510'").Split(',');
            // Substring(4) drops the four-character tag of the second part, so "int:0" gives 0,
            // and Activator picks the constructor that takes a string, an int and a string.
            AssetEdit f = (AssetEdit)Activator.CreateInstance(typeof(AssetEdit), p[0], Convert.ToInt32(p[1].Substring(4)), p[2]);
            f.Show();
            TestDb.Get<TextBox>(f, "textBoxCode").Text = "ZC001";
            TestDb.Get<TextBox>(f, "textBoxName").Text = "车床";
            // YuanZhi 10000 minus QcZheJiu 2000 gives the 8000 that later tests expect as JinZhi.
            TestDb.Get<TextBox>(f, "textBoxYuanZhi").Text = "10000";
            TestDb.Get<TextBox>(f, "textBoxQcZheJiu").Text = "2000";
            TestDb.Get<TextBox>(f, "textBoxQiShu").Text = "60";
            Pick(f, "comboBoxKind", "机器设备");
            Pick(f, "comboBoxAddWay", "购入");
            Pick(f, "comboBoxMethod", "平均年限法");
            // Prefix matches against the seeded lists: department 01 and account codes such as
            // 1601, 1602 and 1002.01.
            Pick(f, "comboBoxDept", "01");
            Pick(f, "comboBoxGDZCKM", "1601");
            Pick(f, "comboBoxLJZJKM", "1602");
            Pick(f, "comboBoxFKKM", "1002.01");
            Pick(f, "comboBoxFYKM", "6602");
            Pick(f, "comboBoxCleanKM", "1606");
            Assert.Equal("", Save(f));
            f.Close();
            // The seed holds no cards, so max(ID) is the card just saved.
            return Pub.Lite.GetInt("select max(ID) from asset_card");
        }

        [Fact]
        public void NewCardFromMenu510()
        {
            TestDb.Fresh();
            int id = NewCard();
            peltaNor.Asset.Card c = branoNo.Asset.Card.Get(id);
            // A new card starts at FStatus 1, with its kind and method names filled in and a
            // department set.
            Assert.Equal(1, c.FStatus);
            Assert.Equal("机器设备", c.GDZCLBName);
            Assert.Equal("平均年限法", c.Method);
            Assert.Equal(8000M, c.JinZhi);
            Assert.NotEqual(0, c.DeptID);
        }

        [Fact]
        public void AssetListShowsCards()
        {
            TestDb.Fresh();
            NewCard();
            AssetList f = new AssetList();
            f.Show();
            Assert.Equal("2", TestDb.Get<Label>(f, "labelRecNum").Text);   // 卡片与合计行
            // Row 0 holds the new card, ahead of the totals row counted above.
            Assert.Equal("ZC001", TestDb.Get<DataGridView>(f, "dataGridView1")["ColCode", 0].Value);

            // 禁用、启用的是所选卡片，不是同 ID 的币别
            using (new XBasUi()) TestDb.Click(f, "toolDisable_Click");
            Assert.Equal(-1, branoNo.Asset.Card.Get(1).FStatus);
            Assert.Equal(1, Pub.Lite.GetInt("select FStatus from bas_currency where ID=1"));
            // Row 0 is selected again before the enable click, so that click acts on the same
            // card.
            TestDb.Get<DataGridView>(f, "dataGridView1").CurrentCell = TestDb.Get<DataGridView>(f, "dataGridView1")["ColCode", 0];
            using (new XBasUi()) TestDb.Click(f, "toolEnable_Click");
            Assert.Equal(1, branoNo.Asset.Card.Get(1).FStatus);
            f.Close();
        }

        [Fact]
        public void EditAndViewCard()
        {
            TestDb.Fresh();
            int id = NewCard();
            AssetEdit f = new AssetEdit("Modify", id, "ZC001");
            f.Show();
            // Only the part before '.' is compared, since the form may show the amount with
            // decimals.
            Assert.Equal("10000", TestDb.Get<TextBox>(f, "textBoxYuanZhi").Text.Split('.')[0]);
            TestDb.Get<TextBox>(f, "textBoxName").Text = "数控车床";
            Assert.Equal("", Save(f));
            f.Close();
            Assert.Equal("数控车床", branoNo.Asset.Card.Get(id).Name);
            // A save in Modify mode updates the existing card and must not add a second one.
            Assert.Equal(1, Pub.Lite.GetInt("select count(1) from asset_card"));

            f = new AssetEdit("View", id, "ZC001");
            f.Show();
            // View mode disables saving while still showing the stored fields.
            Assert.False(TestDb.Get<ToolStripButton>(f, "toolSave").Enabled);
            Assert.Equal("数控车床", TestDb.Get<TextBox>(f, "textBoxName").Text);
            f.Close();
        }

        [Fact]
        public void DeleteCard()
        {
            TestDb.Fresh();
            int id = NewCard();
            Assert.Equal("", branoNo.Asset.Card.Delete(id));
            Assert.Equal(0, Pub.Lite.GetInt("select count(1) from asset_card"));
        }

        [Fact]
        public void AuditedCardCannotBeDeleted()
        {
            TestDb.Fresh();
            int id = NewCard();
            Assert.Equal("", branoNo.Status.SubmitAudit("asset_card", id));
            // SubmitAudit moves the card to status 100, and an audited card is refused deletion.
            Assert.Equal("已经审核的资产不能删除", branoNo.Asset.Card.Delete(id));
        }

        [Fact]
        public void AuditAndUnauditCard()
        {
            TestDb.Fresh();
            int id = NewCard();
            Assert.Equal("", branoNo.Status.SubmitAudit("asset_card", id));
            Assert.Equal(100, branoNo.Asset.Card.Get(id).FStatus);
            Assert.Equal("", branoNo.Status.UnAudit("asset_card", id));
            // Un-auditing leaves status 3, not the 1 that the card had when new.
            Assert.Equal(3, branoNo.Asset.Card.Get(id).FStatus);
        }

        [Fact]
        public void MakeAndDeleteVoucher()
        {
            TestDb.Fresh();
            int id = NewCard();
            branoNo.Status.SubmitAudit("asset_card", id);
            // VchMake on the audited card books voucher 记-1 for 10000 with three lines in tenant
            // 1; VchDel clears VoucherID and removes the voucher and all its lines.
            Assert.Equal("", branoNo.Asset.Card.VchMake(id));
            peltaNor.Asset.Card c = branoNo.Asset.Card.Get(id);
            Assert.Equal("记-1", c.VoucherName);
            Assert.Equal(10000M, Pub.Lite.GetDecimal("select Amount from fin_voucher where TID=1 and ID=" + c.VoucherID));
            Assert.Equal(3, Pub.Lite.GetInt("select count(1) from fin_vouchermx where TID=1 and PID=" + c.VoucherID));

            Assert.Equal("", branoNo.Asset.Card.VchDel(id));
            Assert.Equal(0, branoNo.Asset.Card.Get(id).VoucherID);
            Assert.Equal(0, Pub.Lite.GetInt("select count(1) from fin_voucher"));
            Assert.Equal(0, Pub.Lite.GetInt("select count(1) from fin_vouchermx"));
        }

        [Fact]
        public void VoucherIsNotMadeTwice()
        {
            TestDb.Fresh();
            int id = NewCard();
            branoNo.Status.SubmitAudit("asset_card", id);
            branoNo.Asset.Card.VchMake(id);
            // A second VchMake on the same card is refused.
            Assert.Equal("不能重复生成凭证!", branoNo.Asset.Card.VchMake(id));
        }

        [Fact]
        public void AuditedVoucherIsNotDeleted()
        {
            TestDb.Fresh();
            int id = NewCard();
            branoNo.Status.SubmitAudit("asset_card", id);
            branoNo.Asset.Card.VchMake(id);
            // Every voucher is marked audited directly in the database, so VchDel takes its
            // refusal path.
            Pub.Lite.Update("update fin_voucher set Audited=1");
            Assert.Equal("凭证已经审核或过账,不能删除", branoNo.Asset.Card.VchDel(id));
        }

        [Fact]
        public void CleanVoucherAndCancel()
        {
            TestDb.Fresh();
            int id = NewCard();
            branoNo.Status.SubmitAudit("asset_card", id);
            // Cleaning the card with net value 8000 records CleanAmt 8000, sets JinZhi to 0 and
            // books a 10000 voucher; cancelling it puts JinZhi back to 8000 and removes the
            // voucher.
            Assert.Equal("", branoNo.Asset.Card.CleanVchMake(id));
            peltaNor.Asset.Card c = branoNo.Asset.Card.Get(id);
            Assert.Equal(8000M, c.CleanAmt);
            Assert.Equal(0M, c.JinZhi);
            Assert.Equal(10000M, Pub.Lite.GetDecimal("select Amount from fin_voucher where TID=1 and ID=" + c.CleanVoucherID));

            Assert.Equal("", branoNo.Asset.Card.CleanVchDel(id));
            c = branoNo.Asset.Card.Get(id);
            Assert.Equal(0, c.CleanVoucherID);
            Assert.Equal(8000M, c.JinZhi);
            Assert.Equal(0, Pub.Lite.GetInt("select count(1) from fin_voucher"));

            // 已提足折旧（净值 0）的卡片清理后也列在“已清理”下
            Pub.Lite.Update("update asset_card set LeiJiZheJiu=8000,JinZhi=0");
            // With LeiJiZheJiu 8000 and JinZhi 0 the card has nothing left, yet after cleaning it
            // must appear in the list filtered by Clean "1".
            Assert.Equal("", branoNo.Asset.Card.CleanVchMake(id));
            Assert.Equal("ZC001", branoNo.Asset.Card.List(new System.Collections.Generic.Dictionary<string, string> { { "Clean", "1" } })[0].Code);
        }

        [Fact]
        public void DoubleDecliningNeverChargesMoreThanTheCardHolds()
        {
            TestDb.Fresh();
            NewCard();
            // Sets the method and audited status on every card directly, with both dates at
            // 2026-01-01, before generating.
            Pub.Lite.Update("update asset_card set MethodID=3, FStatus=100, CreateAt='2026-01-01', RecordDate='2026-01-01'");
            // Year 2026 + m/12 and period m%12+1: m=1 gives 2026/2, m=11 gives 2026/12, m=12 gives
            // 2027/1 and m=60 gives 2031/1, so sixty consecutive months from 2026/2 are run.
            for (int m = 1; m <= 60; m++)
            {
                Assert.Equal("", branoNo.Asset.Depreciation.Generate(2026 + m / 12, m % 12 + 1));
            }
            // No charge may be zero or negative, and the sum must equal the card's 8000 net value
            // exactly.
            Assert.Equal(0, Pub.Lite.GetInt("select count(1) from asset_depreciation where Amt<=0"));
            Assert.Equal(8000M, Pub.Lite.GetDecimal("select sum(Amt) from asset_depreciation"));
        }

        static AssetWorkloadEdit Workload(string mode, int id)
        {
            // Opens and shows the workload form in the given mode with an empty third argument;
            // the caller closes it.
            AssetWorkloadEdit f = new AssetWorkloadEdit(mode, id, "");
            f.Show();
            return f;
        }

        [Fact]
        public void WorkloadNewEditListDelete()
        {
            TestDb.Fresh();
            NewCard();
            AssetWorkloadEdit f = Workload("New", 0);
            // The new workload is tied to card ZC001 by prefix; its ID is max(ID), because the
            // seed holds no workloads.
            Pick(f, "comboBoxCard", "ZC001");
            TestDb.Get<TextBox>(f, "textBoxWorkload").Text = "120";
            Assert.Equal("", Save(f));
            f.Close();
            int id = Pub.Lite.GetInt("select max(ID) from asset_workload");

            f = Workload("Modify", id);
            // Modify mode loads the saved entry, and the test expects it to be stored under year
            // 2026.
            Assert.Equal("2026", TestDb.Get<TextBox>(f, "textBoxYear").Text);
            TestDb.Get<TextBox>(f, "textBoxWorkload").Text = "150";
            Assert.Equal("", Save(f));
            f.Close();

            AssetWorkloadList l = new AssetWorkloadList();
            l.Show();
            // The list must show the single entry with the edited value of 150.
            Assert.Equal("1", TestDb.Get<Label>(l, "labelRecNum").Text);
            Assert.Equal(150M, Convert.ToDecimal(TestDb.Get<DataGridView>(l, "dataGridView1")["ColWorkload", 0].Value));
            l.Close();

            Assert.Equal("", branoNo.Asset.Workload.Delete(id));
            Assert.Equal(0, Pub.Lite.GetInt("select count(1) from asset_workload"));
        }

        [Fact]
        public void WorkloadLockedAfterDepreciation()
        {
            TestDb.Fresh();
            int card = NewCard();
            // A workload and a depreciation row for the same card and period 2026/1 are written
            // directly, so the workload counts as used.
            Pub.Lite.Update("insert into asset_workload(ZCID, Year, Period, Workload) values(" + card + ", 2026, 1, 100)");
            Pub.Lite.Update("insert into asset_depreciation(ZCID, Year, Period, Amt) values(" + card + ", 2026, 1, 50)");
            int id = Pub.Lite.GetInt("select max(ID) from asset_workload");
            AssetWorkloadEdit f = Workload("Modify", id);
            // The used workload opens with saving disabled, SaveData still refuses if called, and
            // Delete refuses with the same message.
            Assert.False(TestDb.Get<ToolStripButton>(f, "toolSave").Enabled);
            Assert.Equal("已使用,不能修改或删除", Save(f));
            f.Close();
            Assert.Equal("已使用,不能修改或删除", branoNo.Asset.Workload.Delete(id));
        }
    }
}
