/*
 * Menu item control exposing Title and Description as dependency properties so markup can bind or
 * style them; the CLR properties only wrap GetValue and SetValue.
 */
using System.Windows;
using System.Windows.Controls;

namespace Prirodor.UI.Ribbons
{
	public partial class ApplicationMenuItemControl
    {
        /// <summary>
        /// Registered with no metadata, so both properties default to null and have no change
        /// callback.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(ApplicationMenuItemControl));
        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(ApplicationMenuItemControl));

        public string Title
        {
            get { return GetValue(TitleProperty) as string; }
            set { SetValue(TitleProperty, value); }
        }

        public string Description
        {
            get { return GetValue(DescriptionProperty) as string; }
            set { SetValue(DescriptionProperty, value); }
        }

        public ApplicationMenuItemControl()
        {
            InitializeComponent();
        }
    }
}
