/*
 * Tells a binding whether the SupportedContentType passed as the converter parameter is in the
 * bound ObservableCollection. Either input null yields DependencyProperty.UnsetValue. The public
 * Instance lets markup reuse one converter.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Prirodor.Libraries.Parsing;

namespace Prirodor.UI.Converters
{
  public sealed class ContainsSupportedTypeConverter : IValueConverter
  {
    public static readonly ContainsSupportedTypeConverter Instance = new ContainsSupportedTypeConverter ();

    public object Convert (object value, Type targetType, object parameter, CultureInfo culture)
    {
      if (value == null)
      {
        return DependencyProperty.UnsetValue;
      }

      if (parameter == null)
      {
        return DependencyProperty.UnsetValue;
      }

      var collection = (ObservableCollection<SupportedContentType>)value;
      var property = (SupportedContentType)parameter;

      // Membership uses default equality, so only a matching entry gives true.
      return collection.Contains (property);
    }

    public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotSupportedException();
    }
  }
}
