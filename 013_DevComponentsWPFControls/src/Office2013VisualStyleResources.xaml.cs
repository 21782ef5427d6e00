/*
 * Holds Office 2013 visual style resources and lets one colour skin at a time be merged into them.
 * ApplyStyleSkinColor uses _CurrentSkinDictionaryKey to remember which skin sub-dictionary is
 * merged, so the next call can take it out before adding the new one.
 */
#pragma warning disable 1591

#region Using Directives

using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;

#endregion

namespace DevComponents.WPF.Controls
{
    /// <summary>
    /// Interaction logic for Office2013VisualStyleResources.xaml
    /// </summary>
    public partial class Office2013VisualStyleResources
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the Office2013VisualStyleResources class.
        /// </summary>
        public Office2013VisualStyleResources()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Methods

        public bool ApplyStyleSkinColor(VisualStyle visualStyle)
        {
            // Removing the previous skin first keeps at most one skin merged; otherwise White then
            // DarkGray would leave both merged, with the later one winning lookups.
            if (_CurrentSkinDictionaryKey != null)
            {
                this.MergedDictionaries.Remove(this[_CurrentSkinDictionaryKey] as System.Windows.ResourceDictionary);
            }
            switch (visualStyle)
            {
                case VisualStyle.Office2013White:
                    _CurrentSkinDictionaryKey = "White";
                    break;
                case VisualStyle.Office2013DarkGray:
                    _CurrentSkinDictionaryKey = "DarkGray";
                    break;
                case VisualStyle.Office2013LightGray:
                    _CurrentSkinDictionaryKey = "LightGray";
                    break;
                // Any style outside Office 2013 clears the key and returns false with no skin
                // merged, so the next call has nothing to remove.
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
