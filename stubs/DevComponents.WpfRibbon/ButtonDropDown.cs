// Stand-in for the DevComponents WPF ribbon (DevComponents.WpfRibbon): a ribbon button that can
// drop down sub-items. Built on MenuItem: Click, Command, CommandParameter, CommandTarget,
// IsChecked and Items come from it; Image is shown as the item's icon; PopupOpened is raised
// when the drop-down opens.
using System;
using System.Windows;
using System.Windows.Controls;

namespace DevComponents.WpfRibbon
{
    public class ButtonDropDown : MenuItem
    {
        public static readonly DependencyProperty ImageProperty =
            DependencyProperty.Register(nameof(Image), typeof(object), typeof(ButtonDropDown),
                new PropertyMetadata(null, (d, e) => ((ButtonDropDown)d).Icon = e.NewValue));

        public static readonly DependencyProperty PartVisibilityProperty =
            DependencyProperty.Register(nameof(PartVisibility), typeof(eButtonPartVisibility), typeof(ButtonDropDown));

        public event EventHandler PopupOpened;

        public object Image
        {
            get { return GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }

        public eButtonPartVisibility PartVisibility
        {
            get { return (eButtonPartVisibility)GetValue(PartVisibilityProperty); }
            set { SetValue(PartVisibilityProperty, value); }
        }

        protected override void OnSubmenuOpened(RoutedEventArgs e)
        {
            base.OnSubmenuOpened(e);
            PopupOpened?.Invoke(this, EventArgs.Empty);
        }
    }
}
