using System;
using System.Windows;
using System.Windows.Controls;
using Common;

namespace Prirodor.UI.Controls
{
    /// <summary>
    /// Interaction logic for FileControl.xaml
    /// </summary>
    public partial class FileControl : UserControl
    {
        /// <summary>Initializes a new instance of the <see cref="FileControl"/> class.</summary>
        public FileControl()
        {
            InitializeComponent();
        }

        void OnRemoveRecentFileMouseClick(object sender, RoutedEventArgs e)
        {
            // DataContext must be the file string. A non-string context throws
            // InvalidCastException, a null one is passed on as null. With no subscribers, nothing
            // happens.
            Remove?.Invoke(this, new EventArgs<string>((string)DataContext));
        }

        /// <summary>Occurs when removal of the file is requested.</summary>
        public event EventHandler<EventArgs<string>> Remove;
    }
}
