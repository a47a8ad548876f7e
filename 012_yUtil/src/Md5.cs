/*
 * Hashes a string's UTF-8 bytes with MD5 and formats the 16-byte digest as hex.
 */
using System.Security.Cryptography;
using System.Text;

namespace yUtil
{
    public class Md5
    {
        /// <summary>
        /// UTF-8 字节的 MD5，32 位小写十六进制
        /// </summary>
        public static string MD5(string text)
        {
            using (var md5 = global::System.Security.Cryptography.MD5.Create())
            {
                // A null input is hashed the same as an empty one.
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? ""));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}
