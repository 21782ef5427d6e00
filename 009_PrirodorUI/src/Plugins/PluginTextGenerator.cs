/*
 * Turns a text-type plug-in analysis result into a read-write text box that fills the space it is
 * given. The text box shows the result's text, wraps it only when the result asks for wrapping,
 * and scrolls as needed. If building the box throws, for example on a null result, the shared
 * error label from PluginUIGenerator is returned instead. So the caller always gets an element.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Prirodor.API.Analysis;
using Prirodor.Base;
using Prirodor.Base.UI;

namespace Prirodor.UI.Plugins
{
    internal static class PluginTextGenerator
    {
        /// <summary>
        /// Generates text box from the specified plug-in analysis result.
        /// </summary>
        /// <param name="result">The plug-in analysis result.</param>
        public static FrameworkElement Generate(TextAnalysisPluginResult result)
        {
            try
            {
                return new DevComponents.WPF.Controls.AdvTextBox
                {
                    VerticalAlignment = VerticalAlignment.Stretch,
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalContentAlignment = VerticalAlignment.Top,
                    HorizontalContentAlignment = HorizontalAlignment.Left,
                    AcceptsReturn = true,
                    AcceptsTab = true,
                    VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                    HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
                    Margin = new Thickness(),
                    Padding = new Thickness(2),
                    Style = UIHelper.GetStyle(AppStyle.Default),
                    Text = result.Text,
                    TextWrapping = result.WrapText ? TextWrapping.Wrap : TextWrapping.NoWrap,
                };
            }
            catch (Exception e)
            {
                return PluginUIGenerator.CreateError(e);
            }
        }
    }
}
