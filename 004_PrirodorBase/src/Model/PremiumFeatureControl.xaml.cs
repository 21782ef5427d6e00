using System.Windows;
using System.Windows.Controls;
using Prirodor.Base.Support;

namespace Prirodor.Base.Model
{

    /// <summary>
    /// Control offering a license upgrade for a premium feature
    /// </summary>
    public partial class PremiumFeatureControl : UserControl
    {

        /// <summary>
        /// Constructor
        /// </summary>
        public PremiumFeatureControl()
        {
            InitializeComponent();
        }


        /// <summary>
        /// On click on the licensing text
        /// </summary>
        private void TextButton_OnMouseClick(object sender, RoutedEventArgs e)
        {
            // A click opens the licensing link, where the license can be upgraded.
            ApplicationLinks.Open(PermalinkUrl.Licensing);
        }
    }
}
