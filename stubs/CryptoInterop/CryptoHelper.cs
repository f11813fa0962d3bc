// Stand-in for CryptoInterop (outside code, not served here): CryptoHelper encrypts and decrypts
// text with a pass phrase. Real symmetric encryption: AES-256-CBC with a key derived from the pass
// phrase (PBKDF2), a random IV written before the cipher text, the whole in Base64.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace CryptoInterop
{
    public class CryptoHelper
    {
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("CryptoInterop.CryptoHelper");

        public string EncryptText(string key, string text)
        {
            using (Aes aes = Create(key))
            using (MemoryStream ms = new MemoryStream())
            {
                ms.Write(aes.IV, 0, aes.IV.Length);
                using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] data = Encoding.UTF8.GetBytes(text);
                    cs.Write(data, 0, data.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// Throws (FormatException, CryptographicException) on text that this key did not encrypt.
        /// </summary>
        public string DecryptText(string key, string text)
        {
            byte[] data = Convert.FromBase64String(text);
            using (Aes aes = Create(key))
            {
                byte[] iv = new byte[16];
                Array.Copy(data, iv, 16);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 16, data.Length - 16));
            }
        }

        private static Aes Create(string key)
        {
            Aes aes = Aes.Create();
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(key, Salt, 1000))
                aes.Key = kdf.GetBytes(32);
            aes.GenerateIV();
            return aes;
        }
    }
}
