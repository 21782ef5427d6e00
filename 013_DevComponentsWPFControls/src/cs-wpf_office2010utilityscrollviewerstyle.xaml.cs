/*
 * A resource dictionary whose constructor loads its markup through InitializeComponent. Its
 * ComponentResourceKey fields let controls and other dictionaries look up its scroll viewer and
 * scroll bar resources. Each of the 24 keys pairs this type with a string id identical to the
 * field name. A ComponentResourceKey equals another that has the same type and id, so markup
 * declaring a key with those two values resolves to the same resource. Changing an id string must
 * be matched in every piece of markup that names it.
 */
using System.Windows;
using System.Windows.Markup;

namespace DevComponents.WPF.Controls {
    public partial class Office2010UtilityScrollViewerStyle : ResourceDictionary, IComponentConnector {
        /// <summary>
        /// InitializeComponent is what fills the dictionary's entries from markup, so it has to run
        /// before any lookup.
        /// </summary>
        public Office2010UtilityScrollViewerStyle() { this.InitializeComponent(); }

        /// <summary>
        /// Keys for the whole-control styles, one for the scroll viewer and one for the scroll bar.
        /// </summary>
        public static readonly ComponentResourceKey ScrollViewerStyleKey = new ComponentResourceKey(typeof(Office2010UtilityScrollViewerStyle), "ScrollViewerStyleKey");
        public static readonly ComponentResourceKey ScrollBarStyleKey = new ComponentResourceKey(typeof(Office2010UtilityScrollViewerStyle), "ScrollBarStyleKey");
        /// <summary>
        /// The id's spelling, Gliff, must stay as written, because key equality compares the id
        /// string exactly.
        /// </summary>
        public static readonly ComponentResourceKey ScrollBarThumbGliffStrokeKey = new ComponentResourceKey(typeof(Office2010UtilityScrollViewerStyle), "ScrollBarThumbGliffStrokeKey");
        /// <summary>
        /// Four glyph-fill keys, one for each direction and orientation of the repeat buttons.
        /// </summary>
        public static readonly ComponentResourceKey ScrollBarVerticalDecrementRepeatGlyphFillKey = new ComponentResourceKey(typeof(Office2010UtilityScrollViewerStyle), "ScrollBarVerticalDecrementRepeatGlyphFillKey");
        public static readonly ComponentResourceKey ScrollBarVerticalIncrementRepeatGlyphFillKey = new ComponentResourceKey(typeof(Office2010UtilityScrollViewerStyle), "ScrollBarVerticalIncrementRepeatGlyphFillKey");
        public static readonly ComponentResourceKey ScrollBarHorizontalDecrementRepeatGlyphFillKey = new ComponentResourceKey(typeof(Office2010UtilityScrollViewerStyle), "ScrollBarHorizontalDecrementRepeatGlyphFillKey");
        public static readonly ComponentResourceKey ScrollBarHorizontalIncrementRepeatGlyphFillKey = new ComponentResourceKey(typeof(Office2010UtilityScrollViewerStyle), "ScrollBarHorizontalIncrementRepeatGlyphFillKey");
        /// <summary>
        /// Thumb keys come in normal, hover and pressed sets, each being a border brush key
        /// followed by vertical and horizontal background keys.
        /// </summary>
        public static readonly ComponentResourceKey ScrollBarThumbNormalBorderBrushKey = new ComponentResourceKey(typeof(Office2010UtilityScrollViewerStyle), "ScrollBarThumbNormalBorderBrushKey");
        public static readonly ComponentResourceKey ScrollBarVerticalThumbNormalBackgroundKey = new ComponentResourceKey(typeof(Office2010UtilityScrollViewerStyle), "ScrollBarVerticalThumbNormalBackgroundKey");
        public static readonly ComponentResourceKey ScrollBarHorizontalThumbNormalBackgroundKey = new ComponentResourceKey(typeof(Office2010UtilityScrollViewerStyle), "ScrollBarHorizontalThumbNormalBackgroundKey");
        public static readonly ComponentResourceKey ScrollBarThumbHoverBorderBrushKey = new ComponentResourceKey(typeof(Office2010UtilityScrollViewerStyle), "ScrollBarThumbHoverBorderBrushKey");
        public static readonly ComponentResourceKey ScrollBarVerticalThumbHoverBackgroundKey = new ComponentResourceKey(typeof(Office2010UtilityScrollViewerStyle), "ScrollBarVerticalThumbHoverBackgroundKey");
        public static readonly ComponentResourceKey ScrollBarHorizontalThumbHoverBackgroundKey = new ComponentResourceKey(typeof(Office2010UtilityScrollViewerStyle), "ScrollBarHorizontalThumbHoverBackgroundKey");
        public static readonly ComponentResourceKey ScrollBarThumbPressedBorderBrushKey = new ComponentResourceKey(typeof(Office2010UtilityScrollViewerStyle), "ScrollBarThumbPressedBorderBrushKey");
        public static readonly ComponentResourceKey ScrollBarVerticalThumbPressedBackgroundKey = new ComponentResourceKey(typeof(Office2010UtilityScrollViewerStyle), "ScrollBarVerticalThumbPressedBackgroundKey");
        public static readonly ComponentResourceKey ScrollBarHorizontalThumbPressedBackgroundKey = new ComponentResourceKey(typeof(Office2010UtilityScrollViewerStyle), "ScrollBarHorizontalThumbPressedBackgroundKey");
        /// <summary>
        /// Track keys: one shared border brush, then backgrounds per orientation, then pressed
        /// backgrounds per orientation for the track repeat buttons.
        /// </summary>
        public static readonly ComponentResourceKey ScrollBarTrackBorderBrushKey = new ComponentResourceKey(typeof(Office2010UtilityScrollViewerStyle), "ScrollBarTrackBorderBrushKey");
        public static readonly ComponentResourceKey VerticalScrollBarTrackBackgroundKey = new ComponentResourceKey(typeof(Office2010UtilityScrollViewerStyle), "VerticalScrollBarTrackBackgroundKey");
        public static readonly ComponentResourceKey HorizontalScrollBarTrackBackgroundKey = new ComponentResourceKey(typeof(Office2010UtilityScrollViewerStyle), "HorizontalScrollBarTrackBackgroundKey");
        public static readonly ComponentResourceKey VerticalTrackRepeatButtonPressedBackgroundKey = new ComponentResourceKey(typeof(Office2010UtilityScrollViewerStyle), "VerticalTrackRepeatButtonPressedBackgroundKey");
        public static readonly ComponentResourceKey HorizontalTrackRepeatButtonPressedBackgroundKey = new ComponentResourceKey(typeof(Office2010UtilityScrollViewerStyle), "HorizontalTrackRepeatButtonPressedBackgroundKey");
        /// <summary>
        /// Size and margin keys; the type of value each one maps to is fixed by the markup, not by
        /// the key.
        /// </summary>
        public static readonly ComponentResourceKey ScrollBarSizeKey = new ComponentResourceKey(typeof(Office2010UtilityScrollViewerStyle), "ScrollBarSizeKey");
        public static readonly ComponentResourceKey HorizontalScrollBarMarginKey = new ComponentResourceKey(typeof(Office2010UtilityScrollViewerStyle), "HorizontalScrollBarMarginKey");
        public static readonly ComponentResourceKey VerticalScrollBarMarginKey = new ComponentResourceKey(typeof(Office2010UtilityScrollViewerStyle), "VerticalScrollBarMarginKey");
    }
}
