/*
 * Prints or previews finance vouchers. PrintVch fetches the page data for the given ids, builds a
 * PrintDocument whose paper size and orientation come from the data's print settings, then shows
 * either a print dialog or a maximized preview. The PrintPage handler draws the current page's
 * items and requests further pages until the page count is reached. It shares the curprtpage
 * counter with PrintVch, and BeginPrint resets that counter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using branoNo.Finance;
using peltaNor.Finance;

namespace yPrint
{
    public class VoucherPrint
    {
        int cntprtpage;
        int curprtpage;
        PrintdataPage printdataPage;

        public string PrintVch(string strCmd, int[] ids)
        {
            cntprtpage = 0;
            printdataPage = branoNo.Finance.Voucher.Prints(ids);
            cntprtpage = printdataPage.Pages;
            PrintDialog Prt = new PrintDialog();
            PrintPreviewDialog printPreview = new PrintPreviewDialog();
            PrintDocument doctoprint = new PrintDocument();
            curprtpage = 0;
            // Resetting on BeginPrint means every print pass, such as preview rendering followed
            // by the real print, starts again at page 1 instead of past the last page.
            doctoprint.BeginPrint += (s, ev) => curprtpage = 0;
            doctoprint.PrintPage += new PrintPageEventHandler(doctoprint_printpage);
            doctoprint.DefaultPageSettings.Landscape = printdataPage.PrintSet.Landscape == 1;
            PaperSize paperSz = new PaperSize("Custom Paper", printdataPage.PrintSet.Width, printdataPage.PrintSet.Height);
            // In landscape the stored width and height are swapped, so 800 by 600 becomes a
            // 600-wide, 800-high paper that the Landscape flag rotates.
            if (doctoprint.DefaultPageSettings.Landscape)
            {
                paperSz = new PaperSize("Custom Paper", printdataPage.PrintSet.Height, printdataPage.PrintSet.Width);
            }
            doctoprint.DefaultPageSettings.PaperSize = paperSz;
            DialogResult result;
            if (strCmd == "Print")
            {
                Prt.Document = doctoprint;
                // The dialog's page range is preset to cover every voucher page.
                Prt.PrinterSettings.FromPage = 1;
                Prt.PrinterSettings.ToPage = cntprtpage;
                result = Prt.ShowDialog();
            }
            else
            {
                printPreview.Document = doctoprint;
                printPreview.WindowState = FormWindowState.Maximized;
                result = printPreview.ShowDialog();
            }
            // Only an OK result sends the document to the printer.
            if (result == DialogResult.OK)
            {
                doctoprint.Print();
            }
            return "";
        }

        private void doctoprint_printpage(object sender, PrintPageEventArgs e)
        {
            string txt = "";
            // The counter is 1-based and advances before filtering, so the first event draws the
            // items whose Page is 1.
            curprtpage += 1;
            Font f;
            foreach (Printdata item in printdataPage.List)
            {
                if (item.Page != curprtpage) continue;
                txt = item.FText;
                // Align also picks the font: "Bold" gives a bold face, and any other value gives a
                // regular one.
                if (item.Align == "Bold")
                {
                    f = new Font("黑体", item.Size, FontStyle.Bold);
                }
                else
                {
                    f = new Font("宋体", item.Size, FontStyle.Regular);
                }
                RectangleF rect = new RectangleF(item.FX, item.FY, item.FW, item.FH); ;
                StringFormat sformat = new StringFormat();
                // "R" right-aligns the text and reformats it as a number with two decimals, so
                // "1234.5" becomes "1,234.50" under a comma-grouping culture.
                if (item.Align == "R")
                {
                    sformat.Alignment = StringAlignment.Far;
                    txt = Convert.ToDecimal(txt).ToString("N2");
                }
                int X = item.FX;
                int Y = item.FY;
                int W = item.FW;
                int H = item.FH;
                // "{line}" draws from (X,Y) to (X+W,Y+H), and an H of 0 gives a horizontal rule.
                // Empty text draws nothing.
                if (txt == "{line}")
                    e.Graphics.DrawLine(new Pen(Color.Black), X, Y, X + W, Y + H);
                else if (txt != "")
                    e.Graphics.DrawString(txt, f, Brushes.Black, rect, sformat);
            }
            // With 3 pages this returns true after pages 1 and 2 and false after page 3.
            if (curprtpage < cntprtpage)
                e.HasMorePages = true;
            else e.HasMorePages = false;

        }

    }
}
