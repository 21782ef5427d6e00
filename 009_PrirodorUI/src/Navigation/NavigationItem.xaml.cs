/*
 * Toggles the expanded state of a group Node bound as the data context when the left mouse button
 * is pressed over the control.
 */
using System.Windows;
using System.Windows.Controls;
using Prirodor.Base.Model;
using System.Runtime.CompilerServices;

namespace Prirodor.UI.Navigation
{
    /// <summary>
    /// Interaction logic for NavigationItem.xaml
    /// </summary>
    public partial class NavigationItem : UserControl
    {
        private Node Node
        {
            get { return this.DataContext as Node; }
        }

        public NavigationItem()
        {
            InitializeComponent();

            this.PreviewMouseLeftButtonDown += (sender, e) =>
            {
                if (Node.IsGroup)
                {
                    Node.IsExpanded = !Node.IsExpanded;
                    // Marking the preview event handled stops the press from reaching inner
                    // controls and the bubbling MouseLeftButtonDown.
                    e.Handled = true;
                }
            };
        }
    }
}
