/*
 * A sealed control with no logic of its own that holds a Text string and an Icon for its default
 * style to render. The static constructor registers both properties without metadata, so each
 * starts as null, and keys the default style to this type. The instance constructor takes the
 * control out of the tab order.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Prirodor.Base.UI;

namespace Prirodor.Base.Controls
{
    public sealed class ImageButtonContent : Control
    {
        public static readonly DependencyProperty TextProperty;
        public static readonly DependencyProperty IconProperty;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ImageButtonContent()
        {
            TextProperty = DependencyProperty.Register(nameof (Text), typeof (string), typeof (ImageButtonContent));
            IconProperty = DependencyProperty.Register(nameof (Icon), typeof (VectorIcon),
                typeof (ImageButtonContent));
            DefaultStyleKeyProperty.OverrideMetadata(typeof (ImageButtonContent),
                new FrameworkPropertyMetadata(typeof (ImageButtonContent)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ImageButtonContent()
        {
            // Keyboard tabbing skips this element, so focus stays on the element that hosts it.
            IsTabStop = false;
        }

        /// <summary>
        /// Bindings and styles set IconProperty directly and never call this wrapper, so logic
        /// added here would be skipped.
        /// </summary>
        public VectorIcon Icon
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => (VectorIcon) GetValue(IconProperty);
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => SetValue(IconProperty, value);
        }

        public string Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => (string) GetValue(TextProperty);
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => SetValue(TextProperty, value);
        }
    }
}
