/*
 * Hashes text with MD5 over its UTF-8 bytes and returns the digest as lowercase hex.
 */
using System.Security.Cryptography;
using System.Text;

namespace BrabeNix.Common
{
    /// <summary>
    /// 字符串加密类
    /// </summary>
    public class EncryptString
    {
        /// <summary>
        /// 单向加密（UTF-8文本的MD5，32位小写十六进制）
        /// </summary>
        /// <param name="s">明文</param>
        /// <returns>密文</returns>
        public static string GetEncrypt(string s)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(s));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                {
                    // "x2" writes each byte as two lowercase hex digits with a leading zero, so
                    // byte 10 becomes "0a" and the 16-byte digest always gives 32 characters.
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }
    }
}
