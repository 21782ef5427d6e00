/*
 * Backs a resource dictionary loaded from its paired markup and publishes ComponentResourceKey
 * fields for menu, context menu, separator and menu item resources. The keys are static and
 * created once on first use of the type, so code can refer to them without an instance. Each key
 * pairs typeof(MenuResources) with an id string, and WPF treats two keys as the same only when
 * both parts are equal.
 */
using System.Windows;

namespace DevComponents.WPF.Controls
{
    public partial class MenuResources : ResourceDictionary
    {
        /// <summary>
        /// Only loads the markup-generated content through InitializeComponent. The keys need no
        /// instance and are unaffected by this constructor.
        /// </summary>
        public MenuResources()
        {
            this.InitializeComponent();
        }

        #region Resource Keys

        /// <summary>
        /// Three style keys come first. MenuItemTemplateKey and MenuItemCheckControlTemplateKey
        /// further down have their own ids, so they are separate keys from MenuItemStyleKey.
        /// </summary>
        public static readonly ComponentResourceKey VerticalMenuStyleKey = new ComponentResourceKey(typeof(MenuResources), "VerticalMenuStyleKey");
        public static readonly ComponentResourceKey ContextMenuStyleKey = new ComponentResourceKey(typeof(MenuResources), "ContextMenuStyleKey");
        public static readonly ComponentResourceKey MenuItemStyleKey = new ComponentResourceKey(typeof(MenuResources), "MenuItemStyleKey");
        
        /// <summary>
        /// Each field name equals its id string. That match is only a convention, because lookups
        /// compare the string and the type, not the field name.
        /// </summary>
        public static readonly ComponentResourceKey ContextMenuBackgroundKey = new ComponentResourceKey(typeof(MenuResources), "ContextMenuBackgroundKey");
        public static readonly ComponentResourceKey ContextMenuBorderBrushKey = new ComponentResourceKey(typeof(MenuResources), "ContextMenuBorderBrushKey");
        public static readonly ComponentResourceKey ContextMenuLeftMarginBorderBrushKey = new ComponentResourceKey(typeof(MenuResources), "ContextMenuLeftMarginBorderBrushKey");
        public static readonly ComponentResourceKey ContextMenuLeftMarginBackgroundKey = new ComponentResourceKey(typeof(MenuResources), "ContextMenuLeftMarginBackgroundKey");
        public static readonly ComponentResourceKey ContextMenuLeftMarginWidthKey = new ComponentResourceKey(typeof(MenuResources), "ContextMenuLeftMarginWidthKey");

        public static readonly ComponentResourceKey ContextMenuPaddingKey = new ComponentResourceKey(typeof(MenuResources), "ContextMenuPaddingKey");
        public static readonly ComponentResourceKey ContextMenuCornerRadiusKey = new ComponentResourceKey(typeof(MenuResources), "ContextMenuCornerRadiusKey");

        /// <summary>
        /// The separator keys are declared on MenuResources, so a lookup must pass this type
        /// together with the id to match them.
        /// </summary>
        public static readonly ComponentResourceKey SeparatorBrushKey = new ComponentResourceKey(typeof(MenuResources), "SeparatorBrushKey");
        public static readonly ComponentResourceKey SeparatorSizeKey = new ComponentResourceKey(typeof(MenuResources), "SeparatorSizeKey");
        public static readonly ComponentResourceKey SeparatorMarginKey = new ComponentResourceKey(typeof(MenuResources), "SeparatorMarginKey");

        public static readonly ComponentResourceKey MenuItemTemplateKey = new ComponentResourceKey(typeof(MenuResources), "MenuItemTemplateKey");
        public static readonly ComponentResourceKey MenuItemPaddingKey = new ComponentResourceKey(typeof(MenuResources), "MenuItemPaddingKey");
        public static readonly ComponentResourceKey MenuItemCornerRadiusKey = new ComponentResourceKey(typeof(MenuResources), "MenuItemCornerRadiusKey");

        /// <summary>
        /// Menu item keys cover highlight border, inner border, background and foreground, plus
        /// plain and disabled foreground. There is no hover or pressed group like the ones in
        /// ButtonResources.
        /// </summary>
        public static readonly ComponentResourceKey MenuItemHighlightBorderBrushKey = new ComponentResourceKey(typeof(MenuResources), "MenuItemHighlightBorderBrushKey");
        public static readonly ComponentResourceKey MenuItemHighlightInnerBorderBrushKey = new ComponentResourceKey(typeof(MenuResources), "MenuItemHighlightInnerBorderBrushKey");
        public static readonly ComponentResourceKey MenuItemHighlightBackgroundKey = new ComponentResourceKey(typeof(MenuResources), "MenuItemHighlightBackgroundKey");
        public static readonly ComponentResourceKey MenuItemForegroundKey = new ComponentResourceKey(typeof(MenuResources), "MenuItemForegroundKey");
        public static readonly ComponentResourceKey MenuItemHighlightForegroundKey = new ComponentResourceKey(typeof(MenuResources), "MenuItemHighlightForegroundKey");
        public static readonly ComponentResourceKey MenuItemDisabledForegroundKey = new ComponentResourceKey(typeof(MenuResources), "MenuItemDisabledForegroundKey");
        public static readonly ComponentResourceKey MenuItemCheckControlTemplateKey = new ComponentResourceKey(typeof(MenuResources), "MenuItemCheckControlTemplateKey");

        #endregion
    }
}
