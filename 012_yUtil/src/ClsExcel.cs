/*
 * Moves tabular data between WinForms grids or DataTables and files. Plain text and CSV are
 * written with a StreamWriter. Every Excel path drives Excel through late-bound COM calls, using
 * Type.GetTypeFromProgID and InvokeMember by member name, so no interop assembly is referenced.
 * The exports build one string array per row and assign it to a one-row Range, with headers in row
 * 1 and data from row 2. The readers walk cells one at a time, using getCellName to turn a column
 * number and a row number into an A1-style address, while SetValue and ReleaseComObj are the
 * helpers PrintOut uses to write single cells and free COM references.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;

namespace yUtil
{
    /// <summary>
    /// All members are static and no state is shared between calls; each Excel export or read
    /// method creates its own Excel.Application instance.
    /// </summary>
    public class ClsExcel
    {
        /// <summary>
        /// 将DataGridView中的数据导出到文本文件中
        /// </summary>
        /// <param name="dataGridView1">要导出数据所在的DataGridView</param>
        /// <returns>是否成功完成操作</returns>
        public static bool GridViewToTxt(DataGridView dataGridView1)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "Text files (*.txt)|*.txt";
            saveFileDialog1.FilterIndex = 0;
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.Title = "Export Text File To";
            // The user picks the target path first; cancelling returns false before any file is
            // opened or written.
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            Stream myStream;
            myStream = saveFileDialog1.OpenFile();
            // Encoding.GetEncoding(0) gives the platform's default encoding, which on .NET
            // Framework is the machine's ANSI code page rather than UTF-8.
            StreamWriter sw = new StreamWriter(myStream, System.Text.Encoding.GetEncoding(0));

            string str = "";

            try
            {
                //写标题
                for (int i = 0; i < dataGridView1.ColumnCount; i++)
                {
                    // A tab goes before every column after the first, so n columns give n-1
                    // separators and no trailing tab; e.g. headers Id and Name give Id, a tab,
                    // then Name.
                    if (i > 0)
                    {
                        str += "\t";
                    }
                    str += dataGridView1.Columns[i].HeaderText;
                }

                sw.WriteLine(str);

                //写内容
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    // Each grid row becomes one line built the same way as the header; every
                    // column is written, since no Visible check is made, and a null cell leaves an
                    // empty field between its tabs.
                    string tempStr = "";
                    for (int k = 0; k < dataGridView1.Columns.Count; k++)
                    {
                        if (k > 0)
                        {
                            tempStr += "\t";
                        }
                        if (dataGridView1.Rows[j].Cells[k].Value != null)
                        {
                            tempStr += dataGridView1.Rows[j].Cells[k].Value.ToString();
                        }
                    }

                    sw.WriteLine(tempStr);
                }

                // Closing the writer flushes its buffer to the file; the finally block closes
                // writer and stream again on every path, including when writing throws.
                sw.Close();
                myStream.Close();
            }
            catch (Exception ex)
            {
                // A failure while writing is shown to the user with the full exception text and
                // reported as false instead of being thrown to the caller.
                MessageBox.Show(ex.ToString());
                return false;
            }
            finally
            {
                sw.Close();
                myStream.Close();
            }
            return true;
        }

        /// <summary>
        /// Quotes a field only when it contains a comma, a double quote, a carriage return or a
        /// line feed, doubling each embedded quote; e.g. a"b,c becomes "a""b,c" while plain abc is
        /// returned unchanged. Callers pass header texts and the ToString of non-null cells.
        /// </summary>
        private static string CsvField(string s)
        {
            if (s.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) >= 0)
            {
                return "\"" + s.Replace("\"", "\"\"") + "\"";
            }
            return s;
        }

        /// <summary>
        /// 将DataGridView中的数据导出到CSV文件中
        /// </summary>
        /// <param name="dataGridView1">要导出数据所在的DataGridView</param>
        /// <returns>是否成功完成操作</returns>
        public static bool GridViewToCsv(DataGridView dataGridView1)
        {
            // Same flow as GridViewToTxt, with commas as separators and every header and non-null
            // cell passed through CsvField so embedded commas and line breaks stay inside one
            // field.
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "Execl files (*.csv)|*.csv";
            saveFileDialog1.FilterIndex = 0;
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.Title = "Export csv File To";
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            Stream myStream;
            myStream = saveFileDialog1.OpenFile();
            StreamWriter sw = new StreamWriter(myStream, System.Text.Encoding.GetEncoding(0));

            string str = "";

            try
            {
                //写标题
                for (int i = 0; i < dataGridView1.ColumnCount; i++)
                {
                    if (i > 0)
                    {
                        str += ",";
                    }
                    str += CsvField(dataGridView1.Columns[i].HeaderText);
                }

                sw.WriteLine(str);

                //写内容
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    string tempStr = "";
                    for (int k = 0; k < dataGridView1.Columns.Count; k++)
                    {
                        if (k > 0)
                        {
                            tempStr += ",";
                        }
                        if (dataGridView1.Rows[j].Cells[k].Value != null)
                        {
                            tempStr += CsvField(dataGridView1.Rows[j].Cells[k].Value.ToString());
                        }
                    }

                    sw.WriteLine(tempStr);
                }

                sw.Close();
                myStream.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return false;
            }
            finally
            {
                sw.Close();
                myStream.Close();
            }
            return true;
        }

        /// <summary>
        /// 将DataGridView中的数据导出到Excel文件中
        /// </summary>
        /// <param name="gridView">要导出数据所在的DataGridView</param>
        /// <returns>是否成功完成操作</returns>
        public static bool GridViewToExcel(DataGridView gridView)
        {
            // Declared outside the try so the catch can still reach the instance and call Quit on
            // it; if creating Excel fails it stays null and the inner catch absorbs the resulting
            // error.
            Object objExcel = null;
            try
            {
                //建立Excel对象
                Type objType = Type.GetTypeFromProgID("Excel.Application");
                // Activator.CreateInstance on the ProgID starts Excel; every later call goes
                // through InvokeMember by member name, so a misspelt member only fails at run
                // time.
                objExcel = Activator.CreateInstance(objType);

                Object objWorkBooks = objExcel.GetType().InvokeMember("Workbooks", BindingFlags.GetProperty, null, objExcel, null);
                // Workbooks.Add creates the new blank workbook that the grid is written into.
                Object objWorkBook = objWorkBooks.GetType().InvokeMember("Add"
                     , BindingFlags.InvokeMethod, null
                     , objWorkBooks, null);

                //对于大于26列的GridView导出，采用字母组合排序,如AA、AB、AC等
                String columnEndChar = "";
                if (gridView.ColumnCount <= 26)
                {
                    // For 26 columns or fewer the last column letter is (char)(64 + count); e.g. 5
                    // columns give E, so the header spans A1 to E1.
                    columnEndChar = ((char)(64 + gridView.ColumnCount)).ToString();
                }
                else
                {
                    // For more columns the first letter comes from (count-1)/26 and the second
                    // from (count-1)%26; e.g. 30 columns give 64+1 = A and 65+3 = D, so AD. This
                    // form reaches ZZ at 702 columns.
                    char mulColChar = (char)(64 + (gridView.ColumnCount - 1) / 26);
                    char remainderColChar = (char)(65 + (gridView.ColumnCount - 1) % 26);
                    columnEndChar = mulColChar.ToString() + remainderColChar.ToString();
                }

                // The range runs from the last-column cell of row 1 to A1; Range accepts its two
                // corners in either order.
                String rangeString = columnEndChar + "1";

                Object objWorkSheets = objWorkBook.GetType().InvokeMember("Worksheets", BindingFlags.GetProperty, null, objWorkBook, null);
                // Item with index 1 picks the first worksheet of the new workbook, as Excel
                // collections are 1-based.
                Object objWorkSheet = objWorkSheets.GetType().InvokeMember("Item", BindingFlags.GetProperty, null, objWorkSheets, new object[] { 1 });
                Object objRange = objWorkSheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, objWorkSheet, new object[] { rangeString, "A1" });
                //写标题
                String[] saColHeader = new String[gridView.ColumnCount];
                // x counts only visible columns, so hidden ones are skipped and the visible
                // headers are packed to the left; the array keeps ColumnCount slots, and slots
                // past the last visible header stay null, leaving those cells empty.
                int x = 0;
                for (int i = 0; i < gridView.ColumnCount; i++)
                {
                    if (gridView.Columns[i].Visible)
                    {
                        saColHeader[x] = gridView.Columns[i].HeaderText;
                        x++;
                    }
                }
                // Assigning a one-dimensional array to a one-row range fills its cells left to
                // right in a single COM call instead of one call per cell.
                Object objValue = objRange.GetType().InvokeMember("Value", BindingFlags.SetProperty, null, objRange, new Object[] { saColHeader });
                //定义填充数组
                for (int j = 0; j < gridView.RowCount; j++)
                {
                    //定义字符串数组
                    String[] saRow = new String[gridView.ColumnCount];
                    // Reset for each row so values are packed exactly like the header and stay
                    // under their own column titles.
                    x = 0;
                    for (int i = 0; i < gridView.Columns.Count; i++)
                    {
                        if (gridView.Columns[i].Visible)
                        {
                            // The grid indexer takes the column first and the row second; a null
                            // value is written as an empty string.
                            if (gridView[i, j].Value == null)
                            {
                                saRow[x] = "";
                            }
                            else
                            {
                                saRow[x] = gridView[i, j].Value.ToString();
                            }
                            x++;
                        }
                    }

                    // Row 1 holds the headers, so grid row j goes to sheet row j+2; e.g. j = 0
                    // with five columns writes the range E2 to A2.
                    String rowNum = (j + 2).ToString();
                    String strRange = columnEndChar + rowNum;
                    String strFirstRange = "A" + rowNum;
                    objRange = objWorkSheet.GetType().InvokeMember("Range"
                            , BindingFlags.GetProperty, null, objWorkSheet
                            , new object[] { strRange, strFirstRange });
                    objValue = objRange.GetType().InvokeMember("Value", BindingFlags.SetProperty, null, objRange, new Object[] { saRow });
                }

                //输出文件名
                SaveFileDialog dialog = new SaveFileDialog();
                // The path is asked for only after the whole workbook is filled, so the data
                // already sits in Excel whichever button is pressed.
                dialog.Filter = "Execl files (*.xls)|*.xls";
                dialog.FilterIndex = 0;
                dialog.RestoreDirectory = true;
                dialog.Title = "文件保存为";
                //点击确定保存
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // SaveAs writes the workbook to the chosen path, then Quit ends the instance
                    // and true is returned.
                    objWorkBook.GetType().InvokeMember("SaveAs"
                        , BindingFlags.InvokeMethod, null
                        , objWorkBook, new object[] { dialog.FileName });

                    //退出Excel
                    objExcel.GetType().InvokeMember("Quit"
                        , BindingFlags.InvokeMethod, null
                        , objExcel, null);

                    objExcel = null;

                    return true;
                }
                else
                {
                    // On cancel Excel is not quit: setting Visible and UserControl to true hands
                    // the unsaved workbook to the user to keep, save or close, and false is
                    // returned.
                    objExcel.GetType().InvokeMember("Visible", BindingFlags.SetProperty, null, objExcel, new object[] { true });
                    objExcel.GetType().InvokeMember("UserControl", BindingFlags.SetProperty, null, objExcel, new object[] { true });
                    return false;
                }
                    
            }
            catch
            {
                // Any error in the export lands here. Quit is attempted so no hidden Excel
                // instance stays behind, and if Quit itself throws, for instance because objExcel
                // is still null, that error is absorbed too; both branches return false.
                try
                {
                    //退出Excel
                    objExcel.GetType().InvokeMember("Quit"
                        , BindingFlags.InvokeMethod, null
                        , objExcel, null);
                    objExcel = null;
                    return false;
                }
                catch
                {
                    objExcel = null;
                    return false;
                }
            }
        }

        // DataTale数据导出到EXCEL文件
        public static bool DataTableToExcel(System.Data.DataTable table1)
        {
            // Same steps as GridViewToExcel, except that headers are the table's ColumnName values
            // and every column is written, because a DataTable has no visibility flag.
            Object objExcel = null;
            try
            {
                //建立Excel对象
                Type objType = Type.GetTypeFromProgID("Excel.Application");
                objExcel = Activator.CreateInstance(objType);

                Object objWorkBooks = objExcel.GetType().InvokeMember("Workbooks", BindingFlags.GetProperty, null, objExcel, null);
                Object objWorkBook = objWorkBooks.GetType().InvokeMember("Add"
                     , BindingFlags.InvokeMethod, null
                     , objWorkBooks, null);

                //对于大于26列的GridView导出，采用字母组合排序,如AA、AB、AC等
                String columnEndChar = "";
                if (table1.Columns.Count <= 26)
                {
                    columnEndChar = ((char)(64 + table1.Columns.Count)).ToString();
                }
                else
                {
                    char mulColChar = (char)(64 + (table1.Columns.Count - 1) / 26);
                    char remainderColChar = (char)(65 + (table1.Columns.Count - 1) % 26);
                    columnEndChar = mulColChar.ToString() + remainderColChar.ToString();
                }

                String rangeString = columnEndChar + "1";

                Object objWorkSheets = objWorkBook.GetType().InvokeMember("Worksheets", BindingFlags.GetProperty, null, objWorkBook, null);
                Object objWorkSheet = objWorkSheets.GetType().InvokeMember("Item", BindingFlags.GetProperty, null, objWorkSheets, new object[] { 1 });
                Object objRange = objWorkSheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, objWorkSheet, new object[] { rangeString, "A1" });
                //写标题
                String[] saColHeader = new String[table1.Columns.Count];
                int x = 0;
                for (int i = 0; i < table1.Columns.Count; i++)
                {
                    // No column is skipped here, so x always equals i.
                    saColHeader[x] = table1.Columns[i].ColumnName;
                    x++;
                }
                Object objValue = objRange.GetType().InvokeMember("Value", BindingFlags.SetProperty, null, objRange, new Object[] { saColHeader });
                //定义填充数组
                for (int j = 0; j < table1.Rows.Count; j++)
                {
                    //定义字符串数组
                    String[] saRow = new String[table1.Columns.Count];
                    x = 0;
                    for (int i = 0; i < table1.Columns.Count; i++)
                    {
                            // The DataRow indexer returns DBNull.Value for a database null, and
                            // its ToString is an empty string, so such cells are written empty.
                            saRow[x] = table1.Rows[j][i].ToString();
                            x++;
                    }

                    String rowNum = (j + 2).ToString();
                    String strRange = columnEndChar + rowNum;
                    String strFirstRange = "A" + rowNum;
                    objRange = objWorkSheet.GetType().InvokeMember("Range"
                            , BindingFlags.GetProperty, null, objWorkSheet
                            , new object[] { strRange, strFirstRange });
                    objValue = objRange.GetType().InvokeMember("Value", BindingFlags.SetProperty, null, objRange, new Object[] { saRow });
                }

                //输出文件名
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.Filter = "Execl files (*.xls)|*.xls";
                dialog.FilterIndex = 0;
                dialog.RestoreDirectory = true;
                dialog.Title = "文件保存为";
                //点击确定保存
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    objWorkBook.GetType().InvokeMember("SaveAs"
                        , BindingFlags.InvokeMethod, null
                        , objWorkBook, new object[] { dialog.FileName });

                    //退出Excel
                    objExcel.GetType().InvokeMember("Quit"
                        , BindingFlags.InvokeMethod, null
                        , objExcel, null);

                    objExcel = null;

                    return true;
                }
                else
                {
                    // Cancelling leaves the filled workbook open and visible for the user, as in
                    // GridViewToExcel.
                    objExcel.GetType().InvokeMember("Visible", BindingFlags.SetProperty, null, objExcel, new object[] { true });
                    objExcel.GetType().InvokeMember("UserControl", BindingFlags.SetProperty, null, objExcel, new object[] { true });
                    return false;
                }

            }
            catch
            {
                try
                {
                    //退出Excel
                    objExcel.GetType().InvokeMember("Quit"
                        , BindingFlags.InvokeMethod, null
                        , objExcel, null);
                    objExcel = null;
                    return false;
                }
                catch
                {
                    objExcel = null;
                    return false;
                }
            }
        }

        // DataTale数据导出到已有的EXCEL文件，比如打印模版
        public static bool DataTableToExcel(string FileName, string SheetName, System.Data.DataTable table1)
        {
            // Writes the table into the existing workbook at FileName on the sheet named
            // SheetName, headers in row 1 from A1 and data from row 2, overwriting whatever those
            // cells held, then saves the file in place without any dialog.
            Object objExcel = null;
            try
            {
                Type objType = Type.GetTypeFromProgID("Excel.Application");
                objExcel = Activator.CreateInstance(objType);

                //建立Excel对象
                Object objWorkBooks = objExcel.GetType().InvokeMember("Workbooks", BindingFlags.GetProperty, null, objExcel, null);
                Object objWorkBook = objWorkBooks.GetType().InvokeMember("Add"
                     , BindingFlags.InvokeMethod, null
                     , objWorkBooks, null);

                // 打开EXCEL模版
                objWorkBook = objWorkBooks.GetType().InvokeMember("Open"
                     , BindingFlags.InvokeMethod, null
                     , objWorkBooks, new object[] { FileName }); ;

                // objWorkBook now refers to the workbook opened from FileName, so all writes and
                // the Save below go to that file.
                Object objWorkSheet1 = objWorkBook.GetType().InvokeMember("Worksheets", BindingFlags.GetProperty, null, objWorkBook, null);
                // Looks up the sheet named SheetName in the workbook. The lookup fails, and the
                // method returns false, if the workbook has no sheet by that name.
                Object objWorkSheet = objWorkSheet1.GetType().InvokeMember("Item", BindingFlags.GetProperty, null, objWorkSheet1, new object[] { SheetName });


                //对于大于26列的GridView导出，采用字母组合排序,如AA、AB、AC等
                String columnEndChar = "";
                if (table1.Columns.Count <= 26)
                {
                    columnEndChar = ((char)(64 + table1.Columns.Count)).ToString();
                }
                else
                {
                    char mulColChar = (char)(64 + (table1.Columns.Count - 1) / 26);
                    char remainderColChar = (char)(65 + (table1.Columns.Count - 1) % 26);
                    columnEndChar = mulColChar.ToString() + remainderColChar.ToString();
                }

                String rangeString = columnEndChar + "1";

                Object objWorkSheets = objWorkBook.GetType().InvokeMember("Worksheets", BindingFlags.GetProperty, null, objWorkBook, null);
                // The target sheet is looked up again by SheetName, so the data is written to
                // that sheet.
                objWorkSheet = objWorkSheets.GetType().InvokeMember("Item", BindingFlags.GetProperty, null, objWorkSheets, new object[] { SheetName });
                Object objRange = objWorkSheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, objWorkSheet, new object[] { rangeString, "A1" });
                //写标题
                String[] saColHeader = new String[table1.Columns.Count];
                int x = 0;
                for (int i = 0; i < table1.Columns.Count; i++)
                {
                    saColHeader[x] = table1.Columns[i].ColumnName;
                    x++;
                }
                Object objValue = objRange.GetType().InvokeMember("Value", BindingFlags.SetProperty, null, objRange, new Object[] { saColHeader });
                //定义填充数组
                for (int j = 0; j < table1.Rows.Count; j++)
                {
                    //定义字符串数组
                    String[] saRow = new String[table1.Columns.Count];
                    x = 0;
                    for (int i = 0; i < table1.Columns.Count; i++)
                    {
                        saRow[x] = table1.Rows[j][i].ToString();
                        x++;
                    }

                    String rowNum = (j + 2).ToString();
                    String strRange = columnEndChar + rowNum;
                    String strFirstRange = "A" + rowNum;
                    objRange = objWorkSheet.GetType().InvokeMember("Range"
                            , BindingFlags.GetProperty, null, objWorkSheet
                            , new object[] { strRange, strFirstRange });
                    objValue = objRange.GetType().InvokeMember("Value", BindingFlags.SetProperty, null, objRange, new Object[] { saRow });
                }


                // Save writes back to FileName; setting Saved to true marks the workbook unchanged
                // so the following Close does not prompt, and Quit then ends the instance.
                objWorkBook.GetType().InvokeMember("Save", BindingFlags.InvokeMethod, null, objWorkBook, null);
                objWorkBook.GetType().InvokeMember("Saved", BindingFlags.SetProperty, null, objWorkBook, new object[] { true });
                objWorkBook.GetType().InvokeMember("Close", BindingFlags.InvokeMethod, null, objWorkBook, null);

                // 退出EXCEL
                objExcel.GetType().InvokeMember("Quit"
                    , BindingFlags.InvokeMethod, null
                    , objExcel, null);

                objExcel = null;

                return true;
            }
            catch (Exception)
            {
                //退出Excel
                try
                {
                    // Errors from any step, such as a missing file or sheet, end here with the
                    // same Quit attempt and false result as the other exports.
                    objExcel.GetType().InvokeMember("Quit"
                        , BindingFlags.InvokeMethod, null
                        , objExcel, null);
                    objExcel = null;
                    return false;
                }
                catch
                {
                    objExcel = null;
                    return false;
                }
            }
        }

        // 打开EXCEL文件并写入单元格
        public static void PrintOut(string excelFileName)
        {
            // All COM references are declared before the try so the finally block can close and
            // release whichever of them were obtained.
            Object objExcel = null;

            Object objWorkBooks = null;

            Object objWorkBook = null;

            Object objWorkSheets = null;

            Object[] args = null;

            try
            {
                // A failure to create the Excel object becomes an exception with a fixed message;
                // the file check follows, and both throw to the caller instead of returning a
                // result.
                objExcel = Activator.CreateInstance(Type.GetTypeFromProgID("Excel.Application"));
            }
            catch
            {
                throw new Exception("没有安装Microsoft Office Excel。");
            }

            if (!File.Exists(excelFileName))
            {
                throw new Exception("Excle文件不存在。");
            }

            try
            {
                // 是否警告，这个会影响，用代码链接
                args = new Object[1];
                args[0] = false;
                // With DisplayAlerts off Excel shows no confirmation dialogs, which nobody could
                // answer while the window is hidden.
                objExcel.GetType().InvokeMember("DisplayAlerts", BindingFlags.SetProperty, null, objExcel, args);


                // 最小化
                args = new Object[1];
                args[0] = -4140;    // xlMinimized
                objExcel.GetType().InvokeMember("WindowState", BindingFlags.SetProperty, null, objExcel, args);

                args = new Object[1];
                args[0] = false;    // 可视属性 
                // Excel stays minimized and invisible while the workbook is written.
                objExcel.GetType().InvokeMember("Visible", BindingFlags.SetProperty, null, objExcel, args);


                // 得到的objWorkBooks也就是Excel.Workbooks  
                objWorkBooks = objExcel.GetType().InvokeMember("WorkBooks", BindingFlags.GetProperty, null, objExcel, null);

                // 先打开需要写入的Excel  
                args = new Object[1];
                args[0] = excelFileName;
                // 得到objWorkBook也就是Excel.Workbook  
                objWorkBook = objWorkBooks.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, objWorkBooks, args);
                // 这应该是打开excel的Sheets页，可以通过index 和 Name 两种方式
                args = new Object[1];
                args[0] = 1;
                // Worksheets is read with index 1, and the returned object is passed to SetValue
                // as the sheet whose cells are written.
                objWorkSheets = objWorkBook.GetType().InvokeMember("Worksheets", BindingFlags.GetProperty, null, objWorkBook, args);

                // Writes the three fixed strings Cell_11, Cell_12 and Cell_13 into row 1, columns
                // 1 to 3, which are cells A1, B1 and C1.
                SetValue(objWorkSheets, 1, 1, "Cell_11");
                SetValue(objWorkSheets, 1, 2, "Cell_12");
                SetValue(objWorkSheets, 1, 3, "Cell_13");

                // 是否直接保存
                args = new Object[1];
                args[0] = true;
                // Save writes the file in place; args, already set to true, then sets Saved so the
                // Close in the finally block does not ask to save.
                objWorkBook.GetType().InvokeMember("Save", BindingFlags.InvokeMethod, null, objWorkBook, null);
                objWorkBook.GetType().InvokeMember("Saved", BindingFlags.SetProperty, null, objWorkBook, args);


            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Cleanup runs in reverse order of acquisition: sheet, workbook (closed), the
                // Workbooks collection (closed), then Excel (Quit). The null checks skip objects
                // never obtained, e.g. when Open failed.
                ReleaseComObj(objWorkSheets);

                if (objWorkBook != null)
                {
                    objWorkBook.GetType().InvokeMember("Close", System.Reflection.BindingFlags.InvokeMethod, null, objWorkBook, null);
                    ReleaseComObj(objWorkBook);
                }

                if (objWorkBooks != null)
                {
                    objWorkBooks.GetType().InvokeMember("Close", System.Reflection.BindingFlags.InvokeMethod, null, objWorkBooks, null);
                    ReleaseComObj(objWorkBooks);
                }

                if (objExcel != null)
                {
                    objExcel.GetType().InvokeMember("Quit", System.Reflection.BindingFlags.InvokeMethod, null, objExcel, null);
                    ReleaseComObj(objExcel);
                }

                // Forces a collection so that runtime-callable wrappers no longer referenced can
                // be released as well.
                GC.Collect();
            }
        }

        /// <summary>
        /// 设置Sheet单元格的值。
        /// </summary>
        /// <param name="sheet">Excel文件的Sheet。</param>
        /// <param name="row">单元所在的行数。</param>
        /// <param name="col">单元所在的列数。</param>
        /// <param name="value">要设置的值。</param>
        public static void SetValue(Object sheet, Int32 row, Int32 col, Object value)
        {
            // 获取单元格
            Object[] args = null;
            // Cells takes a 1-based row and column, e.g. (2, 3) is cell C2.
            args = new Object[2];
            args[0] = row;
            args[1] = col;
            Object objRange = sheet.GetType().InvokeMember("Cells", BindingFlags.GetProperty, null, sheet, args);
            //设置值
            args = new Object[1];
            args[0] = value;
            objRange.GetType().InvokeMember("Value", BindingFlags.SetProperty, null, objRange, args);
            // The range wrapper is released right after the write, so repeated calls do not
            // accumulate COM references.
            ReleaseComObj(objRange);
        }


        /// <summary>
        /// Calls Marshal.ReleaseComObject, which decrements the wrapper's COM reference count; a
        /// null argument is ignored.
        /// </summary>
        public static void ReleaseComObj(Object objCom)
        {
            if (objCom != null)
            {
                Marshal.ReleaseComObject(objCom);
                objCom = null;
            }
        }

        #region 读取Excel到DataTable
        /// <summary>
        /// Reads the sheet named SheetName of the workbook at FileName into a DataTable whose
        /// column names come from row 1 and whose rows come from the sheet rows below it, every
        /// value stored as a string.
        /// </summary>
        public static DataTable ReadExcelToDataTable(string FileName, string SheetName)
        {

            DataTable objDataTable = new System.Data.DataTable();
            object objExcel = null;
            object objWorkbooks = null;
            object objWorkbook = null;
            object objWorkSheet1 = null;
            object objWorkSheet2 = null;
            object objRange = null;
            object[] Parameters;
            int i, j;
            Type objType = Type.GetTypeFromProgID("Excel.Application");
            objExcel = Activator.CreateInstance(objType);

            objWorkbooks = objExcel.GetType().InvokeMember("Workbooks", BindingFlags.GetProperty, null, objExcel, null);
            Parameters = new Object[1];
            Parameters[0] = FileName;
            // The result of Open is not kept; the workbook is fetched back below as
            // Workbooks.Item(1), the only workbook in this freshly started instance.
            objWorkbooks.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, objWorkbooks, Parameters);

            // worksheets
            Parameters = new Object[1];
            Parameters[0] = 1;
            objWorkbook = objWorkbooks.GetType().InvokeMember("Item"
            , BindingFlags.GetProperty, null, objWorkbooks, Parameters);

            objWorkSheet1 = objWorkbook.GetType().InvokeMember("Worksheets",
             BindingFlags.GetProperty, null, objWorkbook, null);

            Parameters = new Object[1];
            Parameters[0] = SheetName;
            objWorkSheet2 = objWorkSheet1.GetType().InvokeMember("Item"
            , BindingFlags.GetProperty, null, objWorkSheet1, Parameters);
            // Headers are read along row 1 from column 1 up to 255 (getCellName gives IU for 255)
            // and stop at the first empty cell, so headers after a gap are ignored; e.g. A, B and
            // an empty C give a two-column table.
            for (i = 1; i < 256; i++)
            {
                Parameters = new Object[2];
                Parameters[0] = getCellName(i, 1);
                // Missing.Value fills Range's optional second corner, so each range is a single
                // cell.
                Parameters[1] = Missing.Value;
                objRange = objWorkSheet2.GetType().InvokeMember
                (
                 "Range"
                , BindingFlags.GetProperty
                , null
                , objWorkSheet2
                , Parameters
                );
                Parameters = new Object[1];

                object str = objRange.GetType().InvokeMember("Value", BindingFlags.GetProperty, null, objRange, null);
                if (str != null)
                    objDataTable.Columns.Add(str.ToString());
                else
                {
                    //一旦第一行有EXCEL的空白列那么停止该Sheet页列头的读取 
                    break;

                }
            }
            // Rows are read from sheet row 2 up to 65535 and stop at the first row whose column-A
            // cell is empty; other empty cells become empty strings. With no header columns the
            // Length test stops at once and the table is returned empty.
            for (j = 2; j < 65536; j++)
            {
                String[] saRow = new String[objDataTable.Columns.Count];
                for (i = 1; i <= objDataTable.Columns.Count; i++)
                {
                    //数值逐个读入字符串数组
                    Parameters = new Object[2];
                    // getCellName takes the column number first and the row number second, e.g.
                    // (3, 10) gives C10.
                    Parameters[0] = getCellName(i, j);
                    Parameters[1] = Missing.Value;
                    objRange = objWorkSheet2.GetType().InvokeMember(
                                "Range",
                                BindingFlags.GetProperty,
                                null,
                                objWorkSheet2,
                                Parameters);
                    Parameters = new Object[1];

                    object str = objRange.GetType().InvokeMember("Value", BindingFlags.GetProperty, null, objRange, null);
                    if (str != null)
                        saRow[i - 1] = str.ToString();
                    else
                        saRow[i - 1] = "";
                }
                if (saRow.Length == 0 || saRow[0].Length == 0)
                {
                    break;
                }
                //判断读到哪行，堆到哪行
                DataRow nRw = objDataTable.NewRow();
                for (i = 0; i < objDataTable.Columns.Count; i++)
                {
                    nRw[i] = saRow[i].ToString();
                }
                objDataTable.Rows.Add(nRw);
            }

            // The workbook is closed and Excel quit before returning; the filled DataTable stays
            // usable after Excel is gone.
            objWorkbook.GetType().InvokeMember("Close", BindingFlags.InvokeMethod, null, objWorkbook, null);
            objExcel.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, objExcel, null);
            objExcel = null;
            return objDataTable;
        }

        // 读取Excel到DataTable
        public static DataTable ReadExcelToDataSet(string FileName)
        {
            // Same reading rules as ReadExcelToDataTable but always on the sheet named Page1,
            // returning a single DataTable; at the end it closes the whole Workbooks collection
            // instead of one workbook.
            DataTable objDataTable = new System.Data.DataTable();
            object objExcel = null;
            object objWorkbooks = null;
            object objWorkbook = null;
            object objWorkSheet1 = null;
            object objWorkSheet2 = null;
            object objRange = null;
            object[] Parameters;
            int i, j;

            Type objType = Type.GetTypeFromProgID("Excel.Application");
            objExcel = Activator.CreateInstance(objType);

            objWorkbooks = objExcel.GetType().InvokeMember("Workbooks", BindingFlags.GetProperty, null, objExcel, null);
            Parameters = new Object[1];
            Parameters[0] = FileName;
            objWorkbooks.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, objWorkbooks, Parameters);

            // worksheets
            Parameters = new Object[1];
            Parameters[0] = 1;
            objWorkbook = objWorkbooks.GetType().InvokeMember("Item"
            , BindingFlags.GetProperty, null, objWorkbooks, Parameters);

            objWorkSheet1 = objWorkbook.GetType().InvokeMember("Worksheets",
             BindingFlags.GetProperty, null, objWorkbook, null);
            Parameters = new Object[1];
            // The sheet name is fixed, so a workbook without a Page1 sheet makes this lookup throw
            // to the caller.
            Parameters[0] = "Page1";
            objWorkSheet2 = objWorkSheet1.GetType().InvokeMember("Item"
            , BindingFlags.GetProperty, null, objWorkSheet1, Parameters);
            for (i = 1; i < 256; i++)
            {
                Parameters = new Object[2];
                Parameters[0] = getCellName(i, 1);
                Parameters[1] = Missing.Value;
                objRange = objWorkSheet2.GetType().InvokeMember
                (
                 "Range"
                , BindingFlags.GetProperty
                , null
                , objWorkSheet2
                , Parameters
                );
                Parameters = new Object[1];

                object str = objRange.GetType().InvokeMember("Value", BindingFlags.GetProperty, null, objRange, null);
                if (str != null)
                    objDataTable.Columns.Add(str.ToString());
                else
                {
                    //一旦第一行有EXCEL的空白列那么停止该Sheet页列头的读取 
                    break;

                }
            }
            for (j = 2; j < 65536; j++)
            {
                String[] saRow = new String[objDataTable.Columns.Count];
                for (i = 1; i <= objDataTable.Columns.Count; i++)
                {
                    //数值逐个读入字符串数组
                    Parameters = new Object[2];
                    Parameters[0] = getCellName(i, j);
                    Parameters[1] = Missing.Value;
                    objRange = objWorkSheet2.GetType().InvokeMember(
                                "Range",
                                BindingFlags.GetProperty,
                                null,
                                objWorkSheet2,
                                Parameters);
                    Parameters = new Object[1];

                    object str = objRange.GetType().InvokeMember("Value", BindingFlags.GetProperty, null, objRange, null);
                    if (str != null)
                        saRow[i - 1] = str.ToString();
                    else
                        saRow[i - 1] = "";

                }
                if (saRow.Length == 0 || saRow[0].Length == 0)
                {
                    break;
                }
                //判断读到哪行，堆到哪行
                DataRow nRw = objDataTable.NewRow();
                for (i = 0; i < objDataTable.Columns.Count; i++)
                {
                    nRw[i] = saRow[i].ToString();
                }
                objDataTable.Rows.Add(nRw);
            }

            objWorkbooks.GetType().InvokeMember("Close", BindingFlags.InvokeMethod, null, objWorkbooks, null);
            objExcel.GetType().InvokeMember("Quit", BindingFlags.InvokeMethod, null, objExcel, null);
            objExcel = null;
            return objDataTable;
        }


        // 用于根据读取EXCEL的行和列来取出该列的值
        public static string getCellName(int row, int col)
        {
            // Turns a 1-based column number (the first argument) and a row number (the second)
            // into an A1 address. i counts full blocks of 26 and becomes the first letter when
            // positive; j is the position within the block. E.g. (28, 5): i = 1, j = 2, giving
            // AB5; (26, 1): i = 0, j = 26, giving Z1; 702 gives ZZ.
            string strName = "";
            int i = (row - 1) / 26;
            int j = row - i * 26;
            if (i > 0)
            {
                strName = ((char)(65 + (i - 1))).ToString();
            }
            strName = strName + ((char)(65 + (j - 1))).ToString() + col.ToString();
            return strName;
        }

        #endregion
    }
}
