/*
 * Decides whether an HtmlDefinition is shown under an HtmlInfoFilter passed as the bound value.
 * The filter's FilterType decides whether each ticked browser must support the definition or must
 * not. The result is Visible only when every ticked browser meets that demand, and Collapsed
 * otherwise.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Prirodor.Libraries.Web;
using Prirodor.Libraries.Web.Html;
using Prirodor.UI.Tools;
using Common;

namespace Prirodor.UI.Converters
{
  internal sealed class HtmlInfoFilterToVisibilityConverter : IValueConverter
  {
    public static readonly HtmlInfoFilterToVisibilityConverter Instance = new HtmlInfoFilterToVisibilityConverter ();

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

      var htmlInfoFilter = (HtmlInfoFilter)value;
      var htmlDefinition = (HtmlDefinition)parameter;
      // True for a Supported filter, so each ticked browser must be in BrowserSupport; for any
      // other filter type each ticked browser must be absent from it.
      bool extractContent = htmlInfoFilter.FilterType == HtmlInfoFilter.BrowserFilterType.Supported;

      // An unticked browser makes its clause true and is ignored, so with no browser ticked every
      // definition is visible. Example: Chrome and Safari ticked, Supported filter, support for
      // Chrome only: the Safari clause is false, so Collapsed.
      return
        // Google Chrome
        ((!htmlInfoFilter.Chrome || htmlDefinition.BrowserSupport.Has (WebBrowsers.Chrome) == extractContent) &&
        // Firefox
        (!htmlInfoFilter.Firefox || htmlDefinition.BrowserSupport.Has (WebBrowsers.Firefox) == extractContent) &&
        // Internet Explorer
        (!htmlInfoFilter.InternetExplorer || htmlDefinition.BrowserSupport.Has (WebBrowsers.InternetExplorer) == extractContent) &&
        // Opera
        (!htmlInfoFilter.Opera || htmlDefinition.BrowserSupport.Has (WebBrowsers.Opera) == extractContent) &&
        // Safari
        (!htmlInfoFilter.Safari || htmlDefinition.BrowserSupport.Has (WebBrowsers.Safari) == extractContent))
        ? Visibility.Visible
        : Visibility.Collapsed;
    }

    public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotSupportedException();
    }
  }
}
