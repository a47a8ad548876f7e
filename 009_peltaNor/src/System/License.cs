using System;


namespace peltaNor.System
{
    /// <summary>
    /// 云端控制
    /// </summary>
    [EvdadorTable("sys_license")]
    public class License
    {
        /// <summary>
        /// 产品授权码
        /// </summary>
        public String LicenseCode { get; set; }
        /// <summary>
        /// 产品
        /// </summary>
        public String Product { get; set; }
        /// <summary>
        /// 终端类型
        /// PC/WEB/MOB/DEV
        /// </summary>
        public String Terminal { get; set; }
        /// <summary>
        /// 用户数量 
        /// -1代表不限制数量
        /// </summary>
        public Int32 UserCount { get; set; }
        /// <summary>
        /// 客户名称
        /// </summary>
        public String Customer { get; set; }
        /// <summary>
        /// 授权电话	
        /// </summary>
        public String Phone { get; set; }
        /// <summary>
        /// 已验证的PC系统
        /// initialize
        /// </summary>
        public String VerificationWin { get; set; }
    }

}
