/*
 * Three DataGridView subclasses with identical bodies change what Enter does: instead of the
 * grid's default move down a row, Enter commits the current edit and moves one cell right. From
 * the last column it also moves down and then to the row's start, so entry wraps left to right,
 * row by row. All other keys and messages go to the base grid unchanged.
 */
using System;
using System.Windows.Forms;

public class LLdDataGridViewEnter : System.Windows.Forms.DataGridView
{
    protected override System.Boolean ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
    {
        const int WM_SYSKEYDOWN = 0x0104;
        const int WM_KEYDOWN = 0x0100;
        // Only key-down messages are handled, including system key-down ones sent while Alt is
        // held; key-up and other messages fall through to the base.
        if (msg.Msg == WM_SYSKEYDOWN || msg.Msg == WM_KEYDOWN)
        {
            switch (keyData)
            {
                // keyData includes modifier flags, so only a bare Enter matches; Shift+Enter or
                // Ctrl+Enter gets the base handling.
                case Keys.Return:
                    // Committing first keeps the typed value before the queued keys move focus out
                    // of the cell.
                    this.EndEdit();
                    SendKeys.Send("{Right}");
                    // SendKeys.Send queues keys without waiting for them to be processed, so
                    // CurrentCell is still the cell where Enter was pressed: with 5 columns, index
                    // 4 adds Down and Home and lands on column 0 of the next row.
                    if (this.CurrentCell != null && this.CurrentCell.ColumnIndex == Columns.Count - 1)
                    {
                        SendKeys.Send("{Down}");
                        SendKeys.Send("{Home}");
                    }
                    // Returning true marks Enter as handled, so the grid's own Enter handling does
                    // not also run.
                    return true;
            }
        }
        return base.ProcessCmdKey(ref msg, keyData);
    }
}
/// <summary>
/// 按回车键从左向右循环
/// </summary>
public class DataGridViewWgrk : DataGridView
{
    protected override System.Boolean ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
    {
        const int WM_SYSKEYDOWN = 0x0104;
        const int WM_KEYDOWN = 0x0100;
        if (msg.Msg == WM_SYSKEYDOWN || msg.Msg == WM_KEYDOWN)
        {
            switch (keyData)
            {
                case Keys.Return:
                    this.EndEdit();
                    SendKeys.Send("{Right}");
                    if (this.CurrentCell != null && this.CurrentCell.ColumnIndex == Columns.Count - 1)
                    {
                        SendKeys.Send("{Down}");
                        SendKeys.Send("{Home}");
                    }
                    return true;
            }
        }
        return base.ProcessCmdKey(ref msg, keyData);
    }
}
public class DataGridViewEnter : System.Windows.Forms.DataGridView
{
    protected override System.Boolean ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
    {
        const int WM_SYSKEYDOWN = 0x0104;
        const int WM_KEYDOWN = 0x0100;
        if (msg.Msg == WM_SYSKEYDOWN || msg.Msg == WM_KEYDOWN)
        {
            switch (keyData)
            {
                case Keys.Return:
                    this.EndEdit();
                    SendKeys.Send("{Right}");
                    // As above, this reads the cell Enter was pressed in, before the queued keys
                    // move the selection.
                    if (this.CurrentCell != null && this.CurrentCell.ColumnIndex == Columns.Count - 1)
                    {
                        SendKeys.Send("{Down}");
                        SendKeys.Send("{Home}");
                    }
                    return true;
            }
        }
        return base.ProcessCmdKey(ref msg, keyData);
    }
}
