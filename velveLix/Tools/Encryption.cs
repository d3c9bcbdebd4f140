/*
 * Turns a string into URL-safe Base64 ciphertext and back, using a key derived from a fixed
 * passphrase. Each encryption draws a fresh random salt and IV and stores both in front of the
 * ciphertext, so Decrypt can rebuild the same key and IV from the input alone. Decrypt turns every
 * failure into an empty string instead of throwing.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace velveLix.Tools
{
    public static class Encryption
    {
        #region fields

        /// <summary>
        /// One value sets the block size, the key length (16 bytes) and the salt and IV lengths;
        /// Generate128BitsOfRandomEntropy also fixes 16 bytes, so the two must change together.
        /// </summary>
        private const int Keysize = 128;

        /// <summary>
        /// Changing the iteration count or the passphrase alters the derived key, and existing
        /// ciphertexts would then decrypt to an empty string.
        /// </summary>
        private const int DerivationIterations = 100;

        private const string PassPhrase = "ENCRYPTION-PASSPHRASE-PLACEHOLDER";

        #endregion

        #region public

        /// <summary>
        /// Encrypt a string
        /// </summary>
        /// <param name="plainText">String to be encrypted</param>
        /// <returns>encrypted string</returns>
        public static string Encrypt(this string plainText)
        {
            // Null or empty input yields null, whereas Decrypt of null yields an empty string.
            if (string.IsNullOrEmpty(plainText)) return null;

            var saltStringBytes = Generate128BitsOfRandomEntropy();
            var ivStringBytes = Generate128BitsOfRandomEntropy();
            var plainTextBytes = Encoding.UTF8.GetBytes(plainText);

            // PBKDF2 over the passphrase and this call's random salt gives a 16-byte key, so the
            // same plaintext encrypts differently each time.
            using var password = new Rfc2898DeriveBytes(PassPhrase, saltStringBytes, DerivationIterations);
            var keyBytes = password.GetBytes(Keysize / 8);

            // Rijndael with a 128-bit block is AES; the 16-byte key makes it AES-128.
            using var symmModel = new RijndaelManaged
            {
                BlockSize = Keysize,
                Mode = CipherMode.CBC,
                Padding = PaddingMode.PKCS7
            };

            using var encryptor = symmModel.CreateEncryptor(keyBytes, ivStringBytes);
            using var memoryStream = new MemoryStream();

            using var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);
            cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
            // FlushFinalBlock writes the last padded block; without it the stream would lack the
            // final block.
            cryptoStream.FlushFinalBlock();

            // Layout is salt(16) + IV(16) + ciphertext. For example, 5 plaintext bytes pad to 16,
            // giving 48 bytes and 64 Base64 characters.
            var cipherTextBytes = saltStringBytes;
            cipherTextBytes = cipherTextBytes.Concat(ivStringBytes).ToArray();
            cipherTextBytes = cipherTextBytes.Concat(memoryStream.ToArray()).ToArray();

            memoryStream.Close();
            cryptoStream.Close();

            // Swapping '+' and '/' for '-' and '_' keeps the text usable in URLs; '=' padding is
            // left in place.
            return Convert.ToBase64String(cipherTextBytes).Replace('+', '-').Replace('/', '_');
        }

        /// <summary>
        /// Decrypt a string
        /// </summary>
        /// <param name="cipherText">String to be decrypted</param>
        /// <returns>decrypted string</returns>
        public static string Decrypt(this string cipherText)
        {
            try
            {
                if (cipherText == null) return string.Empty;

                // Reverses the character swap; malformed Base64 throws and ends in the catch.
                var cipherTextBytesWithSaltAndIv = Convert.FromBase64String(cipherText.Replace('-', '+').Replace('_', '/'));

                var saltStringBytes = cipherTextBytesWithSaltAndIv.Take(Keysize / 8).ToArray();
                var ivStringBytes = cipherTextBytesWithSaltAndIv.Skip(Keysize / 8).Take(Keysize / 8).ToArray();
                // Everything after the first 32 bytes is the ciphertext.
                var cipherTextBytes = cipherTextBytesWithSaltAndIv.Skip((Keysize / 8) * 2).Take(cipherTextBytesWithSaltAndIv.Length - ((Keysize / 8) * 2)).ToArray();

                using var password = new Rfc2898DeriveBytes(PassPhrase, saltStringBytes, DerivationIterations);

                var keyBytes = password.GetBytes(Keysize / 8);
                using var symmetricKey = new RijndaelManaged();
                symmetricKey.BlockSize = Keysize;
                symmetricKey.Mode = CipherMode.CBC;
                symmetricKey.Padding = PaddingMode.PKCS7;

                using var decryptor = symmetricKey.CreateDecryptor(keyBytes, ivStringBytes);
                using var memoryStream = new MemoryStream(cipherTextBytes);
                using var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);

                // PKCS7 plaintext is never longer than its ciphertext, so this buffer is large
                // enough. A single Read may return only the first blocks, so it reads to the end.
                var plainTextBytes = new byte[cipherTextBytes.Length];
                var decryptedByteCount = cryptoStream.ReadAtLeast(plainTextBytes, plainTextBytes.Length, throwOnEndOfStream: false);

                memoryStream.Close();
                cryptoStream.Close();

                return Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);
            }
            catch
            {
                // A wrong key, bad padding or truncated input all give an empty string, which
                // cannot be told apart from an encrypted empty value.
                return string.Empty;
            }
        }

        #endregion

        #region private

        /// <summary>
        /// Generate 128-bits of random entropy
        /// </summary>
        private static byte[] Generate128BitsOfRandomEntropy()
        {
            var randomBytes = new byte[16];
            using (var rngCsp = new RNGCryptoServiceProvider())
            {
                // Fill the array with cryptographically secure random bytes.
                rngCsp.GetBytes(randomBytes);
            }
            return randomBytes;
        }

        #endregion
    }
}
