using System.Windows.Forms;

namespace xBas
{
    public class ItemTypeList : Form
    {
        
        public ItemTypeList()
        {
        }
    }
}
