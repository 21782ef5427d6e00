using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Represents a wizard button used for navigation.
    /// </summary>
    public class WizardButton : Button
    {
        /// <summary>
        /// Defines the key to the focused border brush.
        /// </summary>
        public static readonly ComponentResourceKey FocusedBorderBrushKey;
        /// <summary>
        /// Defines the key to the hover background brush.
        /// </summary>
        public static readonly ComponentResourceKey HoverBackgroundKey;
        /// <summary>
        /// Defines the key to the hover border brush.
        /// </summary>
        public static readonly ComponentResourceKey HoverBorderBrushKey;
        /// <summary>
        /// Defines the key to the pressed background brush.
        /// </summary>
        public static readonly ComponentResourceKey PressedBackgroundKey;
        /// <summary>
        /// Defines the key to the pressed border brush.
        /// </summary>
        public static readonly ComponentResourceKey PressedBorderBrushKey;
        /// <summary>
        /// Defines the key to the hover foreground brush.
        /// </summary>
        public static readonly ComponentResourceKey HoverForegroundKey;
        /// <summary>
        /// Defines the key to the focused visual style key.
        /// </summary>
        public static readonly ComponentResourceKey FocusVisualStyleKey;

        /// <summary>
        /// Defines the CornerRadius property.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty;
        /// <summary>
        /// Defines the Description property.
        /// </summary>
        public static readonly DependencyProperty DescriptionProperty;
        /// <summary>
        /// Defines the DescriptionTemplate property.
        /// </summary>
        public static readonly DependencyProperty DescriptionTemplateProperty;
        /// <summary>
        /// Defines the Image property.
        /// </summary>
        public static readonly DependencyProperty ImageProperty;

        /// <summary>
        /// Initializes the <see cref="WizardButton"/> class.
        /// </summary>
        static WizardButton()
        {
            // Resource keys are scoped to this type, so themes can supply brushes under them
            // without clashing with other controls' keys.
            FocusedBorderBrushKey = new ComponentResourceKey(typeof(WizardButton), "FocusedBorderBrushKey");
            HoverBackgroundKey = new ComponentResourceKey(typeof(WizardButton), "HoverBackgroundKey");
            HoverBorderBrushKey = new ComponentResourceKey(typeof(WizardButton), "HoverBorderBrushKey");
            PressedBackgroundKey = new ComponentResourceKey(typeof(WizardButton), "PressedBackgroundKey");
            PressedBorderBrushKey = new ComponentResourceKey(typeof(WizardButton), "PressedBorderBrushKey");
            HoverForegroundKey = new ComponentResourceKey(typeof(WizardButton), "HoverForegroundKey");
            FocusVisualStyleKey = new ComponentResourceKey(typeof(WizardButton), "FocusVisualStyleKey");

            #region Dependency Properties

            // AddOwner reuses the Border property, so a template can bind a Border's CornerRadius
            // straight to this value.
            CornerRadiusProperty = Border.CornerRadiusProperty.AddOwner(typeof(WizardButton));
            DescriptionProperty = DependencyProperty.Register("Description", typeof(object), typeof(WizardButton), new PropertyMetadata(null));
            DescriptionTemplateProperty = DependencyProperty.Register("DescriptionTemplate", typeof(DataTemplate), typeof(WizardButton), new PropertyMetadata(null));
            ImageProperty = DependencyProperty.Register("Image", typeof(ImageSource), typeof(WizardButton), new PropertyMetadata(null));

            #endregion

            // Makes the control look up the implicit style keyed by WizardButton instead of
            // inheriting the Button style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(WizardButton), new FrameworkPropertyMetadata(typeof(WizardButton)));
        }

        #region Public Properties

        /// <summary>
        /// Gets or sets the corner radius of the button.
        /// </summary>
        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            // SetCurrentValue changes the value without replacing a binding or a style setter that
            // supplies it.
            set { SetCurrentValue(CornerRadiusProperty, value); }
        }

        /// <summary>
        /// Gets or sets the description of the button.
        /// </summary>
        public object Description
        {
            get { return GetValue(DescriptionProperty); }
            set { SetCurrentValue(DescriptionProperty, value); }
        }

        /// <summary>
        /// Gets or sets the description template of the button.
        /// </summary>
        public DataTemplate DescriptionTemplate
        {
            get { return (DataTemplate)GetValue(DescriptionTemplateProperty); }
            set { SetCurrentValue(DescriptionTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the image source of the button.
        /// </summary>
        public ImageSource Image
        {
            get { return (ImageSource)GetValue(ImageProperty); }
            set { SetCurrentValue(ImageProperty, value); }
        }

        #endregion

        #region Base Class Overrides

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Only a default button takes logical focus in its focus scope once its template is
            // applied, so Enter reaches it without a click.
            if (IsDefault)
            {
                FocusManager.SetFocusedElement(FocusManager.GetFocusScope(this), this);
            }
        }

        #endregion
    }
}
