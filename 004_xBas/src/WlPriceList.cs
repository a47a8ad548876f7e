using System.Windows.Forms;

namespace xBas
{
    public class WlPriceList : Form
    {
        
        public WlPriceList()
        {
        }
    }
}
