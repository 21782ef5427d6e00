/*
 * Hosts two minifier controls, one for single input and one for bulk input, and passes the pane's
 * disconnection, reconnection and closing on to both of them. Busy events from each control set
 * whether the mode switch is enabled. Only events from the control that matches the current
 * BulkMode value are used, so the idle control cannot re-enable the switch while the active one is
 * working.
 */
using Prirodor.Base.Model;
using System;
using System.Windows;
using ContentPane = Prirodor.Base.Model.ContentPane;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Prirodor.Libraries;

namespace Prirodor.UI.Tools
{
    [SuppressMessage("roslynator", "RCS1175", Justification = "<Pending>")]
    public partial class CodeMinifierPane : ContentPane
    {
        /// <summary>
        /// Backing store for BulkMode. It is registered in the static constructor without metadata,
        /// so its default is false, which shows the single-input mode first.
        /// </summary>
        public static readonly DependencyProperty BulkModeProperty;

        public Boolean BulkMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (Boolean)GetValue(BulkModeProperty); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue(BulkModeProperty, value); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static CodeMinifierPane()
        {
            // No property-changed callback is attached, so changing BulkMode does not update the
            // switch by itself; only a busy event from the matching control does.
            BulkModeProperty = DependencyProperty.Register(nameof(BulkMode), typeof(bool), typeof(CodeMinifierPane));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CodeMinifierPane()
        {
            InitializeComponent();
            // Assigned after InitializeComponent, so this zero padding replaces any padding that
            // the markup sets on the pane.
            this.Padding = new Thickness(0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnDisconnection()
        {
            // Both controls are notified whatever BulkMode is, so the hidden control is
            // disconnected as well.
            _normalControl.OnDisconnection();
            _bulkControl.OnDisconnection();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnReconnection()
        {
            _normalControl.OnReconnection();
            _bulkControl.OnReconnection();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Panel_Closing(Object sender, NodeClosingEventArgs e)
        {
            // The event args are not touched, so nothing here cancels the close.
            _normalControl.OnClosing();
            _bulkControl.OnClosing();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _bulkControl_OnBusy(Object sender, BusyEventArgs e)
        {
            // The bulk control's busy changes are ignored while single mode is shown; for example,
            // BulkMode false with the bulk control raising IsBusy true leaves the switch as it
            // was.
            if (!BulkMode)
            {
                return;
            }

            UpdateSwitchState(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void _normalControl_OnBusy(Object sender, BusyEventArgs e)
        {
            if (BulkMode)
            {
                return;
            }

            UpdateSwitchState(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateSwitchState(BusyEventArgs args)
        {
            // IsBusy true gives IsEnabled false, so the mode cannot be changed while a run is in
            // progress.
            _switch.IsEnabled = !args.IsBusy;
        }
    }
}
