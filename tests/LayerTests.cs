/*
 * Checks the shipped SQL seeds and the rules in branoNo and evriNo directly, without any forms.
 * Each test first calls TestDb.Fresh. That call builds new registry and account-set databases and
 * logs in as admin in tenant 1, so no test depends on another test's writes. The tests make their
 * assertions on return messages, and also on rows read back with Pub.Lite queries.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using yPub;

namespace Tests
{
    /// <summary>
    /// The shipped databases, the data layer (evriNo.Ado through its callers) and the business rules the jobs rest on.
    /// </summary>
    public class LayerTests
    {
        [Fact]
        public void SeededDatabasesServeEachLayer()
        {
            // One pass through each layer: both login paths accept admin/123456, user 1's menu has
            // ID 211 with class xBas.KjkmList, account 1002 loads through evriNo.Ado, and demo is
            // the only available tenant.
            TestDb.Fresh();
            Assert.True(branoNo.User.CheckUserActMgr("admin", "123456", ""));
            Assert.True(branoNo.User.CheckUser("admin", "123456", ""));
            Assert.Equal(1, Pub.FUserID);
            DataRowsHave(branoNo.System.Menu.ListByUserid(1), "211", "xBas.KjkmList");
            Assert.Equal("1002", evriNo.Ado.Item<peltaNor.Basic.Account>("Code='1002'", "").Code);
            Assert.Equal("demo", branoNo.System.ActMgr.TenantListAvaiable(null).Single().Name);
            Assert.True(branoNo.System.ActMgr.Demo());
        }

        /// <summary>
        /// Compares ID and ClassName as strings, so the match does not depend on the column types
        /// that the menu query returns.
        /// </summary>
        private static void DataRowsHave(System.Data.DataTable dt, string id, string className)
        {
            Assert.Contains(dt.Rows.Cast<System.Data.DataRow>(), r => r["ID"].ToString() == id && r["ClassName"].ToString() == className);
        }

        [Fact]
        public void AdoInsertsReturnTheIdAndMissingRowsComeBackEmpty()
        {
            TestDb.Fresh();
            // Two calls for the same WlID 7: the first inserts and returns a positive ID, and the
            // second returns that same ID. One bas_wl_price row is left, with InPrice 11 from the
            // later call.
            var first = (peltaNor.Basic.WlPrice)evriNo.Basic.WlPrice.UpdateWl(2026, 1, 7, 10, 12).Data;
            Assert.True(first.ID > 0);
            var again = (peltaNor.Basic.WlPrice)evriNo.Basic.WlPrice.UpdateWl(2026, 1, 7, 11, 13).Data;
            Assert.Equal(first.ID, again.ID);
            Assert.Equal(1, Pub.Lite.GetInt("select count(1) from bas_wl_price where WlID=7"));
            Assert.Equal(11m, Pub.Lite.GetDecimal("select InPrice from bas_wl_price where WlID=7"));

            // No account 1001.77 exists, so Save must refuse with the missing-parent message in
            // msg.
            var orphan = new peltaNor.Basic.Account { Code = "1001.77.01", Name = "x", GroupID = 101, DC = 1, CurrencyID = 1 };
            Assert.Equal("找不到上级科目", evriNo.Basic.Account.Save(orphan)["msg"]);
        }

        [Fact]
        public void AcctgroupSaveUpdatesOnlyItsCompositeKeyAndChecksRanges()
        {
            TestDb.Fresh();
            // The other groups' names are captured before the save and compared after it, so a
            // Save that touched rows beyond TypeID 1 and GroupID 101 would fail the test.
            string before = Pub.Lite.GetStr("select group_concat(Name) from bas_acctgroup where not (TypeID=1 and GroupID=101)");
            Assert.Equal("", branoNo.Basic.Acctgroup.Save(new peltaNor.Basic.Acctgroup { TypeID = 1, GroupID = 101, Name = "改名" }));
            Assert.Equal("改名", Pub.Lite.GetStr("select Name from bas_acctgroup where TypeID=1 and GroupID=101"));
            Assert.Equal(before, Pub.Lite.GetStr("select group_concat(Name) from bas_acctgroup where not (TypeID=1 and GroupID=101)"));

            // Range rules: TypeID must be 1 to 9. GroupID must be 0 or a three-digit number that
            // begins with the TypeID, so 99 fails for type 1. Group 801 of type 8 also needs its
            // parent code to exist.
            Assert.Equal("类别为1-9", branoNo.Basic.Acctgroup.Save(new peltaNor.Basic.Acctgroup { TypeID = 10, GroupID = 0, Name = "x" }));
            Assert.Equal("分类为0或类别开头的三位数", branoNo.Basic.Acctgroup.Save(new peltaNor.Basic.Acctgroup { TypeID = 1, GroupID = 99, Name = "x" }));
            Assert.Equal("上级代码不存在", branoNo.Basic.Acctgroup.Save(new peltaNor.Basic.Acctgroup { TypeID = 8, GroupID = 801, Name = "x" }));
        }

        [Fact]
        public void StatusChangesFollowTheStateRules()
        {
            TestDb.Fresh();
            // Status walk on account 1001: un-audit and a second submit are refused in the wrong
            // state, and so are enable before disable and a second disable. The accepted steps end
            // with FStatus 3.
            int id = Pub.Lite.GetInt("select ID from bas_account where Code='1001'");
            Assert.Equal("状态不正确，反审失败！", branoNo.Status.UnAudit("bas_account", id));
            Assert.Equal("", branoNo.Status.SubmitAudit("bas_account", id));
            Assert.Equal("状态不正确，提交失败！", branoNo.Status.SubmitAudit("bas_account", id));
            Assert.Equal("", branoNo.Status.UnAudit("bas_account", id));
            Assert.Equal("状态不正确，启用失败！", branoNo.Status.Enable("bas_account", id));
            Assert.Equal("", branoNo.Status.Disable("bas_account", id));
            Assert.Equal("状态不正确，禁用失败！", branoNo.Status.Disable("bas_account", id));
            Assert.Equal("", branoNo.Status.Enable("bas_account", id));
            Assert.Equal(3, Pub.Lite.GetInt("select FStatus from bas_account where ID=" + id));
        }

        [Fact]
        public void AccountSaveAndDeleteKeepTheirRules()
        {
            TestDb.Fresh();
            Assert.Equal("科目代码和名称不能为空", branoNo.Basic.Account.Save(new peltaNor.Basic.Account { Code = "", Name = "" }).Msg);
            // Saving child 1001.01 gives it level 2 and a full name ending in _零钱, and it makes
            // parent 1001 a non-detail account with Detail 0.
            var child = new peltaNor.Basic.Account { Code = "1001.01", Name = "零钱", GroupID = 101, DC = 1, CurrencyID = 1 };
            Assert.Equal(0, branoNo.Basic.Account.Save(child).Code);
            var saved = evriNo.Ado.Item<peltaNor.Basic.Account>("Code='1001.01'", "");
            Assert.Equal(2, saved.FLevel);
            Assert.EndsWith("_零钱", saved.FullName);
            Assert.Equal(0, evriNo.Ado.Item<peltaNor.Basic.Account>("Code='1001'", "").Detail);

            // PID is parent 1001, which now has a child and is refused. The audited child is
            // refused too. Once it is un-audited it deletes, and the parent's Detail returns to 1.
            Assert.Equal("有下级的会计科目不能删除", branoNo.Basic.Account.Delete(saved.PID));
            branoNo.Status.SubmitAudit("bas_account", saved.ID);
            Assert.Equal("已经审核的会计科目不能删除", branoNo.Basic.Account.Delete(saved.ID));
            branoNo.Status.UnAudit("bas_account", saved.ID);
            Assert.Equal("", branoNo.Basic.Account.Delete(saved.ID));
            Assert.Equal(1, evriNo.Ado.Item<peltaNor.Basic.Account>("Code='1001'", "").Detail);
        }

        [Fact]
        public void AuditedOrdersAreNotSavedOver()
        {
            TestDb.Fresh();
            // Orders with no lines save while new; after FStatus is forced to 100 in the database,
            // saving the same objects again is refused, and the stored status stays 100.
            var so = new peltaNor.Jxc.SalOrder { Code = "XS1", Mx = new peltaNor.Jxc.SalOrdermx[0] };
            Assert.Equal("", branoNo.Jxc.Xsdd.Save(so));
            var po = new peltaNor.Jxc.PurOrder { Code = "CG1", Mx = new peltaNor.Jxc.PurOrdermx[0] };
            Assert.Equal("", branoNo.Jxc.Cgdd.Save(po));
            Pub.Lite.Update("update sal_order set FStatus=100");
            Pub.Lite.Update("update pur_order set FStatus=100");
            Assert.Equal("已经审核的单据不能修改", branoNo.Jxc.Xsdd.Save(so));
            Assert.Equal("已经审核的单据不能修改", branoNo.Jxc.Cgdd.Save(po));
            Assert.Equal(100, Pub.Lite.GetInt("select FStatus from sal_order"));
            Assert.Equal(100, Pub.Lite.GetInt("select FStatus from pur_order"));
        }

        [Fact]
        public void UserChecksRefuseWrongPasswordsAndMissingPowers()
        {
            TestDb.Fresh();
            bool ok = true;
            // CheckUser shows one box on a bad password and returns false, as the manager login
            // does.
            Assert.Equal(new[] { "密码不正确!" }, TestDb.Boxes(() => ok = branoNo.User.CheckUser("admin", "bad", "")));
            Assert.False(ok);

            // As admin every power passes. With IsAdmin off and only fin_voucher granted,
            // fin_voucher_post is allowed and asset_asset is not. These settings are not reset
            // here.
            Assert.True(branoNo.User.CheckUserPower(1, "asset_asset_add", 0));
            Pub.IsAdmin = false;
            Pub.Powers = new[] { "fin_voucher" };
            Assert.True(branoNo.User.CheckUserPower(1, "fin_voucher_post", 0));
            Assert.False(branoNo.User.CheckUserPower(1, "asset_asset", 0));
        }
    }
}
