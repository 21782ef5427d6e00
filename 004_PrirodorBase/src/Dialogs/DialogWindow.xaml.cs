/*
 * Shows a modal message dialog with an optional check box that mirrors a stored boolean option.
 * The static Show helpers create a window on the application dispatcher, fill its dependency
 * properties, choose an owner and call ShowDialog, then read Result, or ResultButton when custom
 * buttons are used. Each button click goes through a CloseWith overload, which records the outcome
 * and writes the check box value back to the options manager only if the user changed it. The
 * check box appears only when a setting key is given, and it starts from that option's stored
 * value.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;

using Common;
using Common.Res;

using Common.WPF;

using Prirodor.Base.Options;
using Prirodor.Base.UI;

namespace Prirodor.Base.Dialogs
{
    /// <summary>
    /// Interaction logic for DialogWindow.xaml
    /// </summary>
    public partial class DialogWindow
    {
        public string Text
        {
            get { return GetValue(TextProperty) as string; }
            set { SetValue(TextProperty, value); }
        }
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(DialogWindow));

        public MessageBoxButton Buttons
        {
            get { return (MessageBoxButton)GetValue(ButtonsProperty); }
            set { SetValue(ButtonsProperty, value); }
        }
        public static readonly DependencyProperty ButtonsProperty =
            DependencyProperty.Register("Buttons", typeof(MessageBoxButton), typeof(DialogWindow));

        /// <summary>
        /// Read once, in OnLoaded, to decide which standard button gets focus. It is registered
        /// without metadata, so it defaults to MessageBoxResult.None, and then no button is
        /// focused.
        /// </summary>
        public MessageBoxResult DefaultResult
        {
            get { return (MessageBoxResult)GetValue(DefaultResultProperty); }
            set { SetValue(DefaultResultProperty, value); }
        }
        public static readonly DependencyProperty DefaultResultProperty =
            DependencyProperty.Register("DefaultResult", typeof(MessageBoxResult), typeof(DialogWindow));

        /// <summary>
        /// Returned by Show and ShowCustom. It keeps its earlier value if the window closes without
        /// a button click: None in Show, or the preset cancel result in ShowCustom.
        /// </summary>
        public MessageBoxResult Result
        {
            get { return (MessageBoxResult)GetValue(ResultProperty); }
            set { SetValue(ResultProperty, value); }
        }
        public static readonly DependencyProperty ResultProperty =
            DependencyProperty.Register("Result", typeof(MessageBoxResult), typeof(DialogWindow));

        /// <summary>
        /// Holds the custom button that closed the dialog. ShowCustom presets it to the first
        /// IsCancel button, so closing without a click returns that button. It stays null when no
        /// custom buttons are used.
        /// </summary>
        public DialogButton ResultButton
        {
            get { return (DialogButton)GetValue(ResultButtonProperty); }
            set { SetValue(ResultButtonProperty, value); }
        }
        public static readonly DependencyProperty ResultButtonProperty =
            DependencyProperty.Register("ResultButton", typeof(DialogButton), typeof(DialogWindow));

        public DialogWindowImage Image
        {
            get { return (DialogWindowImage)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }
        public static readonly DependencyProperty ImageProperty =
            DependencyProperty.Register("Image", typeof(DialogWindowImage), typeof(DialogWindow));

        public bool ShowCheckBox
        {
            get { return (bool)GetValue(ShowCheckBoxProperty); }
            set { SetValue(ShowCheckBoxProperty, value); }
        }
        public static readonly DependencyProperty ShowCheckBoxProperty =
            DependencyProperty.Register("ShowCheckBox", typeof(bool), typeof(DialogWindow), new PropertyMetadata(false));

        public string CheckBoxText
        {
            get { return GetValue(CheckBoxTextProperty) as string; }
            set { SetValue(CheckBoxTextProperty, value); }
        }
        /// <summary>
        /// The default caption is replaced only when a caller passes a non-null checkBoxText.
        /// </summary>
        public static readonly DependencyProperty CheckBoxTextProperty =
            DependencyProperty.Register("CheckBoxText", typeof(string), typeof(DialogWindow), new PropertyMetadata("Do not show again"));

        public bool CheckBoxValue
        {
            get { return (bool)GetValue(CheckBoxValueProperty); }
            set { SetValue(CheckBoxValueProperty, value); }
        }
        public static readonly DependencyProperty CheckBoxValueProperty =
            DependencyProperty.Register("CheckBoxValue", typeof(bool), typeof(DialogWindow), new PropertyMetadata(false));

        /// <summary>
        /// This is the option the check box mirrors. When it is null there is no check box and
        /// nothing is saved on close.
        /// </summary>
        private OptionKey _settingKey = null;
        /// <summary>
        /// Holds the option value read at open time, so CloseWith writes the option only when the
        /// user actually toggled the box.
        /// </summary>
        private bool _initialCheckBoxValue = false;

        public DialogWindow()
        {
            InitializeComponent();

            // Focus is set on Loaded rather than here because the Show helpers assign
            // DefaultResult after the constructor returns.
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            switch (DefaultResult)
            {
                case MessageBoxResult.OK: _okButton.Focus(); break;
                case MessageBoxResult.Cancel: _cancelButton.Focus(); break;
                case MessageBoxResult.Yes: _yesButton.Focus(); break;
                case MessageBoxResult.No: _noButton.Focus(); break;
            }
        }

        //show methods

        internal static bool ShowYesNo(string messageBoxText, string caption, DialogWindowImage image = null, bool defaultValue = true, OptionKey settingKey = null, string checkBoxText = null)
        {
            // Returns true only for Yes. A dialog closed without a click leaves Result at None,
            // which gives false. For example, defaultValue false focuses the No button.
            return Show(messageBoxText, caption, MessageBoxButton.YesNo, image ?? DialogWindowImage.Question, defaultValue ? MessageBoxResult.Yes : MessageBoxResult.No, settingKey, checkBoxText) == MessageBoxResult.Yes;
        }

        internal static bool ShowYesNo(string messageBoxText, string caption, bool defaultValue, OptionKey settingKey = null, string checkBoxText = null)
        {
            // Always uses the Question image, unlike the overload above, where a null image falls
            // back to Question.
            return ShowYesNo(messageBoxText, caption, DialogWindowImage.Question, defaultValue, settingKey, checkBoxText);
        }

        internal static void Show(string messageBoxText, string caption, DialogWindowImage image, OptionKey settingKey = null, string checkBoxText = null)
        {
            // OK-only dialog; its result is discarded.
            Show(messageBoxText, caption, MessageBoxButton.OK, image, MessageBoxResult.OK, settingKey, checkBoxText);
        }

        internal static void ShowInfo(string messageBoxText, string caption, OptionKey settingKey = null, string checkBoxText = null)
        {
            Show(messageBoxText, caption, DialogWindowImage.Info, settingKey, checkBoxText);
        }

        internal static void ShowWarning(string messageBoxText, string caption, OptionKey settingKey = null, string checkBoxText = null)
        {
            Show(messageBoxText, caption, DialogWindowImage.Warning, settingKey, checkBoxText);
        }

        internal static void ShowError(string messageBoxText)
        {
            // No setting key is passed, so no check box is shown.
            Show(messageBoxText, CommonResources.Title_ErrorOccurred, DialogWindowImage.Error, null, null);
        }

        internal static void ShowError(string messageBoxText, string caption, OptionKey settingKey = null, string checkBoxText = null)
        {
            Show(messageBoxText, caption, DialogWindowImage.Error, settingKey, checkBoxText);
        }

        internal static void ShowError(IDataErrorInfo obj, string caption, OptionKey settingKey = null, string checkBoxText = null)
        {
            // Turns the object's validation errors into one string with ReflectionHelper, then
            // shows it as an error.
            ShowError(ReflectionHelper.ToErrorsString(obj), caption, settingKey, checkBoxText);
        }

        internal static void ShowError(string[] errors, string caption, OptionKey settingKey = null, string checkBoxText = null)
        {
            ShowError(TextHelper.JoinWithNewLine(errors), caption, settingKey, checkBoxText);
        }

        internal static void ShowStop(string messageBoxText, string caption, OptionKey settingKey = null, string checkBoxText = null)
        {
            // Uses the same Error image as ShowError, so the two look the same.
            Show(messageBoxText, caption, DialogWindowImage.Error, settingKey, checkBoxText);
        }

        internal static void ShowStop(IDataErrorInfo obj, string caption, OptionKey settingKey = null, string checkBoxText = null)
        {
            ShowStop(ReflectionHelper.ToErrorsString(obj), caption, settingKey, checkBoxText);
        }

        internal static MessageBoxResult Show(string text, string caption, MessageBoxButton button,
            DialogWindowImage image, MessageBoxResult defaultResult, OptionKey settingKey, string checkBoxText = null)
        {
            // The options manager is resolved before the dispatcher call, and the delegate
            // captures it for reading the check box option.
            var optionsManager = Locator.Instance.GetInstance<IOptionsManager>();

            MessageBoxResult res = MessageBoxResult.None;
            // The window is built and shown through the application dispatcher. The result is
            // copied into the captured local res so it can be returned after the delegate runs.
            WpfHelper.InvokeIfRequired(Application.Current.Dispatcher, () =>
            {
                DialogWindow window = new DialogWindow();
                window.Text = text;
                window.Title = caption;
                window.Buttons = button;
                window.Image = image;
                window.DefaultResult = defaultResult;

                window.ShowCheckBox = settingKey != null;
                // Reads the stored option only when a key exists. The initial value is kept
                // separately so CloseWith can detect a change.
                window._initialCheckBoxValue = settingKey != null && optionsManager.GetBool(settingKey);
                window.CheckBoxValue = window._initialCheckBoxValue;
                if (checkBoxText != null)
                {
                    window.CheckBoxText = checkBoxText;
                }

                window._settingKey = settingKey;

                // The owner is the active window if there is one, otherwise the main window. If
                // both are null, the dialog stays unowned.
                Window owner = WpfHelper.GetActiveWindow() ?? Application.Current.MainWindow;
                if (owner != null)
                {
                    window.Owner = owner;
                }

                // Blocks until the window closes, either through CloseWith or when the user closes
                // it directly.
                window.ShowDialog();
                res = window.Result;

            }, System.Windows.Threading.DispatcherPriority.Normal);

            return res;
        }

        /// <summary>
        /// Returns a DialogButton when custom buttons were supplied, otherwise a boxed
        /// MessageBoxResult, so callers must test the type.
        /// </summary>
        internal static object ShowCustom(DialogWindowParams parameters)
        {
            var optionsManager = Locator.Instance.GetInstance<IOptionsManager>();

            object res = null;
            WpfHelper.InvokeIfRequired(Application.Current.Dispatcher, () =>
            {
                DialogWindow window = new DialogWindow();
                window.Text = parameters.Text;
                window.Title = parameters.Caption;
                window.Image = parameters.Image;

                window.ShowCheckBox = parameters.SettingKey != null;
                window._initialCheckBoxValue = parameters.SettingKey != null && optionsManager.GetBool(parameters.SettingKey);
                window.CheckBoxValue = window._initialCheckBoxValue;
                if (parameters.CheckBoxText != null)
                {
                    window.CheckBoxText = parameters.CheckBoxText;
                }

                window._settingKey = parameters.SettingKey;

                Window owner = WpfHelper.GetActiveWindow() ?? Application.Current.MainWindow;
                if (owner != null)
                {
                    window.Owner = owner;
                }

                // Custom buttons take precedence over Buttons. The panel is cleared first, and one
                // button is added per item, in array order.
                if (parameters.CustomButtons != null && parameters.CustomButtons.Length > 0)
                {
                    window._buttonsStackPanel.Children.Clear();
                    foreach (var item in parameters.CustomButtons)
                    {
                        window.AddCustomButton(item);
                    }
                    // Presetting the cancel button means closing the window without a click
                    // reports that button instead of null.
                    window.ResultButton = parameters.CustomButtons.FirstOrDefault(i => i.IsCancel);
                }
                else if (parameters.Buttons.HasValue)
                {
                    window.Buttons = parameters.Buttons.Value;
                    // Presets Result to the cancel outcome of this button set, so a window closed
                    // with no click returns it rather than None.
                    window.Result = WpfHelper.GetCancelButton(parameters.Buttons.Value);
                }
                else
                {
                    // Neither custom nor standard buttons were given. The exception is raised
                    // inside the dispatcher delegate, before any window is shown.
                    throw new ArgumentException("parameters");
                }

                if (parameters.DefaultButton.HasValue)
                {
                    window.DefaultResult = parameters.DefaultButton.Value;
                }

                window.ShowDialog();

                // ResultButton is non-null here only when custom buttons were used, so a
                // standard-button dialog falls back to Result.
                if (window.ResultButton != null)
                {
                    res = window.ResultButton;
                }
                else
                {
                    res = window.Result;
                }

            }, System.Windows.Threading.DispatcherPriority.Normal);

            return res;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            CloseWith(MessageBoxResult.OK);
        }

        private void YesButton_Click(object sender, RoutedEventArgs e)
        {
            CloseWith(MessageBoxResult.Yes);
        }

        private void NoButton_Click(object sender, RoutedEventArgs e)
        {
            CloseWith(MessageBoxResult.No);
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            CloseWith(MessageBoxResult.Cancel);
        }

        /// <summary>
        /// Maps OK and Yes to DialogResult true, No to false, and None and Cancel to null. Any
        /// other value throws. Result is assigned first because, in WPF, setting DialogResult to
        /// true or false closes a modal window.
        /// </summary>
        private void CloseWith(MessageBoxResult result)
        {
            //result
            Result = result;

            switch (result)
            {
                case MessageBoxResult.None: DialogResult = null; break;
                case MessageBoxResult.OK: DialogResult = true; break;
                case MessageBoxResult.Cancel: DialogResult = null; break;
                case MessageBoxResult.Yes: DialogResult = true; break;
                case MessageBoxResult.No: DialogResult = false; break;
                default: throw new ArgumentOutOfRangeException(nameof(result));
            }

            //save settings
            if (_settingKey != null && _initialCheckBoxValue != CheckBoxValue)
            {
                Locator.Instance.GetInstance<IOptionsManager>().SetBool(_settingKey, CheckBoxValue);
            }

            Close();
        }

        //custom buttons logic

        private void AddCustomButton(DialogButton button)
        {
            // A SplitButton carries the DialogButton in its Tag, so CustomButton_Click can recover
            // which item was chosen.
            SplitButton sButton = new SplitButton();
            sButton.Content = button.Content;
            sButton.MinWidth = 90;
            sButton.Padding = new Thickness(10, 1, 10, 1);
            sButton.Margin = new Thickness(3);
            sButton.Style = UIHelper.GetStyle(AppStyle.Button);
            sButton.Click += CustomButton_Click;
            sButton.Tag = button;
            _buttonsStackPanel.Children.Add(sButton);
        }

        private void CustomButton_Click(object sender, RoutedEventArgs e)
        {
            // The sender is always a SplitButton created by AddCustomButton, because only those
            // buttons get this handler.
            DialogButton button = (DialogButton)((SplitButton)sender).Tag;
            CloseWith(button);
        }

        /// <summary>
        /// Unlike the MessageBoxResult overload, this one sets neither Result nor DialogResult, so
        /// ShowCustom reports the button through ResultButton.
        /// </summary>
        private void CloseWith(DialogButton button)
        {
            //result
            ResultButton = button;

            //save settings
            if (_settingKey != null && _initialCheckBoxValue != CheckBoxValue)
            {
                Locator.Instance.GetInstance<IOptionsManager>().SetBool(_settingKey, CheckBoxValue);
            }

            Close();
        }
    }
}
