#pragma warning disable 1591

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Interaction logic for Office2013ScrollViewerStyle.xaml
    /// </summary>
    public partial class Office2013ScrollViewerStyle
    {
        /// <summary>
        /// Six style keys follow: the whole scroll viewer, its horizontal and vertical scroll bars,
        /// the small-step and big-step repeat buttons, and the thumb. ComponentResourceKey equality
        /// depends on both the type and the id, so changing either the string or the type breaks
        /// lookups that use the old key.
        /// </summary>
        public static readonly System.Windows.ComponentResourceKey ScrollViewerStyleKey = new System.Windows.ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "ScrollViewerStyleKey");
        public static readonly System.Windows.ComponentResourceKey HorizontalScrollBarStyleKey = new System.Windows.ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "HorizontalScrollBarStyleKey");
        public static readonly System.Windows.ComponentResourceKey VerticalScrollBarStyleKey = new System.Windows.ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "VerticalScrollBarStyleKey");
        public static readonly System.Windows.ComponentResourceKey SmallStepRepeatButtonStyleKey = new System.Windows.ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "SmallStepRepeatButtonStyleKey");
        public static readonly System.Windows.ComponentResourceKey BigStepRepeatButtonStyleKey = new System.Windows.ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "BigStepRepeatButtonStyleKey");
        public static readonly System.Windows.ComponentResourceKey ThumbStyleKey = new System.Windows.ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "ThumbStyleKey");
        /// <summary>
        /// Brush keys from here on describe colours rather than whole styles: the bar background,
        /// then the small-step button's resting background, border and glyph fill.
        /// </summary>
        public static readonly System.Windows.ComponentResourceKey ScrollBarBackgroundKey = new System.Windows.ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "ScrollBarBackgroundKey");
        public static readonly System.Windows.ComponentResourceKey SmallStepRepeatButtonBackgroundKey = new System.Windows.ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "SmallStepRepeatButtonBackgroundKey");
        public static readonly System.Windows.ComponentResourceKey SmallStepRepeatButtonBorderBrushKey = new System.Windows.ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "SmallStepRepeatButtonBorderBrushKey");
        public static readonly System.Windows.ComponentResourceKey SmallStepRepeatButtonGlyphFillKey = new System.Windows.ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "SmallStepRepeatButtonGlyphFillKey");

        /// <summary>
        /// Hover and pressed variants of the small-step button's background and border, kept as
        /// separate keys so each state can be recoloured on its own.
        /// </summary>
        public static readonly System.Windows.ComponentResourceKey SmallStepRepeatButtonHoverBackgroundKey = new System.Windows.ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "SmallStepRepeatButtonHoverBackgroundKey");
        public static readonly System.Windows.ComponentResourceKey SmallStepRepeatButtonHoverBorderBrushKey = new System.Windows.ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "SmallStepRepeatButtonHoverBorderBrushKey");
        public static readonly System.Windows.ComponentResourceKey SmallStepRepeatButtonPressedBackgroundKey = new System.Windows.ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "SmallStepRepeatButtonPressedBackgroundKey");
        public static readonly System.Windows.ComponentResourceKey SmallStepRepeatButtonPressedBorderBrushKey = new System.Windows.ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "SmallStepRepeatButtonPressedBorderBrushKey");
        /// <summary>
        /// Thumb brushes follow the same pattern: resting border and background, then hover and
        /// pressed pairs.
        /// </summary>
        public static readonly System.Windows.ComponentResourceKey ThumbBorderBrushKey = new System.Windows.ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "ThumbBorderBrushKey");
        public static readonly System.Windows.ComponentResourceKey ThumbBackgroundKey = new System.Windows.ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "ThumbBackgroundKey");
        public static readonly System.Windows.ComponentResourceKey ThumbHoverBackgroundKey = new System.Windows.ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "ThumbHoverBackgroundKey");
        public static readonly System.Windows.ComponentResourceKey ThumbHoverBorderBrushKey = new System.Windows.ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "ThumbHoverBorderBrushKey");
        public static readonly System.Windows.ComponentResourceKey ThumbPressedBackgroundKey = new System.Windows.ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "ThumbPressedBackgroundKey");
        public static readonly System.Windows.ComponentResourceKey ThumbPressedBorderBrushKey = new System.Windows.ComponentResourceKey(typeof(Office2013ScrollViewerStyle), "ThumbPressedBorderBrushKey");
        
        public Office2013ScrollViewerStyle()
        {
            // Loads this class's XAML markup into the instance; the static keys above exist
            // already, before any instance is made.
            InitializeComponent();
        }
    }
}
#pragma warning restore 1591
