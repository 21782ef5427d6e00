using System.Windows;
using Prirodor.Base.Model;
using WindowState = System.Windows.WindowState;

namespace Prirodor.UI.Internal
{
    /// <summary>
    /// Custom control that represents a dialog to change the node colors.
    /// </summary>
    public partial class ColorSwatchDialog
    {
        #region Constructor //////////////////////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorSwatchDialog"/> class.
        /// </summary>
        public ColorSwatchDialog()
        {
            InitializeComponent();
        }
        #endregion

        #region Static Methods ///////////////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Opens a new dialog.
        /// </summary>
        public static void Open(Node node)
        {
            // Create dialog.
            var dialog = new ColorSwatchDialog();
            // The node becomes the binding source, so edits in the dialog go straight to it.
            dialog.DataContext = node;
            // Show is modeless: this returns at once and nothing waits for the dialog to close.
            dialog.Show();
        }
        #endregion
    }
}
