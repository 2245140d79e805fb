/*
 * Encrypts and decrypts UTF-8 text with AES as string extension methods, and carries the cipher
 * text as Base64. Both directions build the cipher through Create, so decryption needs only the
 * key text that was used to encrypt.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace PacketParser
{
    /// <summary>
    /// AES with a key and IV drawn from the given key text; the cipher text is Base64.
    /// </summary>
    public static class Encryption
    {
        public static string EncryptData(this string text, string key)
        {
            using (var aes = Create(key))
            using (var encryptor = aes.CreateEncryptor())
            {
                var bytes = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        public static string DecryptString(this string text, string key)
        {
            using (var aes = Create(key))
            using (var decryptor = aes.CreateDecryptor())
            {
                // Text that isn't Base64 throws FormatException; a wrong key usually shows up as a
                // CryptographicException from the padding check.
                var bytes = Convert.FromBase64String(text);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        private static Aes Create(string key)
        {
            var aes = Aes.Create();
            using (var sha = SHA256.Create())
            {
                // A SHA-256 digest is 32 bytes, so the AES key is 256-bit whatever the length of
                // the key text; the IV reuses the digest's first 16 bytes.
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
                aes.Key = hash;
                aes.IV = hash.Take(16).ToArray();
            }
            return aes;
        }
    }
}
