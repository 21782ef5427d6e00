/*
 * Picks a status brush for a SitePage from its HTTP status category and its error list. Client
 * errors, server errors and unknown categories get the error brush. Informational and success
 * categories get the success brush. Any recorded error turns the result into the error brush
 * whatever the category. In design mode white is returned.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Prirodor.Base;
using Prirodor.Libraries.Analysis;
using Common;
using Common.WPF;

namespace Prirodor.UI.Converters
{
  public sealed class SitePageToBrushConverter : IValueConverter
  {
    public object Convert (object value, Type targetType, object parameter, CultureInfo culture)
    {
      if (value == null)
      {
        return DependencyProperty.UnsetValue;
      }

      // Checked before the cast and before AppColors is read, so the designer gets plain white
      // whatever object is bound.
      if (WpfHelper.DesignMode)
      {
        return Brushes.White;
      }

      Brush brush;
      var sitePage = (SitePage)value;

      switch (sitePage.StatusCodeCategory)
      {
        case API.Http.StatusCodeCategory.ClientError:
        case API.Http.StatusCodeCategory.Unknown:
        case API.Http.StatusCodeCategory.ServerError:
          brush = AppColors.ErrorBrush;
          break;
        case API.Http.StatusCodeCategory.Informational:
        case API.Http.StatusCodeCategory.Success:
          brush = AppColors.SuccessBrush;
          break;
        default:
          // Any other category, including redirection, has no colour of its own and leaves the
          // property unset unless the page has errors.
          brush = null;
          break;
      }

      // Errors override the category: a successful page with one recorded error is still painted
      // with ErrorBrush.
      if (sitePage.Errors.Count > 0)
      {
        brush = AppColors.ErrorBrush;
      }

      // A null brush becomes UnsetValue, so the target falls back to its style or default value
      // instead of receiving null.
      return brush ?? DependencyProperty.UnsetValue;
    }

    public object ConvertBack (object value, Type targetType, object parameter, CultureInfo culture)
    {
      throw new NotSupportedException ();
    }
  }
}
