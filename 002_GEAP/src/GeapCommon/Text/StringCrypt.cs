using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace GeapCommon.Text
{
    /// <summary>
    /// Encrypts texts with a passphrase, and hashes lists of strings.
    /// </summary>
    /// <remarks>
    /// A cipher text is the base64 of a 32-byte salt, a 32-byte IV and the cipher bytes. The key is 32 bytes of
    /// <see cref="Rfc2898DeriveBytes"/> of the passphrase and the salt (1000 iterations); the cipher is Rijndael
    /// with 256-bit blocks, CBC, PKCS7, over the UTF-8 bytes of the text.
    /// </remarks>
    public static class StringCrypt
    {
        private const int KeyBytes = 32;
        private const int BlockBytes = 32;
        private const int Iterations = 1000;
        private const string DefaultPassphrase = "GEAP.TypeChecker";

        public static string DefaultEncrypt(string plainText) => Encrypt(plainText, DefaultPassphrase);

        public static string DefaultDecrypt(string cipherText) => Decrypt(cipherText, DefaultPassphrase);

        public static string Decrypt(string cipherText, string passphrase)
        {
            var data = Convert.FromBase64String(cipherText);
            var salt = data.Take(KeyBytes).ToArray();
            var iv = data.Skip(KeyBytes).Take(BlockBytes).ToArray();
            var cipher = data.Skip(KeyBytes + BlockBytes).ToArray();

            using (var rijndael = createRijndael())
            using (var decryptor = rijndael.CreateDecryptor(deriveKey(passphrase, salt), iv))
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
        }

        /// <summary>
        /// Hashes the strings (one per line, in UTF-8) with <typeparamref name="THash"/>; returns the hash as
        /// hexadecimal pairs joined by "-".
        /// </summary>
        /// <param name="items">The strings to hash.</param>
        /// <param name="sorted">Whether the strings are sorted (ordinal) first, so that their order does not change the hash.</param>
        public static string HashSummarize<THash>(IEnumerable<string> items, bool sorted) where THash : HashAlgorithm, new()
        {
            var list = sorted ? items.OrderBy(s => s, StringComparer.Ordinal) : items;
            var bytes = Encoding.UTF8.GetBytes(string.Join("\n", list));

            using (var hash = new THash())
                return BitConverter.ToString(hash.ComputeHash(bytes));
        }

        private static string Encrypt(string plainText, string passphrase)
        {
            var salt = randomBytes(KeyBytes);
            var iv = randomBytes(BlockBytes);
            var plain = Encoding.UTF8.GetBytes(plainText);

            using (var rijndael = createRijndael())
            using (var encryptor = rijndael.CreateEncryptor(deriveKey(passphrase, salt), iv))
                return Convert.ToBase64String(salt.Concat(iv).Concat(encryptor.TransformFinalBlock(plain, 0, plain.Length)).ToArray());
        }

        private static RijndaelManaged createRijndael()
            => new RijndaelManaged { BlockSize = BlockBytes * 8, Mode = CipherMode.CBC, Padding = PaddingMode.PKCS7 };

        private static byte[] deriveKey(string passphrase, byte[] salt)
        {
            using (var derive = new Rfc2898DeriveBytes(passphrase, salt, Iterations))
                return derive.GetBytes(KeyBytes);
        }

        private static byte[] randomBytes(int count)
        {
            var bytes = new byte[count];
            using (var rng = RandomNumberGenerator.Create())
                rng.GetBytes(bytes);
            return bytes;
        }
    }
}
