using System;
using System.Security.Cryptography;
using System.Text;

namespace Assets.External_Assets.Utils
{
    /// <summary>
    /// Symmetric cipher of the server answers: AES with the SHA-256 of the key text, the random
    /// IV in front of the cipher bytes, all as Base64.
    /// </summary>
    public static class EasyCrypt
    {
        public static string Encrypt(string plainText, string password)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(password));
                byte[] data = aes.EncryptCbc(Encoding.UTF8.GetBytes(plainText), aes.IV);
                byte[] result = new byte[aes.IV.Length + data.Length];
                aes.IV.CopyTo(result, 0);
                data.CopyTo(result, aes.IV.Length);
                return Convert.ToBase64String(result);
            }
        }

        public static string Decrypt(string cipherText, string password)
        {
            byte[] raw = Convert.FromBase64String(cipherText);
            using (Aes aes = Aes.Create())
            {
                aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(password));
                byte[] iv = new byte[16];
                Array.Copy(raw, iv, 16);
                return Encoding.UTF8.GetString(aes.DecryptCbc(new ReadOnlySpan<byte>(raw, 16, raw.Length - 16), iv));
            }
        }
    }
}
