/*
 * Turns a string into Base64 DES ciphertext, building an 8-byte key from the UTF-8 bytes of the
 * given key.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace yUtil
{
    public class DES
    {
        /// <summary>
        /// DES 加密（CBC，密钥的前 8 个字节同时作密钥和向量），结果为 Base64
        /// </summary>
        public static string EncryptString(string text, string key)
        {
            // Longer keys are cut to their first 8 bytes. A shorter key fills only the front of k,
            // so a 5-byte key sets k[0] to k[4] and leaves the rest at their default.
            byte[] k = new byte[8];
            byte[] kb = Encoding.UTF8.GetBytes(key ?? "");
            Array.Copy(kb, k, Math.Min(8, kb.Length));
            using (var des = new DESCryptoServiceProvider())
            using (var ms = new MemoryStream())
            {
                // The CryptoStream is disposed before ms.ToArray runs, which writes out the final
                // padded block. Reading the stream inside the inner using would miss that block.
                using (var cs = new CryptoStream(ms, des.CreateEncryptor(k, k), CryptoStreamMode.Write))
                {
                    byte[] data = Encoding.UTF8.GetBytes(text ?? "");
                    cs.Write(data, 0, data.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }
    }
}
