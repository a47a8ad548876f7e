using System;
using yPub;


namespace peltaNor.System
{
    /// <summary>
    /// Rows are per user and per form, and each row holds the display settings of one grid column.
    /// </summary>
    [EvdadorTable("sys_listformat")]
    public class Listformat
    {
        /// <summary>
        /// 主键
        /// </summary>
        [EvdadorColumn("", false, false, false, false, false, "", IsPrimaryKey = true, InsertIgnore = true)]
        public Int32 TID { get; set; }
        /// <summary>
        /// 用户ID
        /// </summary>
        public Int32 UserID { get; set; }
        /// <summary>
        /// 窗口名字空间.窗口_列表_子申报_子申报列表
        /// </summary>
        public String FormName { get; set; }
        /// <summary>
        /// 字段列的名称
        /// </summary>
        public String ColName { get; set; }
        /// <summary>
        /// 字段列的标题
        /// </summary>
        public String ColTitle { get; set; }
        /// <summary>
        /// 字段列的是否显示(0-不显示，1-显示)
        /// </summary>
        public Int32 ColVisible { get; set; }
        /// <summary>
        /// 字段列的宽度
        /// </summary>
        public Int32 ColWidth { get; set; }
        /// <summary>
        /// 字段列的对齐方式
        /// </summary>
        public String ColAlign { get; set; }
        /// <summary>
        /// 字段列的格式化字符
        /// </summary>
        public String ColFormat { get; set; }
        /// <summary>
        /// 字段列的显示次序
        /// </summary>
        public Int32 FIndex { get; set; }
        /// <summary>
        /// 字段列的是否合并指示符(0-不合并，1-合并)
        /// </summary>
        public Int32 ColMerge { get; set; }
    }

}
