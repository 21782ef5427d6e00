/*
 * Defines typed read and write access to options addressed by OptionKey, change callbacks tied to
 * a key or to a WPF element, and import and save of the whole set.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace Prirodor.Base.Options {
    public interface IOptionsManager {
        void Initialize();
        void RegisterSettingChanged(OptionKey settingKey, Action<OptionKey> invokeMethod, bool run = true);
        void RegisterSettingChanged(FrameworkElement element, OptionKey settingKey, Action<OptionKey> invokeMethod, bool run = true);
        DateTime GetDateTime(OptionKey settingKey);
        bool SetDateTime(OptionKey settingKey, DateTime value);
        byte GetByte(OptionKey settingKey);
        bool SetByte(OptionKey settingKey, byte value);
        long GetLong(OptionKey settingKey);
        bool SetLong(OptionKey settingKey, long value);
        Color GetColor(OptionKey settingKey);
        bool SetColor(OptionKey settingKey, Color value);
        double GetDouble(OptionKey settingKey);
        bool SetDouble(OptionKey settingKey, double value);
        Single GetSingle(OptionKey settingKey);
        /// <summary>
        /// Single and float are the same type, so this pairs with GetSingle.
        /// </summary>
        bool SetSingle(OptionKey settingKey, float value);
        int GetInt(OptionKey settingKey);
        string GetString(OptionKey settingKey);
        bool SetString(OptionKey settingKey, string value);
        bool GetBool(OptionKey settingKey);
        bool SetBool(OptionKey settingKey, bool value);
        /// <summary>
        /// The struct constraint does not limit T to enums, so any value type compiles as the
        /// argument.
        /// </summary>
        T GetEnum<T>(OptionKey settingKey) where T : struct;
        bool SetEnum(OptionKey settingKey, Enum value);
        void AddSettingKey(OptionKey settingKey);
        void Import(string path);
        void Save(string path = null);
        /// <summary>
        /// Unlike the typed setters, this takes the value as object, so value types are boxed and a
        /// mismatched type is not caught at compile time.
        /// </summary>
        bool SetValue(OptionKey settingKey, object value);
        bool SetInt(OptionKey settingKey, int value);
    }
}
