/*
 * Shows a string in a modal window and closes on the close handler or on Escape. The data can be
 * copied to the clipboard. The app hub, found through the locator, supplies the clipboard
 * suspension scope and the copy notification.
 */
using Prirodor.Base.App;
using Prirodor.Base.Model;
using Common;
using Common.Res;
using System;
using System.Windows;
using System.Windows.Input;

namespace Prirodor.Base.Support {

    public partial class ReviewDataDialog : Dialogs.WindowBase, INotificationHandler {

        public string Data { get { return _Data; } }

        readonly string _Data;
        readonly IAppHub _Hub;

        public ReviewDataDialog() : this(null) {
            //nop
        }

        ReviewDataDialog(string data) {
            _Hub = Locator.Instance.GetInstance<IAppHub>();
            _Data = data;
            InitializeComponent();
            KeyUp += ElementOnKeyUp;
        }

        /// <summary>
        /// ShowDialog blocks until the window closes, so the caller resumes only after the user
        /// dismisses it.
        /// </summary>
        public static void Open(Window owner, string data) {
            new ReviewDataDialog(data) { Owner = owner }.ShowDialog();
        }

        // INotificationHandler

        public void ShowNotification(string text) {
            this._toastNotification.ShowNotification(text);
        }

        // Events

        void OnClose(Object sender, RoutedEventArgs e) {
            Close();
        }

        void OnCopy(Object sender, RoutedEventArgs e) {
            // The text is set inside the hub's suspension scope. That scope is disposed after the
            // notification has been shown.
            using (_Hub.SuspendClipboardChange()) {
                Clipboard.SetText(Data);
                _Hub.ShowNotification(CommonResources.Notification_TextCopiedToClipboard);
            }
        }

        void ElementOnKeyUp(Object sender, KeyEventArgs e) {
            if (e.Key == Key.Escape) {
                e.Handled = true;
                Close();
            }
        }

    } // class

} // ns
