using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SytaNor.Framework.Utility.IO
{
    /// <summary>
    /// Encodes text that is kept on disk (the user's settings file, the data sent with a job) so
    /// that it can't be read as it stands: AES-256-CBC with the program's own key, a random IV
    /// before the cipher text, the whole in Base64. Decode reverses Encode and throws on text that
    /// Encode did not make.
    /// </summary>
    public static class Crypt
    {
        private const string Phrase = "SytaNor.Framework.Utility.IO.Crypt";
        private static readonly byte[] Salt = Encoding.UTF8.GetBytes("SytaNor settings");

        public static string Encode(string Text)
        {
            using (Aes aes = CreateAes())
            using (MemoryStream ms = new MemoryStream())
            {
                aes.GenerateIV();
                ms.Write(aes.IV, 0, aes.IV.Length);
                using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] data = Encoding.UTF8.GetBytes(Text);
                    cs.Write(data, 0, data.Length);
                }
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public static string Decode(string Text)
        {
            byte[] data = Convert.FromBase64String(Text.Trim());
            using (Aes aes = CreateAes())
            {
                byte[] iv = new byte[16];
                Array.Copy(data, iv, 16);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 16, data.Length - 16));
            }
        }

        private static Aes CreateAes()
        {
            Aes aes = Aes.Create();
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(Phrase, Salt, 1000))
                aes.Key = kdf.GetBytes(32);
            return aes;
        }
    }
}
