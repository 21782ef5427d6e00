namespace Prirodor.Base.Dialogs
{
    using Prirodor.Base.App;
    using Prirodor.Base.DataFilters;
    using Prirodor.Base.Support;
    using Prirodor.Base.UI;
    using Common;
    using DevComponents.WpfRibbon;
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows;

    //// Ignore Spelling: Hyperlink

    /// <summary>
    /// Base class which supports applyment of color scheme and hyperlink.
    /// </summary>
    public class WindowBase : RibbonWindow
    {
        #region StatementBlock

        /// <summary>
        /// HelpLink is nullable, so a window may have no help link.
        /// </summary>
        public static readonly DependencyProperty HelpLinkProperty =
            DependencyProperty.Register(nameof(HelpLink), typeof(PermalinkUrl?), typeof(WindowBase));

        private readonly IAppHub _appHub;

        #endregion
        #region FieldDeclaration

        private ClipboardHook _clipboardHook;

        #endregion
        #region PropertyDeclaration

        public PermalinkUrl? HelpLink
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // An unset property yields null through the as cast.
                return GetValue(HelpLinkProperty) as PermalinkUrl?;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                SetValue(HelpLinkProperty, value);
            }
        }

        /// <summary>
        /// The hub is resolved once in the constructor and never changes afterwards.
        /// </summary>
        public IAppHub AppHub
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _appHub;
            }
        }

        #endregion
        #region MethodDeclaration

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowBase"/> class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WindowBase()
        {
            _appHub = Locator.Instance.GetInstance<IAppHub>();
            // Windows derived from this base are never narrower than 300 units.
            this.MinWidth = 300;
            this.Icon = AppHelper.ApplicationIcon;
            // The window opens centred on its owner when one is set.
            this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            this.Loaded += WindowBase_Loaded;
        }

        /// <summary>
        /// Handles the Click event of the ExportTableMenuItem control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="RoutedEventArgs"/> instance containing the event data.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void ExportTableMenuItem_OnClick(object sender, RoutedEventArgs e)
        {
            UIHelper.ExportTabularControlTable(sender);
        }

        /// <summary>
        /// Handles the Click event of the ExportObjectMenuItem control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="RoutedEventArgs"/> instance containing the event data.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void ExportObjectMenuItem_OnClick(object sender, RoutedEventArgs e)
        {
            UIHelper.ExportTabularControlResult(sender);
        }

        /// <summary>
        /// Handles the ContextMenuOpening of the dataGrid control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="System.Windows.Controls.ContextMenuEventArgs"/> instance containing the event data.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void TabularControl_OnContextMenuOpening(object sender, System.Windows.Controls.ContextMenuEventArgs e)
        {
            // The menu is prepared each time it opens, for the tabular control that raised the
            // event.
            UIHelper.SetupTabularControlMenu(sender);
        }

        /// <summary>
        /// Handles the Click event of the ToggleFilterMenuItem control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="RoutedEventArgs"/> instance containing the event data.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void ToggleFilterMenuItem_OnClick(object sender, RoutedEventArgs e)
        {
            // Opens the data filter of the tabular control that owns the clicked menu item, or
            // closes it when it is already open.
            DataFiltering.ToggleIsOpen(UIHelper.GetSenderTabularControl(sender));
        }

        /// <summary>
        /// Handles the Loaded event of the Window control.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="RoutedEventArgs"/> instance containing the event data.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void WindowBase_Loaded(object sender, RoutedEventArgs e)
        {
            UIHelper.ChangeWindowIcon(this, VectorIcon.WindowIcon);
            UIHelper.WindowTitleLabelToLeft(this);
            // Only the main application window installs the clipboard hook, so each clipboard
            // change is reported once rather than once per open window.
            if (Application.Current.MainWindow == this)
            {
                this._clipboardHook = new ClipboardHook(this);
                this._clipboardHook.ClipboardChange += this.ClipboardHook_ClipboardChange;
            }
        }

        /// <summary>
        /// Called when [clipboard changed].
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnClipboardChanged()
        {
            // All clipboard changes reach the rest of the application through the hub.
            this.AppHub.OnClipboardChange();
        }

        /// <summary>
        /// Handles the ClipboardChange event of the clipboard hook.
        /// </summary>
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The <see cref="EventArgs"/> instance containing the event data.
        /// </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClipboardHook_ClipboardChange(object sender, EventArgs e)
        {
            // The notice is queued at Loaded priority on the dispatcher instead of being handled
            // inline, so the hub runs on the UI thread after pending layout work, not inside the
            // hook's own callback.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Loaded,
                new Action(this.OnClipboardChanged));
        }

        #endregion
    }
}
