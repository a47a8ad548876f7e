/*
 * A dialog that gathers the options for an inventory cost carry-forward and hands them to
 * End.Cost. The user either picks all materials or a material code range, filling the two range
 * boxes by hand or through the ItemFind picker. The user may also tick a box to enter a fixed
 * cost. On Load, the current year and period are read into fields. The carry-forward button
 * validates the cost, converts the choices to plain values and closes the form only when End.Cost
 * reports success.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using evriNo;
using xBas;
using yPub;
using branoNo;
using branoNo.Jxc;
using branoNo.System;

namespace xJXC
{
    public partial class CBHS : Form
    {
        String CurrentYear;
        String CurrentPeriod;
        public CBHS()
        {
            InitializeComponent();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonView_Click(object sender, EventArgs e)
        {
            contextMenuStrip1.Show(this.buttonView,10, 20);
        }

        private void buttonJZ_Click(object sender, EventArgs e)
        {
            // Stays "0" when no fixed cost is ticked, so End.Cost then receives 0.
            String cost = "0";
            if (checkCost.Checked)
            {
                cost = textBoxCost.Text;
                // Text such as "abc" throws in Convert.ToDecimal and lands in the catch, while
                // "-1" parses but is rejected as negative.
                try
                {
                    decimal aa = Convert.ToDecimal(cost);
                    if (aa < 0)
                    {
                        MessageBox.Show("成本不能为负数!","提示");
                        return;
                    }
                }
                catch
                {
                    MessageBox.Show("成本输入错误!", "提示");
                    return;
                }
            }
            // Any state other than radioAll being checked, including neither button checked,
            // yields "part".
            String aradio = "all";
            if (!radioAll.Checked)
            {
                aradio = "part";
            }

            String _wldm1 = this.textBoxWlDm1.Text;
            String _wldm2 = this.textBoxWlDm2.Text;

            // Cannot throw here, since cost is either "0" or text that already parsed above.
            decimal clcost = Convert.ToDecimal(cost);

            var vResult = End.Cost(aradio, _wldm1, _wldm2, clcost);
            // Code 0 means success, and any other code keeps the form open with the returned
            // message.
            if (vResult.Code == 0)
            {
                MessageBox.Show("成本结转完成！", "提示");
                Close();
            }
            else
            {
                MessageBox.Show(vResult.Msg, "错误");

            }
        }

        private void CBHS_Load(object sender, EventArgs e)
        {
            var vDict = Param.JxcCurrentPeriodStatus();
            CurrentYear = vDict["Year"].ToString();
            CurrentPeriod = vDict["Period"].ToString();

        }

        private void checkCost_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkCost.Checked)
            {
                this.textBoxCost.ReadOnly = false;
            }
            else
            {
                this.textBoxCost.ReadOnly = true;
            }
        }

        private void buttonWl1_Click(object sender, EventArgs e)
        {
            // The code is copied only when the picker closes with OK, so cancelling leaves the box
            // unchanged.
            ItemFind frmA = new ItemFind("选择物料", "", "bas_wlitem", 0, "", "1");
            if (frmA.ShowDialog() == DialogResult.OK)
            {
                this.textBoxWlDm1.Text = frmA.FNumber;

            }
        }

        private void 本期没有审核的单据ToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void 本期已经审核没有单价的入库单ToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void buttonWl2_Click(object sender, EventArgs e)
        {
            ItemFind frmA = new ItemFind("选择物料", "", "bas_wlitem", 0, "", "1");
            if (frmA.ShowDialog() == DialogResult.OK)
            {
                this.textBoxWlDm2.Text = frmA.FNumber;

            }

        }
    }
}
