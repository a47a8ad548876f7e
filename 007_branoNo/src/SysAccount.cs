/*
 * Holds one tenant's ID and name as deserialized from the server's tenant list in User.TenantList.
 */
using System.Windows.Forms;
using peltaNor;
using yPub;
using yUtil;

namespace branoNo
{
    internal class SysAccount
    {
        public int ID;
        public string Name;
    }
}
