/*
 * Lists voucher templates in a read-only grid and launches the actions on them. QueryList pulls
 * one page from VoucherTpl.List and binds it to the grid's designer columns. Each toolbar action
 * first checks a user power, then reads the ID of the current row. New, Modify and View open
 * VchTplEdit through Pub.OpenForm in the matching mode. Delete, Default and Restore call
 * VoucherTpl and re-run QueryList when the call succeeds. Custom painting draws 1-based row
 * numbers and boxed red text in the ID, FDefault and hidden columns.
 */
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using yUtil;
using peltaNor.Finance;
using branoNo.Finance;
using yPub;
using branoNo;

namespace xFin
{
	public partial class VchTplList:Form
	{
		private peltaNor.Finance.Voucher[] list;
		/// <summary>
		/// Handed to VchTplEdit by Modify and View, while New passes null instead.
		/// </summary>
		private System.Collections.Generic.List<int> fidsList;

		public VchTplList ()
		{
			InitializeComponent();
		}

		private void buttonQuery_Click(object sender, EventArgs e)
		{
			QueryList();
		}

		/// <summary>
		/// Requests page "1" with size "1000", so the grid shows only what that one call returns.
		/// The count label is the length of that returned list, not a total held by the server.
		/// </summary>
		private void QueryList()
		{
			Cursor = Cursors.WaitCursor;
			try
			{
				System.Collections.Generic.Dictionary<string, string> terms = new System.Collections.Generic.Dictionary<string, string>();
				terms["current"] = "1";
				terms["size"] = "1000";
				System.Collections.Generic.List<peltaNor.Finance.Vouchertpl> ds1 = VoucherTpl.List(terms).ToList();

				if (ds1 == null || ds1.Count == 0)
				{
					// Clearing DataSource on an empty result keeps rows from an earlier query from
					// staying on screen.
					dataGridView1.DataSource = null;
					labelRecNum.Text = "0";
					Cursor = Cursors.Default;
					return;
				}

				// Must be off before binding, or the grid would add its own column for every
				// property beside the designer columns, which bind by DataPropertyName.
				dataGridView1.AutoGenerateColumns = false;
				dataGridView1.DataSource = ds1;

				labelRecNum.Text = ds1.Count.ToString();
				Cursor = Cursors.Default;
			}
			catch (Exception e)
			{
				// On any failure the grid keeps its previous contents, and the cursor is reset
				// before the message appears.
				Cursor = Cursors.Default;
				MessageBox.Show(e.Message, "提示");
			}
		}

		private void toolNew_Click(object sender, EventArgs e)
		{
			//打开表体编辑窗口，查询界面不用关闭
			if (!User.CheckUserPower("fin_vouchertpl_add", 1))
					return;

			// Mode "New" with id 0. The list form stays open behind the editor.
			VchTplEdit f = new  VchTplEdit("New", 0, null);
			f.Text = "凭证模板" + "0";
			Pub.OpenForm(f, true);
			
		}

		/// <summary>
		/// 修改
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolModify_Click(object sender, EventArgs e)
		{
			//修改
			if (!User.CheckUserPower("fin_vouchertpl_edit", 1))
					return;

			// CurrentCell is null when the grid has no rows, for example after an empty query
			// cleared DataSource. Double-clicking the grid also comes here, so a double-click
			// means modify.
			if (dataGridView1.CurrentCell == null)  //无记录
			{
				MessageBox.Show("没有相关记录!", "提示");
				return;
			}

			// A DBNull ID ends the handler quietly. Otherwise the value is converted to int and
			// passed to the editor.
			if (dataGridView1["ColID",dataGridView1.CurrentCell.RowIndex].Value == System.DBNull.Value)
				return;
			int id = Convert.ToInt32(dataGridView1["ColID",dataGridView1.CurrentCell.RowIndex].Value);
			VchTplEdit f = new VchTplEdit("Modify", id, fidsList);
			f.Text = "凭证模板" + id.ToString();
			Pub.OpenForm(f, true);
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// 查看
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolView_Click(object sender, EventArgs e)
		{
			//查看
			if (!User.CheckUserPower("fin_vouchertpl_view", 1))
					return;

			if (dataGridView1.CurrentCell == null)  //无记录
			{
				MessageBox.Show("没有相关记录!", "提示");
				return;
			}

			this.Cursor = Cursors.WaitCursor;
			if (dataGridView1["ColID",dataGridView1.CurrentCell.RowIndex].Value == System.DBNull.Value)
				return;
			int id = Convert.ToInt32(dataGridView1["ColID",dataGridView1.CurrentCell.RowIndex].Value);
			// Same lookup as Modify, but the editor opens in "View" mode.
			VchTplEdit f = new VchTplEdit("View", id, fidsList);
			f.Text = "凭证模板" + id.ToString();
			Pub.OpenForm(f, true);
			this.Cursor = Cursors.Default;
		}

		private void toolDel_Click(object sender, EventArgs e)
		{
			//删除
			if (!User.CheckUserPower("fin_vouchertpl_del", 1))
					return;

			if (dataGridView1.CurrentCell == null)  //无记录
			{
				MessageBox.Show("没有相关记录!", "提示");
				return;
			}

			if (dataGridView1["ColID",dataGridView1.CurrentCell.RowIndex].Value == null)
				return;
			int sobID = Convert.ToInt32(dataGridView1["ColID",dataGridView1.CurrentCell.RowIndex].Value);
			// Here Yes is the default button, unlike Default and Restore, which default to No.
			if (MessageBox.Show("确定要删除吗?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
				return;


			// Delete signals success with an empty string. Any other text is shown as the error,
			// and the list is not reloaded.
			string rst = VoucherTpl.Delete(sobID);
			if (rst == "" )
			{
				// Passing nulls is fine because buttonQuery_Click ignores its arguments and just
				// calls QueryList.
				buttonQuery_Click(null, null);
			}
			else
			{
				MessageBox.Show(rst, "错误");
			}
		}

		private void FormVchList_Load(object sender, EventArgs e)
		{
			// Restores the query panel width from Pub.Other_SplitterDistance. Fixing Panel1 means
			// a form resize changes only the grid side.
			splitContainer1.SplitterDistance = Pub.Other_SplitterDistance;
			splitContainer1.FixedPanel = FixedPanel.Panel1;

			//取会计年、期


			int var_year = Convert.ToInt32(Pub.FinCurYear);
			int var_period = Convert.ToInt32(Pub.FinCurPeriod);

			// Loads the list once when the form opens.
			QueryList();
		}

		private void buttonSplit_Click(object sender, EventArgs e)
		{
			// The button caption holds the state. "<<" means the query panel is open, so it
			// collapses to 0 (allowed because Panel1MinSize is 0) and the caption flips to ">>".
			// The next click restores the saved distance.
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


		//关闭窗口
		private void toolClose_Click(object sender, EventArgs e)
		{
			//关闭对应的主窗口上的选项卡
			this.Close();
		}

		//控制datagridview行编号,双击时行编号会丢失，必须使用Paint重绘事件，来绘制行编号
		private void dataGridView1_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
		{
			// Row headers are hidden, so the 1-based number is drawn over the row after the grid
			// paints it. The text is right-aligned and vertically centred in a box that is
			// RowHeadersWidth short of the row's right edge. For example, a row spanning x 0..900
			// with RowHeadersWidth 51 gives a box 0..849, and row index 0 shows "1" ending near x
			// 849.
			Rectangle rectRowNum = new Rectangle();
			Rectangle rectNew;
			Point ptPoint;
			int x;
			
			//创建一个与数据行矩形相同的矩形
			rectRowNum.X = e.RowBounds.Left;
			rectRowNum.Y = e.RowBounds.Top;
			rectRowNum.Width = dataGridView1.RowHeadersWidth;
			rectRowNum.Height = e.RowBounds.Bottom - e.RowBounds.Top;

			rectNew = rectRowNum;
			ptPoint = dataGridView1.Location;

			x = dataGridView1.RowHeadersWidth;
			rectRowNum.Width = e.RowBounds.Right - rectRowNum.Left - x;

			TextRenderer.DrawText(e.Graphics, (e.RowIndex+1).ToString(), this.Font, rectRowNum, dataGridView1.RowHeadersDefaultCellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);

		}


		private void toolExportExcel_Click(object sender, EventArgs e)
		{
		}


		/// <summary>
		/// Takes over painting of data cells (row index 0 and up) in the ID, FDefault, TID, FTable,
		/// TranType and MxTable columns. Header cells at row -1 are left to the grid.
		/// </summary>
		private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			DataGridView dgv = (DataGridView)sender;
			if (e.RowIndex >= 0 && (e.ColumnIndex == dgv.Columns["ColID"].Index
				|| e.ColumnIndex == dgv.Columns["ColFDefault"].Index
				|| e.ColumnIndex == dgv.Columns["ColFTable"].Index
				|| e.ColumnIndex == dgv.Columns["ColTranType"].Index
				|| e.ColumnIndex == dgv.Columns["ColMxTable"].Index
				|| e.ColumnIndex == dgv.Columns["ColTID"].Index
				))
			{
				DataGridViewPaintParts allParts = DataGridViewPaintParts.All;
				bool paintBackground = (e.PaintParts & allParts) != 0;
				bool paintForeground = (((e.PaintParts & allParts) != 0) &&
								((e.ColumnIndex == dgv.Columns["ColID"].Index
									|| e.ColumnIndex == dgv.Columns["ColFDefault"].Index
									|| e.ColumnIndex == dgv.Columns["ColFTable"].Index
									|| e.ColumnIndex == dgv.Columns["ColTranType"].Index
									|| e.ColumnIndex == dgv.Columns["ColMxTable"].Index
									|| e.ColumnIndex == dgv.Columns["ColTID"].Index
									)) && (e.RowIndex >= 0));

				Brush brushFore = null;
				Brush brushBack = null;
				Pen penGrid = null;
				bool selected;
				var foreColor = dgv.ColumnHeadersDefaultCellStyle.ForeColor;
				var selBackColor = dgv.ColumnHeadersDefaultCellStyle.SelectionBackColor;
				var font = dgv.ColumnHeadersDefaultCellStyle.Font;
				var selForeColor = dgv.ColumnHeadersDefaultCellStyle.SelectionForeColor;
				var padding = dgv.ColumnHeadersDefaultCellStyle.Padding;

				bool isCurrentCell = false;
				Point ptCurrentCell = dgv.CurrentCellAddress;


				if (dgv["ColID", e.RowIndex].Value != DBNull.Value && dgv["ColFDefault", e.RowIndex].Value.ToString() == "1")
				{
					brushFore = Brushes.Red;
				}
				else
				{
					brushFore = new SolidBrush(e.CellStyle.ForeColor);
				}
				brushBack = new SolidBrush(e.CellStyle.SelectionBackColor);

				penGrid = new Pen(dgv.GridColor);
				if (e.CellStyle.Padding != Padding.Empty)
				{
					if (dgv.RightToLeft == RightToLeft.Yes)
					{
						isCurrentCell = (ptCurrentCell.X == e.ColumnIndex) && (ptCurrentCell.Y == e.RowIndex)
						   && !e.CellStyle.Padding.Right.Equals(padding.Right);
					}
					else
					{
						isCurrentCell = (ptCurrentCell.X == e.ColumnIndex) && (ptCurrentCell.Y == e.RowIndex)
						   && !e.CellStyle.Padding.Left.Equals(padding.Left);
					}
				}
				else
				{
					isCurrentCell = (ptCurrentCell.X == e.ColumnIndex) && (ptCurrentCell.Y == e.RowIndex);
				}

				if (e.RowIndex >= 0)
				{
					if (isCurrentCell)
					{
						font = dgv.Font;
						selForeColor = dgv.ColumnHeadersDefaultCellStyle.SelectionForeColor;
						padding = dgv.ColumnHeadersDefaultCellStyle.Padding;
					}
					padding = Padding.Add(padding, dgv.RowHeadersDefaultCellStyle.Padding);
				}
				Rectangle rect = e.CellBounds;
				// The selection fill is drawn only when the selected cell sits in column 0.
				// Because e.Handled is set below, the other cells painted here get no selection
				// highlight from the grid.
				selected = ((e.State & DataGridViewElementStates.Selected) != 0);
				if (paintBackground)
				{
					if (selected && e.ColumnIndex == 0 )
						e.Graphics.FillRectangle(brushBack, rect);
				}
				if (paintForeground)
				{
					// The raw value is written as lower-cased text in red, 5 px in from the cell
					// corner. This replaces the normal text or check box.
					string guid = string.Format("{0}", e.Value).ToLower();

					// Draws a blue outer frame, then a blue box 30 px high at (1,1) and a
					// grid-coloured box 28 px high at (2,2). For a 125×23 cell these measure
					// 124×22, 123×30 and 123×28 relative to the cell.
					Rectangle rectPartBU = new Rectangle(rect.Left + 0, rect.Top + 0, rect.Width - 1, rect.Height - 1);
					e.Graphics.DrawRectangle(Pens.Blue, rectPartBU);

					Rectangle rectPart = new Rectangle(rect.Left + 1, rect.Top + 1, rect.Width - 1 - 1, 30);
					e.Graphics.DrawRectangle(Pens.Blue, rectPart);
					Rectangle rectPartIn = new Rectangle(rect.Left + 2, rect.Top + 2, rect.Width - 1 - 1, 28);
					e.Graphics.DrawRectangle(penGrid, rectPartIn);

					//文字信息		
					Point pt = new Point(e.CellBounds.X + 5, e.CellBounds.Y + 5);
					e.Graphics.DrawString(guid, e.CellStyle.Font, Brushes.Red, pt);
				}
				// Handled stops the grid painting these cells itself, so only the drawing above
				// appears.
				e.Handled = true;
			}
		}


		private void dataGridView1_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			// Reformats only columns named FDebit, FCredit or FAmountFor. A value that converts to
			// a non-zero decimal becomes "N2" text in the current culture, e.g. 1234.5 →
			// "1,234.50". Zero or unconvertible values keep their original text.
			if ((dataGridView1.Columns[e.ColumnIndex].Name == "FDebit")
			    || (dataGridView1.Columns[e.ColumnIndex].Name == "FCredit")
			    || (dataGridView1.Columns[e.ColumnIndex].Name == "FAmountFor"))
			{
				if (e.Value.ToString () != "")
				{
					String strText = (string)e.Value ;
					decimal decValue = 0;
					try
					{
						decValue = Convert.ToDecimal(e.Value);						
					}
					catch
					{
					}
					String strValue = "";
					if (decValue != 0)
					{
						strValue = decValue.ToString("N2");
						e.Value = strValue;
					}
				}

			}
		}

		private void FormVchList_Resize(object sender, EventArgs e)
		{
			// The grid starts 40 px down in Panel2, below the split button and record count, so it
			// is sized to Panel2 minus 40 in height and 3 in width.
			dataGridView1.Width = splitContainer1.Panel2.Width - 3;
			dataGridView1.Height = splitContainer1.Panel2.Height - 40;
		}

		private void splitContainer1_Panel1_Paint(object sender, PaintEventArgs e)
		{
		}

		private void toolDefault_Click(object sender, EventArgs e)
		{
			//设置默认模板
			if (!User.CheckUserPower("fin_vouchertpl_default", 1))
					return;

			if (dataGridView1.CurrentCell == null)  //无记录
			{
				MessageBox.Show("没有相关记录!", "提示");
				return;
			}

			// Defaults to No, so pressing Enter cancels.
			if (MessageBox.Show("确定要设为默认模板吗?", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
					return;

			if (dataGridView1["ColID",dataGridView1.CurrentCell.RowIndex].Value == System.DBNull.Value)
				return;
			int id = Convert.ToInt32(dataGridView1["ColID",dataGridView1.CurrentCell.RowIndex].Value);

			// Default returns an R where Code 0 means success. The list is then reloaded to show
			// the updated FDefault values.
			R r = VoucherTpl.Default(id);
			if (r.Code == 0)
			{
				MessageBox.Show("设置完成!", "提示");
				buttonQuery_Click(null, null);
			}
			else
			{
				MessageBox.Show(r.Msg, "error");
			}
		}

		private void toolRestore_Click(object sender, EventArgs e)
		{
			//恢复系统自带的模版
			if (!User.CheckUserPower("fin_vouchertpl_restore", 1))
					return;

			// This button is hidden in the designer. The confirmation defaults to No.
			if (MessageBox.Show("确定要恢复系统默认的模板吗?", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
					return;

			if (dataGridView1["ColID",dataGridView1.CurrentCell.RowIndex].Value == System.DBNull.Value)
				return;
			int id = Convert.ToInt32(dataGridView1["ColID",dataGridView1.CurrentCell.RowIndex].Value);

			Dictionary<string, object> parm = new Dictionary<string, object>();
			parm["id"] = id;

			// Restore replies with a dictionary. A "code" entry printing as "0" counts as success,
			// and anything else shows the "msg" entry.
			Dictionary<string, object> r = VoucherTpl.Restore(null);
			if (r["code"].ToString() == "0")
			{
				MessageBox.Show("恢复完成!", "提示");
				buttonQuery_Click(null, null);
			}
			else
			{
				MessageBox.Show(r["msg"].ToString(), "error");
			}

		}

	}
}
