/*
 * Shows a plug-in package's EULA in a modal dialog and reports whether the user accepted it.
 * IsAccepted loads the EULA stream into the rich text box and then blocks on ShowDialog. After the
 * dialog closes, it reads the flag that only the Accept button sets.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Prirodor.API;
using Prirodor.Libraries.Plugins;

namespace Prirodor.UI.Plugins
{
    /// <summary>
    /// Interaction logic for PluginEulaDialog.xaml
    /// </summary>
    public partial class PluginEulaDialog
    {
        /// <summary>
        /// This stays false unless Accept is clicked. Declining or closing the window through its
        /// frame therefore both count as not accepted.
        /// </summary>
        private bool AcceptedValue;

        public PluginEulaDialog()
        {
            InitializeComponent();
        }

        public static bool IsAccepted(
            Window owner,
            PackageEula eula)
        {
            if (eula == null)
            {
                throw new ArgumentNullException(nameof(eula));
            }

            // The caller's window is set as owner, which ties the modal dialog to that window.
            var dlg = new PluginEulaDialog {Owner = owner};
            if (eula.Format == EulaFormat.Text)
            {
                // Plain-text EULAs are read whole from the stream and decoded as UTF-16
                // (Encoding.Unicode) before being appended.
                dlg._richTextBox.AppendText(
                    Encoding.Unicode.GetString(Common.StreamHelper.StreamToBytes(eula.Stream)));
            }
            else
            {
                // Other formats are loaded straight from the stream, using the data format that
                // ToDataFormat maps the EULA format to.
                dlg._richTextBox.Selection.Load(
                    eula.Stream,
                    eula.Format.ToDataFormat());
            }
            dlg.ShowDialog();
            // ShowDialog has returned by this point, so the flag holds the user's final choice.
            return dlg.AcceptedValue;
        }

        private void DeclineButton_Click(
            object sender,
            RoutedEventArgs e)
        {
            Close();
        }

        private void AcceptButton_Click(
            object sender,
            RoutedEventArgs e)
        {
            AcceptedValue = true;
            Close();
        }
    }
}
