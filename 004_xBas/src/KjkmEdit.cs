using System.Windows.Forms;

namespace xBas
{
    public class KjkmEdit : Form
    {
        public int ID;
        public KjkmEdit(string mode, int id, string code)
        {
        }
    }
}
