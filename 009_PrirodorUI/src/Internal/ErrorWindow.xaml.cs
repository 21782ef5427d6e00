/*
 * Debug window that throws exceptions on demand, using the text typed into it as the message,
 * either on the UI thread or on a new thread. One button throws and lets the exception escape. The
 * other throws inside a try block, passes the caught exception with a section and URL to the
 * errors manager, and can then ask that manager to show its errors. The manager is resolved from
 * the locator once, in the constructor.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Prirodor.Base.App;
using Common;

namespace Prirodor.UI.Internal
{
    /// <summary>
    /// Окно для отладочных демонстраций, чтобы выбросить исключения
    /// </summary>
    public partial class CrashHelperWindow : Window
    {
        private readonly IErrorsManager _errosManager;

        public CrashHelperWindow()
        {
            _errosManager = Locator.Instance.GetInstance<IErrorsManager>();
            
            InitializeComponent();
        }

        public static void Open()
        {
            var window = new CrashHelperWindow
            {
                Owner = Application.Current.MainWindow
            };
            window.Show();
        }

        private void BtnOpenFile_Click(object sender, RoutedEventArgs e)
        {
            string error = _exceptionTextBox.Text;

            // With the box checked, the exception is thrown on a new thread and nothing here
            // catches it; otherwise it leaves this click handler on the UI thread.
            if (_backgroundCheckBox.IsChecked == true)
            {
                var thread = new Thread(() => Raise(error));
                thread.Start();
            }
            else
            {
                Raise(error);
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (_backgroundCheckBox.IsChecked == true)
            {
                var thread = new Thread(RaiseAsync);
                thread.Start();
            }
            else
            {
                RaiseAsync();
            }
        }

        private void RaiseAsync()
        {
            string error = null, section = null, url = null;
            bool callShowErrors = false;

            // The controls belong to the UI thread, so on the background path their values are
            // read through the dispatcher at Background priority.
            Common.WPF.WpfHelper.InvokeIfRequired(this, 
            () =>
            {
                error = _exceptionTextBox.Text;
                section = _sectionTextBox.Text;
                url = _urlTextBox.Text;
                callShowErrors = _callShowErrorsCheckBox.IsChecked == true;
            }, System.Windows.Threading.DispatcherPriority.Background);
                        
            try
            {
                Raise(error);
            }
            catch (Exception ex)
            {
                // The exception is recorded as handled, together with the section and URL text.
                _errosManager.AddHandled(ex, section, url);
            }

            // The errors are shown only after the exception has been recorded, and only when the
            // check box asks for it.
            if (callShowErrors)
            {    
                _errosManager.ShowErrors(true); 
            }        
        }

        private void Raise(string message)
        {
            throw new Exception(message);
        }
    }
}
