/*
 * Exposes a resource dictionary whose entries come from its paired markup, together with public
 * static ComponentResourceKey fields whose ids name button, radio button, check box and bullet
 * resources. The fields are created once, when the type is first used, and do not depend on any
 * dictionary instance, so code and markup can refer to them without constructing ButtonResources.
 * Each key pairs typeof(ButtonResources) with an id string. WPF compares both parts, so a lookup
 * finds an entry only when it was registered under an equal key. Nothing in the class reads the
 * keys itself; they only give the dictionary entries stable names.
 */
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WPF.Controls
{
    public partial class ButtonResources : ResourceDictionary
    {
        /// <summary>
        /// The constructor does one thing: it calls InitializeComponent, the method generated for
        /// this partial class from its XAML. That call is what fills the dictionary. The static
        /// keys below are not touched here and exist whether or not an instance is ever built.
        /// </summary>
        public ButtonResources()
        {
            // Without this call the dictionary stays empty, because the entries come from the
            // loaded markup and not from the key fields declared below.
            this.InitializeComponent();
        }

        #region Resource Keys

        /// <summary>
        /// A key's identity is the pair of typeof(ButtonResources) and the id string, and two
        /// instances with the same pair compare equal. Renaming a field therefore leaves its key
        /// unchanged, but editing the string gives a different key that no longer matches lookups
        /// built from the old type and id. Because the type is part of the pair, these ids stay
        /// distinct from identical strings under MenuResources or SelectorResources.
        /// </summary>
        public static readonly ComponentResourceKey ButtonPaddingKey = new ComponentResourceKey(typeof(ButtonResources), "ButtonPaddingKey");
        public static readonly ComponentResourceKey ButtonCornerRadiusKey = new ComponentResourceKey(typeof(ButtonResources), "ButtonCornerRadiusKey");

        /// <summary>
        /// The Normal, Hover, Checked and Pressed groups each declare the same five suffixes:
        /// Foreground, BorderBrush, Background, InnerBorderBrush and BackgroundHighlight. The four
        /// sets therefore line up one to one. For example, ButtonHoverBackgroundKey is the Hover
        /// counterpart of ButtonNormalBackgroundKey, and ButtonPressedBackgroundKey is the Pressed
        /// one.
        /// </summary>
        public static readonly ComponentResourceKey ButtonNormalForegroundKey = new ComponentResourceKey(typeof(ButtonResources), "ButtonNormalForegroundKey");
        public static readonly ComponentResourceKey ButtonNormalBorderBrushKey = new ComponentResourceKey(typeof(ButtonResources), "ButtonNormalBorderBrushKey");
        public static readonly ComponentResourceKey ButtonNormalBackgroundKey = new ComponentResourceKey(typeof(ButtonResources), "ButtonNormalBackgroundKey");
        public static readonly ComponentResourceKey ButtonNormalInnerBorderBrushKey = new ComponentResourceKey(typeof(ButtonResources), "ButtonNormalInnerBorderBrushKey");
        public static readonly ComponentResourceKey ButtonNormalBackgroundHighlightKey = new ComponentResourceKey(typeof(ButtonResources), "ButtonNormalBackgroundHighlightKey");

        public static readonly ComponentResourceKey ButtonHoverForegroundKey = new ComponentResourceKey(typeof(ButtonResources), "ButtonHoverForegroundKey");
        public static readonly ComponentResourceKey ButtonHoverBorderBrushKey = new ComponentResourceKey(typeof(ButtonResources), "ButtonHoverBorderBrushKey");
        public static readonly ComponentResourceKey ButtonHoverBackgroundKey = new ComponentResourceKey(typeof(ButtonResources), "ButtonHoverBackgroundKey");
        public static readonly ComponentResourceKey ButtonHoverInnerBorderBrushKey = new ComponentResourceKey(typeof(ButtonResources), "ButtonHoverInnerBorderBrushKey");
        public static readonly ComponentResourceKey ButtonHoverBackgroundHighlightKey = new ComponentResourceKey(typeof(ButtonResources), "ButtonHoverBackgroundHighlightKey");
        
        /// <summary>
        /// The Checked set sits between Hover and Pressed and has the same five slots, so all four
        /// states together give twenty per-state keys.
        /// </summary>
        public static readonly ComponentResourceKey ButtonCheckedForegroundKey = new ComponentResourceKey(typeof(ButtonResources), "ButtonCheckedForegroundKey");
        public static readonly ComponentResourceKey ButtonCheckedBorderBrushKey = new ComponentResourceKey(typeof(ButtonResources), "ButtonCheckedBorderBrushKey");
        public static readonly ComponentResourceKey ButtonCheckedBackgroundKey = new ComponentResourceKey(typeof(ButtonResources), "ButtonCheckedBackgroundKey");
        public static readonly ComponentResourceKey ButtonCheckedInnerBorderBrushKey = new ComponentResourceKey(typeof(ButtonResources), "ButtonCheckedInnerBorderBrushKey");
        public static readonly ComponentResourceKey ButtonCheckedBackgroundHighlightKey = new ComponentResourceKey(typeof(ButtonResources), "ButtonCheckedBackgroundHighlightKey");

        public static readonly ComponentResourceKey ButtonPressedForegroundKey = new ComponentResourceKey(typeof(ButtonResources), "ButtonPressedForegroundKey");
        public static readonly ComponentResourceKey ButtonPressedBorderBrushKey = new ComponentResourceKey(typeof(ButtonResources), "ButtonPressedBorderBrushKey");
        public static readonly ComponentResourceKey ButtonPressedBackgroundKey = new ComponentResourceKey(typeof(ButtonResources), "ButtonPressedBackgroundKey");
        public static readonly ComponentResourceKey ButtonPressedInnerBorderBrushKey = new ComponentResourceKey(typeof(ButtonResources), "ButtonPressedInnerBorderBrushKey");
        public static readonly ComponentResourceKey ButtonPressedBackgroundHighlightKey = new ComponentResourceKey(typeof(ButtonResources), "ButtonPressedBackgroundHighlightKey");

        /// <summary>
        /// Radio button glyph keys come in border and background pairs for three conditions:
        /// checked, checked with hover, and checked with pressed. This group has no pair for the
        /// unchecked glyph.
        /// </summary>
        public static readonly ComponentResourceKey RadioButtonCheckedGlyphBorderBrushKey = new ComponentResourceKey(typeof(ButtonResources), "RadioButtonCheckedGlyphBorderBrushKey");
        public static readonly ComponentResourceKey RadioButtonCheckedGlyphBackgroundKey = new ComponentResourceKey(typeof(ButtonResources), "RadioButtonCheckedGlyphBackgroundKey");

        public static readonly ComponentResourceKey RadioButtonCheckedHoverGlyphBorderBrushKey = new ComponentResourceKey(typeof(ButtonResources), "RadioButtonCheckedHoverGlyphBorderBrushKey");
        public static readonly ComponentResourceKey RadioButtonCheckedHoverGlyphBackgroundKey = new ComponentResourceKey(typeof(ButtonResources), "RadioButtonCheckedHoverGlyphBackgroundKey");

        public static readonly ComponentResourceKey RadioButtonCheckedPressedGlyphBorderBrushKey = new ComponentResourceKey(typeof(ButtonResources), "RadioButtonCheckedPressedGlyphBorderBrushKey");
        public static readonly ComponentResourceKey RadioButtonCheckedPressedGlyphBackgroundKey = new ComponentResourceKey(typeof(ButtonResources), "RadioButtonCheckedPressedGlyphBackgroundKey");

        /// <summary>
        /// Check box glyph keys use one key per condition rather than a pair. There are three for
        /// the checked glyph and three for the Indeterminant ids, each split into base, Hover and
        /// Pressed. Lookups must match each id string character for character.
        /// </summary>
        public static readonly ComponentResourceKey CheckBoxCheckedGlyphBrushKey = new ComponentResourceKey(typeof(ButtonResources), "CheckBoxCheckedGlyphBrushKey");
        public static readonly ComponentResourceKey CheckBoxCheckedHoverGlyphBrushKey = new ComponentResourceKey(typeof(ButtonResources), "CheckBoxCheckedHoverGlyphBrushKey");
        public static readonly ComponentResourceKey CheckBoxCheckedPressedGlyphBrushKey = new ComponentResourceKey(typeof(ButtonResources), "CheckBoxCheckedPressedGlyphBrushKey");

        public static readonly ComponentResourceKey CheckBoxIndeterminantGlyphBrushKey = new ComponentResourceKey(typeof(ButtonResources), "CheckBoxIndeterminantGlyphBrushKey");
        public static readonly ComponentResourceKey CheckBoxIndeterminantHoverGlyphBrushKey = new ComponentResourceKey(typeof(ButtonResources), "CheckBoxIndeterminantHoverGlyphBrushKey");
        public static readonly ComponentResourceKey CheckBoxIndeterminantPressedGlyphBrushKey = new ComponentResourceKey(typeof(ButtonResources), "CheckBoxIndeterminantPressedGlyphBrushKey");

        /// <summary>
        /// Bullet keys repeat the Normal, Hover and Pressed pattern with four slots each:
        /// BorderBrush, Background, InnerBorderBrush and InnerBackground. Unlike the button groups,
        /// there is no Checked set and no Foreground key.
        /// </summary>
        public static readonly ComponentResourceKey BulletNormalBorderBrushKey = new ComponentResourceKey(typeof(ButtonResources), "BulletNormalBorderBrushKey");
        public static readonly ComponentResourceKey BulletNormalBackgroundKey = new ComponentResourceKey(typeof(ButtonResources), "BulletNormalBackgroundKey");
        public static readonly ComponentResourceKey BulletNormalInnerBorderBrushKey = new ComponentResourceKey(typeof(ButtonResources), "BulletNormalInnerBorderBrushKey");
        public static readonly ComponentResourceKey BulletNormalInnerBackgroundKey = new ComponentResourceKey(typeof(ButtonResources), "BulletNormalInnerBackgroundKey");

        public static readonly ComponentResourceKey BulletHoverBorderBrushKey = new ComponentResourceKey(typeof(ButtonResources), "BulletHoverBorderBrushKey");
        public static readonly ComponentResourceKey BulletHoverBackgroundKey = new ComponentResourceKey(typeof(ButtonResources), "BulletHoverBackgroundKey");
        public static readonly ComponentResourceKey BulletHoverInnerBorderBrushKey = new ComponentResourceKey(typeof(ButtonResources), "BulletHoverInnerBorderBrushKey");
        public static readonly ComponentResourceKey BulletHoverInnerBackgroundKey = new ComponentResourceKey(typeof(ButtonResources), "BulletHoverInnerBackgroundKey");

        public static readonly ComponentResourceKey BulletPressedBorderBrushKey = new ComponentResourceKey(typeof(ButtonResources), "BulletPressedBorderBrushKey");
        public static readonly ComponentResourceKey BulletPressedBackgroundKey = new ComponentResourceKey(typeof(ButtonResources), "BulletPressedBackgroundKey");
        public static readonly ComponentResourceKey BulletPressedInnerBorderBrushKey = new ComponentResourceKey(typeof(ButtonResources), "BulletPressedInnerBorderBrushKey");
        public static readonly ComponentResourceKey BulletPressedInnerBackgroundKey = new ComponentResourceKey(typeof(ButtonResources), "BulletPressedInnerBackgroundKey");

        /// <summary>
        /// The template and style keys for the shared base are separate ids, so they resolve to two
        /// distinct entries.
        /// </summary>
        public static readonly ComponentResourceKey ButtonBaseTemplateKey = new ComponentResourceKey(typeof(ButtonResources), "ButtonBaseTemplateKey");
        public static readonly ComponentResourceKey ButtonBaseStyleKey = new ComponentResourceKey(typeof(ButtonResources), "ButtonBaseStyleKey");

        /// <summary>
        /// The class only declares these two focus keys and does not tie one to the other.
        /// </summary>
        public static readonly ComponentResourceKey ButtonBaseFocusVisualStyleKey = new ComponentResourceKey(typeof(ButtonResources), "ButtonBaseFocusVisualStyleKey");
        public static readonly ComponentResourceKey ButtonFocusBorderBrushKey = new ComponentResourceKey(typeof(ButtonResources), "ButtonFocusBorderBrushKey");

        /// <summary>
        /// RadioButton and CheckBox each get both a style key and a template key, following the
        /// same style-plus-template shape as the base keys above.
        /// </summary>
        public static readonly ComponentResourceKey RadioButtonStyleKey = new ComponentResourceKey(typeof(ButtonResources), "RadioButtonStyleKey");
        public static readonly ComponentResourceKey RadioButtonTemplateKey = new ComponentResourceKey(typeof(ButtonResources), "RadioButtonTemplateKey");

        public static readonly ComponentResourceKey CheckBoxStyleKey = new ComponentResourceKey(typeof(ButtonResources), "CheckBoxStyleKey");
        public static readonly ComponentResourceKey CheckBoxTemplateKey = new ComponentResourceKey(typeof(ButtonResources), "CheckBoxTemplateKey");

        /// <summary>
        /// Toggle button, plain button and repeat button get only a style key here. Unlike radio
        /// button and check box, they have no template key of their own in this class.
        /// </summary>
        public static readonly ComponentResourceKey ToggleButtonStyleKey = new ComponentResourceKey(typeof(ButtonResources), "ToggleButtonStyleKey");
        public static readonly ComponentResourceKey ButtonStyleKey = new ComponentResourceKey(typeof(ButtonResources), "ButtonStyleKey");
        public static readonly ComponentResourceKey RepeatButtonStyleKey = new ComponentResourceKey(typeof(ButtonResources), "RepeatButtonStyleKey");

        #endregion
    }
}
