namespace peltaNor.Enums
{
    public class ypm
    {
        /// <summary>
        /// 核算项目类型，值为 bas_itemtype 的 ID（与 yPub.Enums.EM_itemtype 相同）
        /// </summary>
        public enum ItemTypes
        {
            客户 = 1,
            供应商 = 2,
            职员 = 3,
            部门 = 4
        }
    }
}
