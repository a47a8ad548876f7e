using System.Windows.Forms;

namespace xBas
{
    public class ListFormat : Form
    {
        
        public ListFormat(string formName, System.Reflection.PropertyInfo[] props)
        {
        }
    }
}
