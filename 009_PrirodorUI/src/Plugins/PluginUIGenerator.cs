/*
 * Picks the control used to show a plug-in analysis result and builds the shared error label.
 * Generate checks the result's runtime type and hands collection results to the grid generator and
 * text results to the text-box generator. Those generators catch their own exceptions and return
 * CreateError's label instead. Generate itself still throws on a null result or on any other
 * result type.
 */
using System;
using System.Windows;

namespace Prirodor.UI.Plugins
{
    internal static class PluginUIGenerator
    {
        /// <summary>
        /// Generates the specified plug-in analysis result.
        /// </summary>
        /// <param name="result">The plug-in analysis result.</param>
        /// <returns>Rendered result.</returns>
        public static FrameworkElement Generate(API.Analysis.AnalysisPluginResult result)
        {
            if (result == null)
            {
                throw new ArgumentNullException(nameof(result));
            }

            // The collection case is tested before the text case. A result that matches neither
            // falls through to the NotSupportedException.
            if (result is API.Analysis.CollectionAnalysisPluginResult collection)
            {
                return PluginDataGridGenerator.Generate(collection);
            }

            if (result is API.Analysis.TextAnalysisPluginResult text)
            {
                return PluginTextGenerator.Generate(text);
            }
            // The message includes the result's runtime type name, which identifies the
            // unsupported result class.
            throw new NotSupportedException(string.Format(Common.Res.CommonResources.ErrorText_NotSupportedPluginResultType, result.GetType()));
        }

        /// <summary>
        /// Generates the error.
        /// </summary>
        /// <param name="ex">The exception.</param>
        /// <returns></returns>
        public static FrameworkElement CreateError(Exception ex)
        {
            // The label shows only the exception's message, centred in dark red semibold text, and
            // stretches to fill the space the real result would have used.
            return new System.Windows.Controls.Label
            {
                Content = ex.Message,
                Foreground = System.Windows.Media.Brushes.DarkRed,
                FontWeight = FontWeights.SemiBold,
                VerticalAlignment = VerticalAlignment.Stretch,
                VerticalContentAlignment = VerticalAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Stretch,
                HorizontalContentAlignment = HorizontalAlignment.Center,
            };
        }
    }
}
