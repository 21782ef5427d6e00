/*
 * Reads and writes named values under HKEY_CURRENT_USER\Software\<product name>\<major
 * version>\<sub key>. Product name and major version come from ISoftwareDefaults at construction,
 * and the sub key defaults to "Default". Every call opens the key afresh with CreateSubKey, so
 * reads and counts also create the key when it is absent. DateTime values are stored as
 * invariant-culture strings by their own SetKey overload and parsed back by GetDateTime.
 */
#region Using Directives

using Prirodor.Base.App;
using Common;
using Microsoft.Win32;
using System;
using System.Globalization;
using System.Runtime.CompilerServices;

#endregion

namespace Prirodor.Logic.Implementations.Core
{
    #region Registry Settings Class

    public sealed class RegistrySettings : IRegistrySettings
    {
        #region Fields

        private readonly string m_SoftwareName;
        private readonly int m_SoftwareMajorVersion;
        /// <summary>
        /// Used whenever a method receives a null sub key name.
        /// </summary>
        private readonly string m_SubKeyName;

        #endregion

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetKey(string keyName, object value, string subKeyName = null)
        {
            subKeyName = subKeyName ?? m_SubKeyName;

            // RegistryKey.SetValue picks the registry type from the value's runtime type: an int
            // becomes a DWORD and a string a string value.
            using (var regSubKey = Registry.CurrentUser.CreateSubKey(GetSubKeyName(subKeyName)))
                regSubKey.SetValue(keyName, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetKey(string keyName, DateTime value, string subKeyName = null)
        {
            SetKey(keyName, ToString(value), subKeyName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T GetKey<T>(string keyName, string subKeyName = null)
        {
            subKeyName = subKeyName ?? m_SubKeyName;

            using (var regSubKey = Registry.CurrentUser.CreateSubKey(GetSubKeyName(subKeyName)))
            {
                if (regSubKey == null)
                    return default(T);

                object value = regSubKey.GetValue(keyName);

                // The stored object is cast to T directly, so T must match the stored type
                // exactly; a DWORD read as long throws InvalidCastException. A missing value gives
                // default(T).
                return value == null ? default(T) : (T) value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime? GetDateTime(string keyName, string subKeyName = null)
        {
            string dateTimeValue = GetKey<string>(keyName, subKeyName);

            // An absent, empty or blank value yields null. Text in another format also yields
            // null, through ToDateTime.
            if (string.IsNullOrWhiteSpace(dateTimeValue))
                return null;

            return ToDateTime(dateTimeValue);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetKeysCount(string subKeyName)
        {
            subKeyName = subKeyName ?? m_SubKeyName;

            using (var regSubKey = Registry.CurrentUser.CreateSubKey(GetSubKeyName(subKeyName)))
            {
                if (regSubKey == null)
                    return 0;

                // Counts the values in the sub key, not its child keys.
                return regSubKey.ValueCount;
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DeleteKey(string keyName, string subKeyName = null)
        {
            subKeyName = subKeyName ?? m_SubKeyName;

            using (var regSubKey = Registry.CurrentUser.CreateSubKey(GetSubKeyName(subKeyName)))
            {
                if (regSubKey != null)
                {
                    try
                    {
                        // Any exception is swallowed, such as when the value does not exist.
                        regSubKey.DeleteValue(keyName);
                    }
                    catch
                    {
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetSubKeyName(string keyName)
        {
            // For example, sub key "Default" with major version 3 gives
            // Software\<product>\3\Default.
            return string.Format(@"Software\{0}\{1}\{2}", m_SoftwareName, m_SoftwareMajorVersion, keyName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ToString(DateTime value)
        {
            // Two-digit day and month, four-digit year, then 24-hour time with no separators.
            // ToDateTime must parse with the same pattern.
            return value.ToString("dd-MM-yyyy-HHmmss", CultureInfo.InvariantCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DateTime? ToDateTime(string value)
        {
            try
            {
                return DateTime.ParseExact(value, "dd-MM-yyyy-HHmmss", CultureInfo.InvariantCulture);
            }
            catch
            {
                // On a parse failure, calls AppHelper.BreakAttachedDebugger and then returns null
                // instead of throwing.
                AppHelper.BreakAttachedDebugger();

                return null;
            }
        }
        #endregion

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RegistrySettings(ISoftwareDefaults softwareDefaults)
        {
            if (softwareDefaults == null)
                throw new ArgumentNullException("softwareDefaults");

            m_SoftwareName = softwareDefaults.ProductName;
            m_SoftwareMajorVersion = softwareDefaults.MajorVersion;
            m_SubKeyName = "Default";
        }
        #endregion
    }
    #endregion
}
