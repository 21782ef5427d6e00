/*
 * Backs a resource dictionary for combo box, list box and tab control resources and publishes the
 * ComponentResourceKey fields that name them. Each key pairs typeof(SelectorResources) with an id
 * string. The fields are static and built once when the type is first used, so markup and code can
 * reference them without constructing the dictionary. WPF matches keys on both type and string, so
 * these ids never collide with the same strings declared under ButtonResources or MenuResources.
 */
using System.Windows;

namespace DevComponents.WPF.Controls
{
    public partial class SelectorResources : ResourceDictionary
    {
        /// <summary>
        /// Runs the generated InitializeComponent so the dictionary gets its entries from markup.
        /// The static keys are independent of this call and are available before any instance
        /// exists.
        /// </summary>
        public SelectorResources()
        {
            this.InitializeComponent();
        }

        #region Resource Keys

        /// <summary>
        /// ComboBox has one style key but two template keys, IsEditable and NonIsEditable. These
        /// are distinct ids and so two separate resources, and nothing in this class picks between
        /// them.
        /// </summary>
        public static readonly ComponentResourceKey ComboBoxStyleKey = new ComponentResourceKey(typeof(SelectorResources), "ComboBoxStyleKey");
        public static readonly ComponentResourceKey ComboBoxIsEditableTemplateKey = new ComponentResourceKey(typeof(SelectorResources), "ComboBoxIsEditableTemplateKey");
        public static readonly ComponentResourceKey ComboBoxNonIsEditableTemplateKey = new ComponentResourceKey(typeof(SelectorResources), "ComboBoxNonIsEditableTemplateKey");
        /// <summary>
        /// Item style keys for ComboBox and ListBox are separate ids from the container style keys,
        /// so each resolves on its own.
        /// </summary>
        public static readonly ComponentResourceKey ComboBoxItemStyleKey = new ComponentResourceKey(typeof(SelectorResources), "ComboBoxItemStyleKey");

        public static readonly ComponentResourceKey ListBoxStyleKey = new ComponentResourceKey(typeof(SelectorResources), "ListBoxStyleKey");
        public static readonly ComponentResourceKey ListBoxItemStyleKey = new ComponentResourceKey(typeof(SelectorResources), "ListBoxItemStyleKey");
        
        /// <summary>
        /// ComboBoxToggleButtonGlyphBrushKey and MouseOverToggleButtonHighlightBrushKey belong to
        /// this class, not to ButtonResources. A lookup must use SelectorResources as the type even
        /// though the names mention a toggle button.
        /// </summary>
        public static readonly ComponentResourceKey ComboBoxCornerRadiusKey = new ComponentResourceKey(typeof(SelectorResources), "ComboBoxCornerRadiusKey");
        public static readonly ComponentResourceKey ComboBoxPaddingKey = new ComponentResourceKey(typeof(SelectorResources), "ComboBoxPaddingKey");
        public static readonly ComponentResourceKey ComboBoxToggleButtonGlyphBrushKey = new ComponentResourceKey(typeof(SelectorResources), "ComboBoxToggleButtonGlyphBrushKey");
        public static readonly ComponentResourceKey MouseOverToggleButtonHighlightBrushKey = new ComponentResourceKey(typeof(SelectorResources), "MouseOverToggleButtonHighlightBrushKey");

        /// <summary>
        /// Combo box item keys cover only one highlight state: brush, border, inner border and
        /// foreground. There is no selected or pressed set for items here.
        /// </summary>
        public static readonly ComponentResourceKey ComboBoxItemCornerRadiusKey = new ComponentResourceKey(typeof(SelectorResources), "ComboBoxItemCornerRadiusKey");
        public static readonly ComponentResourceKey ComboBoxItemPaddingKey = new ComponentResourceKey(typeof(SelectorResources), "ComboBoxItemPaddingKey");
        public static readonly ComponentResourceKey ComboBoxItemHighlightBrushKey = new ComponentResourceKey(typeof(SelectorResources), "ComboBoxItemHighlightBrushKey");
        public static readonly ComponentResourceKey ComboBoxItemHighlightBorderBrushKey = new ComponentResourceKey(typeof(SelectorResources), "ComboBoxItemHighlightBorderBrushKey");
        public static readonly ComponentResourceKey ComboBoxItemHighlightInnerBorderBrushKey = new ComponentResourceKey(typeof(SelectorResources), "ComboBoxItemHighlightInnerBorderBrushKey");
        public static readonly ComponentResourceKey ComboBoxItemHighlightForegroundKey = new ComponentResourceKey(typeof(SelectorResources), "ComboBoxItemHighlightForegroundKey");

        /// <summary>
        /// The DropDown keys carry no ComboBox prefix. Because they are declared on
        /// SelectorResources, they stay distinct from any same-named id under another type.
        /// </summary>
        public static readonly ComponentResourceKey DropDownCornerRadiusKey = new ComponentResourceKey(typeof(SelectorResources), "DropDownCornerRadiusKey");
        public static readonly ComponentResourceKey DropDownPaddingKey = new ComponentResourceKey(typeof(SelectorResources), "DropDownPaddingKey");
        public static readonly ComponentResourceKey DropDownBorderBrushKey = new ComponentResourceKey(typeof(SelectorResources), "DropDownBorderBrushKey");
        public static readonly ComponentResourceKey DropDownBackgroundKey = new ComponentResourceKey(typeof(SelectorResources), "DropDownBackgroundKey");
        public static readonly ComponentResourceKey DropDownGlyphBrushKey = new ComponentResourceKey(typeof(SelectorResources), "DropDownGlyphBrushKey");

        /// <summary>
        /// List box container keys are limited to background, border brush and padding. The
        /// item-level keys follow separately.
        /// </summary>
        public static readonly ComponentResourceKey ListBoxBackgroundKey = new ComponentResourceKey(typeof(SelectorResources), "ListBoxBackgroundKey");
        public static readonly ComponentResourceKey ListBoxBorderBrushKey = new ComponentResourceKey(typeof(SelectorResources), "ListBoxBorderBrushKey");
        public static readonly ComponentResourceKey ListBoxPaddingKey = new ComponentResourceKey(typeof(SelectorResources), "ListBoxPaddingKey");

        /// <summary>
        /// List box item selection has two parallel sets, Selected and SelectedInactive. Selected
        /// has background, border, foreground and inner border. SelectedInactive has background,
        /// border and inner border but no foreground key of its own.
        /// </summary>
        public static readonly ComponentResourceKey ListBoxItemCornerRadiusKey = new ComponentResourceKey(typeof(SelectorResources), "ListBoxItemCornerRadiusKey");
        public static readonly ComponentResourceKey ListBoxItemPaddingKey = new ComponentResourceKey(typeof(SelectorResources), "ListBoxItemPaddingKey");
        public static readonly ComponentResourceKey ListBoxItemSelectedBackgroundKey = new ComponentResourceKey(typeof(SelectorResources), "ListBoxItemSelectedBackgroundKey");
        public static readonly ComponentResourceKey ListBoxItemSelectedBorderBrushKey = new ComponentResourceKey(typeof(SelectorResources), "ListBoxItemSelectedBorderBrushKey");
        public static readonly ComponentResourceKey ListBoxItemSelectedForegroundKey = new ComponentResourceKey(typeof(SelectorResources), "ListBoxItemSelectedForegroundKey");
        public static readonly ComponentResourceKey ListBoxItemSelectedInnerBorderBrushKey = new ComponentResourceKey(typeof(SelectorResources), "ListBoxItemSelectedInnerBorderBrushKey");
        public static readonly ComponentResourceKey ListBoxItemSelectedInactiveBackgroundKey = new ComponentResourceKey(typeof(SelectorResources), "ListBoxItemSelectedInactiveBackgroundKey");
        public static readonly ComponentResourceKey ListBoxItemSelectedInactiveBorderBrushKey = new ComponentResourceKey(typeof(SelectorResources), "ListBoxItemSelectedInactiveBorderBrushKey");
        public static readonly ComponentResourceKey ListBoxItemSelectedInactiveInnerBorderBrushKey = new ComponentResourceKey(typeof(SelectorResources), "ListBoxItemSelectedInactiveInnerBorderBrushKey");

        /// <summary>
        /// Tab keys start with the control and item style keys. Next come control-level border,
        /// background, panel margin and item spacing, and then the per-item state groups.
        /// </summary>
        public static readonly ComponentResourceKey TabControlStyleKey = new ComponentResourceKey(typeof(SelectorResources), "TabControlStyleKey");
        public static readonly ComponentResourceKey TabItemStyleKey = new ComponentResourceKey(typeof(SelectorResources), "TabItemStyleKey");
        public static readonly ComponentResourceKey TabControlBorderBrushKey = new ComponentResourceKey(typeof(SelectorResources), "TabControlBorderBrushKey");
        public static readonly ComponentResourceKey TabControlBackgroundKey = new ComponentResourceKey(typeof(SelectorResources), "TabControlBackgroundKey");
        public static readonly ComponentResourceKey TabPanelMarginKey = new ComponentResourceKey(typeof(SelectorResources), "TabPanelMarginKey");
        public static readonly ComponentResourceKey TabItemSpacingKey = new ComponentResourceKey(typeof(SelectorResources), "TabItemSpacingKey");
        /// <summary>
        /// Tab item states Normal, Selected and MouseOver each have BorderBrush, InnerBorderBrush,
        /// Background and Foreground, in that order. Disabled below has only Background,
        /// BorderBrush and Foreground, with no inner border key.
        /// </summary>
        public static readonly ComponentResourceKey TabItemNormalBorderBrushKey = new ComponentResourceKey(typeof(SelectorResources), "TabItemNormalBorderBrushKey");
        public static readonly ComponentResourceKey TabItemNormalInnerBorderBrushKey = new ComponentResourceKey(typeof(SelectorResources), "TabItemNormalInnerBorderBrushKey");
        public static readonly ComponentResourceKey TabItemNormalBackgroundKey = new ComponentResourceKey(typeof(SelectorResources), "TabItemNormalBackgroundKey");
        public static readonly ComponentResourceKey TabItemNormalForegroundKey = new ComponentResourceKey(typeof(SelectorResources), "TabItemNormalForegroundKey");
        public static readonly ComponentResourceKey TabItemSelectedBorderBrushKey = new ComponentResourceKey(typeof(SelectorResources), "TabItemSelectedBorderBrushKey");
        public static readonly ComponentResourceKey TabItemSelectedInnerBorderBrushKey = new ComponentResourceKey(typeof(SelectorResources), "TabItemSelectedInnerBorderBrushKey");
        public static readonly ComponentResourceKey TabItemSelectedBackgroundKey = new ComponentResourceKey(typeof(SelectorResources), "TabItemSelectedBackgroundKey");
        public static readonly ComponentResourceKey TabItemSelectedForegroundKey = new ComponentResourceKey(typeof(SelectorResources), "TabItemSelectedForegroundKey");
        public static readonly ComponentResourceKey TabItemMouseOverBorderBrushKey = new ComponentResourceKey(typeof(SelectorResources), "TabItemMouseOverBorderBrushKey");
        public static readonly ComponentResourceKey TabItemMouseOverInnerBorderBrushKey = new ComponentResourceKey(typeof(SelectorResources), "TabItemMouseOverInnerBorderBrushKey");
        public static readonly ComponentResourceKey TabItemMouseOverBackgroundKey = new ComponentResourceKey(typeof(SelectorResources), "TabItemMouseOverBackgroundKey");
        public static readonly ComponentResourceKey TabItemMouseOverForegroundKey = new ComponentResourceKey(typeof(SelectorResources), "TabItemMouseOverForegroundKey");
        /// <summary>
        /// The Disabled group lists Background before BorderBrush, unlike the other states. Order
        /// here has no effect, since each key is matched by its type and id, not by position.
        /// </summary>
        public static readonly ComponentResourceKey TabItemDisabledBackgroundKey = new ComponentResourceKey(typeof(SelectorResources), "TabItemDisabledBackgroundKey");
        public static readonly ComponentResourceKey TabItemDisabledBorderBrushKey = new ComponentResourceKey(typeof(SelectorResources), "TabItemDisabledBorderBrushKey");
        public static readonly ComponentResourceKey TabItemDisabledForegroundKey = new ComponentResourceKey(typeof(SelectorResources), "TabItemDisabledForegroundKey");

        #endregion
    }
}
