/*
 * Hosts a normal and a bulk URL normalization control in one pane, forwarding disconnection,
 * reconnection and closing to both of them. The BulkMode flag decides which control drives the
 * pane's busy state. Busy events from the control that does not match the current mode are
 * ignored.
 */
using Prirodor.Base.Model;
using System.Windows;
using System.Windows.Controls;

namespace Prirodor.UI.Tools
{
    public partial class UrlNormalizerPane : ContentPane
    {
        public static readonly DependencyProperty BulkModeProperty = DependencyProperty.Register(nameof(BulkMode), typeof(bool), typeof(UrlNormalizerPane));

        public bool BulkMode
        {
            get { return (bool)GetValue(BulkModeProperty); }
            set { SetValue(BulkModeProperty, value); }
        }

        public UrlNormalizerPane()
        {
            InitializeComponent();

            // set margin and scrollbar here to keep the default style for other classes that derived from ContentPane as well.
            Padding = new Thickness();
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
        }

        protected override void OnDisconnection()
        {
            _normalControl.OnDisconnection();
            _bulkControl.OnDisconnection();
        }

        protected override void OnReconnection()
        {
            _normalControl.OnReconnection();
            _bulkControl.OnReconnection();
        }
        protected override void Panel_Closing(object sender, NodeClosingEventArgs e)
        {
            _normalControl.OnClosing();
            _bulkControl.OnClosing();
        }

        /// <summary>
        /// The bulk control's busy events count only while BulkMode is true. Otherwise they are
        /// dropped, so they cannot show or clear the busy display over the normal view.
        /// </summary>
        private void _bulkControl_OnBusy(object sender, BusyEventArgs e)
        {
            if (!BulkMode)
                return;

            HandleBusyEvent(e);
        }

        private void _normalControl_OnBusy(object sender, BusyEventArgs e)
        {
            if (BulkMode)
                return;

            HandleBusyEvent(e);
        }

        /// <summary>
        /// A true IsBusy shows the event's busy content and a false one clears it. A start and
        /// finish pair from the active control therefore returns the pane to idle.
        /// </summary>
        private void HandleBusyEvent(BusyEventArgs e)
        {
            if (e.IsBusy)
                SetBusy(e.BusyContent);
            else
                ClearBusy();
        }
    }
}
