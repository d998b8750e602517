/*
 * Encrypts and decrypts a string with AES under a key derived from the shared secret, packaging
 * everything needed to decrypt into one Base64 string. EncryptStringAES draws a fresh 16-byte salt
 * and IV for each call, so the same text encrypts differently each time. Its output is the salt,
 * then the IV, then the ciphertext. DecryptStringAES reads that layout back and derives the same
 * key from the salt.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace TRACES
{
    /// <summary>
    /// AES encryption of the remembered TRACES user ID and password, with a key derived from the caller's secret.
    /// </summary>
    public static class Crypto
    {
        #region AES
        public static string EncryptStringAES(string plainText, string sharedSecret)
        {
            using (Aes aes = Aes.Create())
            using (MemoryStream msEncrypt = new MemoryStream())
            {
                // A random salt per message means the same secret yields a different 32-byte
                // (AES-256) key each time; 10000 PBKDF2 iterations are repeated identically on
                // decryption.
                byte[] salt = new byte[16];
                using (RandomNumberGenerator rng = RandomNumberGenerator.Create()) rng.GetBytes(salt);
                aes.Key = new Rfc2898DeriveBytes(sharedSecret, salt, 10000).GetBytes(32);
                aes.GenerateIV();
                msEncrypt.Write(salt, 0, salt.Length);
                msEncrypt.Write(aes.IV, 0, aes.IV.Length);
                // The CryptoStream must be closed before ToArray so that the final padded block is
                // written; ToArray still works on the closed MemoryStream.
                using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    byte[] bytText = Encoding.UTF8.GetBytes(plainText);
                    csEncrypt.Write(bytText, 0, bytText.Length);
                }
                return Convert.ToBase64String(msEncrypt.ToArray());
            }
        }

        public static string DecryptStringAES(string cipherText, string sharedSecret)
        {
            // The first 16 bytes are the salt and the next 16 the IV, so any input shorter than 32
            // bytes makes BlockCopy throw.
            byte[] bytCipher = Convert.FromBase64String(cipherText);
            using (Aes aes = Aes.Create())
            {
                byte[] salt = new byte[16];
                byte[] iv = new byte[16];
                Buffer.BlockCopy(bytCipher, 0, salt, 0, 16);
                Buffer.BlockCopy(bytCipher, 16, iv, 0, 16);
                aes.Key = new Rfc2898DeriveBytes(sharedSecret, salt, 10000).GetBytes(32);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    // The ciphertext starts at offset 32; a wrong secret usually throws
                    // CryptographicException on the padding rather than returning text.
                    byte[] bytText = decryptor.TransformFinalBlock(bytCipher, 32, bytCipher.Length - 32);
                    return Encoding.UTF8.GetString(bytText);
                }
            }
        }
        #endregion
    }
}
