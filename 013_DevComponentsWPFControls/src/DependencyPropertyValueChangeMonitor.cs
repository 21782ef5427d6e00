using System.Windows;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Takes a snapshot of a dependency property's value on an element, so that the value can be
    /// checked for changes and put back later.
    /// </summary>
    public class DependencyPropertyValueChangeMonitor
    {
        private readonly DependencyProperty _Property;
        private readonly DependencyObject _Target;
        private readonly object _SnapshotValue;

        private DependencyPropertyValueChangeMonitor(DependencyProperty property, DependencyObject target)
        {
            _Property = property;
            _Target = target;
            _SnapshotValue = target.GetValue(property);

            // The local value (or expression such as a binding) is kept, so that it can be restored as it was.
            var localValue = target.ReadLocalValue(property);
            IsOriginallyLocalValue = localValue != DependencyProperty.UnsetValue;
            OriginalValue = IsOriginallyLocalValue ? localValue : _SnapshotValue;
        }

        /// <summary>
        /// Creates a monitor holding the current value of the property on the target.
        /// </summary>
        public static DependencyPropertyValueChangeMonitor From(DependencyProperty property, DependencyObject target)
        {
            return new DependencyPropertyValueChangeMonitor(property, target);
        }

        /// <summary>
        /// Gets whether the value was a local value when the snapshot was taken.
        /// </summary>
        public bool IsOriginallyLocalValue { get; private set; }

        /// <summary>
        /// Gets the value (the local value where there was one) when the snapshot was taken.
        /// </summary>
        public object OriginalValue { get; private set; }

        /// <summary>
        /// Returns whether the effective value differs from the one at the snapshot.
        /// </summary>
        public bool HasChanged()
        {
            return !Equals(_Target.GetValue(_Property), _SnapshotValue);
        }
    }
}
