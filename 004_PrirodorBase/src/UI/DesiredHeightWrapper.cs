/*
 * Wraps a tabular control as content and reports an estimated height for it. On load, or when the
 * content changes, it subscribes to the control's items-changed event, and on unload it
 * unsubscribes. Swapping content unsubscribes from the old control first. Each items change
 * recomputes the height from the row count, stores it and raises DesiredHeightChanged, so
 * DesiredHeight stays zero until the first change.
 */
using System.Windows;
using System.Windows.Controls;
using DevComponents.WPF.Controls;

namespace Prirodor.Base.UI
{
    public class DesiredHeightWrapper : ContentControl, IDesiredHeight
    {
        /// <summary>
        /// True while OnItemsChanged is subscribed on the tabular content; it keeps Loaded, which
        /// can fire again after Unloaded, from subscribing twice.
        /// </summary>
        private bool eventsHooked;
        private double desiredHeight;

        public double DesiredHeight { get => desiredHeight; private set => desiredHeight = value; }

        public event DesiredHeightEventHandler DesiredHeightChanged;

        public DesiredHeightWrapper()
        {
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        private void OnLoaded(object s, RoutedEventArgs e)
        {
            HookEvents();
        }

        private void OnUnloaded(object s, RoutedEventArgs e)
        {
            UnhookEvents();
        }

        protected override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);
            // The old grid must be unhooked and the flag cleared here, or HookEvents would return
            // early and never subscribe to the new content.
            if (eventsHooked && oldContent is DevComponents.WPF.Controls.AdvTabularControl oldAtc)
            {
                oldAtc.ItemsChanged -= OnItemsChanged;
                eventsHooked = false;
            }
            HookEvents();
        }

        private void HookEvents()
        {
            if (eventsHooked) return;

            if (Content is DevComponents.WPF.Controls.AdvTabularControl atc)
            {
                atc.ItemsChanged += OnItemsChanged;
                eventsHooked = true;
            }
        }

        private void UnhookEvents()
        {
            if (!eventsHooked) return;

            // The flag is cleared only when the current content is the hooked grid; a content
            // change unhooks the old grid before this runs.
            if (Content is DevComponents.WPF.Controls.AdvTabularControl atc)
            {
                atc.ItemsChanged -= OnItemsChanged;
                eventsHooked = false;
            }
        }

        private void OnItemsChanged(object s, DevComponents.WPF.Controls.ItemsChangedRoutedEventArgs e)
        {
            // The cast relies on the sender being the tabular control hooked in HookEvents.
            UpdateDesiredHeight((DevComponents.WPF.Controls.AdvTabularControl)s);
        }

        private void UpdateDesiredHeight(DevComponents.WPF.Controls.AdvTabularControl atc)
        {
            double newHeight = 50;
            // With 3 items the height is 50 + (3 + 1) * 22 = 138; an empty grid gets 50 + 60 =
            // 110.
            if (atc.Items.Count > 0) newHeight += (atc.Items.Count + 1) * 22;
            else newHeight += 60;

            OnDesiredHeightChanged(new DesiredHeightEventArgs(newHeight));
        }

        private void OnDesiredHeightChanged(DesiredHeightEventArgs e)
        {
            // The value is stored before raising the event, so handlers that read DesiredHeight
            // see the new height.
            DesiredHeight = e.DesiredHeight;
            DesiredHeightChanged?.Invoke(this, e);
        }
    }
}
