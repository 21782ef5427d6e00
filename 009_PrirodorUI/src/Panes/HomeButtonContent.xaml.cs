/*
 * Defines a home-screen button body whose icon and header text are dependency properties, so
 * markup can bind or style them; the visual layout comes from the XAML loaded by
 * InitializeComponent.
 */
using Prirodor.Base;
using Prirodor.Base.UI;
using Common;
using System.Windows;
using System.Windows.Controls;

namespace Prirodor.UI.Panes
{
	public partial class HomeButtonContent : UserControl
    {
		public static readonly DependencyProperty IconProperty = DependencyProperty.Register(nameof(Icon), typeof(VectorIcon), typeof(HomeButtonContent));
		public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register(nameof(Header), typeof(string), typeof(HomeButtonContent));

        public VectorIcon Icon
        {
            get { return (VectorIcon)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public string Header
        {
            // Uses "as" rather than a cast, so an unset or non-string value reads as null instead
            // of throwing.
            get { return GetValue(HeaderProperty) as string; }
            set { SetValue(HeaderProperty, value); }
        }

        public HomeButtonContent()
        {
            InitializeComponent();
        }
    }
}
