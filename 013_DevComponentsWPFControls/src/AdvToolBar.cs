/*
 * Extends the WPF ToolBar with theme resource keys, four extra dependency properties and control
 * over the template's overflow toggle button. OnApplyTemplate looks up the "OverflowButton"
 * template part and applies its initial state. After that, changes to HasOverflowItems,
 * CustomObject or AlwaysShowOverflowButton queue SetOverflowButtonVisibility on the dispatcher,
 * and it re-measures the toolbar afterwards. Independently, PrepareContainerForItemOverride gives
 * PopupButton item containers the drop-down style through a resource reference, unless they
 * already have a style of their own. A toolbar with no ToolBarTray ancestor is marked as locked.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Input;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Represents ToolBar control that adds additional functionality to the WPF ToolBar.
    /// </summary>
    [DesignTimeVisible(true)]
    public class AdvToolBar : ToolBar
    {
        #region Internal implementation
        // These are not real BAML resources, they are simply typed references for a dynamic resource Key
        public static readonly ComponentResourceKey DropDownButtonStyleKey = new ComponentResourceKey(typeof(AdvToolBar), "DropDownButtonStyleKey");
        /// <summary>
        /// Each key pairs this type with a string id, so a theme dictionary can define a value
        /// under it and templates can look it up by key without referencing a concrete resource.
        /// </summary>
        public static readonly ComponentResourceKey SeparatorBrushKey = new ComponentResourceKey(typeof(AdvToolBar), "SeparatorBrushKey");
        public static readonly ComponentResourceKey HorizontalSeparatorMarginKey = new ComponentResourceKey(typeof(AdvToolBar), "HorizontalSeparatorMarginKey");
        public static readonly ComponentResourceKey VerticalSeparatorMarginKey = new ComponentResourceKey(typeof(AdvToolBar), "VerticalSeparatorMarginKey");
        public static readonly ComponentResourceKey ButtonPaddingKey = new ComponentResourceKey(typeof(AdvToolBar), "ButtonPaddingKey");
        public static readonly ComponentResourceKey ButtonCornerRadiusKey = new ComponentResourceKey(typeof(AdvToolBar), "ButtonBaseStyleKey");
        public static readonly ComponentResourceKey ButtonBackgroundKey = new ComponentResourceKey(typeof(AdvToolBar), "ButtonBackgroundKey");
        public static readonly ComponentResourceKey ButtonBorderBrushKey = new ComponentResourceKey(typeof(AdvToolBar), "ButtonBorderBrushKey");
        public static readonly ComponentResourceKey ButtonHoverBackgroundKey = new ComponentResourceKey(typeof(AdvToolBar), "ButtonHoverBackgroundKey");
        public static readonly ComponentResourceKey ButtonHoverBorderBrushKey = new ComponentResourceKey(typeof(AdvToolBar), "ButtonHoverBorderBrushKey");
        public static readonly ComponentResourceKey ButtonHoverInnerBorderBrushKey = new ComponentResourceKey(typeof(AdvToolBar), "ButtonHoverInnerBorderBrushKey");
        public static readonly ComponentResourceKey ButtonPressedBackgroundKey = new ComponentResourceKey(typeof(AdvToolBar), "ButtonPressedBackgroundKey");
        public static readonly ComponentResourceKey ButtonPressedBorderBrushKey = new ComponentResourceKey(typeof(AdvToolBar), "ButtonPressedBorderBrushKey");
        public static readonly ComponentResourceKey ButtonCheckedBackgroundKey = new ComponentResourceKey(typeof(AdvToolBar), "ButtonCheckedBackgroundKey");
        public static readonly ComponentResourceKey ButtonCheckedBorderBrushKey = new ComponentResourceKey(typeof(AdvToolBar), "ButtonCheckedBorderBrushKey");
        public static readonly ComponentResourceKey BackgroundKey = new ComponentResourceKey(typeof(AdvToolBar), "BackgroundKey");
        public static readonly ComponentResourceKey BorderBrushKey = new ComponentResourceKey(typeof(AdvToolBar), "BorderBrushKey");
        public static readonly ComponentResourceKey ThumbGlyphStrokeKey = new ComponentResourceKey(typeof(AdvToolBar), "ThumbGlyphStrokeKey");
        public static readonly ComponentResourceKey ControlBorderBrushKey = new ComponentResourceKey(typeof(AdvToolBar), "ControlBorderBrushKey");
        public static readonly ComponentResourceKey ControlBackgroundKey = new ComponentResourceKey(typeof(AdvToolBar), "ControlBackgroundKey");
        public static readonly ComponentResourceKey ControlHighlightBorderBrushKey = new ComponentResourceKey(typeof(AdvToolBar), "ControlHighlightBorderBrushKey");
        public static readonly ComponentResourceKey ControlHighlightBackgroundKey = new ComponentResourceKey(typeof(AdvToolBar), "ControlHighlightBackgroundKey");
        public static readonly ComponentResourceKey OverflowToggleButtonStyleKey = new ComponentResourceKey(typeof(AdvToolBar), "OverflowToggleButtonStyleKey");
        public static readonly ComponentResourceKey OverflowToggleButtonBackgroundKey = new ComponentResourceKey(typeof(AdvToolBar), "OverflowToggleButtonBackgroundKey");
        public static readonly ComponentResourceKey OverflowPanelBackgroundKey = new ComponentResourceKey(typeof(AdvToolBar), "OverflowPanelBackgroundKey");
        public static readonly ComponentResourceKey OverflowPanelBorderBrushKey = new ComponentResourceKey(typeof(AdvToolBar), "OverflowPanelBorderBrushKey");
        public static readonly ComponentResourceKey ToolBarTrayBackgroundKey = new ComponentResourceKey(typeof(AdvToolBar), "ToolBarTrayBackgroundKey");

        /// <summary>
        /// Defaults to false, so when there are no overflow items and no CustomObject, the overflow
        /// button is collapsed rather than shown disabled.
        /// </summary>
        public static readonly DependencyProperty AlwaysShowOverflowButtonProperty = DependencyProperty.Register("AlwaysShowOverflowButton", typeof(bool), typeof(AdvToolBar), new PropertyMetadata(false));
        /// <summary>
        /// Registered without metadata, so the value-type default applies: a zero radius on every
        /// corner.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(AdvToolBar));
        /// <summary>
        /// No change callback is registered here; OnPropertyChanged watches this property instead,
        /// because a non-null value keeps the overflow button enabled even when no items overflow.
        /// </summary>
        public static readonly DependencyProperty CustomObjectProperty = DependencyProperty.Register("CustomObject", typeof(object), typeof(AdvToolBar), new PropertyMetadata((PropertyChangedCallback)null));
        /// <summary>
        /// The class code never reads this template; it is only exposed so the control template can
        /// render CustomObject with it.
        /// </summary>
        public static readonly DependencyProperty CustomObjectTemplateProperty = DependencyProperty.Register("CustomObjectTemplate", typeof(DataTemplate), typeof(AdvToolBar), new PropertyMetadata((PropertyChangedCallback)null));

        static AdvToolBar()
        {
            // Makes the theme lookup use the AdvToolBar style rather than the inherited ToolBar
            // style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AdvToolBar), new FrameworkPropertyMetadata(typeof(AdvToolBar)));
        }

        /// <summary>
        /// Stays null until OnApplyTemplate finds a ToggleButton named "OverflowButton". It remains
        /// null if the template has no such part, and then SetOverflowButtonVisibility does
        /// nothing.
        /// </summary>
        private ToggleButton _OverflowButton;
        #endregion Internal implementation

        #region Public and Protected Members
        /// <summary>
        /// Gets or sets whether the overflow button is shown when there is not overflow content or custom object to show.
        /// </summary>
        [Browsable(true), Category("AdvToolBar"), System.ComponentModel.Description("Determines whether the overflow button is shown when there is no overflow content or custom object to show.")]
        public bool AlwaysShowOverflowButton
        {
            get { return (bool)GetValue(AlwaysShowOverflowButtonProperty); }
            set { SetValue(AlwaysShowOverflowButtonProperty, value); }
        }
        /// <summary>
        /// Gets or sets the CornerRadius for the border of this control.
        /// </summary>
        [Browsable(true), Category("AdvToolBar"), System.ComponentModel.Description("The CornerRadius for the border of this control.")]
        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }
        /// <summary>
        /// Gets or sets the custom object that is shown in the overflow panel.
        /// </summary>
        [Browsable(true), Category("AdvToolBar"), Description("Custom content for the overflow panel.")]
        public object CustomObject
        {
            get { return (object)GetValue(CustomObjectProperty); }
            set { SetValue(CustomObjectProperty, value); }
        }
        /// <summary>
        /// Gets or sets the data template used to display content of CustomObject property if object is not ready a UIElement.
        /// </summary>
        [Browsable(true), Category("AdvToolBar"), Description("A data template showing how to render CustomObject.")]
        public DataTemplate CustomObjectTemplate
        {
            get { return (DataTemplate)GetValue(CustomObjectTemplateProperty); }
            set { SetValue(CustomObjectTemplateProperty, value); }
        }
        /// <summary>
        /// Is gets invoked when ApplyTemplate is most likely about to be called, though this is not guaranteed. 
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // When the toolbar has no ToolBarTray ancestor, the IsLocked attached property is set
            // on the toolbar itself. Inside a tray it is left alone, so the tray's own setting
            // applies.
            var toolBarTray = this.GetVisualParent<ToolBarTray>();
            if (toolBarTray == null)
                ToolBarTray.SetIsLocked(this, true);

            // The "as" cast yields null for a missing part or one of another type, and the null
            // guard in SetOverflowButtonVisibility relies on that.
            _OverflowButton = GetTemplateChild("OverflowButton") as ToggleButton;
            // Called here directly so the button's first state is right even if none of the
            // watched properties ever changes.
            SetOverflowButtonVisibility();
        }
        /// <summary>
        /// This method is invoked whenever the effective value of any dependency property on this <see cref="DependencyObject" /> has been updated.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // ToolBar updates HasOverflowItems during its layout pass. The visibility update is
            // therefore queued at Background priority instead of changing the button inside that
            // pass. Each qualifying change queues its own call.
            if (e.Property == HasOverflowItemsProperty || e.Property == CustomObjectProperty || e.Property == AlwaysShowOverflowButtonProperty)
                this.Dispatcher.BeginInvoke(new Action(SetOverflowButtonVisibility), System.Windows.Threading.DispatcherPriority.Background);
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);

            // The default of a reference type is null, so only the container types matched below
            // receive a style.
            var componentResourceKey = default(ComponentResourceKey);

            var type = element.GetType();

            // The comparison is on the exact runtime type, so a class derived from PopupButton
            // does not get the drop-down style.
            if (type == typeof(PopupButton))
                componentResourceKey = DropDownButtonStyleKey;

            if (componentResourceKey != null)
            {
                var fe = (FrameworkElement)element;
                // The resource reference is only set when the helper reports Style as unset, so a
                // style given explicitly on the item wins. SetResourceReference behaves like a
                // DynamicResource, so a theme dictionary swapped later still applies.
                if (DependencyExtensions.IsUnsetValue(FrameworkElement.StyleProperty, fe, true))
                    fe.SetResourceReference(FrameworkElement.StyleProperty, componentResourceKey);
            }
        }

        private void SetOverflowButtonVisibility()
        {
            if (_OverflowButton == null)
                return;

            var visible = true;
            var enabled = true;

            // When there are overflow items or a CustomObject, the button is shown and enabled.
            // When neither exists, the button is disabled and shown only if
            // AlwaysShowOverflowButton is true. Example: no overflow items, CustomObject null and
            // AlwaysShowOverflowButton true give a visible but disabled button; with false the
            // button is collapsed.
            if (!HasOverflowItems && CustomObject == null)
            {
                enabled = false;
                visible = AlwaysShowOverflowButton;
            }

            _OverflowButton.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
            _OverflowButton.IsEnabled = enabled;

            // Showing or collapsing the button changes the toolbar's desired size, so a new
            // measure and a forced layout pass are queued after this update instead of running
            // while the current pass may still be in progress.
            Dispatcher.BeginInvoke(new Action(() => { InvalidateMeasure(); UpdateLayout(); }), System.Windows.Threading.DispatcherPriority.Background);
        }
        #endregion Public and Protected Members
    }
}
