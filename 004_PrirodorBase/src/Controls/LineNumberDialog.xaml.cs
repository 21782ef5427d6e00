/*
 * Modal dialog that asks for a line number no greater than a given maximum. GetLineNumber builds
 * the dialog, sets the up-down control's limit, shows it over the owner and returns LineNumber
 * only when DialogResult is true, otherwise null. Return and the OK button confirm the entry,
 * while Escape closes without confirming, so the caller gets null.
 */
using Prirodor.Base.Dialogs;
using System.Windows;
using System.Windows.Input;
using DependencyProperty = System.Windows.DependencyProperty;

namespace Prirodor.Base.Controls
{
    public partial class LineNumberDialog : WindowBase
    {
        public static readonly DependencyProperty LineNumberProperty = DependencyProperty.Register(
            nameof(LineNumber),
            typeof(int?),
            typeof(LineNumberDialog));

        public int? LineNumber
        {
            get { return GetValue(LineNumberProperty) as int?; }
            set { SetValue(LineNumberProperty, value); }
        }

        public LineNumberDialog()
        {
            InitializeComponent();
            Loaded += OnLoaded;
        }

        public static int? GetLineNumber(Window owner, int max)
        {
            var dialog = new LineNumberDialog();
            dialog._integerUpDown.MaxValue = max;

            dialog.Owner = owner;
            dialog.ShowDialog();

            return dialog.DialogResult == true ? dialog.LineNumber : null;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Focus goes to the input once the window has loaded, so the user can type straight
            // away.
            _integerUpDown.FocusInput();
        }

        private void _integerUpDown_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.Key == Key.Return)
            {
                // Marked handled so the Return key press goes no further once the dialog confirms.
                e.Handled = true;

                DialogResult = true;
                Close();
            }

            if(e.Key == Key.Escape)
            {
                Close();
            }
        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }
    }
}
