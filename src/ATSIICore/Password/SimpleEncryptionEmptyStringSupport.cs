using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ATSIICore.Password
{
    /// <summary>
    /// Reversible encryption of the stored password (AES with the application key, a random IV
    /// written in front of the cipher text, the whole in Base64). The empty string is supported:
    /// it encrypts to the empty string and the empty string decrypts to it, so an unset password
    /// stays an empty password.
    /// </summary>
    public class SimpleEncryptionEmptyStringSupport
    {
        private const string KEY_PHRASE = "ATSIICore.Password.SimpleEncryption";
        private static readonly byte[] _salt = new byte[] { 0x41, 0x54, 0x53, 0x49, 0x49, 0x50, 0x77, 0x64 };
        /// <summary>
        /// AES block size in bytes; Encrypt and Decrypt must agree on it.
        /// </summary>
        private const int IV_LENGTH = 16;

        /// <summary>
        /// Encrypt a plain text; null or empty gives the empty string.
        /// </summary>
        public string Encrypt(string strPlainText)
        {
            if (string.IsNullOrEmpty(strPlainText))
            {
                return string.Empty;
            }
            using (Aes aes = CreateAes())
            {
                // A fresh IV on every call, so the same password encrypts to a different text each
                // time; compare passwords after decrypting, not as stored strings.
                aes.GenerateIV();
                using (MemoryStream stream = new MemoryStream())
                {
                    // The IV is written unencrypted in front so Decrypt can take it from the first
                    // IV_LENGTH bytes.
                    stream.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream crypto = new CryptoStream(stream, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] plainBytes = Encoding.UTF8.GetBytes(strPlainText);
                        crypto.Write(plainBytes, 0, plainBytes.Length);
                        // Writes the padded last block before the stream is read; without it the
                        // cipher text would be cut short.
                        crypto.FlushFinalBlock();
                    }
                    return Convert.ToBase64String(stream.ToArray());
                }
            }
        }

        /// <summary>
        /// Decrypt a text made by <see cref="Encrypt"/>; null or empty gives the empty string.
        /// </summary>
        /// <exception cref="CryptographicException">If the text is not an encrypted password.</exception>
        public string Decrypt(string strEncrypted)
        {
            if (string.IsNullOrEmpty(strEncrypted))
            {
                return string.Empty;
            }
            byte[] encryptedBytes;
            try
            {
                encryptedBytes = Convert.FromBase64String(strEncrypted);
            }
            catch (FormatException e)
            {
                throw new CryptographicException("The stored password is not an encrypted text.", e);
            }
            // PKCS7 always adds at least one block, so a real text is at least 32 bytes (16 IV +
            // 16 cipher; "abc" gives 32 bytes, 44 Base64 characters); 16 or fewer holds no cipher
            // text.
            if (encryptedBytes.Length <= IV_LENGTH)
            {
                throw new CryptographicException("The stored password is not an encrypted text.");
            }
            using (Aes aes = CreateAes())
            {
                byte[] iv = new byte[IV_LENGTH];
                Array.Copy(encryptedBytes, iv, IV_LENGTH);
                aes.IV = iv;
                using (MemoryStream stream = new MemoryStream(encryptedBytes, IV_LENGTH, encryptedBytes.Length - IV_LENGTH))
                using (CryptoStream crypto = new CryptoStream(stream, aes.CreateDecryptor(), CryptoStreamMode.Read))
                using (StreamReader reader = new StreamReader(crypto, Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        private static Aes CreateAes()
        {
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            // The key comes only from fixed inputs, so every instance and every run derives the
            // same 32-byte AES-256 key; changing the phrase, the salt or the 1000 iterations makes
            // already stored passwords undecryptable.
            using (Rfc2898DeriveBytes keyBytes = new Rfc2898DeriveBytes(KEY_PHRASE, _salt, 1000))
            {
                aes.Key = keyBytes.GetBytes(32);
            }
            return aes;
        }
    }
}
