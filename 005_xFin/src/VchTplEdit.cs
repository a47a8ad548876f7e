/*
 * Edits one voucher template: a bill, a name, a date field taken from that bill's fields, and
 * entry rows of explanation, account code, debit or credit and an amount formula. The load handler
 * fills the bill list and, outside New mode, loads the template by id into the fields and grid.
 * View mode then locks every input. SaveTpl rebuilds tpl from the controls, checks it and saves
 * it, after which the form stays open in Modify mode.
 */
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Data;
using yUtil;
using peltaNor.Finance;
using branoNo.Finance;

namespace xFin
{
	/// <summary>
	/// 凭证模板编辑：mode 为 New/Modify/View
	/// </summary>
	public partial class VchTplEdit:Form
	{
		private string mode;
		private int id;
		private List<int> ids;
		private Vouchertpl tpl;

		public VchTplEdit(string mode, int id, List<int> ids)
		{
			InitializeComponent();
			this.mode = mode;
			this.id = id;
			this.ids = ids;
		}

		private void VchTplEdit_Load(object sender, EventArgs e)
		{
			//单据
			comboBill.Items.Clear();
			foreach (VouchertplBill bill in VoucherTpl.BillList(null))
			{
				comboBill.Items.Add(bill);
			}
			comboBill.DisplayMember = "BillName";

			if (mode == "New")
			{
				tpl = new Vouchertpl();
				tpl.DateField = "";
			}
			else
			{
				// tpl must be set before a bill is selected below, because selecting one runs
				// comboBill_SelectedIndexChanged, which matches the options against tpl.DateField.
				tpl = VoucherTpl.Get(id);
				textName.Text = tpl.Name;
				for (int i = 0; i < comboBill.Items.Count; i++)
				{
					if (((VouchertplBill)comboBill.Items[i]).BillName == tpl.BillName)
					{
						comboBill.SelectedIndex = i;
						break;
					}
				}

				//分录
				foreach (Vouchertplmx mx in tpl.Mx)
				{
					int r = dataGridView1.Rows.Add();
					dataGridView1[ColExplanation.Name, r].Value = mx.Explanation;
					dataGridView1[ColAccountCode.Name, r].Value = mx.AccountCode;
					dataGridView1[ColAccountName.Name, r].Value = mx.AccountName;
					dataGridView1[ColDC.Name, r].Value = mx.DCName;
					dataGridView1[ColAmount.Name, r].Value = mx.Amount;
					dataGridView1[ColDetailMx.Name, r].Value = mx.DetailMx;
				}
			}

			if (mode == "View")
			{
				toolSave.Enabled = false;
				toolDelRow.Enabled = false;
				comboBill.Enabled = false;
				comboDateField.Enabled = false;
				textName.ReadOnly = true;
				dataGridView1.ReadOnly = true;
				dataGridView1.AllowUserToAddRows = false;
			}
		}

		//单据改变时，重新取该单据的字段作为日期字段的选项
		private void comboBill_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The options are rebuilt on each change, and the stored date field is picked again
			// only if the new bill has a field with that name, otherwise none is selected.
			comboDateField.Items.Clear();
			if (comboBill.SelectedItem == null)
				return;

			foreach (VouchertplBillField f in VoucherTpl.BillFieldList(((VouchertplBill)comboBill.SelectedItem).Kind))
			{
				int i = comboDateField.Items.Add(new DateField(f.Field, f.Name));
				if (f.Field == tpl.DateField)
					comboDateField.SelectedIndex = i;
			}
			comboDateField.DisplayMember = "Name";
		}

		//输入科目代码后显示科目名称
		private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex != ColAccountCode.Index)
				return;

			DataRow dr = branoNo.Basic.Account.GetDetail(Convert.ToString(dataGridView1[e.ColumnIndex, e.RowIndex].Value));
			// An unknown code clears the name instead of leaving the old one.
			dataGridView1[ColAccountName.Name, e.RowIndex].Value = dr == null ? "" : dr["FullName"].ToString();
		}

		/// <summary>
		/// 保存，成功返回空串，否则返回错误信息
		/// </summary>
		private string SaveTpl()
		{
			dataGridView1.EndEdit();

			if (textName.Text.Trim() == "")
				return "模板名称不能为空!";

			tpl.ID = id;
			tpl.BillName = comboBill.Text;
			tpl.Name = textName.Text.Trim();
			tpl.DateField = comboDateField.SelectedItem == null ? "" : ((DateField)comboDateField.SelectedItem).Field;
			tpl.Mx = new List<Vouchertplmx>();

			foreach (DataGridViewRow row in dataGridView1.Rows)
			{
				if (row.IsNewRow)
					continue;

				DataRow dr = branoNo.Basic.Account.GetDetail(Convert.ToString(row.Cells[ColAccountCode.Index].Value));
				// Only the first bad row is reported, counted from 1, so a bad code at row index 2
				// gives 第3行.
				if (dr == null)
					return "第" + (row.Index + 1).ToString() + "行会计科目不正确!";

				Vouchertplmx mx = new Vouchertplmx();
				mx.Explanation = Convert.ToString(row.Cells[ColExplanation.Index].Value);
				mx.AccountID = Convert.ToInt32(dr["ID"]);
				// Only "贷" maps to -1, while "借", an empty cell or any other value maps to 1.
				mx.DC = Convert.ToString(row.Cells[ColDC.Index].Value) == "贷" ? -1 : 1;
				mx.Amount = Convert.ToString(row.Cells[ColAmount.Index].Value);
				mx.DetailMx = Convert.ToString(row.Cells[ColDetailMx.Index].Value);
				tpl.Mx.Add(mx);
			}

			if (tpl.Mx.Count == 0)
				return "模板没有分录!";

			R r = VoucherTpl.Save(tpl);
			if (r.Code != 0)
				return r.Msg;

			//新增保存后转为修改
			id = tpl.ID;
			mode = "Modify";
			Text = "凭证模板" + id.ToString();
			return "";
		}

		private void toolSave_Click(object sender, EventArgs e)
		{
			string rst = SaveTpl();
			if (rst == "")
				MessageBox.Show("保存成功!", "提示");
			else
				MessageBox.Show(rst, "错误");
		}

		private void toolDelRow_Click(object sender, EventArgs e)
		{
			// The trailing empty row for new input cannot be removed, so it is ignored, as is the
			// case of no current row.
			if (dataGridView1.CurrentRow == null || dataGridView1.CurrentRow.IsNewRow)
				return;
			dataGridView1.Rows.Remove(dataGridView1.CurrentRow);
		}

		private void toolClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
