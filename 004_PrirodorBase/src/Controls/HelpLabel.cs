/*
 * A Label that holds a help tooltip object in HelpToolTip and keeps HasHelpToolTip in step with
 * whether that object is non-null, so the default style can show or hide help based on the flag.
 * The static constructor registers both properties, attaches the change callback to HelpToolTip
 * and keys the default style to this type. Applying the template stops preview mouse down and up
 * events at the PART_HelpImage element.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace Prirodor.Base.Controls
{
    [TemplatePart(Name = "PART_HelpImage", Type = typeof(VectorImage))]
    public class HelpLabel : Label
    {
        public static readonly DependencyProperty HelpToolTipProperty;
        public static readonly DependencyProperty HasHelpToolTipProperty;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static HelpLabel()
        {
            // Each change runs OnHelpToolTipPropertyChanged, which recomputes HasHelpToolTip.
            HelpToolTipProperty = DependencyProperty.Register(nameof (HelpToolTip), typeof (object), typeof (HelpLabel),
                new FrameworkPropertyMetadata(OnHelpToolTipPropertyChanged));
            // No metadata is given, so the flag defaults to false until a HelpToolTip value is
            // set.
            HasHelpToolTipProperty = DependencyProperty.Register(nameof (HasHelpToolTip), typeof (bool), typeof (HelpLabel));
            DefaultStyleKeyProperty.OverrideMetadata(typeof (HelpLabel),
                new FrameworkPropertyMetadata(typeof (HelpLabel)));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // If the template has no part of this name, GetTemplateChild returns null and the
            // handler subscriptions below throw; a part of another type fails this cast.
            var image = (VectorImage) GetTemplateChild("PART_HelpImage");

            // Marking the preview events handled skips ordinary handlers later on the route,
            // including the paired bubbling events, so clicking the image does not act as a click
            // on the label.
            image.PreviewMouseDown += (sender, args) => args.Handled = true;

            image.PreviewMouseUp += (sender, args) => args.Handled = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void OnHelpToolTipPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var helpLabel = (HelpLabel) d;
            // For example, setting a string gives true, and setting null gives false.
            helpLabel.HasHelpToolTip = helpLabel.HelpToolTip != null;
        }

        public object HelpToolTip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => GetValue(HelpToolTipProperty);
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => SetValue(HelpToolTipProperty, value);
        }

        public bool HasHelpToolTip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => (bool) GetValue(HasHelpToolTipProperty);
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set => SetValue(HasHelpToolTipProperty, value);
        }

        /// <summary>
        /// This hides the inherited ToolTip for code that uses HelpLabel as the static type, and
        /// reading it throws, which steers callers to HelpToolTip.
        /// </summary>
        [Obsolete]
        public new object ToolTip
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { throw new NotSupportedException(); }
        }
    }
}
