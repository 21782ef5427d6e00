/*
 * Carries one chosen visual style as a resource dictionary that merges in the implicit styles and
 * the resource set for that style. Setting VisualStyle adds the dictionary stored under
 * ImplicitStylesDictionary when leaving Default and removes it when returning to Default, then
 * UpdateVisualStyleResources swaps the style-specific set held in _VisualStyleResources. Office
 * 2010, 2013 and 2016 sets are reused across their colour variants and recoloured in place.
 */
#pragma warning disable 1591

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Interaction logic for VisualStylesDictionary.xaml
    /// </summary>
    public partial class VisualStylesDictionary
    {
        #region fields

        private VisualStyle _VisualStyle;
        /// <summary>
        /// The style-specific dictionary currently merged into this one, or null for Default and
        /// unlisted styles.
        /// </summary>
        private System.Windows.ResourceDictionary _VisualStyleResources;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the VisualStylesDictionary class.
        /// </summary>
        public VisualStylesDictionary()
        {
            InitializeComponent();
        }
        #endregion



        public VisualStyle VisualStyle
        {
            get
            {
                return _VisualStyle;
            }
            set
            {
                // Returning early on an unchanged value keeps the implicit styles from being added
                // twice and avoids rebuilding the style set.
                if (value == _VisualStyle)
                    return;

                if (_VisualStyle == VisualStyle.Default)
                    this.MergedDictionaries.Add(this["ImplicitStylesDictionary"] as System.Windows.ResourceDictionary);
                else if (value == VisualStyle.Default)
                    this.MergedDictionaries.Remove(this["ImplicitStylesDictionary"] as System.Windows.ResourceDictionary);
                _VisualStyle = value;
                UpdateVisualStyleResources();
            }
        }

        private void UpdateVisualStyleResources()
        {
            System.Windows.ResourceDictionary resourceDictionary;
            switch (_VisualStyle)
            {
                case VisualStyle.VisualStudio2010:
                    resourceDictionary = new VisualStudio2010VisualStyleResources();
                    break;
                case VisualStyle.WindowsExplorer:
                    resourceDictionary = new WindowsExplorerVisualStyleResources();
                    break;
                case VisualStyle.Office2010Blue:
                case VisualStyle.Office2010Silver:
                case VisualStyle.Office2010Black:
                    // When the current set is already an Office 2010 one, only its skin colour
                    // changes; Blue to Silver keeps the same object, which then takes the early
                    // return below.
                    Office2010VisualStyleResources visualStyleResources = _VisualStyleResources as Office2010VisualStyleResources;
                    if (visualStyleResources == null)
                        visualStyleResources = new Office2010VisualStyleResources(VisualStyleManager.GetOffice2010SkinColor(_VisualStyle));
                    else
                        visualStyleResources.SkinColor = VisualStyleManager.GetOffice2010SkinColor(_VisualStyle);
                    resourceDictionary = visualStyleResources;
                    break;
                case VisualStyle.Office2013White:
                case VisualStyle.Office2013LightGray:
                case VisualStyle.Office2013DarkGray:
                    Office2013VisualStyleResources visualStyleResources2013 = _VisualStyleResources as Office2013VisualStyleResources;
                    if (visualStyleResources2013 == null)
                        visualStyleResources2013 = new Office2013VisualStyleResources();
                    // Called on a new or reused instance alike, so the skin matches the current
                    // style in both cases.
                    visualStyleResources2013.ApplyStyleSkinColor(_VisualStyle);
                    resourceDictionary = visualStyleResources2013;
                    break;
                case VisualStyle.Office2016Colorful:
                case VisualStyle.Office2016White:
                case VisualStyle.Office2016DarkGray:
                    Office2016VisualStyleResources visualStyleResources2016 = _VisualStyleResources as Office2016VisualStyleResources;
                    if (visualStyleResources2016 == null)
                        visualStyleResources2016 = new Office2016VisualStyleResources();
                    visualStyleResources2016.ApplyStyleSkinColor(_VisualStyle);
                    resourceDictionary = visualStyleResources2016;
                    break;
                // Default and any unlisted style give null, which removes the current set and adds
                // nothing.
                default:
                    resourceDictionary = null;
                    break;
            }

            // A reused instance is already merged, so there is nothing to swap; otherwise the old
            // set is removed before the new one is added, keeping one set merged at most.
            if (_VisualStyleResources == resourceDictionary)
                return;
            if (_VisualStyleResources != null)
                MergedDictionaries.Remove(_VisualStyleResources);
            _VisualStyleResources = resourceDictionary;
            if (_VisualStyleResources != null)
                MergedDictionaries.Add(_VisualStyleResources);
        }
    }
}
#pragma warning restore 1591
