/*
 * Stores named values, optionally under a subkey; a DateTime argument binds to its own SetKey
 * overload rather than the object one, and GetDateTime reads it back as nullable.
 */
using System;

namespace Prirodor.Base.App
{
    public interface IRegistrySettings
    {
        void SetKey(string keyName, object value, string subKeyName = null);
        void SetKey(string keyName, DateTime value, string subKeyName = null);
        T GetKey<T>(string keyName, string subKeyName = null);
        DateTime? GetDateTime(string keyName, string subKeyName = null);
        int GetKeysCount(string subKeyName);
        void DeleteKey(string keyName, string subKeyName = null);
    }
}
