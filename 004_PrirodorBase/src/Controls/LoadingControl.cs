/*
 * A control with no state of its own whose look comes entirely from the default style keyed to its
 * type.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Prirodor.Base.Controls
{
    public class LoadingControl : Control
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static LoadingControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof (LoadingControl),
                new FrameworkPropertyMetadata(typeof (LoadingControl)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LoadingControl()
        {
            // This is a local value, so it takes precedence over any Background setter in a style.
            Background = Brushes.White;
        }
    }
}
