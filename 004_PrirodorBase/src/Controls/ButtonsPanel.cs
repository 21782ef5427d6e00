/*
 * An items control that can never take focus and, once it is loaded, records in HasResizeGrip
 * whether its host window uses ResizeMode.CanResizeWithGrip.
 */
using System.Windows;
using System.Windows.Controls;

namespace Prirodor.Base.Controls
{
    public class ButtonsPanel : ItemsControl
    {
        #region Dependency properties and Data Members

        public static readonly DependencyProperty HasResizeGripProperty = DependencyProperty.Register("HasResizeGrip",
            typeof(bool), typeof(ButtonsPanel));

        public bool HasResizeGrip
        {
            get { return (bool)GetValue(HasResizeGripProperty); }
            // Only this class sets the property, from OnLoaded.
            private set { SetValue(HasResizeGripProperty, value); }
        }

        #endregion

        static ButtonsPanel()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ButtonsPanel),
                new FrameworkPropertyMetadata(typeof(ButtonsPanel)));
        }

        public ButtonsPanel()
        {
            Focusable = false;

            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            var window = Window.GetWindow(this);
            // When no window hosts the panel, HasResizeGrip keeps its default of false.
            if (window != null)
            {
                // The window's mode is read once per Loaded event, so a later change to ResizeMode
                // is not reflected until the panel loads again.
                HasResizeGrip = window.ResizeMode == ResizeMode.CanResizeWithGrip;
            }
        }
    }
}
