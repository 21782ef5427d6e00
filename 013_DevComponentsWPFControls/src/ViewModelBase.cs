using System;
using System.ComponentModel;
using System.Windows;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Provides base implementation for view models.
    /// </summary>
    public abstract class ViewModelBase : IDisposable, INotifyPropertyChanged
    {
        /// <summary>
        /// Occurs when property value is changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises property changed event.
        /// </summary>
        /// <param name="propertyName">Name of property to raise changed event for.</param>
        protected internal virtual void OnPropertyChanged(string propertyName)
        {
            // Copied to a local so a handler removed on another thread between the check and the
            // call cannot leave a null delegate.
            var propertyChanged = PropertyChanged;
            if (propertyChanged == null)
            {
                return;
            }

            var e = new PropertyChangedEventArgs(propertyName);
            propertyChanged(this, e);
        }

        /// <summary>
        /// Sets new values to specified field and raises property changed for specified property name.
        /// </summary>
        /// <typeparam name="T">Type of field.</typeparam>
        /// <param name="value">New value to set.</param>
        /// <param name="field">Reference to field to set value to.</param>
        /// <param name="propertyName">Name of property to raise changed event for.</param>
        /// <returns>Returns true if value was changed otherwise returns false.</returns>
        protected internal bool SetPropertyValue<T>(T value, ref T field, string propertyName)
        {
            // Uses the new value's Equals when it is not null; a null value counts as a change
            // only when the field is not already null.
            if ((!Equals(value, null) && !value.Equals(field)) ||
                (Equals(value, null) && !ReferenceEquals(field, null)))
            {
                field = value;
                // A null name updates the field without raising PropertyChanged.
                if (propertyName != null)
                {
                    OnPropertyChanged(propertyName);
                }

                return true;
            }
            return false;
        }

        public void Dispose()
        {
            Dispose(true);
            // Derived classes override Dispose(bool); the finalizer is suppressed even though this
            // base defines none.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        { }
    }
}
