/*
 * Dialog that creates or edits one 账套 record: in mode 1 it preloads the row for aid, and on OK it
 * packs name, start year and start period into a dictionary and sends it to Add (mode 0) or Edit
 * (any other mode), closing with OK only when the call reports no error.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ActMgr
{
    /// <summary>
    /// 新增（mode 0）/修改（mode 1）账套
    /// </summary>
    public partial class FormAct : Form
    {
        private int mode;
        private string aid;

        public FormAct(int mode, string aid)
        {
            InitializeComponent();
            this.mode = mode;
            this.aid = aid;
        }

        private void FormAct_Load(object sender, EventArgs e)
        {
            // Only mode 1 preloads; a stored year outside 2000–2099 or a period outside 1–12 would
            // make the NumericUpDown Value assignment throw.
            if (mode == 1)
            {
                this.Text = "修改账套";
                DataRow r = branoNo.System.ActMgr.Get(aid);
                txtName.Text = r["Name"].ToString();
                numYear.Value = Convert.ToInt32(r["StartYear"]);
                numPeriod.Value = Convert.ToInt32(r["StartPeriod"]);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Dictionary<string, object> p = new Dictionary<string, object>();
            p["Name"] = txtName.Text.Trim();
            p["StartYear"] = Convert.ToInt32(numYear.Value);
            p["StartPeriod"] = Convert.ToInt32(numPeriod.Value);

            string mret;
            if (mode == 0)
            {
                yUtil.R mR = branoNo.System.ActMgr.Add(p);
                // Code 0 is mapped to "" so both branches share the same success test below.
                mret = mR.Code == 0 ? "" : mR.Msg;
            }
            else
            {
                p["AID"] = aid;
                mret = branoNo.System.ActMgr.Edit(p);
            }

            if (mret == "")
                this.DialogResult = DialogResult.OK;
            else
                MessageBox.Show(mret, "错误");
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
