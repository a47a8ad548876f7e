/*
 * Passes disable and enable requests for one row, named by table and id, to branoNo.Status and
 * returns its message unchanged.
 */
namespace xBas.Service
{
    /// <summary>
    /// 资料的禁用、启用：交给 branoNo.Status，返回 "" 为成功，否则为错误信息。
    /// </summary>
    public static class StatusService
    {
        public static string Disable(string table, int id)
        {
            return branoNo.Status.Disable(table, id);
        }

        public static string Enable(string table, int id)
        {
            return branoNo.Status.Enable(table, id);
        }
    }
}
