/*
 * Holds a cell's text, column span and two line flags as public fields, without logic.
 */
using System.Drawing.Printing;
using System.Windows.Forms;
namespace xJXC
{
    public class TopRowCells
    {
        public string Text;
        public int ColSpan;
        public bool MiddleLine;
        public bool RightButtomLine;
        public TopRowCells()
        {
        }
    }
}
