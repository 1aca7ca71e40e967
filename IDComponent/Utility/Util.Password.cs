/*
 * Encrypts short secrets for storage in files with AES under a key hashed from a fixed text, and
 * decrypts them again. EncryptPwd puts a fresh IV before the ciphertext and Base64-encodes both.
 * DecryptPwd takes the first 16 bytes back as the IV and decrypts the rest.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace IDComponent.Utility
{
    public partial class Util
    {
        /// <summary>
        /// The SHA-256 digest is 32 bytes, so AES runs with a 256-bit key, the same in every
        /// process.
        /// </summary>
        private static byte[] PasswordKey()
        {
            using (SHA256 sha = SHA256.Create())
            {
                return sha.ComputeHash(Encoding.UTF8.GetBytes("IDComponent.Utility.Util password file"));
            }
        }

        /// <summary>
        /// Encrypts a password or key for a file on disk (AES, a new IV each time, Base64).
        /// </summary>
        public static string EncryptPwd(string sText)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = PasswordKey();
                aes.GenerateIV();
                byte[] plain = Encoding.UTF8.GetBytes(sText ?? "");
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                {
                    byte[] cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                    // The IV goes first because DecryptPwd reads the IV from the first 16 bytes.
                    byte[] all = new byte[aes.IV.Length + cipher.Length];
                    aes.IV.CopyTo(all, 0);
                    cipher.CopyTo(all, aes.IV.Length);
                    // For example, "abc" pads to one 16-byte block, so there are 32 bytes in all
                    // and 44 Base64 characters.
                    return Convert.ToBase64String(all);
                }
            }
        }

        /// <summary>
        /// The text EncryptPwd encrypted; "" for text that is not such a value.
        /// </summary>
        public static string DecryptPwd(string sText)
        {
            try
            {
                // Stray NUL or byte-order-mark characters from a file would make the Base64 parse
                // fail.
                byte[] all = Convert.FromBase64String((sText ?? "").Trim().Trim('\0', '\uFEFF'));
                using (Aes aes = Aes.Create())
                {
                    aes.Key = PasswordKey();
                    byte[] iv = new byte[16];
                    Array.Copy(all, iv, 16);
                    aes.IV = iv;
                    using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    {
                        return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(all, 16, all.Length - 16));
                    }
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is CryptographicException || ex is ArgumentException)
            {
                // Text shorter than 16 bytes, bad Base64 or bad padding all end here.
                return "";
            }
        }
    }
}
