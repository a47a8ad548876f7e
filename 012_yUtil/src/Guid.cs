namespace yUtil
{
    public class Guid
    {
        /// <summary>
        /// 由新 GUID 取 16 位十六进制字符串，作临时表的批次号
        /// </summary>
        public static string GuidTo16String()
        {
            return global::System.Guid.NewGuid().ToString("N").Substring(0, 16);
        }
    }
}
