/*
 * Gives the navigation form its behaviour: a tabbed grid of icon buttons grouped by module, where
 * each click either hands a fixed code string to MyPublic.FunctionGo or builds a list form and
 * passes it to Pub.OpenForm with true. InitializeComponent creates the controls and wires each
 * Click to a handler named in this class, so a renamed handler must be renamed in the designer
 * wiring too. On Load the form asks for the tenant product and trims the menu when that product is
 * "Mini". Handlers share no state, and each click stands on its own.
 */
using System;
using System.Windows.Forms;
using xFin;
using xJXC;
using xBas;
using branoNo;
using yPub;

namespace Main
{
    public partial class FormMenu : Form
    {
        public FormMenu()
        {
            // This call must run before Load fires, because FormMenu_Load reads the tabControl1,
            // tab page and button fields that InitializeComponent creates; until then those fields
            // are null.
            InitializeComponent();
        }

        /// <summary>
        /// Only the exact string "Mini" triggers the trimming, compared case-sensitively. Any other
        /// value, including null, leaves all six tabs and every button that the designer made
        /// visible in place.
        /// </summary>
        private void FormMenu_Load(object sender, EventArgs e)
        {
            // The product is read once for each load of the form, so a different product takes
            // effect only on a newly loaded FormMenu.
            string P = branoNo.System.ActMgr.TenantProduct();
            // In this branch the tab order fin, cash, asset, jxc, bas, sys shrinks to fin, bas,
            // sys. SelectedIndex was 0, so the 财务管理 page stays the selected one.
            if (P == "Mini") {
                // 隐藏 出纳管理、固定资产、进销存
                this.tabControl1.TabPages.Remove(cash);
                // TabPages.Remove only detaches a page. The fields still hold the page and its
                // buttons keep their Click handlers, so adding the page back with TabPages.Add
                // would restore it with its wiring intact.
                this.tabControl1.TabPages.Remove(asset);
                this.tabControl1.TabPages.Remove(jxc);
                // These buttons sit on pages that survive in Mini: buttonCHCS and buttonCNCS on
                // 系统管理, buttonWL, buttonAux, buttonCK and buttonCW on 基础资料, and buttonPZMB on
                // 财务管理. Positions are absolute Location values, so hiding a button leaves a gap in
                // the grid instead of shifting its neighbours.
                this.buttonCHCS.Visible = false;
                this.buttonCNCS.Visible = false;
                this.buttonWL.Visible = false;
                this.buttonAux.Visible = false;
                this.buttonCK.Visible = false;
                this.buttonCW.Visible = false;
                this.buttonPZMB.Visible = false;
            }
        }

        private void buttonYhgl_Click(object sender, EventArgs e)
        {
            // This button has no logic beyond its code string. Changing the string changes what
            // FunctionGo receives, while the label set in the designer stays the same, so the two
            // can drift apart.
            MyPublic.FunctionGo("111");
        }

        private void buttonXtcs_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("121");
        }

        private void buttonKmcs_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("131");
        }

        private void buttonChcs_Click(object sender, EventArgs e)
        {
            // The designer wires buttonCHCS (存货初始数据) to this handler, and the lowercase "cs" in
            // the name has to match that wiring line.
            MyPublic.FunctionGo("132");
        }

        private void buttonSjrz_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("141");
        }

        private void buttonKjkm_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("211");
        }

        private void buttonCNSZD_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("CNSZD");
        }

        private void buttonBB_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("212");
        }

        private void buttonPZZ_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("213");
        }

        private void buttonPZLR_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("311");
        }

        private void buttonPZCX_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("312");
        }

        private void buttonPZGZ_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("313");

        }

        private void buttonZJMXB_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("ZJMXB");

        }

        private void buttonZJYEB_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("ZJYEB");

        }

        private void buttonZJJHB_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("ZJJHB");

        }

        private void buttonKMYE_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("331");
        }

        private void buttonZCFZ_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("341");
        }

        private void buttonSYB_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("342");
        }

        private void buttonLRB_Click(object sender, EventArgs e)
        {
            // button9, labelled 利润表, is wired to this handler. It uses "344" while 现金流量表 uses
            // "343", so the codes do not follow the left-to-right order of the buttons on the
            // page.
            MyPublic.FunctionGo("344");
        }

        private void buttonXJLL_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("343");
        }

        private void buttonWGRK_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("431");
        }

        private void buttonLLD_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("LLD");
        }

        private void buttonJLDW_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("214");
        }

        private void buttonCK_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("216");
        }

        private void buttonCW_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("217");

        }

        private void buttonKH_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("219");

        }

        private void buttonBM_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("215");

        }

        private void buttonZY_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("21B");
        }

        private void buttonWL_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("21A");
        }

        private void buttonWLDW_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("21F");
        }

        private void buttonGYS_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("218");
        }

        private void buttonFY_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("21C");
        }

        private void buttonYYXM_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("21D");
        }

        private void buttonCB_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("21E");
        }

        private void buttonPZHZB_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("314");
        }

        private void buttonCWJZ_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("351");
        }

        private void buttonSSPH_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("332");
        }

        private void buttonZB01_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("321");
        }

        private void buttonZB02_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("322");
        }

        private void buttonZB06_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("326");
        }

        private void buttonZB07_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("327");
        }

        private void buttonCGDD_Click(object sender, EventArgs e)
        {
            // The 进销存 buttons that go through FunctionGo use codes in the 4xx range: 411 and 421
            // for the orders, 431 to 435 for the inbound, outbound and transfer slips, 441 to 445
            // for the stock reports and 451 to 453 for closing and costing. Under Mini the whole
            // page is removed.
            MyPublic.FunctionGo("411");
        }

        private void buttonXSDD_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("421");

        }

 

        private void buttonXSCK_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("434");

        }

        private void buttonDBD_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("435");

        }

        private void button1_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("KCTZ");
        }

        private void button2_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("CRLS"); 
        }

        private void button3_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("JSKC"); 
        }

        private void button4_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("SFHZ");
        }

        private void button5_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("SFMX"); 
        }

        private void button6_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("CHGZ"); 

        }

        private void button7_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("CBHS"); 
        }

        private void button8_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("CHJZ"); 
        }

        private void buttonJsgl_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("113");
        }

        private void buttonCard_Click(object sender, EventArgs e)
        {
            // The 固定资产 page uses codes 510 to 517, running in this order from card and list
            // through kind, add way, reduce way, workload and depreciation to net value.
            MyPublic.FunctionGo("510");
        }

        private void buttonCardList_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("511");
        }

        private void buttonAssetKind_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("512");
        }

        private void buttonAssetAddWay_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("513");

        }

        private void buttonAssetSubWay_Click(object sender, EventArgs e)
        {
            // buttonAssetSubWay starts with Visible set to false in InitializeComponent, and
            // nothing in this class sets it back to true. This handler runs only once that button
            // is made visible.
            MyPublic.FunctionGo("514");
        }

        private void buttonWorkload_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("515");
        }

        private void buttonDepreciation_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("516");

        }

        private void buttonNetValue_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("517");
        }

        private void buttonAux_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("21G");

        }

        private void buttonQTRKD_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("432");

        }

        private void buttonQTCKD_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("433");

        }

        private void buttonKCTZ_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("442");

        }

        private void buttonCRKLSZ_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("443");

        }

        private void buttonJSKC_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("441");

        }

        private void buttonWLSFHZB_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("444");

        }

        private void buttonWLSFMXB_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("445");

        }

        private void buttonCHGZ_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("451");
        }

        private void buttonCBHS_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("452");

        }

        private void buttonCHJZ_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("453");
        }

        private void buttonPZMB_Click(object sender, EventArgs e)
        {
            // This handler builds the form directly instead of passing a code: a new VchTplList is
            // created on each click and handed to Pub.OpenForm with true. Four other handlers here
            // use the same pattern: LLD_Click_1, ItemType, CPRK and WlPrice.
            VchTplList f = new VchTplList();
            Pub.OpenForm(f, true);
        }

        /// <summary>
        /// The designer wires buttonLLD (领料单) to this handler, and it opens LldList directly.
        /// </summary>
        private void buttonLLD_Click_1(object sender, EventArgs e)
        {
            LldList f = new LldList();
            Pub.OpenForm(f, true);
        }

        private void buttonCNCS_Click(object sender, EventArgs e)
        {
            // buttonCNCS is one of the 系统管理 buttons hidden under Mini, so this code is reachable
            // only for other products.
            MyPublic.FunctionGo("133");
        }

        #region 出纳的

        /// <summary>
        /// The four 出纳管理 buttons map from left to right onto codes 611 to 614. The cash page is
        /// removed under Mini, so none of these four handlers can run there.
        /// </summary>
        private void buttonZJRJZ_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("611");
        }

        private void buttonZJTCB_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("612");

        }

        private void buttonCNYZZDZ_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("613");
        }

        private void buttonCNJZ_Click(object sender, EventArgs e)
        {
            MyPublic.FunctionGo("614");
        }
        #endregion

        private void buttonItemType_Click(object sender, EventArgs e)
        {
            // buttonItemType, labelled 核算项目 on 基础资料, opens ItemTypeList directly. It is not hidden
            // under Mini, unlike buttonAux near it.
            ItemTypeList f = new ItemTypeList();
            Pub.OpenForm(f, true);
        }

        private void buttonCPRK_Click(object sender, EventArgs e)
        {
            // buttonCPRK sits on the 进销存 page, so under Mini it becomes unreachable along with the
            // rest of that page.
            CprkdList f = new CprkdList();
            Pub.OpenForm(f, true);
        }

        private void buttonWlPrice_Click(object sender, EventArgs e)
        {
            // buttonWlPrice is not among the buttons hidden for Mini, so it stays reachable there
            // even though buttonWL beside it is hidden.
            WlPriceList f = new WlPriceList();
            Pub.OpenForm(f, true);
        }
    }
}
