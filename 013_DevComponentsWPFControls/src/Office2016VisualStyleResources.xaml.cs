/*
 * Holds Office 2016 visual style resources, publishes three highlight colour keys, and merges one
 * colour skin at a time into itself. The skin is picked by ApplyStyleSkinColor, which remembers
 * the merged skin's key so that the next call can remove it before adding another.
 */
#pragma warning disable 1591


namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Interaction logic for Office2016VisualStyleResources.xaml
    /// </summary>
    public partial class Office2016VisualStyleResources
    {
        #region Static

        /// <summary>
        /// Highlight colour keys; each id string matches its field name, and lookups match on both
        /// this type and the id.
        /// </summary>
        public static readonly System.Windows.ComponentResourceKey HighlightColorKey = new System.Windows.ComponentResourceKey(typeof(Office2016VisualStyleResources), "HighlightColorKey");
        public static readonly System.Windows.ComponentResourceKey SecondaryHighlightColorKey = new System.Windows.ComponentResourceKey(typeof(Office2016VisualStyleResources), "SecondaryHighlightColorKey");
        public static readonly System.Windows.ComponentResourceKey HighlightForegroundColorKey = new System.Windows.ComponentResourceKey(typeof(Office2016VisualStyleResources), "HighlightForegroundColorKey");

        #endregion

        #region Constructor

        public Office2016VisualStyleResources()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Methods

        public bool ApplyStyleSkinColor(VisualStyle visualStyle)
        {
            if (_CurrentSkinDictionaryKey != null)
            {
                // The key indexes this dictionary's own resources, so the same stored
                // sub-dictionary an earlier call added is the one removed; switching Colorful to
                // White removes the one stored under Colorful and adds the one under White.
                this.MergedDictionaries.Remove(this[_CurrentSkinDictionaryKey] as System.Windows.ResourceDictionary);
            }
            switch (visualStyle)
            {
                case VisualStyle.Office2016White:
                    _CurrentSkinDictionaryKey = "White";
                    break;
                case VisualStyle.Office2016DarkGray:
                    _CurrentSkinDictionaryKey = "DarkGray";
                    break;
                case VisualStyle.Office2016Colorful:
                    _CurrentSkinDictionaryKey = "Colorful";
                    break;
                default:
                    _CurrentSkinDictionaryKey = null;
                    return false;
            }
            this.MergedDictionaries.Add(this[_CurrentSkinDictionaryKey] as System.Windows.ResourceDictionary);

            return true;
        }

        #endregion

        #region Private variables and methods

        private object _CurrentSkinDictionaryKey = null;

        #endregion
    }
}
#pragma warning restore 1591
