/*
 * Turns text into Base64 of its DES-encrypted UTF-8 bytes and back, using one key and IV for every
 * call, so equal text always gives an equal result. The login cookie value and the stored
 * passwords both go through it.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace cbClass.encrypt
{
    /// <summary>
    /// 加密解密 (DES, Base64)
    /// </summary>
    public class encrypt
    {
        /// <summary>
        /// DES needs an 8-byte key and IV, and each of these two strings has exactly eight ASCII
        /// characters.
        /// </summary>
        private static readonly byte[] key = Encoding.ASCII.GetBytes("cbCRMkey");
        private static readonly byte[] iv = Encoding.ASCII.GetBytes("cbCRMvec");

        public static string Encrypt(string text)
        {
            using (DES des = DES.Create())
            using (ICryptoTransform t = des.CreateEncryptor(key, iv))
            {
                // Null is encrypted as empty text.
                byte[] data = Encoding.UTF8.GetBytes(text ?? "");
                return Convert.ToBase64String(t.TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>An empty, missing or unreadable value decrypts to "".</summary>
        public static string Decrypt(string text)
        {
            if (string.IsNullOrEmpty(text)) return "";
            try
            {
                using (DES des = DES.Create())
                using (ICryptoTransform t = des.CreateDecryptor(key, iv))
                {
                    byte[] data = Convert.FromBase64String(text);
                    return Encoding.UTF8.GetString(t.TransformFinalBlock(data, 0, data.Length));
                }
            }
            catch
            {
                return "";
            }
        }
    }
}
