/*
 * Shows accounting subjects in a grid, filtered by a tree of account groups on the left.
 * LoadAcctGroup builds the tree from branoNo.Basic.Acctgroup.List. Selecting a node passes its
 * Level and Name to Query, which fills ListDt and binds it to the grid. Each toolbar action first
 * checks a permission through User.CheckUserPower and then calls a branoNo.Basic or StatusService
 * method; an empty string back means success, and any other string is shown as the error. After a
 * change, the handler either queries again and re-selects the touched row by its ID, or rebuilds
 * the tree and selects the root, which reloads the grid through AfterSelect.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using branoNo;
using evriNo;
using peltaNor;
using yPub;
using yUtil;
using peltaNor.Basic;
using System.Data;
using xBas.Service;

namespace xBas
{
    public partial class KjkmList : Form
    {
        /// <summary>
        /// Holds the table last loaded by Query; the grid is bound to its DefaultView, so its
        /// Rows.Count is the number shown in labelRecNum.
        /// </summary>
        System.Data.DataTable ListDt = null;
        System.Data.DataSet ds = null;

        public KjkmList()
        {
            InitializeComponent();
        }

        System.Data.DataSet ListDs = null;

        private void dataGridView1_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
        }

        private void toolInDefault_Click(object sender, EventArgs e)
        {
            // Each permission check stops the handler silently when it fails, so no dialog or
            // service call is made.
            if (!User.CheckUserPower(Pub.FUserID, "bas_kjkm_importDefault", 1)) return;

            if (MessageBox.Show("已经使用过的科目再引入可能引起混乱，确定要引入默认会计科目吗?", "选择", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;
            KjkmImportSel frmSel = new KjkmImportSel();
            if (frmSel.ShowDialog() == DialogResult.OK)
            {
                // LoadAcctGroup has just replaced every node, so selecting the new root raises
                // AfterSelect and reloads the grid at the top level.
                LoadAcctGroup();
                treeView1.SelectedNode = treeView1.Nodes[0];
            }
        }
        
        /// <summary>
        /// When findstr is not empty, a text search replaces the tree filter, and Level and FNumber
        /// are ignored. This is why handlers that pass searchVal.Text keep an active search, while
        /// AfterSelect, which passes no text, always lists by node.
        /// </summary>
        private void Query(int Level, string FNumber, string findstr = "")
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (findstr != "")
                {
                    // The search asks for at most 2000 rows, with the user's text as the where
                    // value and checkJykm set to "1".
                    System.Collections.Generic.Dictionary<string, string> kv = new Dictionary<string, string>();
                    kv["checkJykm"] = "1";
                    kv["size"] = "2000";
                    kv["where"] = findstr;
                    ListDt = branoNo.Basic.Account.Gets(kv);
                }
                else
                {
                    // FNumber is the selected node's Name: "" for the root and "TypeID-GroupID"
                    // for group nodes, such as "1-0" or "1-2".
                    ListDt = branoNo.Basic.Account.List(Level, FNumber);
                }
                // Without this, binding would add a column for every DataTable field; with it,
                // only the designer columns show, each matched through its DataPropertyName.
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.DataSource = ListDt.DefaultView;

                labelRecNum.Text = ListDt.Rows.Count.ToString();
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                // The wait cursor is reset on both paths, so a failed query still leaves the form
                // usable; the grid keeps its previous binding.
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "提示");
            }
        }

        private void KjkmList_Load(object sender, EventArgs e)
        {
            splitContainer1.SplitterDistance = Pub.Other_SplitterDistance;
            // Under Mono a ToolStripTextBox stays as wide as its text; keep the search box at its designed width.
            searchVal.TextBox.MinimumSize = new System.Drawing.Size(100, 0);
            // With Panel1 fixed, resizing the form changes only the grid side and the tree keeps
            // its width.
            splitContainer1.FixedPanel = FixedPanel.Panel1;
            // The grid follows the right panel, which also changes when the tree is hidden or the
            // splitter moves; sizing it now also undoes a Resize that came while the panel was
            // still collapsed (under Mono that left a 1x1 grid with no visible rows).
            splitContainer1.Panel2.Resize += KjkmList_Resize;
            KjkmList_Resize(this, EventArgs.Empty);

            LoadAcctGroup();
            // Selecting the root raises AfterSelect, which performs the first Query; the form does
            // not load the grid in any other way.
            treeView1.SelectedNode = treeView1.Nodes[0];
        }

        private void LoadAcctGroup()
        {
            // Clearing the tree drops the designer's static nodes and any selection, so callers
            // that want the grid refreshed must select a node again.
            treeView1.Nodes.Clear();
            TreeNode RNode = treeView1.Nodes.Add("科目组");
            // G1 tracks the most recent top-level group, so the rows must list each GroupID 0 row
            // before its subgroups. A subgroup row read before any GroupID 0 row is added to this
            // detached node and never appears in the tree.
            TreeNode G1 = new TreeNode();
            System.Data.DataTable dt = branoNo.Basic.Acctgroup.List(null);
            for (int k = 0; k < dt.Rows.Count; k++)
            {
                System.Data.DataRow dr = dt.Rows[k];
                // Example: TypeID 1, GroupID 0, Name 资产 becomes a level-1 node keyed "1-0"; a
                // later row with TypeID 1 and GroupID 2 becomes its level-2 child keyed "1-2".
                if (dr["GroupID"].ToString() == "0")
                    G1 = RNode.Nodes.Add(dr["TypeID"].ToString() + "-"+ dr["GroupID"].ToString(), dr["Name"].ToString());
                else
                    G1.Nodes.Add(dr["TypeID"].ToString() + "-" + dr["GroupID"].ToString(), dr["Name"].ToString());
            }
            treeView1.ExpandAll();
        }

        private void buttonSplit_Click(object sender, EventArgs e)
        {
            // The button caption is the only record of whether the tree is collapsed; distance 0
            // is allowed because Panel1MinSize is 0.
            if (buttonSplit.Text == "<<")
            {
                splitContainer1.SplitterDistance = 0;
                buttonSplit.Text = ">>";
            }
            else
            {
                // Restoring uses the same shared setting as KjkmList_Load rather than any width
                // the user had dragged to before collapsing.
                splitContainer1.SplitterDistance = Pub.Other_SplitterDistance;
                buttonSplit.Text = "<<";
            }
        }

        private void toolClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void toolFormat_Click(object sender, EventArgs e)
        {
            // ListFormat receives the form's Name and the public properties of
            // peltaNor.Basic.Account read through reflection.
            if (!User.CheckUserPower(Pub.FUserID, "bas_kjkm_format", 1)) return;

            Type TypeName = typeof(peltaNor.Basic.Account);
            PropertyInfo[] Props = TypeName.GetProperties();
            ListFormat frm = new ListFormat(this.Name, Props);
            frm.ShowDialog();
        }

        private void splitContainer1_Panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void toolPreview_Click(object sender, EventArgs e)
        {
        }

        private void toolPrint_Click(object sender, EventArgs e)
        {

        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // AfterSelect never passes search text, so clicking a node shows that node's rows even
            // while searchVal holds text.
            Query(treeView1.SelectedNode.Level, treeView1.SelectedNode.Name);
        }

        private void toolNew_Click(object sender, EventArgs e)
        {
            if (!User.CheckUserPower(Pub.FUserID, "bas_kjkm_add", 1)) return;

            // A new subject is opened with ID 0 and an empty code; the editor exposes the saved
            // record's ID afterwards as frm.ID.
            KjkmEdit frm = new KjkmEdit("New", 0, "");
            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The grid is queried again with the current node and search text before the new
                // row is looked for, so the row is only found if it falls within that filter.
                Query(treeView1.SelectedNode.Level, treeView1.SelectedNode.Name, searchVal.Text);
                string NewID = frm.ID.ToString();
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1["ColID", i].Value.ToString() == NewID)
                    {
                        // ColID is hidden, and a hidden cell cannot become CurrentCell, so the
                        // visible ColCode cell of the matching row is selected instead; the loop
                        // runs to the end, so the last match wins.
                        dataGridView1.CurrentCell = dataGridView1["ColCode", i];
                    }
                }
            }
        }

        private void toolView_Click(object sender, EventArgs e)
        {
            if (!User.CheckUserPower(Pub.FUserID, "bas_kjkm_view", 1)) return;

            if (dataGridView1.CurrentCell == null) return;

            // Despite the name TID, the value comes from the hidden ColID column, the same key
            // that Delete, Disable and the audit calls receive.
            int TID = Convert.ToInt32(dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex].Cells["ColID"].Value);
            string Code = dataGridView1["ColCode", dataGridView1.CurrentCell.RowIndex].Value.ToString();
            KjkmEdit frm = new KjkmEdit("View", TID, Code);
            frm.ShowDialog();
        }

        /// <summary>
        /// Also runs on a double-click in the grid, so that path has the same permission and status
        /// checks.
        /// </summary>
        private void toolModify_Click(object sender, EventArgs e)
        {
            if (!User.CheckUserPower(Pub.FUserID, "bas_kjkm_edit", 1)) return;

            if (dataGridView1.CurrentCell == null) return;

            int TID = Convert.ToInt32(dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex].Cells["ColID"].Value);
            string Code = dataGridView1["ColCode", dataGridView1.CurrentCell.RowIndex].Value.ToString();

            string ViewMode = "Modify";
            // The hidden ColFStatus decides the mode: only values 1 to 9 open for editing, so for
            // example 0 or 10 opens the record read-only in View mode.
            int Status = Convert.ToInt32(dataGridView1["ColFStatus", dataGridView1.CurrentCell.RowIndex].Value);
            if (Status<1 || Status>9) ViewMode = "View";

            KjkmEdit frm = new KjkmEdit(ViewMode, TID, Code);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Query(treeView1.SelectedNode.Level, treeView1.SelectedNode.Name, searchVal.Text);
                string NewID = frm.ID.ToString();
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1["ColID", i].Value.ToString() == NewID)
                    {
                        dataGridView1.CurrentCell = dataGridView1["ColCode", i];
                    }
                }
            }
        }

        private void toolDel_Click(object sender, EventArgs e)
        {
            if (!User.CheckUserPower(Pub.FUserID, "bas_kjkm_del", 1)) return;

            if (dataGridView1.CurrentCell == null) return;
            int rNum = dataGridView1.CurrentCell.RowIndex;
            int TID = Convert.ToInt32(dataGridView1["ColID", rNum].Value.ToString());
            string Code = dataGridView1["ColCode", rNum].Value.ToString();
            // The confirmation shows the full name, while Disable, Enable and the audit actions
            // show the short name.
            string Name = dataGridView1["ColFullName", rNum].Value.ToString();

            if (MessageBox.Show("你确定要删除会计科目:["+ Code+"]"+ Name + " 吗?", "选择", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;
            string Str = branoNo.Basic.Account.Delete(TID);
            if (Str == "")
            {
                MessageBox.Show("删除完成!", "提示");
                // The grid is refreshed only on success; on failure it keeps the deleted row's old
                // data.
                Query(treeView1.SelectedNode.Level, treeView1.SelectedNode.Name, searchVal.Text);
            }
            else
            {
                MessageBox.Show(Str, "错误");
            }
        }

        private void toolDisable_Click(object sender, EventArgs e)
        {
            if (!User.CheckUserPower(Pub.FUserID, "bas_kjkm_disable", 1)) return;

            if (dataGridView1.CurrentCell == null) return;
            int rNum = dataGridView1.CurrentCell.RowIndex;
            int TID = Convert.ToInt32(dataGridView1["ColID", rNum].Value);
            string Code = dataGridView1["ColCode", rNum].Value.ToString();
            string Name = dataGridView1["ColName", rNum].Value.ToString();

            if (MessageBox.Show("你确定要禁用会计科目:[" + Code + "]" + Name + " 吗?", "选择", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;
            // The status change is applied through the generic StatusService, which gets the table
            // name "bas_account" and the row ID.
            string Str = xBas.Service.StatusService.Disable("bas_account", TID);
            if (Str == "")
            {
                // On success the tree is rebuilt and the root selected, so the user's node and
                // selected row are lost and the grid shows the root listing, still filtered by any
                // search text.
                LoadAcctGroup();
                treeView1.SelectedNode = treeView1.Nodes[0];
            }
            else
            {
                MessageBox.Show(Str, "错误");
            }
        }

        private void toolEnable_Click(object sender, EventArgs e)
        {
            if (!User.CheckUserPower(Pub.FUserID, "bas_kjkm_enable", 1)) return;

            if (dataGridView1.CurrentCell == null) return;
            int rNum = dataGridView1.CurrentCell.RowIndex;
            int TID = Convert.ToInt32(dataGridView1["ColID", rNum].Value);
            string Code = dataGridView1["ColCode", rNum].Value.ToString();
            string Name = dataGridView1["ColName", rNum].Value.ToString();

            if (MessageBox.Show("你确定要启用会计科目:[" + Code + "]" + Name + " 吗?", "选择", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;
            string Str = xBas.Service.StatusService.Enable("bas_account", TID);
            if (Str == "")
            {
                LoadAcctGroup();
                treeView1.SelectedNode = treeView1.Nodes[0];
            }
            else
            {
                MessageBox.Show(Str, "错误");
            }
        }

        private void toolRefresh_Click(object sender, EventArgs e)
        {
            // Also run by Enter in searchVal; it needs a selected tree node for Level and Name
            // even when a search overrides them.
            Query(treeView1.SelectedNode.Level, treeView1.SelectedNode.Name, searchVal.Text);
        }

        private void toolExportExcel_Click(object sender, EventArgs e)
        {
            if (!User.CheckUserPower(Pub.FUserID, "bas_kjkm_export", 1)) return;
            // Export is handled entirely by branoNo.Basic.Account.Export; this form passes it
            // neither the grid nor ListDt.
            branoNo.Basic.Account.Export();
        }

        /// <summary>
        /// Fills FLevel, FGroupID and FCurrencyID for each imported row and raises FMaxLevel to the
        /// deepest level seen. It stops with false at the first row whose group or currency cannot
        /// be found; rows before that one are already changed.
        /// </summary>
        private bool CheckExcel(ref System.Data.DataTable table1, ref int FMaxLevel)
        {
            for (int i = 0; i < table1.Rows.Count; i++)
            {
                System.Data.DataRow dr = table1.Rows[i];
                int level = 1;
                int pos = 0;
                // Counts the dots in FNumber. For "1001.01.02", pos goes 0, 4, 7 and then -1, and
                // level becomes 3; "1001" has no dot and stays at level 1.
                while(pos>=0 && dr["FNumber"].ToString().IndexOf('.', pos)>0)
                {
                    pos = dr["FNumber"].ToString().IndexOf('.', pos+1);
                    if (pos > 0) { level++; }
                }

                if (level > FMaxLevel)
                    FMaxLevel = level;
                
                table1.Rows[i]["FLevel"] = level.ToString();

                int FGroupID = GetGroupID(dr["FGroupID_FName"].ToString());
                // A lookup result of 0 means the name was not found; the message names the value
                // from the row.
                if (FGroupID == 0)
                {
                    MessageBox.Show("会计科目类别["+dr["FGroupID_FName"].ToString()+"]不存在!");
                    return false;
                }
                table1.Rows[i]["FGroupID"] = FGroupID.ToString();

                int FCurrencyID = GetCurrencyID(dr["FCurrencyID_FNumber"].ToString());
                if (FCurrencyID == 0)
                {
                    MessageBox.Show("币别[" + dr["FCurrencyID_FNumber"].ToString() + "]不存在!");
                    return false;
                }
                table1.Rows[i]["FCurrencyID"] = FCurrencyID.ToString();
            }
            return true;
        }

        /// <summary>
        /// Wired to the 导入会计科目 menu item; the 导入 toolbar button itself only opens its drop-down.
        /// </summary>
        private void toolIn_Click(object sender, EventArgs e)
        {
            if (!User.CheckUserPower(Pub.FUserID, "bas_kjkm_import", 1)) return;
            openFileDialog1.Filter = "Excel文件(*.xlsx)|*.xlsx|所有文件(*.*)|*.*";
            openFileDialog1.FileName = "";
            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
            
            this.Cursor = Cursors.WaitCursor;
            string filePath = openFileDialog1.FileName;
            // Only the sheet named "Sheet1" is read; whether the data can be imported is decided
            // by Account.Import.
            System.Data.DataTable file = ClsExcel.ReadExcelToDataTable(filePath, "Sheet1");

            string Str = branoNo.Basic.Account.Import(file);
            if (Str == "")
            {
                MessageBox.Show("导入会计科目成功!", "提示");
            }else
            {
                MessageBox.Show(Str, "error");
            }
            // The grid is reloaded whether the import succeeded or failed, with the search text
            // cleared, so rows saved before a failure still show.
            Query(treeView1.SelectedNode.Level, treeView1.SelectedNode.Name, "");
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Returns FGroupID as set here, which is 0; CheckExcel treats 0 as an unknown group.
        /// </summary>
        private int GetGroupID(string FName)
        {
            int FGroupID = 0;
            return FGroupID;
        }

        /// <summary>
        /// Returns FCurrencyID as set here, which is 0; CheckExcel treats 0 as an unknown currency.
        /// </summary>
        private int GetCurrencyID(string FNumber)
        {
            int FCurrencyID = 0;
            return FCurrencyID;        }

        private void KjkmList_Resize(object sender, EventArgs e)
        {
            // Math.Max keeps both sizes at least 1 pixel when the panel is collapsed or tiny.
            // Example: a 838x340 panel gives an 835x310 grid.
            dataGridView1.Width = Math.Max(1, splitContainer1.Panel2.Width - 3);
            dataGridView1.Height = Math.Max(1, splitContainer1.Panel2.Height - 30);
        }

        private void toolAudit_Click(object sender, EventArgs e)
        {
            // Unlike the other handlers, this check uses the overload without Pub.FUserID.
            if (!User.CheckUserPower("bas_kjkm_audit", 1)) return;

            if (dataGridView1.CurrentCell == null) return;
            int rNum = dataGridView1.CurrentCell.RowIndex;
            int TID = Convert.ToInt32(dataGridView1["ColID", rNum].Value);
            string Code = dataGridView1["ColCode", rNum].Value.ToString();
            string Name = dataGridView1["ColName", rNum].Value.ToString();

            if (MessageBox.Show("你确定要审核会计科目:[" + Code + "]" + Name + " 吗?", "选择", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;

            // SubmitAudit takes the row ID; an empty string back means the audit went through.
            string Str = branoNo.Basic.Account.SubmitAudit(TID);
            if (Str == "")
            {
                
                MessageBox.Show("审核完成!", "提示");
                Query(treeView1.SelectedNode.Level, treeView1.SelectedNode.Name, searchVal.Text);
                // The audited row is found again by its ID after the reload, so the selection
                // follows the record even if the row order changes.
                string NewID = TID.ToString();
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1["ColID", i].Value.ToString() == NewID)
                    {
                        dataGridView1.CurrentCell = dataGridView1["ColCode", i];
                    }
                }
            }
            else
            {
                MessageBox.Show(Str, "错误");
            }
        }

        private void toolUnAudit_Click(object sender, EventArgs e)
        {
            if (!User.CheckUserPower("bas_kjkm_unaudit", 1)) return;

            if (dataGridView1.CurrentCell == null) return;
            int rNum = dataGridView1.CurrentCell.RowIndex;
            int TID = Convert.ToInt32(dataGridView1["ColID", rNum].Value);
            string Code = dataGridView1["ColCode", rNum].Value.ToString();
            string Name = dataGridView1["ColName", rNum].Value.ToString();

            if (MessageBox.Show("你确定要反审会计科目:[" + Code + "]" + Name + " 吗?", "选择", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;

            // UnAudit returns an empty string on success; otherwise its message is shown and the
            // grid is left as it was.
            string Str = branoNo.Basic.Account.UnAudit(TID);
            if (Str == "")
            {
                MessageBox.Show("反审完成!", "提示");
                Query(treeView1.SelectedNode.Level, treeView1.SelectedNode.Name, searchVal.Text);
                string NewID = TID.ToString();
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1["ColID", i].Value.ToString() == NewID)
                    {
                        dataGridView1.CurrentCell = dataGridView1["ColCode", i];
                    }
                }
            }
            else
            {
                MessageBox.Show(Str, "错误");
            }
        }

        private void ToolNewGroup_Click(object sender, EventArgs e)
        {
            // After a successful add, only the tree is rebuilt; no node is selected, so the grid
            // keeps its previous rows until a node is chosen.
            AcctGroup frm = new AcctGroup("New");
            if (frm.ShowDialog() == DialogResult.OK)
            {
                LoadAcctGroup();
            }
        }

        private void ToolModifyGroup_Click(object sender, EventArgs e)
        {
            // The root node (level 0) is not a group and its Name has no '-' in it, so only nodes
            // built by LoadAcctGroup, named "TypeID-GroupID", are edited.
            if (treeView1.SelectedNode == null || treeView1.SelectedNode.Level == 0)
            {
                return;
            }
            AcctGroup frm = new AcctGroup("Edit");
            frm.GroupName = treeView1.SelectedNode.Text;
            string tid = treeView1.SelectedNode.Name;
            // A node keyed "1-2" yields TypeID 1 and GroupID 2 for the editor.
            string[] aid = tid.Split('-');
            frm.TypeID = Convert.ToInt32(aid[0]);
            frm.GroupID = Convert.ToInt32(aid[1]);

            if (frm.ShowDialog() == DialogResult.OK)
            {
                LoadAcctGroup();

            }
        }

        private void ToolDelGroup_Click(object sender, EventArgs e)
        {
            // Level 0 is the root "科目组", which has no "TypeID-GroupID" key to split.
            if (treeView1.SelectedNode == null || treeView1.SelectedNode.Level == 0) //系统类别，不能删区
            {
                return;
            }

            string Name = treeView1.SelectedNode.Text;
            string tid = treeView1.SelectedNode.Name;
            // The prompt shows the raw node key, such as [1-2], before the group name.
            if (MessageBox.Show("你确定要删除[" + tid + "]" + Name + "吗？", "确定", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
            {
                return;
            }
            string[] aid = tid.Split('-');
            int typeid = Convert.ToInt32(aid[0]);
            int groupid = Convert.ToInt32(aid[1]);

            // Deletion is keyed by the type and group pair; on success the tree is rebuilt and no
            // node is left selected.
            string Str = branoNo.Basic.Acctgroup.Delete(typeid, groupid);
            if (Str == "") { LoadAcctGroup(); }
            else
            {
                MessageBox.Show(Str, "error");
            }
        }

        private void 导入科目组ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!User.CheckUserPower(Pub.FUserID, "bas_kjkm_import", 1)) return;
            openFileDialog1.Filter = "Excel文件(*.xlsx)|*.xlsx|所有文件(*.*)|*.*";
            openFileDialog1.FileName = "";
            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;

            this.Cursor = Cursors.WaitCursor;
            string filePath = openFileDialog1.FileName;
            System.Data.DataTable file = ClsExcel.ReadExcelToDataTable(filePath, "Sheet1");

            // Group import goes through Account.ImportGroup rather than Acctgroup, and the tree is
            // rebuilt afterwards whatever the result.
            string Str = branoNo.Basic.Account.ImportGroup(file);
            if (Str == "")
            {
                MessageBox.Show("导入科目组成功!", "提示");
            }else
            {
                MessageBox.Show(Str, "error");
            }
            LoadAcctGroup();
            this.Cursor = Cursors.Default;
        }

        private void searchVal_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is Enter; marking it handled keeps the key from being processed further
            // by the text box.
            if (e.KeyChar == Convert.ToChar(13))
            {
                toolRefresh_Click(null, null);
                e.Handled = true;
            }

        }
    }
}
