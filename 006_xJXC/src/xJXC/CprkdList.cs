/*
 * Shows product inbound documents in a read-only grid, loaded from Cprkd.List when the form opens
 * and again on each Refresh click.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using branoNo.Jxc;

namespace xJXC
{
    /// <summary>
    /// 产品入库单列表：每行是单据的一条分录
    /// </summary>
    public partial class CprkdList : Form
    {
        public CprkdList()
        {
            InitializeComponent();
        }

        private void CprkdList_Load(object sender, EventArgs e)
        {
            QueryList();
        }

        /// <summary>
        /// 查询本账套的产品入库单
        /// </summary>
        private void QueryList()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // Turned off before binding so the grid keeps only its designer columns, which
                // bind by DataPropertyName, instead of adding one for every property.
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = Cprkd.List(new Dictionary<string, string>());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示");
            }
            // Runs after success or after a caught error, restoring the cursor either way.
            Cursor = Cursors.Default;
        }

        private void toolRefresh_Click(object sender, EventArgs e)
        {
            QueryList();
        }

        private void toolClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
