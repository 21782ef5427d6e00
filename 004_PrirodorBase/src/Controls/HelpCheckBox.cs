/*
 * A check box that carries help content in HelpToolTip, displayed through the template part
 * PART_HelpImage. A change callback keeps the read-only flag HasHelpToolTip equal to whether that
 * content is non-null. Mouse presses on the help image are marked handled in the preview phase, so
 * clicking the image does not toggle the box. The inherited ToolTip is hidden by a member that
 * throws when read.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Prirodor.Base.Controls
{
    [TemplatePart(Name = "PART_HelpImage", Type = typeof(VectorImage))]
    public class HelpCheckBox : System.Windows.Controls.CheckBox
    {
        #region Dependency properties and Data Members

        public static readonly DependencyProperty HelpToolTipProperty = DependencyProperty.Register("HelpToolTip",
            typeof(object), typeof(HelpCheckBox), new FrameworkPropertyMetadata(OnHelpToolTipChanged));

        public static readonly DependencyProperty HasHelpToolTipProperty = DependencyProperty.Register("HasHelpToolTip",
            typeof(bool), typeof(HelpCheckBox));

        public static readonly DependencyProperty ToolTipAlwaysVisibleProperty = DependencyProperty.Register("ToolTipAlwaysVisible",
            typeof(bool), typeof(HelpCheckBox));

        public object HelpToolTip
        {
            get { return GetValue(HelpToolTipProperty); }
            set { SetValue(HelpToolTipProperty, value); }
        }

        public bool HasHelpToolTip
        {
            get { return (bool)GetValue(HasHelpToolTipProperty); }
            private set { SetValue(HasHelpToolTipProperty, value); }
        }

        public bool ToolTipAlwaysVisible
        {
            get { return (bool)GetValue(ToolTipAlwaysVisibleProperty); }
            set { SetValue(ToolTipAlwaysVisibleProperty, value); }
        }

        /// <summary>
        /// The hiding member applies only when the control is accessed as HelpCheckBox; code that
        /// goes through a base type still reaches the inherited ToolTip.
        /// </summary>
        [Obsolete]
        public new object ToolTip
        {
            get { throw new NotSupportedException(); }
        }

        #endregion

        static HelpCheckBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(HelpCheckBox),
                new FrameworkPropertyMetadata(typeof(HelpCheckBox)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The template must contain PART_HelpImage as a VectorImage: a part of another type
            // makes the cast throw, and a missing part leaves null, which fails on the next line.
            VectorImage helpImage = (VectorImage)GetTemplateChild("PART_HelpImage");
            // Handling the preview events stops the press and release from reaching the check
            // box's own click handling, so the checked state stays unchanged.
            helpImage.PreviewMouseDown += (sender, args) => args.Handled = true;
            helpImage.PreviewMouseUp += (sender, args) => args.Handled = true;
        }

        private static void OnHelpToolTipChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var helpCheckBox = (HelpCheckBox)d;
            // For example, when HelpToolTip is set to a string the flag becomes true, and when it
            // is reset to null the flag becomes false again.
            helpCheckBox.HasHelpToolTip = helpCheckBox.HelpToolTip != null;
        }
    }
}
