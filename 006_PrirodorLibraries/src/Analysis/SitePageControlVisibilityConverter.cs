using System;
using System.Windows;
using System.Windows.Controls;
using Common;
using System.Globalization;
using System.Windows.Data;
using Prirodor.Base;
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Common.WPF;
using Prirodor.Libraries.Projects;

namespace Prirodor.Libraries.Analysis
{
    /// <summary>
    /// Converts a site page to the visibility of one of its detailed view controls.
    /// </summary>
    public class SitePageControlVisibilityConverter : IMultiValueConverter
    {
        #region Fields

        /// <summary>
        /// Shared instance.
        /// </summary>
        public static readonly SitePageControlVisibilityConverter Instance;

        #endregion

        #region Construction

        /// <summary>
        /// Creates the shared instance.
        /// </summary>
        static SitePageControlVisibilityConverter()
        {
            Instance = new SitePageControlVisibilityConverter();
        }

        #endregion

        #region Methods, Functions, Operators and Helpers

        /// <summary>
        /// Converts to value to another.
        /// </summary>
        /// <param name="values">Bindings.</param>
        /// <param name="targetType">Target type.</param>
        /// <param name="parameter">Parameter.</param>
        /// <param name="culture">Culture to use.</param>
        /// <returns>Converted value.</returns>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value other than a site page, including null or DependencyProperty.UnsetValue
            // while bindings are still resolving, yields UnsetValue so the binding falls back
            // instead of throwing.
            SitePage sitePage = values[0] as SitePage;
            if (sitePage == null)
                return DependencyProperty.UnsetValue;
            // Settings or a view manager that is not yet resolved yields UnsetValue as well;
            // the binding order is settings, then the view manager.
            ProjectSettings settings = values[1] as ProjectSettings;
            IDetailedViewManager viewManager = values[2] as IDetailedViewManager;
            if ((settings == null && values[1] != null) || viewManager == null)
                return DependencyProperty.UnsetValue;
            // The converter parameter picks which detailed view control this binding is for; it
            // must be a DetailedView, or the cast throws.
            DetailedView view = (DetailedView)parameter;
            // Hidden controls are collapsed rather than hidden, so they take no layout space.
            return viewManager.IsVisible(settings, sitePage, view) ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        /// <param name="value">Value.</param>
        /// <param name="targetTypes">Target types.</param>
        /// <param name="parameter">Parameter.</param>
        /// <param name="culture">Culture.</param>
        /// <returns>Nothing.</returns>
        /// <exception cref="NotSupportedException"></exception>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Visibility cannot be mapped back to a page, settings and manager, so the converter
            // only works one way.
            throw new NotSupportedException();
        }

        #endregion
    }
}
