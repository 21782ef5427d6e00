/*
 * Keeps application options addressed by OptionKey, stored as rows of an id and an
 * invariant-culture text value in an XML file whose path comes from the storage provider, with a
 * dictionary cache by key id. Initialize should run first: it creates the file if absent, reads
 * it, and fills the cache. Every key must be added through AddSettingKey before the typed getters,
 * setters and registrations, because each of those checks membership. A typed setter turns its
 * value into text, writes the table row, saves the file, updates the cache and invokes the
 * handlers registered for that key. Getters read the cache, fall back to the key's default, and
 * convert the result back. Handlers registered with a WPF element are removed when that window
 * closes or that element unloads.
 */
#region Using Directives

using Prirodor.Base.App;
using Prirodor.Base.IO;
using Prirodor.Base.Options;
using Common.WPF;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;

#endregion

namespace Prirodor.Logic.Implementations.Base
{
    public sealed class OptionsManager : IOptionsManager
    {
        #region Properties & Indexers

        /// <summary>
        /// Resolved once in the constructor and used as the default target of every save.
        /// </summary>
        public string FilePath { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        #endregion

        #region Fields

        /// <summary>
        /// Registry consulted by ValidateSettingKey through List.Contains, so OptionKey equality
        /// decides membership; adding a key twice simply stores it twice.
        /// </summary>
        private readonly List<OptionKey> m_settingKeys = new List<OptionKey>();
        /// <summary>
        /// Cache keyed by KeyId; a missing entry means the key's default applies. Values are the
        /// strings read from the file or written by SetSetting.
        /// </summary>
        private readonly Dictionary<Guid, object> m_settingValues = new Dictionary<Guid, object>();
        /// <summary>
        /// Handlers are stored under the OptionKey object itself, and AddHandler combines several
        /// delegates under one key.
        /// </summary>
        private readonly EventHandlerList m_settingsChangedHandlers = new EventHandlerList();
        internal readonly SettingsDataTable Data = new SettingsDataTable();
        /// <summary>
        /// Turns a Color into invariant text and back, for SetColor and GetColor.
        /// </summary>
        private readonly ColorConverter m_converter = new ColorConverter();
        /// <summary>
        /// Records which element owns which handler, so closing or unloading that element can find
        /// and remove its registrations.
        /// </summary>
        private readonly List<OptionSubscriber> m_actionSubscribers = new List<OptionSubscriber>();
        private readonly IInitializationManager m_initializationManager;

        #endregion

        #region Static Fields

        /// <summary>
        /// Static, so one lock serializes file access for every SettingsDataTable in the process.
        /// </summary>
        private static readonly object s_threadLock;

        #endregion

        #region Static Constructor

        [MethodImpl(MethodImplOptions.NoInlining)]
        static OptionsManager()
        {
            s_threadLock = new object();
        }

        #endregion

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public OptionsManager(IStorageProvider storageProvider, IInitializationManager initializationManager)
        {
            m_initializationManager = initializationManager ?? throw new ArgumentNullException(nameof(initializationManager));
            // A null storage provider also yields a null path, so that case throws too, but it
            // names filePath as the argument.
            var filePath = storageProvider?.GetFilePath(Properties.Resources.xml_file_name);
            if (filePath == null)
            {
                throw new ArgumentNullException(nameof(filePath));
            }
            FilePath = filePath;
        }

        #endregion

        #region Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Initialize()
        {
            // A missing file is first written from the empty table, schema only, so the read below
            // has something to load.
            if (!Data.Exists(FilePath))
            {
                Data.Save(FilePath);
            }
            // Any exception while reading is reported as an invalid file. The file is then
            // overwritten from the table's current contents and read back.
            try
            {
                Data.Read(FilePath);
            }
            catch
            {
                m_initializationManager.InvalidFile(InitializationSource.Settings, FilePath);
                Data.Save(FilePath);
                Data.Read(FilePath);
            }
            // Runs outside the try, so an InvalidOptionsFileException raised while loading rows
            // reaches the caller. It expects an empty cache, because it adds entries with
            // Dictionary.Add.
            ReLoadSettingValues();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Import(string path)
        {
            // Clearing first makes the imported rows replace the current ones. If reading the path
            // throws, the table stays empty and nothing is saved.
            Data.Clear();
            Data.Read(path);
            Data.Save(FilePath);
            // The cache must be emptied before reloading, because ReLoadSettingValues uses Add,
            // which throws on an id it already holds.
            m_settingValues.Clear();
            ReLoadSettingValues();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save(string path = null)
        {
            // A null path writes the managed file; any other path exports a copy there.
            Data.Save(path ?? FilePath);
        }

        #endregion

        #region Interface Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RegisterSettingChanged(OptionKey settingKey, Action<OptionKey> invokeMethod, bool run = true)
        {
            // In design mode nothing is registered and the handler is not invoked.
            if (WpfHelper.DesignMode)
            {
                return;
            }
            if (invokeMethod == null)
            {
                throw new ArgumentNullException(nameof(invokeMethod));
            }
            ValidateSettingKey(settingKey);
            m_settingsChangedHandlers.AddHandler(settingKey, invokeMethod);
            if (run)
            {
                // With run set, the handler fires once right away, so the caller can apply the
                // current value without waiting for a change.
                invokeMethod(settingKey);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RegisterSettingChanged(FrameworkElement element, OptionKey settingKey, Action<OptionKey> invokeMethod, bool run = true)
        {
            if (WpfHelper.DesignMode)
            {
                return;
            }
            if (element == null)
            {
                throw new ArgumentNullException(nameof(element));
            }
            if (invokeMethod == null)
            {
                throw new ArgumentNullException(nameof(invokeMethod));
            }
            ValidateSettingKey(settingKey);
            m_settingsChangedHandlers.AddHandler(settingKey, invokeMethod);
            m_actionSubscribers.Add(new OptionSubscriber(element, settingKey, invokeMethod));
            // A Window is tracked through Closed and any other element through Unloaded. After an
            // Unloaded removal the handler stays removed, even if the element is loaded again.
            if (element is Window window)
            {
                window.Closed += Window_Closed;
            }
            else
            {
                element.Unloaded += Subscriber_Destroyed;
            }
            if (run)
            {
                invokeMethod(settingKey);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SetValue(OptionKey settingKey, object value)
        {
            // The comparison uses boxed Equals, so the types must match: an int 5 against a long
            // default of 5 is not equal. A removal still saves the file and notifies handlers, and
            // the method returns true.
            if (value == null || Equals(value, settingKey.DefaultValue))
            {
                RemoveSetting(settingKey);
                return true;
            }
            // Dispatch compares exact runtime types. An enum's runtime type is the enum itself, so
            // enums reach the IsEnum check only after every other check has failed.
            var t = value.GetType();
            if (t == typeof(Color))
            {
                return SetColor(settingKey, (Color)value);
            }
            if (t == typeof(double))
            {
                return SetDouble(settingKey, (double)value);
            }
            if (t == typeof(Single))
            {
                return SetSingle(settingKey, (float)value);
            }
            if (t == typeof(int))
            {
                return SetInt(settingKey, (int)value);
            }
            if (t == typeof(string))
            {
                return SetString(settingKey, (string)value);
            }
            if (t == typeof(bool))
            {
                return SetBool(settingKey, (bool)value);
            }
            if (t == typeof(byte))
            {
                return SetByte(settingKey, (byte)value);
            }
            if (t == typeof(long))
            {
                return SetLong(settingKey, (long)value);
            }
            if (t == typeof(DateTime))
            {
                return SetDateTime(settingKey, (DateTime)value);
            }
            if (t.IsEnum)
            {
                return SetEnum(settingKey, (Enum)value);
            }
            // Any other type, such as decimal or short, is rejected.
            throw new NotSupportedException($"\"{value.GetType()}\" is not a supported Setting type.  Try using a different object type.");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime GetDateTime(OptionKey settingKey)
        {
            if (WpfHelper.DesignMode)
            {
                return (DateTime)settingKey.DefaultValue;
            }
            ValidateSettingKey(settingKey);
            var value = GetValue(settingKey);
            // A DateTime is seen only when the key's default itself is a DateTime. Stored values
            // are text holding the ToBinary number, which is parsed back through FromBinary.
            if (value is DateTime dateTime)
            {
                return dateTime;
            }
            return DateTime.FromBinary(Convert.ToInt64(value, CultureInfo.InvariantCulture));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SetDateTime(OptionKey settingKey, DateTime value)
        {
            ValidateSettingKey(settingKey);
            // This goes through SetValue with a long. A long never equals a boxed DateTime
            // default, so the call always reaches SetLong and stores the ToBinary number as text,
            // which keeps the DateTimeKind.
            return SetValue(settingKey, value.ToBinary());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte GetByte(OptionKey settingKey)
        {
            if (WpfHelper.DesignMode)
            {
                return (byte)settingKey.DefaultValue;
            }
            ValidateSettingKey(settingKey);
            // Text outside 0 to 255, such as "300", makes Convert.ToByte throw OverflowException.
            return Convert.ToByte(GetValue(settingKey), CultureInfo.InvariantCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SetByte(OptionKey settingKey, byte value)
        {
            ValidateSettingKey(settingKey);
            return SetSetting(settingKey, value.ToString(CultureInfo.InvariantCulture));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public long GetLong(OptionKey settingKey)
        {
            if (WpfHelper.DesignMode)
            {
                return (long)settingKey.DefaultValue;
            }
            ValidateSettingKey(settingKey);
            return Convert.ToInt64(GetValue(settingKey), CultureInfo.InvariantCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SetLong(OptionKey settingKey, long value)
        {
            ValidateSettingKey(settingKey);
            return SetSetting(settingKey, value.ToString(CultureInfo.InvariantCulture));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Color GetColor(OptionKey settingKey)
        {
            if (WpfHelper.DesignMode)
            {
                return (Color)settingKey.DefaultValue;
            }
            ValidateSettingKey(settingKey);
            // The cached text, or the default Color's ToString text, is parsed back into a Color.
            return (Color)m_converter.ConvertFromInvariantString(GetValue(settingKey).ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SetColor(OptionKey settingKey, Color value)
        {
            ValidateSettingKey(settingKey);
            return SetSetting(settingKey, m_converter.ConvertToInvariantString(value));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetDouble(OptionKey settingKey)
        {
            if (WpfHelper.DesignMode)
            {
                return (double)settingKey.DefaultValue;
            }
            ValidateSettingKey(settingKey);
            return Convert.ToDouble(GetValue(settingKey), CultureInfo.InvariantCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SetDouble(OptionKey settingKey, double value)
        {
            ValidateSettingKey(settingKey);
            // Invariant culture keeps the decimal point stable: 1.5 is stored as "1.5" whatever
            // the current culture is.
            return SetSetting(settingKey, value.ToString(CultureInfo.InvariantCulture));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public float GetSingle(OptionKey settingKey)
        {
            if (WpfHelper.DesignMode)
            {
                return (float)settingKey.DefaultValue;
            }
            ValidateSettingKey(settingKey);
            // Parsing uses the invariant culture, so "1.5" reads as 1.5f on every machine.
            return float.Parse(GetValue(settingKey).ToString(), CultureInfo.InvariantCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SetSingle(OptionKey settingKey, float value)
        {
            ValidateSettingKey(settingKey);
            return SetSetting(settingKey, value.ToString(CultureInfo.InvariantCulture));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetInt(OptionKey settingKey)
        {
            if (WpfHelper.DesignMode)
            {
                return (int)settingKey.DefaultValue;
            }
            ValidateSettingKey(settingKey);
            return Convert.ToInt32(GetValue(settingKey), CultureInfo.InvariantCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SetInt(OptionKey settingKey, int value)
        {
            ValidateSettingKey(settingKey);
            return SetSetting(settingKey, value.ToString(CultureInfo.InvariantCulture));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetString(OptionKey settingKey)
        {
            if (WpfHelper.DesignMode)
            {
                return (string)settingKey.DefaultValue;
            }
            ValidateSettingKey(settingKey);
            return Convert.ToString(GetValue(settingKey), CultureInfo.InvariantCulture);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SetString(OptionKey settingKey, string value)
        {
            ValidateSettingKey(settingKey);
            return SetSetting(settingKey, value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GetBool(OptionKey settingKey)
        {
            if (WpfHelper.DesignMode)
            {
                return Convert.ToBoolean(settingKey.DefaultValue);
            }
            ValidateSettingKey(settingKey);
            // Booleans are stored as "0" or "1" (see SetBool) and a key's default is a bool or an
            // int, so the value is converted to an int first; any non-zero number reads as true.
            return Convert.ToBoolean(Convert.ToInt32(GetValue(settingKey), CultureInfo.InvariantCulture));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SetBool(OptionKey settingKey, bool value)
        {
            ValidateSettingKey(settingKey);
            // true is stored as "1" and false as "0".
            return SetSetting(settingKey, Convert.ToInt32(value).ToString(CultureInfo.InvariantCulture));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T GetEnum<T>(OptionKey settingKey) where T : struct
        {
            if (WpfHelper.DesignMode)
            {
                return (T)settingKey.DefaultValue;
            }
            ValidateSettingKey(settingKey);
            // SetEnum stores the numeric text, for example "2", while a default enum's ToString
            // gives its name. Enum.Parse accepts both forms.
            return (T)Enum.Parse(typeof(T), GetValue(settingKey).ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool SetEnum(OptionKey settingKey, Enum value)
        {
            ValidateSettingKey(settingKey);
            // The enum goes through Convert.ToInt32, so a value outside the int range throws
            // OverflowException.
            return SetSetting(settingKey, Convert.ToInt32(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddSettingKey(OptionKey settingKey)
        {
            if (settingKey == null)
            {
                throw new ArgumentNullException(nameof(settingKey));
            }
            // Duplicates are not checked for; see ValidateSettingKey.
            m_settingKeys.Add(settingKey);
        }

        #endregion

        #region Event Handlers

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Subscriber_Destroyed(object sender, RoutedEventArgs e)
        {
            // Both element events funnel into the sender-based overload below.
            Window_Closed(sender);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Window_Closed(object sender, EventArgs e)
        {
            Window_Closed(sender);
        }

        #endregion

        #region Implementation

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UnregisterSettingChanged(OptionKey settingKey, Action<OptionKey> invokeMethod)
        {
            if (WpfHelper.DesignMode)
            {
                return;
            }
            if (invokeMethod == null)
            {
                throw new ArgumentNullException(nameof(invokeMethod));
            }
            ValidateSettingKey(settingKey);
            // RemoveHandler takes one matching delegate out of the combined handler for that key.
            m_settingsChangedHandlers.RemoveHandler(settingKey, invokeMethod);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ValidateSettingKey(OptionKey settingKey)
        {
            if (settingKey == null)
            {
                throw new ArgumentNullException(nameof(settingKey));
            }
            // A key that was never passed to AddSettingKey is rejected, even when it holds a valid
            // id.
            if (!m_settingKeys.Contains(settingKey))
            {
                throw new ArgumentException("The setting key has not been added.");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Window_Closed(object sender)
        {
            // ToArray takes a snapshot, so entries can be removed from the list while looping over
            // it.
            var actionSubscribers =
                m_actionSubscribers
                    .Where(i => Equals(i.Element, sender))
                    .ToArray();

            foreach (var subscriber in actionSubscribers)
            {
                m_actionSubscribers.Remove(subscriber);
                UnregisterSettingChanged(subscriber.Key, subscriber.Method);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SetSetting(OptionKey settingKey, string value)
        {
            // The query is deferred, so Any and First each scan the table again.
            var filterResults =
                Data
                    .AsEnumerable()
                    .Where(r => r.Field<Guid>(Properties.Resources.Column_Id) == settingKey.KeyId);

            if (filterResults.Any())
            {
                filterResults.First()[Properties.Resources.Column_Value] = value;
            }
            else
            {
                // Values are given in column order, id then value.
                Data.Rows.Add(settingKey.KeyId, value);
            }

            // If the text equals the default's text, for example SetInt(key, 10) with a default of
            // 10, the row just written is removed again. In that case handlers run twice: once
            // inside RemoveSetting and once below.
            if (value == settingKey.DefaultValue.ToString())
            {
                RemoveSetting(settingKey);
            }

            // Every change is written to disk right away.
            Save();

            // Runs after any removal above, so the cache holds the text even when the row was
            // dropped.
            m_settingValues[settingKey.KeyId] = value;

            DoValueChanged(settingKey);

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveSetting(OptionKey settingKey)
        {
            var filterResults =
                Data
                    .AsEnumerable()
                    .Where(r => r.Field<Guid>(Properties.Resources.Column_Id) == settingKey.KeyId);

            // Only the first row with this id is removed. Saving and notification happen even when
            // no row existed.
            if (filterResults.Any())
            {
                Data.Rows.Remove(filterResults.First());
            }
            if (m_settingValues.ContainsKey(settingKey.KeyId))
            {
                m_settingValues.Remove(settingKey.KeyId);
            }

            Save();

            DoValueChanged(settingKey);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private object GetValue(OptionKey settingKey)
        {
            // Normal reads use the cache, which reflects the last load or set.
            return GetValue(settingKey, useCurrentSettingValue: true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private object GetValue(OptionKey settingKey, bool useCurrentSettingValue)
        {
            // With false, the table is read directly instead; a missing row again yields the
            // default.
            if (!useCurrentSettingValue)
            {
                var filterResults =
                    Data
                        .AsEnumerable()
                        .Where(r => r.Field<Guid>(Properties.Resources.Column_Id) == settingKey.KeyId);
                if (!filterResults.Any())
                {
                    return settingKey.DefaultValue;
                }
                return filterResults.First().Field<object>(Properties.Resources.Column_Value);
            }
            if (m_settingValues.ContainsKey(settingKey.KeyId))
            {
                return m_settingValues[settingKey.KeyId];
            }
            return settingKey.DefaultValue;
        }

        /// <summary>
        /// The EventHandlerList indexer returns the combined delegate for the key, or null when
        /// none is registered, in which case nothing runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DoValueChanged(OptionKey settingKey)
        {
            (m_settingsChangedHandlers[settingKey] as Action<OptionKey>)?.Invoke(settingKey);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReLoadSettingValues()
        {
            foreach (DataRow row in Data.Rows)
            {
                var key = row.Field<Guid>(Properties.Resources.Column_Id);

                var value = row.Field<object>(Properties.Resources.Column_Value);
                // A row whose value is null cannot be converted later, so the file is rejected as
                // invalid.
                if (value == null)
                {
                    throw new InvalidOptionsFileException();
                }

                // Two rows with the same id make Add throw an ArgumentException.
                m_settingValues.Add(key, value);
            }
        }

        #endregion

        #region Nested Types

        /// <summary>
        /// Reads and writes of this table's XML file are serialized through the shared static lock.
        /// </summary>
        internal class SettingsDataTable : DataTable
        {
            #region Constructors

            /// <summary>
            /// The rows are an id and its value as invariant-culture text, the columns every reader
            /// and writer above names.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public SettingsDataTable() : base("Settings")
            {
                Columns.Add(Properties.Resources.Column_Id, typeof(Guid));
                Columns.Add(Properties.Resources.Column_Value, typeof(string));
            }

            #endregion

            #region Properties & Indexers

            [MethodImpl(MethodImplOptions.NoInlining)]
            public bool Exists(string fileName)
            {
                lock (s_threadLock)
                {
                    return File.Exists(fileName);
                }
            }

            #endregion

            #region Methods

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Delete(string fileName)
            {
                lock (s_threadLock)
                {
                    if (File.Exists(fileName))
                    {
                        File.Delete(fileName);
                    }
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Read(string fileName)
            {
                lock (s_threadLock)
                {
                    // ReadXml appends the file's rows to whatever the table already holds, which
                    // is why Import clears the table first.
                    ReadXml(fileName);
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public void Save(string fileName)
            {
                lock (s_threadLock)
                {
                    // The schema is written with the data, so a later read can restore the Guid
                    // column type.
                    WriteXml(fileName, XmlWriteMode.WriteSchema);
                }
            }

            #endregion
        }

        #endregion
    }
}
