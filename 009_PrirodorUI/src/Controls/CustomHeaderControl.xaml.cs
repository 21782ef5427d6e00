/*
 * WPF user control that shows the CustomHeader held in its DataContext. Editable and Border are
 * dependency properties, so XAML can bind or style them. The RemoveButton click handler raises the
 * Remove event, which lets whatever hosts the control react to a remove request.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Prirodor.Base;
using Prirodor.Libraries.Projects;

namespace Prirodor.UI.Controls
{
    #region Public Classes

    /// <summary>
    /// Interaction logic for CustomHeaderControl.xaml
    /// </summary>
    public partial class CustomHeaderControl : UserControl
    {
        #region Public Fields

        /// <summary>
        /// Defaults to true, so a header is editable unless a binding or setter turns editing off.
        /// </summary>
        public static readonly DependencyProperty EditableProperty = DependencyProperty.Register(
            nameof(Editable),
            typeof(bool),
            typeof(CustomHeaderControl),
            new PropertyMetadata(true));

        /// <summary>
        /// The default brush is AppColors.BorderBrush. As a metadata default, this one instance is
        /// shared by every control that does not set its own Border.
        /// </summary>
        public static readonly DependencyProperty BorderProperty = DependencyProperty.Register(
            nameof(Border),
            typeof(Brush),
            typeof(CustomHeaderControl),
            new PropertyMetadata(AppColors.BorderBrush));

        #endregion Public Fields

        #region Public Constructors

        public CustomHeaderControl()
        {
            InitializeComponent();
        }

        #endregion Public Constructors

        #region Public Properties

        public bool Editable
        {
            get { return (bool)GetValue(EditableProperty); }
            set { SetValue(EditableProperty, value); }
        }

        public Brush Border
        {
            // Uses "as", so a stored value that is not a Brush yields null instead of throwing.
            get { return GetValue(BorderProperty) as Brush; }
            set { SetValue(BorderProperty, value); }
        }

        public CustomHeader Header
        {
            // Returns null when DataContext is unset or holds something other than a CustomHeader.
            get { return DataContext as CustomHeader; }
        }

        #endregion Public Properties

        #region Public Events

        public event EventHandler Remove;

        #endregion Public Events

        #region Private Methods

        private void RemoveButton_OnMouseClick(object sender, RoutedEventArgs e)
        {
            // With no subscribers the click does nothing. The sender passed on is this control,
            // not the button.
            Remove?.Invoke(this, EventArgs.Empty);
        }

        #endregion Private Methods
    }

    #endregion Public Classes
}
