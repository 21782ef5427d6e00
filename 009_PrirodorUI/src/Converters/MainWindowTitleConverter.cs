/*
 * Builds the main window title from a project path: its file name, or the localized new-project
 * text when there is no path, joined by a tilde to the product title.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using Prirodor.Base.App;
using Prirodor.Base.Licensing;
using Common;
using Common.Res;

namespace Prirodor.UI.Converters
{
    public class MainWindowTitleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var path = value as string;

            // A null, non-string or whitespace value counts as no path. Path.GetFileName drops the
            // folders, so a path ending in sites\shop.proj shows as shop.proj.
            path = !string.IsNullOrWhiteSpace(path) ? Path.GetFileName(path) : CommonResources.Project_Text_NewProject;

            // The product title is fetched on every call from the Locator container, which passes
            // the licenses manager to the software defaults.
            return $"{path} ~ {Locator.Instance.GetInstance<ISoftwareDefaults>().GetProductTitle(Locator.Instance.GetInstance<ILicensesManager>())}";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
