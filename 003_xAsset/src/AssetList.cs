/*
 * Lists fixed-asset cards in a grid and drives the actions on the selected row: add, view, edit,
 * delete, audit and unaudit, voucher and clean-up voucher creation or removal, and export. Every
 * query goes through buttonQuery_Click, which builds a parameter dictionary from the filter
 * controls, calls branoNo.Asset.Card.List and binds the returned array to the grid. Each row
 * action first checks a permission key with User.CheckUserPower, then reads ID, code, name,
 * FStatus and voucher IDs from the current row by column name. It calls a branoNo or Status
 * method, where an empty returned string means success and anything else is shown as the error
 * text. After a successful change it re-runs the query, so the grid and the status checks always
 * work from freshly loaded rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;


using System.Collections;

using peltaNor.Asset;
using branoNo;
using yPub;


namespace xAsset
{
    public partial class AssetList : System.Windows.Forms.Form
    {
        private DataTable ListDt;
        private System.Data.DataSet ds;
        private DataSet ListDs;

        public AssetList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs once when the form loads, and the order of its steps matters: the filter combos
        /// must be filled and selected before the first query reads them.
        /// </summary>
        private void FormAssetList_Load(object sender, EventArgs e)
        {
            // Panel1 holds the filter controls; fixing it keeps its width at the shared distance
            // while the form resizes and Panel2 with the grid takes up the change.
            splitContainer1.SplitterDistance = Pub.Other_SplitterDistance;
            splitContainer1.FixedPanel = FixedPanel.Panel1;

            // Replaces the designer's plain-string items with DictionaryEntry items, because
            // buttonQuery_Click casts SelectedItem to DictionaryEntry and reads its Key as the
            // filter value; the entry with an empty key means no clean-up filter is sent.
            cmbClean.Items.Clear();
            cmbClean.Items.Add(new DictionaryEntry("", "全部"));
            cmbClean.Items.Add(new DictionaryEntry("0", "未清理"));
            cmbClean.Items.Add(new DictionaryEntry("1", "已清理"));
            // ValueMember and DisplayMember point at the DictionaryEntry properties, so the list
            // shows Value while Key stays available. No SelectedIndex is set here, so the first
            // query runs with SelectedItem null and no Clean filter.
            cmbClean.ValueMember = "Key";
            cmbClean.DisplayMember = "Value";

            
            // Selecting the first entry ("50") before the query matters: with nothing selected,
            // comboBoxRecNum.Text would be empty and Convert.ToInt32 would throw, so the first
            // load would end in the error box instead of showing rows.
            if (comboBoxRecNum.Items.Count > 0) comboBoxRecNum.SelectedIndex = 0;
            // Called with null sender and args; the handler never reads them, so loading,
            // refreshing and the query button all share one path.
            buttonQuery_Click(null, null);
        }

        //=================================
        private void buttonQuery_Click(object sender, EventArgs e)
        {
            // The wait cursor is reset in both the success path and the catch block, so a failed
            // query still leaves the normal cursor.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // The record-count combo is a DropDownList, so its Text is always one of its
                // items. "不限制" is sent as size 0 and any other entry is parsed as a number; for
                // example, selecting "200" sends size "200".
                int RowCount = 50;
                if (comboBoxRecNum.Text == "不限制") RowCount = 0;
                else RowCount = Convert.ToInt32(comboBoxRecNum.Text);

                // Keys sent to Card.List are size, search and, only when a clean-up filter is
                // chosen, Clean. textBoxFind is hidden in the designer, so search carries whatever
                // text the box holds, empty unless set in code.
                Dictionary<string, string> Param = new Dictionary<string, string>();
                Param["size"] = RowCount.ToString();
                Param["search"] = textBoxFind.Text;
                peltaNor.Asset.Card[] Lists;
                if (cmbClean.SelectedItem != null)
                {
                    // Unboxes the DictionaryEntry added in Load; a Key of "0" or "1" becomes the
                    // Clean parameter and the empty key adds nothing.
                    string str = ((DictionaryEntry)cmbClean.SelectedItem).Key.ToString();
                    if (str!="")
                    {
                        Param["Clean"] = str;
                    }
                }
                Lists = branoNo.Asset.Card.List(Param);

                // Turning off auto-generation before binding keeps only the designer columns, each
                // matched to a Card property by its DataPropertyName; the row handlers then read
                // cells by the names ColID, ColCode, ColFStatus and so on.
                dataGridView1.AutoGenerateColumns = false;

                dataGridView1.DataSource = Lists;

                // A null result from Card.List is shown as a count of 0, and the grid is then
                // bound to null and shows no rows.
                if (Lists != null)
                {
                    labelRecNum.Text = Lists.Length.ToString();
                }
                else
                {
                    labelRecNum.Text = "0";
                }
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                // Any exception from parsing, the list call or binding is reported by its message
                // only; the grid keeps whatever it showed before.
                System.Windows.Forms.MessageBox.Show(ex.Message, "提示");
            }
        }

        //=================================
        private void toolNew_Click(object sender, EventArgs e)
        {
            // The permission check comes first in this and every other action, so a user without
            // the right stops here before any row is read.
            if (!User.CheckUserPower("asset_asset_add", 1)) return;
            // "New" mode with ID 0 and an empty number; the grid is re-queried only when the
            // dialog returns OK, so cancelling leaves the current rows in place.
            AssetEdit frm = new AssetEdit("New",0 , "");
            frm.Text = "固定资产0";

            if (frm.ShowDialog() == DialogResult.OK)
            {
                buttonQuery_Click(null, null);
            }
        }
        //=================================
        private void toolModify_Click(object sender, EventArgs e)
        {
            // Also wired to the grid's DoubleClick, so double-clicking a row goes through this
            // edit permission check as well.
            if (!User.CheckUserPower("asset_asset_edit", 1)) return;
            if (dataGridView1.CurrentCell == null)
            {
                System.Windows.Forms.MessageBox.Show("没有相关记录!", "提示");
            }
            else
            {
                // Convert.ToInt32 turns a null cell value into 0, and an ID of 0 ends the handler
                // silently without opening the form.
                int ID = Convert.ToInt32(dataGridView1["ColID", dataGridView1.CurrentCell.RowIndex].Value);
                if (ID == 0)
                {
                    return;
                }
                string Number = dataGridView1["ColCode", dataGridView1.CurrentCell.RowIndex].Value.ToString();

                string status = "Modify";
                // FStatus decides the mode: values 1 through 9 open the card for editing, and
                // anything else, including 0 and 100, opens it read-only. For example, status 5
                // gives "Modify" and status 100 gives "View".
                int intStatus = Convert.ToInt32(dataGridView1["ColFStatus", dataGridView1.CurrentCell.RowIndex].Value);
                if (intStatus < 1 || intStatus > 9) status = "View";

                AssetEdit frm = new AssetEdit(status,ID,Number);
                frm.Text = "固定资产" + ID.ToString();

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    buttonQuery_Click(null, null);
                }
            }
        }

        //=================================
        private void toolView_Click(object sender, EventArgs e)
        {
            // Always opens read-only whatever FStatus holds, and does not re-query afterwards
            // because the dialog result is ignored.
            if (!User.CheckUserPower("asset_asset_view", 1)) return;
            if (dataGridView1.CurrentCell == null)
            {
                System.Windows.Forms.MessageBox.Show("没有相关记录!", "提示");
            }
            else
            {
                int ID = Convert.ToInt32(dataGridView1["ColID", dataGridView1.CurrentCell.RowIndex].Value);
                if (ID == 0)
                {
                    return;
                }
                string Number = dataGridView1["ColCode", dataGridView1.CurrentCell.RowIndex].Value.ToString();

                AssetEdit frm = new AssetEdit("View",ID, Number);
                frm.Text = "固定资产" + ID.ToString();
                frm.ShowDialog();
            }
        }

        //=================================
        private void toolDel_Click(object sender, EventArgs e)
        {
            if (!User.CheckUserPower("asset_asset_del", 1)) return;
            if (dataGridView1.CurrentCell == null)
            {
                System.Windows.Forms.MessageBox.Show("没有相关记录!", "提示");
            }
            else
            {
                int intID = Convert.ToInt32(dataGridView1["ColID", dataGridView1.CurrentCell.RowIndex].Value);
                string strNumber = dataGridView1["ColCode", dataGridView1.CurrentCell.RowIndex].Value.ToString();

                // A row with FStatus 100 is refused before the confirmation prompt, matching the
                // status the audit handlers treat as audited.
                int intStatus = Convert.ToInt32(dataGridView1["ColFStatus", dataGridView1.CurrentCell.RowIndex].Value);
                if (intStatus == 100)
                {
                    System.Windows.Forms.MessageBox.Show("已经审核的资产不能删除!", "提示");
                    return;
                }
                //=============================================
                if (System.Windows.Forms.MessageBox.Show("您确定要删除[" + strNumber + "]吗?", "选择",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;

                // Card.Delete returns an empty string on success, which triggers a re-query; any
                // other text is shown as the error message and the grid is left as it was.
                string Msg = branoNo.Asset.Card.Delete(intID);
                if (Msg == "")
                {
                    buttonQuery_Click(null, null);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(Msg, "错误");
                }
            }
        }

        /// <summary>
        /// Uses the button's own caption as the toggle state: "&lt;&lt;" collapses Panel1 to width
        /// 0 (allowed because Panel1MinSize is 0), and "&gt;&gt;" restores the shared distance used
        /// at load.
        /// </summary>
        private void buttonSplit_Click(object sender, EventArgs e)
        {
            if (buttonSplit.Text == "<<")
            {
                splitContainer1.SplitterDistance = 0;
                buttonSplit.Text = ">>";
            }
            else
            {
                splitContainer1.SplitterDistance = Pub.Other_SplitterDistance;
                buttonSplit.Text = "<<";
            }
        }

        private void toolClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void toolFormat_Click(object sender, EventArgs e)
        {
        }

        private void splitContainer1_Panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// The audit check refuses a row already at FStatus 100, and only an empty reply from
        /// Status.SubmitAudit counts as success.
        /// </summary>
        private void toolAudit_Click(object sender, EventArgs e)
        {
            if (!User.CheckUserPower("asset_asset_audit", 1)) return;
            if (dataGridView1.CurrentCell == null) return;
            //==============================================
            int intRow = dataGridView1.CurrentCell.RowIndex;
            int intID = Convert.ToInt32(dataGridView1["ColID", intRow].Value);
            string strNumber = dataGridView1["ColCode", intRow].Value.ToString();
            string strName = dataGridView1["ColName", intRow].Value.ToString();
            int intStatus = Convert.ToInt32(dataGridView1["ColFStatus", intRow].Value);


            if (intStatus == 100)
            {
                System.Windows.Forms.MessageBox.Show("无需重复审核!", "提示");
                return;
            }
            //===================================

            if (System.Windows.Forms.MessageBox.Show("你确定要审核:[" + strNumber + "]" + strName + " 吗?", "选择",
                   MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;

            // The table name "asset_card" and the row ID tell the shared Status routine which
            // record to audit; the same pair is used by UnAudit, Disable and Enable below.
            string Msg = Status.SubmitAudit("asset_card", intID); 
            if (Msg == "")
            {
                System.Windows.Forms.MessageBox.Show("审核完成!", "提示");
                buttonQuery_Click(null, null);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(Msg, "错误");
            }
        }

        /// <summary>
        /// The mirror of toolAudit_Click: it proceeds only when FStatus is exactly 100 and reports
        /// success before re-querying.
        /// </summary>
        private void toolUnAudit_Click(object sender, EventArgs e)
        {
            if (!User.CheckUserPower("asset_asset_unaudit", 1)) return;
            if (dataGridView1.CurrentCell == null) return;

            //==============================================
            int intRow = dataGridView1.CurrentCell.RowIndex;
            int intID = Convert.ToInt32(dataGridView1["ColID", intRow].Value);
            string strNumber = dataGridView1["ColCode", intRow].Value.ToString();
            string strName = dataGridView1["ColName", intRow].Value.ToString();
            int intStatus = Convert.ToInt32(dataGridView1["ColFStatus", intRow].Value);


            if (intStatus != 100)
            {
                System.Windows.Forms.MessageBox.Show("未审核,无需反审!", "提示");
                return;
            }
            //===================================

            if (System.Windows.Forms.MessageBox.Show("你确定要反审:[" + strNumber + "]" + strName + " 吗?", "选择",
                   MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;

            string Msg = Status.UnAudit("asset_card", intID);
            if (Msg == "")
            {
                System.Windows.Forms.MessageBox.Show("反审完成!", "提示");
                buttonQuery_Click(null, null);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(Msg, "错误");
            }
        }

        /// <summary>
        /// Unlike audit, no FStatus check is made here; the prompt and Status.Disable alone decide
        /// the outcome, and success re-queries without a message.
        /// </summary>
        private void toolDisable_Click(object sender, EventArgs e)
        {
            if (!User.CheckUserPower("asset_asset_disable", 1)) return;
            if (dataGridView1.CurrentCell == null) return;

            //==============================================
            int intRow = dataGridView1.CurrentCell.RowIndex;
            int intID = Convert.ToInt32(dataGridView1["ColID", intRow].Value);
            string strNumber = dataGridView1["ColCode", intRow].Value.ToString();
            string strName = dataGridView1["ColName", intRow].Value.ToString();
            //===================================
            if (System.Windows.Forms.MessageBox.Show("你确定要禁用:[" + strNumber + "]" + strName + " 吗?", "选择",
                   MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;

            string Msg = Status.Disable("asset_card", intID);
            if (Msg == "")
            {
                buttonQuery_Click(null, null);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(Msg, "错误");
            }
        }

        /// <summary>
        /// Same shape as toolDisable_Click but calls Status.Enable, with its own permission key and
        /// no status precondition.
        /// </summary>
        private void toolEnable_Click(object sender, EventArgs e)
        {
            if (!User.CheckUserPower("asset_asset_enable", 1)) return;
            if (dataGridView1.CurrentCell == null) return;

            //==============================================
            int intRow = dataGridView1.CurrentCell.RowIndex;
            int intID = Convert.ToInt32(dataGridView1["ColID", intRow].Value);
            string strNumber = dataGridView1["ColCode", intRow].Value.ToString();
            string strName = dataGridView1["ColName", intRow].Value.ToString();
            //===================================
            if (System.Windows.Forms.MessageBox.Show("你确定要启用:[" + strNumber + "]" + strName + " 吗?", "选择",
                   MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;

            string Msg = Status.Enable("asset_card", intID);
            if (Msg == "")
            {
                buttonQuery_Click(null, null);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(Msg, "错误");
            }
        }

        //=========================================================
        private void AssetList_Resize(object sender, EventArgs e)
        {
            // Keeps the grid inside Panel2: 3 pixels narrower, and 40 pixels shorter to leave room
            // for the split button and record-count label above the grid, which starts at y 38.
            dataGridView1.Width = splitContainer1.Panel2.Width-3;
            dataGridView1.Height = splitContainer1.Panel2.Height-40;
        }

        //=================================
        private void toolVchMake_Click(object sender, EventArgs e)
        {
            // Voucher creation needs FStatus 100; any other status stops here before the
            // confirmation prompt.
            if (!User.CheckUserPower("asset_asset_vchmake", 1)) return;
            if (dataGridView1.CurrentCell == null) return;
            //==============================================
            int intRow = dataGridView1.CurrentCell.RowIndex;
            int intID = Convert.ToInt32(dataGridView1["ColID", intRow].Value);
            string strCode = dataGridView1["ColCode", intRow].Value.ToString();
            string strName = dataGridView1["ColName", intRow].Value.ToString();
            int intStatus = Convert.ToInt32(dataGridView1["ColFStatus", intRow].Value);
            if (intStatus != 100)
            {
                System.Windows.Forms.MessageBox.Show("未审核,不能生成凭证!", "提示");
                return;
            }
            //===================================
            if (System.Windows.Forms.MessageBox.Show("你确定要生成凭证:[" + strCode + "]" + strName + " 吗?", "选择",
                   MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;

            // VchMake is passed only the card ID, and its empty-string reply means the voucher was
            // created.
            string Msg = branoNo.Asset.Card.VchMake(intID);
            if (Msg == "")
            {
                System.Windows.Forms.MessageBox.Show("生成凭证完成!", "提示");
                buttonQuery_Click(null, null);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(Msg, "错误");
            }
        }
        //=================================
        private void toolVchDel_Click(object sender, EventArgs e)
        {
            // Uses the hidden ColVoucherID column as its precondition: 0 (or a null cell, which
            // converts to 0) means there is no voucher to delete, and FStatus is not checked.
            if (!User.CheckUserPower("asset_asset_vchdel", 1)) return;
            if (dataGridView1.CurrentCell == null) return;
            //==============================================
            int intRow = dataGridView1.CurrentCell.RowIndex;
            int intID = Convert.ToInt32(dataGridView1["ColID", intRow].Value);
            string strCode = dataGridView1["ColCode", intRow].Value.ToString();
            string strName = dataGridView1["ColName", intRow].Value.ToString();
            int intVoucherID = Convert.ToInt32(dataGridView1["ColVoucherID", intRow].Value);
            if (intVoucherID == 0)
            {
                System.Windows.Forms.MessageBox.Show("未生成凭证,无需删除!", "提示");
                return;
            }
            //===================================
            if (System.Windows.Forms.MessageBox.Show("你确定要删除凭证:[" + strCode + "]" + strName + " 吗?", "选择",
                   MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;

            string Msg = branoNo.Asset.Card.VchDel(intID);
            if (Msg == "")
            {
                System.Windows.Forms.MessageBox.Show("删除凭证完成!", "提示");
                buttonQuery_Click(null, null);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(Msg, "错误");
            }
        }
        //=================================
        private void toolCleanVchMake_Click(object sender, EventArgs e)
        {
            // Two preconditions in order: the card must have FStatus 100, and ColCleanVoucherID
            // must not be positive, so a second clean-up voucher cannot be made from this screen.
            if (!User.CheckUserPower("asset_asset_cleanvchmake", 1)) return;
            if (dataGridView1.CurrentCell == null) return;
            //==============================================
            int intRow = dataGridView1.CurrentCell.RowIndex;
            int intID = Convert.ToInt32(dataGridView1["ColID", intRow].Value);
            string strCode = dataGridView1["ColCode", intRow].Value.ToString();
            string strName = dataGridView1["ColName", intRow].Value.ToString();
            int intStatus = Convert.ToInt32(dataGridView1["ColFStatus", intRow].Value);
            // intVoucherID is read here but not used by any check in this handler.
            int intVoucherID = Convert.ToInt32(dataGridView1["ColVoucherID", intRow].Value);
            int intCleanVoucherID = Convert.ToInt32(dataGridView1["ColCleanVoucherID", intRow].Value);
            if (intStatus != 100)
            {
                System.Windows.Forms.MessageBox.Show("未审核不能生成清理凭证!", "提示");
                return;
            }
            if (intCleanVoucherID > 0)
            {
                System.Windows.Forms.MessageBox.Show("不能重复生成资产清理凭证!", "提示");
                return;
            }
            //===================================
            if (System.Windows.Forms.MessageBox.Show("你确定要生成资产清理凭证:[" + strCode + "]" + strName + " 吗?", "选择",
                   MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;

            string Msg = branoNo.Asset.Card.CleanVchMake(intID);
            if (Msg == "")
            {
                System.Windows.Forms.MessageBox.Show("生成资产清理凭证完成!", "提示");
                buttonQuery_Click(null, null);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(Msg, "错误");
            }
        }
        //=================================
        private void toolCleanVchDel_Click(object sender, EventArgs e)
        {
            // The only precondition is a non-zero ColCleanVoucherID; FStatus and the ordinary
            // voucher are not consulted before CleanVchDel is called.
            if (!User.CheckUserPower("asset_asset_cleanvchdel", 1)) return;
            if (dataGridView1.CurrentCell == null) return;
            //==============================================
            int intRow = dataGridView1.CurrentCell.RowIndex;
            int intID = Convert.ToInt32(dataGridView1["ColID", intRow].Value);
            string strCode = dataGridView1["ColCode", intRow].Value.ToString();
            string strName = dataGridView1["ColName", intRow].Value.ToString();
            int intCleanVoucherID = Convert.ToInt32(dataGridView1["ColCleanVoucherID", intRow].Value);
            if (intCleanVoucherID == 0)
            {
                System.Windows.Forms.MessageBox.Show("未生成资产清理凭证!", "提示");
                return;
            }
            //===================================
            if (System.Windows.Forms.MessageBox.Show("你确定要删除资产清理凭证:[" + strCode + "]" + strName + " 吗?", "选择",
                   MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;

            string Msg = branoNo.Asset.Card.CleanVchDel(intID);
            if (Msg == "")
            {
                System.Windows.Forms.MessageBox.Show("删除资产清理凭证完成!", "提示");
                buttonQuery_Click(null, null);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(Msg, "错误");
            }
        }
        //=================================
        private void toolExportExcel_Click(object sender, EventArgs e)
        {
            if (!User.CheckUserPower("asset_asset_export", 1)) return;
            //============================================
            yUtil.FormExport frm = new yUtil.FormExport(dataGridView1);
            frm.ShowDialog();
        }


    }
}
