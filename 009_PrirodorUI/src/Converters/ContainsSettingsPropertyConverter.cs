/*
 * Tells a binding whether the ProjectSettingsProperty passed as the converter parameter is in the
 * bound ObservableCollection. The shared Instance can be referenced directly from markup. A
 * missing value or parameter yields DependencyProperty.UnsetValue, so the target keeps its
 * fallback.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Prirodor.Libraries.Projects;

namespace Prirodor.UI.Converters
{
  internal sealed class ContainsSettingsPropertyConverter : IValueConverter
  {
    public static readonly ContainsSettingsPropertyConverter Instance = new ContainsSettingsPropertyConverter ();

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

      var collection = (ObservableCollection<ProjectSettingsProperty>)value;
      var property = (ProjectSettingsProperty)parameter;

      // Contains uses the element type's default equality comparer, so an item absent from the
      // collection gives false.
      return collection.Contains (property);
    }

    public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotSupportedException();
    }
  }
}
