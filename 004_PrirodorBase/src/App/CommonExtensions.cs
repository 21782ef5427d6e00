using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Common
{
    /// <summary>
    /// Small extension methods over objects, addresses, texts and ciphers.
    /// </summary>
    public static class CommonExtensions
    {
        public static bool IsNotNull(this object value)
        {
            return value != null;
        }

        /// <summary>
        /// Casts the value to T; throws InvalidCastException when it is of another type.
        /// </summary>
        public static T To<T>(this object value)
        {
            return (T)value;
        }

        /// <summary>
        /// Gets the last segment of the address's path, unescaped, e.g. "b.png" for
        /// http://host/a/b.png?x=1; an address ending with "/" gives an empty name.
        /// </summary>
        public static string GetFileName(this Uri uri)
        {
            if (uri == null)
                throw new ArgumentNullException(nameof(uri));

            var path = uri.IsAbsoluteUri ? uri.AbsolutePath : uri.OriginalString;
            return Path.GetFileName(Uri.UnescapeDataString(path));
        }

        /// <summary>
        /// Gets the start of every occurrence of value in text, in order; occurrences do not
        /// overlap. A negative maxCount returns all of them.
        /// </summary>
        public static IEnumerable<int> GetIndexesOf(this string text, string value, int maxCount, StringComparison comparison)
        {
            if (text == null)
                throw new ArgumentNullException(nameof(text));
            if (string.IsNullOrEmpty(value))
                throw new ArgumentNullOrEmptyException(nameof(value));

            var result = new List<int>();
            int index = text.IndexOf(value, 0, comparison);
            while (index >= 0 && (maxCount < 0 || result.Count < maxCount))
            {
                result.Add(index);
                index = text.IndexOf(value, index + value.Length, comparison);
            }
            return result;
        }

        /// <summary>
        /// Gets the 1-based column of the position within its line, the counterpart of
        /// TextHelper.GetLineNumber.
        /// </summary>
        public static int GetColumnNumber(this string text, int position)
        {
            if (text == null)
                throw new ArgumentNullException(nameof(text));

            int end = Math.Min(Math.Max(position, 0), text.Length);
            int lineStart = end > 0 ? text.LastIndexOf('\n', end - 1) + 1 : 0;
            return end - lineStart + 1;
        }

        public static bool ContainsIgnoreCase(this string text, string value)
        {
            if (text == null)
                throw new ArgumentNullException(nameof(text));
            if (value == null)
                throw new ArgumentNullException(nameof(value));

            return text.IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Encrypts the text with the algorithm: the key comes from initKey and the IV from
        /// iterationKey, both derived with the salt over the given number of iterations. Returns
        /// Base64. A null encoding means UTF-8.
        /// </summary>
        public static string EncryptText(this SymmetricAlgorithm algorithm, string text, string initKey, string iterationKey, string saltKey, Encoding encoding, int iterations)
        {
            if (text == null)
                throw new ArgumentNullException(nameof(text));

            encoding = encoding ?? Encoding.UTF8;
            using (var encryptor = CreateTransform(algorithm, initKey, iterationKey, saltKey, iterations, true))
            {
                var bytes = encoding.GetBytes(text);
                return Convert.ToBase64String(encryptor.TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        /// <summary>
        /// Reverses EncryptText given the same keys, salt, encoding and iterations.
        /// </summary>
        public static string DecryptText(this SymmetricAlgorithm algorithm, string text, string initKey, string iterationKey, string saltKey, Encoding encoding, int iterations)
        {
            if (text == null)
                throw new ArgumentNullException(nameof(text));

            encoding = encoding ?? Encoding.UTF8;
            using (var decryptor = CreateTransform(algorithm, initKey, iterationKey, saltKey, iterations, false))
            {
                var bytes = Convert.FromBase64String(text);
                return encoding.GetString(decryptor.TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        private static ICryptoTransform CreateTransform(SymmetricAlgorithm algorithm, string initKey, string iterationKey, string saltKey, int iterations, bool encrypt)
        {
            if (algorithm == null)
                throw new ArgumentNullException(nameof(algorithm));

            var salt = Encoding.UTF8.GetBytes(saltKey);
            byte[] key;
            byte[] iv;
            using (var keyBytes = new Rfc2898DeriveBytes(initKey, salt, iterations))
                key = keyBytes.GetBytes(algorithm.KeySize / 8);
            using (var ivBytes = new Rfc2898DeriveBytes(iterationKey, salt, iterations))
                iv = ivBytes.GetBytes(algorithm.BlockSize / 8);

            return encrypt ? algorithm.CreateEncryptor(key, iv) : algorithm.CreateDecryptor(key, iv);
        }
    }
}
