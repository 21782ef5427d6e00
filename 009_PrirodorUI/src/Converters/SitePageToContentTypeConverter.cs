/*
 * Gives the content-type text shown for a SitePage: the display name of its recognised
 * SupportedContentType, or the page's raw ContentType when that is None.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Prirodor.Libraries;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Parsing;
using Common;

namespace Prirodor.UI.Converters
{
  public sealed class SitePageToContentTypeConverter : IValueConverter
  {
    public object Convert (object value, Type targetType, object parameter, CultureInfo culture)
    {
      if (value == null)
      {
        return DependencyProperty.UnsetValue;
      }

      var sitePage = (SitePage)value;

      // None means no recognised type, so the page's own ContentType text is returned unchanged
      // instead of a display name.
      if (sitePage.SupportedContentType == SupportedContentType.None)
      {
        return sitePage.ContentType;
      }

      return sitePage.SupportedContentType.GetDisplayName();
    }

    public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotSupportedException ();
    }
  }
}
