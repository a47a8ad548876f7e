using System.Windows.Forms;

namespace xBas
{
    public class AcctGroup : Form
    {
        public string GroupName = ""; public int TypeID; public int GroupID;
        public AcctGroup(string mode)
        {
        }
    }
}
