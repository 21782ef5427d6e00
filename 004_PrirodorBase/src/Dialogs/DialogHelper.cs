/*
 * Gives callers an instance that implements IDialogHelper and hands every call on, with the same
 * arguments, to the matching static method of Dialogs.DialogWindow. It returns that method's
 * result where there is one. It holds no state of its own, so calls may come in any order. The
 * optional settingKey and checkBoxText arguments are passed on as given, including when they are
 * null.
 */
using Prirodor.Base.Options;
using Prirodor.Base.UI;
using System.ComponentModel;
using System.Windows;

namespace Prirodor.Base.Dialogs
{
    public class DialogHelper : IDialogHelper
    {
        public bool ShowYesNo(string messageBoxText, string caption, 
            DialogWindowImage image = null, 
            bool defaultValue = true, OptionKey settingKey = null, string checkBoxText = null)
        {
            return Dialogs.DialogWindow.ShowYesNo(messageBoxText, caption, image, defaultValue, settingKey, checkBoxText);
        }

        /// <summary>
        /// A call with only a text and a caption binds to the overload above, because this one
        /// requires defaultValue. This overload leaves out the image argument entirely instead of
        /// passing null for it.
        /// </summary>
        public bool ShowYesNo(string messageBoxText, string caption, 
            bool defaultValue, OptionKey settingKey = null, string checkBoxText = null)
        {
            return Dialogs.DialogWindow.ShowYesNo(messageBoxText, caption, defaultValue, settingKey, checkBoxText);
        }

        public void Show(string messageBoxText, string caption, DialogWindowImage image, 
            OptionKey settingKey = null, string checkBoxText = null)
        {
            Dialogs.DialogWindow.Show(messageBoxText, caption, image, settingKey, checkBoxText);
        }

        public void ShowInfo(string messageBoxText, string caption,
            OptionKey settingKey = null, string checkBoxText = null)
        {
            Dialogs.DialogWindow.ShowInfo(messageBoxText, caption, settingKey, checkBoxText);
        }

        public void ShowWarning(string messageBoxText, string caption,
            OptionKey settingKey = null, string checkBoxText = null)
        {
            Dialogs.DialogWindow.ShowWarning(messageBoxText, caption, settingKey, checkBoxText);
        }

        /// <summary>
        /// This is the only overload that takes no caption. It passes the message text on by
        /// itself.
        /// </summary>
        public void ShowError(string messageBoxText)
        {
            Dialogs.DialogWindow.ShowError(messageBoxText);
        }

        public void ShowError(string messageBoxText, string caption, OptionKey settingKey = null, string checkBoxText = null)
        {
            Dialogs.DialogWindow.ShowError(messageBoxText, caption, settingKey, checkBoxText);
        }

        /// <summary>
        /// Passes the IDataErrorInfo object itself rather than a message string. DialogWindow
        /// decides how that object's errors become text.
        /// </summary>
        public void ShowError(IDataErrorInfo obj, string caption, OptionKey settingKey = null, string checkBoxText = null)
        {
            Dialogs.DialogWindow.ShowError(obj, caption, settingKey, checkBoxText);
        }

        /// <summary>
        /// Passes the array of error strings on as one call. Joining or listing them is left to
        /// DialogWindow.
        /// </summary>
        public void ShowError(string[] errors, string caption, OptionKey settingKey = null, string checkBoxText = null)
        {
            Dialogs.DialogWindow.ShowError(errors, caption, settingKey, checkBoxText);
        }

        public void ShowStop(string messageBoxText, string caption, OptionKey settingKey = null, string checkBoxText = null)
        {
            Dialogs.DialogWindow.ShowStop(messageBoxText, caption, settingKey, checkBoxText);
        }

        public void ShowStop(IDataErrorInfo obj, string caption, OptionKey settingKey = null, string checkBoxText = null)
        {
            Dialogs.DialogWindow.ShowStop(obj, caption, settingKey, checkBoxText);
        }

        /// <summary>
        /// This is the only Show overload that reports which button closed the dialog. Here
        /// settingKey has no default, so callers must pass it, even as null.
        /// </summary>
        public MessageBoxResult Show(string text, string caption, MessageBoxButton button,
            DialogWindowImage image, MessageBoxResult defaultResult, OptionKey settingKey, string checkBoxText = null)
        {
            return Dialogs.DialogWindow.Show(text, caption, button, image, defaultResult, settingKey, checkBoxText);
        }

        /// <summary>
        /// Returns whatever object DialogWindow.ShowCustom returns for the given parameters,
        /// without casting or checking it.
        /// </summary>
        public object ShowCustom(DialogWindowParams parameters)
        {
            return Dialogs.DialogWindow.ShowCustom(parameters);
        }
    }
}
