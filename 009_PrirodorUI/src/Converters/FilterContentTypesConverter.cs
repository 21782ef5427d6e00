/*
 * Multi-binding form of the content-type membership test: the result is whether the item is in the
 * collection.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Data;
using Prirodor.Libraries.Parsing;

namespace Prirodor.UI.Converters
{
  internal sealed class FilterContentTypesConverter : IMultiValueConverter
  {
    public object Convert (object[] values, Type targetType, object parameter, CultureInfo culture)
    {
      // The casts take values[0] as the collection and values[1] as the item, with no null or
      // length checks, so binding order matters.
      var collection = (ObservableCollection<SupportedContentType>)values[0];
      var supportedContentType = (SupportedContentType)values[1];

      return collection.Contains (supportedContentType);
    }

    public object[] ConvertBack (object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
      throw new NotSupportedException();
    }
  }
}
