/*
 * Turns an ordinary Window into a chromeless one by setting the ChromelessWindowBehavior attached
 * flag on itself in the constructor. It then re-exposes that behavior's routed event and
 * dependency properties through AddOwner, so they read and write like normal window properties.
 * The LocationChanging event keeps its handlers in a private delegate field, which the add and
 * remove accessors update without locks. FireLocationChanging, which is internal, invokes those
 * handlers with the horizontal and vertical change.
 */
using System;
using System.Windows;

namespace DevComponents.WPF.Controls
{
    public class ChromelessWindow : Window
    {
        public delegate void LocationChangingEventHandler(double horizontalChange, double verticalChange);
        
        /// <summary>
        /// Holds the combined LocationChanging handler list, or null when nothing is subscribed. It
        /// is only replaced as a whole by the compare-exchange loops below, so readers always see a
        /// complete delegate.
        /// </summary>
        LocationChangingEventHandler _locationChanging;

        public ChromelessWindow()
        {
            // Setting the attached property on this instance enables the behavior for every
            // ChromelessWindow as soon as it is constructed.
            ChromelessWindowBehavior.SetIsChromeless(this, true);
        }
        
        /// <summary>
        /// AddOwner reuses the behavior's event identity, so a click raised through the behavior
        /// reaches handlers added via ResizeBorderClick.
        /// </summary>
        public static readonly RoutedEvent ResizeBorderClickEvent = ChromelessWindowBehavior.ResizeBorderClickEvent.
            AddOwner(typeof(ChromelessWindow));

        /// <summary>
        /// Raised when the window resize border has been clicked.
        /// </summary>
        public event RoutedEventHandler ResizeBorderClick
        {
            add { AddHandler(ResizeBorderClickEvent, value); }
            remove { RemoveHandler(ResizeBorderClickEvent, value); }
        }
        
        /// <summary>
        /// Raised when then location of the window has attempted to change by either user moving or resizing parameters or programatically.
        /// </summary>
        public event LocationChangingEventHandler LocationChanging
        {
            add
            {
                // Lock-free add: take a snapshot, build the combined delegate, and publish it only
                // if the field still equals the snapshot. Otherwise retry with the value another
                // thread just stored, so no concurrent subscription is lost.
                var initialValue = _locationChanging;
                LocationChangingEventHandler comparand;
                do
                {
                    comparand = initialValue;
                    var combined = (LocationChangingEventHandler)Delegate.Combine(comparand, value);
                    initialValue = System.Threading.Interlocked.CompareExchange(ref _locationChanging, combined, comparand);
                } while (initialValue != comparand);
            }
            remove
            {
                var locationChanging = _locationChanging;
                LocationChangingEventHandler comparand;
                do
                {
                    comparand = locationChanging;
                    // Delegate.Remove yields null once the last handler is removed, so the field
                    // returns to null and FireLocationChanging becomes a no-op.
                    var remaining = (LocationChangingEventHandler)Delegate.Remove(comparand, value);
                    locationChanging = System.Threading.Interlocked.CompareExchange(ref _locationChanging, remaining, comparand);
                } while (locationChanging != comparand);
            }
        }

        internal void FireLocationChanging(double horizontalChange, double verticalChange)
        {
            // The null-conditional reads the field once, so a handler removed on another thread
            // between the check and the call cannot cause a null dereference.
            _locationChanging?.Invoke(horizontalChange, verticalChange);
        }

        public static readonly DependencyProperty HasDropShadowProperty = ChromelessWindowBehavior.HasDropShadowProperty.
            AddOwner(typeof (ChromelessWindow));

        public bool HasDropShadow
        {
            get { return (bool) GetValue(HasDropShadowProperty); }
            // SetCurrentValue changes the effective value without replacing the value source, so a
            // binding or style on the property keeps working after a set.
            set { SetCurrentValue(HasDropShadowProperty, value); }
        }
        public static readonly DependencyProperty IsFullScreenProperty = ChromelessWindowBehavior.IsFullScreenProperty.
            AddOwner(typeof (ChromelessWindow));

        public bool IsFullScreen
        {
            get { return (bool) GetValue(IsFullScreenProperty); }
            set { SetCurrentValue(IsFullScreenProperty, value); }
        }
        public static readonly DependencyProperty ResizeBorderThicknessProperty =
            ChromelessWindowBehavior.ResizeBorderThicknessProperty.AddOwner(typeof (ChromelessWindow));

        public Thickness ResizeBorderThickness
        {
            get { return (Thickness) GetValue(ResizeBorderThicknessProperty); }
            set { SetCurrentValue(ResizeBorderThicknessProperty, value); }
        }
        public static readonly DependencyProperty HidesTaskbarWhenMaximizedProperty =
            ChromelessWindowBehavior.HidesTaskbarWhenMaximizedProperty.AddOwner(typeof (ChromelessWindow));

        /// <summary>
        /// Specify if the taskbar should be hidden when the window is maximized.
        /// </summary>
        public bool HidesTaskbarWhenMaximized
        {
            get { return (bool) GetValue(HidesTaskbarWhenMaximizedProperty); }
            set { SetCurrentValue(HidesTaskbarWhenMaximizedProperty, value); }
        }
    }
}
