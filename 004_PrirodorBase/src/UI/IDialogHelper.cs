/*
 * Declares message-box style dialogs: yes/no questions that return bool, and information, warning,
 * error and stop notices. It also declares a general form that returns MessageBoxResult and a
 * custom dialog built from DialogWindowParams. Most overloads accept an optional OptionKey and
 * check-box text.
 */
using System.ComponentModel;
using System.Windows;
using Prirodor.Base.Options;

namespace Prirodor.Base.UI {
    public interface IDialogHelper {
        bool ShowYesNo(string messageBoxText, string caption, DialogWindowImage image = null, bool defaultValue = true, OptionKey settingKey = null, string checkBoxText = null);
        /// <summary>
        /// A call with a bool third argument, such as ShowYesNo(text, caption, false), binds here,
        /// while ShowYesNo(text, caption) binds the overload above.
        /// </summary>
        bool ShowYesNo(string messageBoxText, string caption, bool defaultValue, OptionKey settingKey = null, string checkBoxText = null);
        void Show(string messageBoxText, string caption, DialogWindowImage image, OptionKey settingKey = null, string checkBoxText = null);
        void ShowInfo(string messageBoxText, string caption, OptionKey settingKey = null, string checkBoxText = null);
        void ShowWarning(string messageBoxText, string caption, OptionKey settingKey = null, string checkBoxText = null);
        void ShowError(string messageBoxText);
        /// <summary>
        /// A literal null as the first argument is ambiguous among the string, IDataErrorInfo and
        /// string[] overloads and needs a cast to compile.
        /// </summary>
        void ShowError(string messageBoxText, string caption, OptionKey settingKey = null, string checkBoxText = null);
        void ShowError(IDataErrorInfo obj, string caption, OptionKey settingKey = null, string checkBoxText = null);
        void ShowError(string[] errors, string caption, OptionKey settingKey = null, string checkBoxText = null);
        void ShowStop(string messageBoxText, string caption, OptionKey settingKey = null, string checkBoxText = null);
        void ShowStop(IDataErrorInfo obj, string caption, OptionKey settingKey = null, string checkBoxText = null);
        MessageBoxResult Show(string text, string caption, MessageBoxButton button, DialogWindowImage image, MessageBoxResult defaultResult, OptionKey settingKey, string checkBoxText = null);
        object ShowCustom(DialogWindowParams parameters);
    }
}
