/*
 * Hashes a password with SHA-1 over its UTF-8 bytes and returns the 20-byte digest as 40 uppercase
 * hexadecimal characters; a null password hashes the same as an empty one.
 */
using System.Security.Cryptography;
using System.Text;

namespace Talsanix.Util
{
    /// <summary>
    /// 密码摘要
    /// </summary>
    public static class SHAHelper
    {
        /// <summary>
        /// 密码的 SHA1 摘要（大写十六进制）
        /// </summary>
        public static string EncryptPassword(string password)
        {
            using (SHA1 sha = SHA1.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? string.Empty));
                StringBuilder sb = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                {
                    // X2 keeps each byte's leading zero, so the byte 0x0A gives "0A" and every
                    // byte takes exactly two characters.
                    sb.Append(b.ToString("X2"));
                }
                return sb.ToString();
            }
        }
    }
}
