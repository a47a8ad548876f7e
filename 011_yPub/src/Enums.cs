namespace yPub.Enums
{
    /// <summary>
    /// 核算项目类型，值为 bas_itemtype 的 ID
    /// </summary>
    public enum EM_itemtype
    {
        客户 = 1,
        供应商 = 2,
        职员 = 3,
        部门 = 4
    }
}
