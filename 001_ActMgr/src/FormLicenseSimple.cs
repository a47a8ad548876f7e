/*
 * Shows and saves the product license: on load it copies five fields from the row LicenseGet
 * returns, and on save it trims them into a dictionary for LicenseSave, where "" means success.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ActMgr
{
    /// <summary>
    /// 产品许可
    /// </summary>
    public partial class FormLicenseSimple : Form
    {
        public FormLicenseSimple()
        {
            InitializeComponent();
        }

        private void FormLicenseSimple_Load(object sender, EventArgs e)
        {
            DataRow r = branoNo.System.ActMgr.LicenseGet();
            // With no stored row the text boxes stay empty for first entry.
            if (r == null) return;
            txtLicenseCode.Text = r["LicenseCode"].ToString();
            txtProduct.Text = r["Product"].ToString();
            txtCustomer.Text = r["Customer"].ToString();
            txtPhone.Text = r["Phone"].ToString();
            txtVerificationCode.Text = r["VerificationCode"].ToString();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Dictionary<string, object> p = new Dictionary<string, object>();
            // Keys match the column names read back in the Load handler.
            p["LicenseCode"] = txtLicenseCode.Text.Trim();
            p["Product"] = txtProduct.Text.Trim();
            p["Customer"] = txtCustomer.Text.Trim();
            p["Phone"] = txtPhone.Text.Trim();
            p["VerificationCode"] = txtVerificationCode.Text.Trim();

            string mret = branoNo.System.ActMgr.LicenseSave(p);
            if (mret == "")
            {
                // CheckLicenseSimple runs only after a successful save, before the message and the
                // OK result close the dialog.
                branoNo.License.CheckLicenseSimple();
                MessageBox.Show("许可保存成功!", "提示");
                this.DialogResult = DialogResult.OK;
            }
            else
                MessageBox.Show(mret, "错误");
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
