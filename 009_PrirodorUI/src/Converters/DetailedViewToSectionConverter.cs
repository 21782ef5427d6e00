/*
 * Maps a DetailedViewInfo to the Section text of the DetailedViewSectionAttribute found on its
 * DetailedView. Null input gives UnsetValue. A view without that attribute gives an empty string.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Prirodor.Base;
using Common;
using AnalysisBase = Prirodor.Base.AnalysisBase;

namespace Prirodor.UI.Converters
{
  internal sealed class DetailedViewToSectionConverter : IValueConverter
  {
    public object Convert (object value, Type targetType, object parameter, CultureInfo culture)
    {
      if (value == null)
      {
        return DependencyProperty.UnsetValue;
      }

      // The result is null-checked below, so a view lacking the attribute lands in a blank section
      // instead of failing.
      var attribute = ((AnalysisBase.DetailedViewInfo)value).DetailedView.GetAttribute<AnalysisBase.DetailedViewSectionAttribute> ();

      if (attribute == null)
      {
        return string.Empty;
      }

      return attribute.Section;
    }

    public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotSupportedException();
    }
  }
}
