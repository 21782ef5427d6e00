/*
 * Encrypts and decrypts strings with one shared TripleDES instance, keyed from three secrets held
 * in SecureString fields that the static constructor fills once. Each call turns the secrets back
 * into plain strings and passes them, with a fixed count of 1000, to EncryptText or DecryptText
 * extension methods. Null or empty input gives an empty string in both directions, and a failed
 * decryption also gives an empty string instead of throwing.
 */
namespace Prirodor.Base.App
{
    using Common;
    using System.Runtime.CompilerServices;
    using System.Security;
    using System.Security.Cryptography;

    public static class PasswordsManager
    {
        private static readonly SecureString _iterationKey = new SecureString();
        private static readonly SecureString _saltKey = new SecureString();
        private static readonly SecureString _initKey = new SecureString();
        private static readonly SymmetricAlgorithm _provider = TripleDES.Create();

        [MethodImpl(MethodImplOptions.NoInlining)]
        static PasswordsManager()
        {
            // Each secret is built one character at a time, since a SecureString can only be
            // filled by appending characters; the static constructor finishes this before Encrypt
            // or Decrypt first reads the fields.
            foreach (char c in "ITERATION_KEY_PLACEHOLDER")
            {
                _iterationKey.AppendChar(c);
            }
            foreach (char c in "SALT_KEY_PLACEHOLDER")
            {
                _saltKey.AppendChar(c);
            }
            foreach (char c in "INIT_KEY_PLACEHOLDER")
            {
                _initKey.AppendChar(c);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Encrypt(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            return _provider.EncryptText(text, _initKey.SecureToString(), _iterationKey.SecureToString(), _saltKey.SecureToString(), null, 1000);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Decrypt(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }
            // Any exception from DecryptText is swallowed, for example text that Encrypt did not
            // produce, so callers cannot tell a failed decryption from empty input.
            try
            {
                return _provider.DecryptText(text, _initKey.SecureToString(), _iterationKey.SecureToString(), _saltKey.SecureToString(), null, 1000);
            }
            catch
            {
            }
            return string.Empty;
        }
    }
}
