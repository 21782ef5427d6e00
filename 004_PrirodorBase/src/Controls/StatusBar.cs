/*
 * A WPF status bar control that shows a status string and the text of the current global tooltip.
 * Callers pass each GlobalToolTipEventArgs to Handle, which either clears TooltipText or sets it
 * to the event's text. Both updates go through InvokeIfRequired at Send, the highest dispatcher
 * priority.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Common;
using Common.WPF;

namespace Prirodor.Base.Controls
{
    public class StatusBar : ContentControl
    {
        /// <summary>
        /// Registered without metadata, so both properties start as null and the getters return
        /// null until set.
        /// </summary>
        public static readonly DependencyProperty StatusTextProperty = DependencyProperty.Register("StatusText", typeof(string), typeof(StatusBar));
        public static readonly DependencyProperty TooltipTextProperty = DependencyProperty.Register("TooltipText", typeof(string), typeof(StatusBar));

        public string StatusText
        {
            get { return GetValue(StatusTextProperty) as string; }
            set { SetValue(StatusTextProperty, value); }
        }

        public string TooltipText
        {
            get { return GetValue(TooltipTextProperty) as string; }
            set { SetValue(TooltipTextProperty, value); }
        }

        static StatusBar()
        {
            // Points the default style lookup at this type, so a theme style keyed by StatusBar
            // applies.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(StatusBar), new FrameworkPropertyMetadata(typeof(StatusBar)));
        }

        public StatusBar()
        {
            // Fixed height of 22 device-independent units; the bar stays out of keyboard tab
            // navigation and draws no focus rectangle.
            Height = 22;
            IsTabStop = false;
            FocusVisualStyle = null;
        }

        public void Handle(GlobalToolTipEventArgs e)
        {
            // A hide event takes precedence, and its ToolTipText is ignored.
            if (e.Hide)
            {
                Handle_Hide();
                return;
            }

            Handle_Show(e.ToolTipText);
        }

        private void Handle_Show(string text)
        {
            // Blank or whitespace text throws rather than being treated as a hide, so callers must
            // send Hide to clear the tooltip.
            if (string.IsNullOrWhiteSpace(text))
            {
                throw new ArgumentNullOrWhiteSpaceException("Tooltip text");
            }

            this.InvokeIfRequired(() => TooltipText = text, DispatcherPriority.Send);
        }

        private void Handle_Hide()
        {
            // Skipping when already empty avoids a needless property change on every hide event.
            this.InvokeIfRequired(() =>
            {
                if (string.IsNullOrEmpty(TooltipText))
                {
                    return;
                }

                TooltipText = string.Empty;
            }, DispatcherPriority.Send);
        }
    }
}
