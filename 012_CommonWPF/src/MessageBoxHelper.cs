/*
 * Wraps MessageBox.Show in two kinds of helper. One asks a Yes/No question and reports whether Yes
 * was chosen. The others show single OK-button messages with a fixed information, warning, error
 * or stop icon. The IDataErrorInfo overloads first turn an object's validation errors into the
 * message text.
 */
using System.ComponentModel;
using System.Windows;

namespace Common.WPF
{
    public static class MessageBoxHelper
    {
        public static bool ShowYesNo(string messageBoxText, string caption, MessageBoxImage image = MessageBoxImage.Question, bool defaultValue = false)
        {
            // defaultValue only picks the default button; the method returns true only when the
            // user chose Yes.
            return MessageBox.Show(messageBoxText, caption, MessageBoxButton.YesNo, image, defaultValue ? MessageBoxResult.Yes : MessageBoxResult.No) == MessageBoxResult.Yes;
        }

        public static bool ShowYesNo(string messageBoxText, string caption, bool defaultValue)
        {
            return ShowYesNo(messageBoxText, caption, MessageBoxImage.Question, defaultValue);
        }

        /// <summary>
        /// Each message variant ends here, with a lone OK button whose result is discarded.
        /// </summary>
        public static void Show(string messageBoxText, string caption, MessageBoxImage image)
        {
            MessageBox.Show(messageBoxText, caption, MessageBoxButton.OK, image, MessageBoxResult.OK);
        }
        
        public static void ShowInfo(string messageBoxText, string caption)
        {
            Show(messageBoxText, caption, MessageBoxImage.Information);
        }

        public static void ShowWarning(string messageBoxText, string caption)
        {
            Show(messageBoxText, caption, MessageBoxImage.Warning);
        }

        public static void ShowError(string messageBoxText, string caption)
        {
            Show(messageBoxText, caption, MessageBoxImage.Error);
        }
        
        public static void ShowError(IDataErrorInfo obj, string caption)
        {
            ShowError(GetErrorsText(obj), caption);
        }

        public static void ShowStop(string messageBoxText, string caption)
        {
            Show(messageBoxText, caption, MessageBoxImage.Stop);
        }

        public static void ShowStop(IDataErrorInfo obj, string caption)
        {
            ShowStop(GetErrorsText(obj), caption);
        }

        /// <summary>
        /// Joins whatever ReflectionHelper.GetErrors returns, one error per line; an empty list
        /// gives empty text.
        /// </summary>
        private static string GetErrorsText(IDataErrorInfo e)
        {
            var errors = ReflectionHelper.GetErrors(e);
            return string.Join(System.Environment.NewLine, errors);
        }
    }
}
