using Prirodor.Base.Controls;
using Common;
using System.Windows;
using System.Windows.Controls;

namespace Prirodor.UI.Controls
{
    /// <summary>
    ///     Interaction logic for SyndicationItemControl.xaml
    /// </summary>
    public partial class SyndicationItemControl : UserControl
    {
        /// <summary>
        ///     Creates a new instance of <see cref="SyndicationItemControl"/>.
        /// </summary>
        public SyndicationItemControl()
        {
            InitializeComponent();
        }

        //
        // These are tied in the UserControl
        //

        /// <summary>
        ///     Occurs when an item is clicked.
        /// </summary>
        private void Control_Click(object sender, RoutedEventArgs e)
        {
            // The sender is always the TextButton from the item template, whose Text is bound to
            // the item itself, so the displayed text is the URL that gets opened.
            NetHelper.OpenUrl(((TextButton)sender).Text, null);
        }
    }
}
