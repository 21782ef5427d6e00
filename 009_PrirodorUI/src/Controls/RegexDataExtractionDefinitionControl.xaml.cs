/*
 * Edits a regex extraction definition bound through DataContext. A combo box lists the extraction
 * targets, and a popup holds check boxes whose Tag is a RegexOptions flag and which mirror
 * Definition.Options. When the DataContext changes, the boxes are re-read from the flags. Ticking
 * or clearing a box sets or removes its flag on the definition, and _isUpdatingOptions keeps the
 * two directions from feeding each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using System.Text.RegularExpressions;
using Prirodor.Libraries.Content;
using Common;

namespace Prirodor.UI.Controls
{
    /// <summary>
    /// Interaction logic for RegexDataExtractionDefinitionControl.xaml
    /// </summary>
    public partial class RegexDataExtractionDefinitionControl : UserControl
    {
        private RegexDataExtractionDefinition Definition
        {
            get { return DataContext as RegexDataExtractionDefinition; }
        }

        public RegexDataExtractionDefinitionControl()
        {
            InitializeComponent();

            _targetComboBox.ItemsSource = EnumDescription<API.Content.RegexDataExtractionTarget>.Generate(false);

            // A new definition leaves the boxes showing the old flags, so they are re-read from
            // it.
            DataContextChanged += (sender, e) => UpdateOptions();

            IsVisibleChanged += (sender, e) =>
                {
                    // Focus is queued at ContextIdle priority so that it runs after
                    // higher-priority dispatcher work such as layout and rendering.
                    if ((bool)e.NewValue)
                        Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ContextIdle, (Action)delegate { _textBox.Focus(); });
                };
        }

        private bool _isUpdatingOptions;

        /// <summary>
        /// Ticks each option box whose flag is set in Definition.Options; the flag keeps these
        /// changes from being written back.
        /// </summary>
        void UpdateOptions()
        {
            if (Definition == null)
                return;

            // A box is ticked when its tagged bits overlap Options; for example, IgnoreCase |
            // Multiline ticks those two boxes and clears the rest.
            using (new Suspend(delegate(bool suspended) { _isUpdatingOptions = suspended; }))
                foreach (var checkBox in ((StackPanel)_optionsPopup.Child).Children.OfType<CheckBox>())
                    checkBox.IsChecked = (Definition.Options & (RegexOptions)checkBox.Tag) != 0;
        }

        void Options_Checked(object sender, RoutedEventArgs e)
        {
            if (_isUpdatingOptions)
                return;

            var value = (RegexOptions)((CheckBox)sender).Tag;

            using (new Suspend(delegate(bool suspended) { _isUpdatingOptions = suspended; }))
                Definition.Options |= value;
        }

        void Options_Unchecked(object sender, RoutedEventArgs e)
        {
            if (_isUpdatingOptions)
                return;

            var value = (RegexOptions)((CheckBox)sender).Tag;

            // The complement keeps every other flag: with IgnoreCase | Multiline set, unchecking
            // Multiline leaves IgnoreCase.
            using (new Suspend(delegate(bool suspended) { _isUpdatingOptions = suspended; }))
                Definition.Options &= ~value;
        }

        void OptionsButton_MouseClick(object sender, RoutedEventArgs e)
        {
            _optionsPopup.IsOpen = true;
            e.Handled = true;
        }

        void OptionLabel_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            var checkBox = (CheckBox)sender;
            // A null state counts as unticked. Toggling raises Checked or Unchecked, which updates
            // Definition, and marking the event handled keeps the box's own click handling from
            // toggling it again.
            checkBox.IsChecked = !checkBox.IsChecked.GetValueOrDefault();
            e.Handled = true;
        }
    }
}
