using System;
using System.Security.Cryptography;
using System.Text;

namespace QUANETIX.BT.Common
{
    /// <summary>
    /// AES (ECB, PKCS7) with the key string's UTF-8 bytes as the key: 16, 24 or 32 characters.
    /// </summary>
    public static class AesEncryptHelper
    {
        public static byte[] AESEncrypt(byte[] data, string key)
        {
            using (var aes = Create(key))
            using (var encryptor = aes.CreateEncryptor())
            {
                return encryptor.TransformFinalBlock(data, 0, data.Length);
            }
        }

        /// <summary>Returns null on a wrong key or broken data.</summary>
        public static byte[] AESDecrypt(byte[] data, string key)
        {
            try
            {
                using (var aes = Create(key))
                using (var decryptor = aes.CreateDecryptor())
                {
                    return decryptor.TransformFinalBlock(data, 0, data.Length);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>A random string of the given length drawn from alphabet.</summary>
        public static string GetIv(int length, string alphabet)
        {
            var bytes = new byte[length * 4];
            using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(bytes);
            var sb = new StringBuilder(length);
            for (var i = 0; i < length; i++)
            {
                sb.Append(alphabet[(int)(BitConverter.ToUInt32(bytes, i * 4) % (uint)alphabet.Length)]);
            }
            return sb.ToString();
        }

        private static Aes Create(string key)
        {
            var aes = Aes.Create();
            aes.Key = Encoding.UTF8.GetBytes(key);
            aes.Mode = CipherMode.ECB;
            aes.Padding = PaddingMode.PKCS7;
            return aes;
        }
    }
}
