/*
 * Header control with a bindable Text dependency property for its markup to show; the property has
 * no default value.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Prirodor.Base.Controls
{
    /// <summary>
    /// Interaction logic for PaneHeader.xaml
    /// </summary>
    public partial class PaneHeader : UserControl
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            nameof(Text), typeof(string), typeof(PaneHeader));
        public string Text
        {
            // The as-cast returns null instead of throwing when the stored value is not a string.
            get => GetValue(TextProperty) as string;
            set => SetValue(TextProperty, value);
        }
        public PaneHeader()
        {
            InitializeComponent();
        }
    }
}
