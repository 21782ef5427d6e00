using System;
using System.Windows;
using System.Windows.Media;

using Common.WPF;

namespace Prirodor.Base.UI
{
    public static class AppFonts
    {
        /// <summary>
        /// Ubuntu is loaded from fonts embedded in the Prirodor.Base assembly, not from installed
        /// system fonts.
        /// </summary>
        public static readonly FontFamily DefaultFont = new FontFamily(new Uri("pack://application:,,,/Prirodor.Base;component/UI/Fonts/"), "./#Ubuntu");
        public static readonly FontFamily ReportsFont = new FontFamily("Arial");
        public static readonly FontFamily SourceCodeFont = new FontFamily("Inconsolata");

        public static FontFamily GetFontFamily(string name)
        {
            // "Default" is matched exactly and case-sensitively; any other name is resolved
            // through WpfHelper.
            if (name == "Default")
            {
                return DefaultFont;
            }
            else
            {
                return WpfHelper.GetFontFamily(name);
            }
        }
    }
}
