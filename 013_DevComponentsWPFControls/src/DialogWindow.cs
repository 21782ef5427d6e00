/*
 * Provides a modal dialog window with OK and Cancel routed commands, a result flag and
 * configurable button content. Each command binding forwards to an instance virtual method.
 * Executing OK or Cancel first raises a tunneling PreviewOk or PreviewCancel event, and a handler
 * that marks it handled keeps the dialog open. ApplicationCommands.Close is mapped onto the same
 * paths, choosing OK when its parameter is the string "Ok". Validation errors reported from the
 * content are collected so that OK stays disabled while any reporting element still has an error,
 * and closing records the outcome in Ok and DialogResult.
 */
namespace DevComponents.WPF.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Interop;

    [DesignTimeVisible(false)]
    public class DialogWindow : Window
    {
        public static readonly RoutedCommand OkCommand;
        public static readonly RoutedCommand CancelCommand;
        public static readonly RoutedEvent PreviewCancelEvent;
        public static readonly RoutedEvent PreviewOkEvent;
        public static readonly DependencyProperty CancelButtonContentProperty;
        public static readonly DependencyProperty HasOkButtonProperty;
        public static readonly DependencyProperty HasCancelButtonProperty;
        public static readonly DependencyProperty OkProperty;
        public static readonly DependencyProperty OkButtonContentProperty;

        static DialogWindow() {
            OkCommand = new RoutedCommand("Ok", typeof(DialogWindow));
            CancelCommand = new RoutedCommand("Cancel", typeof(DialogWindow));
            PreviewCancelEvent = EventManager.RegisterRoutedEvent("PreviewCancel", RoutingStrategy.Tunnel, typeof(RoutedEventHandler), typeof(DialogWindow));
            PreviewOkEvent = EventManager.RegisterRoutedEvent("PreviewOk", RoutingStrategy.Tunnel, typeof(RoutedEventHandler), typeof(DialogWindow));
            CancelButtonContentProperty = DependencyProperty.Register("CancelButtonContent", typeof(object), typeof(DialogWindow), new FrameworkPropertyMetadata("Cancel"));
            HasOkButtonProperty = DependencyProperty.Register("HasOkButton", typeof(bool), typeof(DialogWindow), new UIPropertyMetadata(true));
            HasCancelButtonProperty = DependencyProperty.Register("HasCancelButton", typeof(bool), typeof(DialogWindow), new UIPropertyMetadata(true));
            OkProperty = DependencyProperty.Register("Ok", typeof(bool), typeof(DialogWindow), new UIPropertyMetadata(false));
            OkButtonContentProperty = DependencyProperty.Register("OkButtonContent", typeof(object), typeof(DialogWindow), new FrameworkPropertyMetadata("Ok"));
            // Points the default style key at this type so a theme style keyed by DialogWindow
            // supplies its template; RaiseOkCancel looks for a part named ContentPresenter in that
            // template.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(DialogWindow), new FrameworkPropertyMetadata(typeof(DialogWindow)));
        }

        public DialogWindow() {
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Close, ApplicationCloseCommandExecuted, ApplicationCloseCommandCanExecute));
            CommandBindings.Add(new CommandBinding(OkCommand, OkCommandExecuted, OkCommandCanExecute));
            CommandBindings.Add(new CommandBinding(CancelCommand, CancelCommandExecuted, CancelCommandCanExecute));
            // Validation.ErrorEvent is raised only from bindings with NotifyOnValidationError
            // enabled, so only those errors can block OK.
            AddHandler(Validation.ErrorEvent, new EventHandler<ValidationErrorEventArgs>(HandleValidationErrorEvent));
        }

        public event RoutedEventHandler PreviewCancel {
            add { base.AddHandler(PreviewCancelEvent, value); }
            remove { base.RemoveHandler(PreviewCancelEvent, value); }
        }

        public event RoutedEventHandler PreviewOk {
            add { base.AddHandler(PreviewOkEvent, value); }
            remove { base.RemoveHandler(PreviewOkEvent, value); }
        }

        public object CancelButtonContent {
            get { return GetValue(CancelButtonContentProperty); }
            set { SetValue(CancelButtonContentProperty, value); }
        }

        public bool HasOkButton {
            get { return (bool)GetValue(HasOkButtonProperty); }
            // SetCurrentValue changes the value without replacing a binding or other value source
            // already set on this property.
            set { SetCurrentValue(HasOkButtonProperty, value); }
        }

        public bool HasCancelButton {
            get { return (bool)GetValue(HasCancelButtonProperty); }
            set { SetCurrentValue(HasCancelButtonProperty, value); }
        }

        public bool Ok {
            get { return (bool)GetValue(OkProperty); }
            set { SetCurrentValue(OkProperty, value); }
        }

        public object OkButtonContent {
            get { return GetValue(OkButtonContentProperty); }
            set { SetValue(OkButtonContentProperty, value); }
        }

        /// <summary>
        /// Elements that have reported a validation error; each is added once and is pruned only in
        /// CheckHasErrors, once it no longer has an error.
        /// </summary>
        private readonly List<DependencyObject> _ErrorSources = new List<DependencyObject>();

        protected override void OnSourceInitialized(EventArgs e) {
            base.OnSourceInitialized(e);
            // Done here, after the native window source has been created.
            this.RemoveMaximizeAndMinimizeButtons();
        }

        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            // Copies the owner's icon only when IsUnsetValue reports that Icon was not given a
            // value.
            if (IconProperty.IsUnsetValue(this, true) && Owner != null) {
                Icon = Owner.Icon;
            }
        }

        protected virtual void OnPreviewOk(RoutedEventArgs args) {
            RaiseOkCancel(args);
        }

        protected virtual void OnPreviewCancel(RoutedEventArgs args) {
            RaiseOkCancel(args);
        }

        protected virtual bool OkCommandCanExecute() {
            return !CheckHasErrors();
        }

        protected virtual void OkCommandExecuted() {
            RoutedEventArgs e = new RoutedEventArgs(PreviewOkEvent, this);
            OnPreviewOk(e);
            // A PreviewOk handler that sets Handled vetoes closing; errors are then rechecked
            // because the command's CanExecute state may be stale when it was invoked.
            if (e.Handled)
                return;
            if (CheckHasErrors() == false) {
                Close(true);
            }
        }

        protected virtual bool CancelCommandCanExecute() {
            return true;
        }

        protected virtual void CancelCommandExecuted() {
            RoutedEventArgs e = new RoutedEventArgs(PreviewCancelEvent, this);
            OnPreviewCancel(e);
            if (e.Handled)
                return;
            Close(false);
        }

        private void RaiseOkCancel(RoutedEventArgs args) {
            // Raising on the first element inside the content presenter lets the tunneling event
            // pass from the window down through every ancestor to that element, so both the window
            // and its content can handle it; without the part or a descendant, the window itself
            // is the source.
            FrameworkElement c = this.GetTemplateChild("ContentPresenter") as FrameworkElement;
            if (c != null) {
                FrameworkElement child = c.GetFirstDescendent<FrameworkElement>(null);
                if (child != null) {
                    child.RaiseEvent(args);
                    return;
                }
            }
            RaiseEvent(args);
        }

        private static void OkCommandCanExecute(object sender, CanExecuteRoutedEventArgs e) {
            e.CanExecute = ((DialogWindow)sender).OkCommandCanExecute();
        }
        private static void OkCommandExecuted(object sender, ExecutedRoutedEventArgs e) {
            ((DialogWindow)sender).OkCommandExecuted();
        }

        private static void CancelCommandCanExecute(object sender, CanExecuteRoutedEventArgs e) {
            e.CanExecute = ((DialogWindow)sender).CancelCommandCanExecute();
        }
        private static void CancelCommandExecuted(object sender, ExecutedRoutedEventArgs e) {
            ((DialogWindow)sender).CancelCommandExecuted();
        }

        private static void ApplicationCloseCommandCanExecute(object sender, CanExecuteRoutedEventArgs e) {
            // Only the exact string "Ok" selects the OK path; null or any other parameter is
            // treated as Cancel.
            if (e.Parameter as string == "Ok") {
                OkCommandCanExecute(sender, e);
            }
            else {
                CancelCommandCanExecute(sender, e);
            }
            // Marking the query handled stops it from routing further, so this window alone
            // decides whether Close can run.
            e.Handled = true;
        }

        private static void ApplicationCloseCommandExecuted(object sender, ExecutedRoutedEventArgs e) {
            if (e.Parameter as string == "Ok") {
                OkCommandExecuted(sender, e);
            }
            else {
                CancelCommandExecuted(sender, e);
            }
        }

        private void Close(bool ok) {
            // Ok is set before DialogResult so the outcome is recorded even when setting
            // DialogResult throws, as WPF does for a window not shown with ShowDialog; the
            // fallback then closes it normally.
            Ok = ok;
            try {
                DialogResult = ok;
            }
            catch {
                Close();
            }
        }

        private void HandleValidationErrorEvent(object sender, ValidationErrorEventArgs e) {
            DependencyObject source = e.OriginalSource as DependencyObject;
            if (source != null && !_ErrorSources.Contains(source)) {
                _ErrorSources.Add(source);
            }
        }

        private bool CheckHasErrors() {
            if (_ErrorSources == null || _ErrorSources.Count <= 0)
                return false;
            // Walks backwards so RemoveAt does not shift entries not yet visited, dropping sources
            // that no longer have an error until one with an error is found; for [A with error, B
            // fixed], B is removed and true is returned, leaving [A].
            for (int i = (_ErrorSources.Count - 1); i >= 0; i--) {
                DependencyObject source = _ErrorSources[i];
                if (Validation.GetHasError(source))
                    return true;
                _ErrorSources.RemoveAt(i);
            }
            // Reached only when every tracked source was clean, which leaves the list empty.
            return false;
        }
    }
}
