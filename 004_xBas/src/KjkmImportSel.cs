using System.Windows.Forms;

namespace xBas
{
    public class KjkmImportSel : Form
    {
        
        public KjkmImportSel()
        {
        }
    }
}
