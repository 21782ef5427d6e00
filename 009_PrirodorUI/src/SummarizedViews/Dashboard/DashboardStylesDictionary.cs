using System;
using System.Windows;


namespace Prirodor.UI.SummarizedViews.Dashboard
{
    /// <summary>
    /// Styles defined for Dashboards.
    /// </summary>
    public sealed partial class DashboardStylesDictionary : ResourceDictionary
    {
        /// <summary>
        /// Static, so the common styles are loaded once and the same instance is merged into every
        /// DashboardStylesDictionary rather than reparsed each time.
        /// </summary>
        static readonly ResourceDictionary CommonStylesDictionary = new ResourceDictionary { Source = new Uri(DashboardStyles) };

        /// <summary>
        /// The shared dashboard styles (a blank placeholder here).
        /// </summary>
        private const string DashboardStyles = "pack://application:,,,/Prirodor.UI;component/src/SummarizedViews/Dashboard/DashboardStyles.xaml";

        /// <summary>
        /// Creates an instance of <see cref="DashboardStylesDictionary"/>.
        /// </summary>
        public DashboardStylesDictionary()
        {
            // Adds through merging, so keys defined directly in this dictionary take precedence
            // over the common ones.
            MergedDictionaries.Add(CommonStylesDictionary);
        }
    }
}
