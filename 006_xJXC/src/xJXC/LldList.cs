/*
 * Shows material requisition documents in a read-only grid, loaded from Lld.List when the form
 * opens and again on each Refresh click.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using branoNo.Jxc;

namespace xJXC
{
    /// <summary>
    /// 领料单列表：每行是单据的一条分录
    /// </summary>
    public partial class LldList : Form
    {
        public LldList()
        {
            InitializeComponent();
        }

        private void LldList_Load(object sender, EventArgs e)
        {
            QueryList();
        }

        /// <summary>
        /// 查询本账套的领料单
        /// </summary>
        private void QueryList()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // Turned off before binding so the grid keeps only its designer columns, which
                // bind by DataPropertyName, instead of adding one for every property.
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = Lld.List(new Dictionary<string, string>());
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
