// Stand-in for the licensing engine (LicenseCore.LicenseEngine) of an outside licence service. It
// holds no keys and no secret: nothing is encrypted, stored or decrypted, and no hash is ever
// confirmed, so no licence can be validated through it.
using System;
using System.ComponentModel;

namespace LicenseCore
{
    public class LicenseEngine
    {
        /// <summary>
        /// The settings of the licence engine; the stand-in sets none of them.
        /// </summary>
        public class LicenseSettings
        {
            public bool ExitOnExpiration;
            public bool UseServerType;
            public string ServerSetting1 = string.Empty;
            public string ServerSetting2 = string.Empty;
            public string ServerSetting3 = string.Empty;
            public string ScriptTemplate = string.Empty;
            public string RunOnExpiration = string.Empty;
            public ProtectedValue HashKey = new ProtectedValue();
        }

        /// <summary>
        /// A protected setting value; the stand-in holds none.
        /// </summary>
        public class ProtectedValue
        {
            public string Read()
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Stores nothing: the stand-in keeps no encrypted data.
        /// </summary>
        public void SaveEncrypted(string data, string path)
        {
        }

        /// <summary>
        /// Decrypts nothing: the stand-in holds no key, so the result is always empty.
        /// </summary>
        public string Decrypt(string data)
        {
            return string.Empty;
        }

        /// <summary>
        /// The stand-in confirms no hash: it refuses instead of computing one.
        /// </summary>
        public static string ComputeHash(string value, string key)
        {
            throw new LicenseException(typeof(LicenseEngine));
        }
    }

    /// <summary>
    /// What the engine does when a licence expires; the stand-in does nothing.
    /// </summary>
    public class ExpirationHandler
    {
    }
}
