/*
 * Picks the source-code highlighting language for a SitePage. It works both as a binding converter
 * and through the static GetLanguage helper, which reuses the shared Instance. Html is the
 * default.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Prirodor.Base.Controls;
using Prirodor.Libraries.Analysis;

namespace Prirodor.UI.Converters
{
  public sealed class SitePageToLanguageConverter : IValueConverter
  {
    public static readonly SitePageToLanguageConverter Instance = new SitePageToLanguageConverter();

    public static SourceCodeLanguage GetLanguage (SitePage page)
    {
      if (page == null)
        throw new ArgumentNullException ("page");

      // The cast never sees UnsetValue: page is non-null here, and Convert returns UnsetValue only
      // for a value that is not a SitePage.
      return (SourceCodeLanguage)Instance.Convert (page, null, null, null);
    }

    public object Convert (object value, Type targetType, object parameter, CultureInfo culture)
    {
    // as instead of a cast, so any non-SitePage value, not only null, yields UnsetValue.
    var page = value as SitePage;

      if (page == null)
        return DependencyProperty.UnsetValue;

      // IsHtml is tested first, so a page flagged both HTML and XML gets Html, and one flagged
      // neither also gets Html.
      if (page.IsHtml)
        return SourceCodeLanguage.Html;

      if (page.IsXml)
        return SourceCodeLanguage.Xml;
      
      return SourceCodeLanguage.Html;
    }

    public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotSupportedException ();
    }
  }
}
