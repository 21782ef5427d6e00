using System;
using System.Globalization;
using System.Windows.Data;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Base implementation for a <see cref="IValueConverter"/> that performs one-way conversions. 
    /// </summary>
    public abstract class ValueConverterBase<T> : IValueConverter
    {
        /// <summary>
        /// Cached per closed generic type, so each T gets its own single shared instance.
        /// </summary>
        private static T _Default;

        /// <summary>
        /// Gets a default instance of the converter.
        /// </summary>
        public static T Default
        {
            get
            {
                // Lazily created on first read; T must have a public parameterless constructor or
                // Activator throws. The check is not locked, so two threads racing here may each
                // create an instance.
                if (_Default == null)
                {
                    _Default = Activator.CreateInstance<T>();
                }

                return _Default;
            }
        }

        /// <summary>
        /// Converts the value.
        /// </summary>
        public abstract object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        /// <summary>
        /// Converts back the value.
        /// </summary>
        /// <param name="value">The value produced by the binding target.</param><param name="targetType">The type to convert back to.</param><param name="parameter">The converter parameter to use.</param><param name="culture">The culture to use in the converter.</param>
        /// <exception cref="T:System.NotImplementedException"/>
        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only: binding back through this converter throws unless a subclass overrides
            // it.
            throw new NotImplementedException();
        }
    }
}
