/*
 * Shows minification results for a site page. The pane is padded by 10, and the ribbon is pointed
 * at the page's minification data each time DataContext changes.
 */
using System.Windows;
using Prirodor.Libraries.Analysis;
using Prirodor.UI.Panes;
using Common.WPF;
using DevComponents.WPF.Controls;
using MoreLinq;

namespace Prirodor.UI.DetailedViews
{
    /// <summary>
    /// Interaction logic for MinificationDetailedPane.xaml
    /// </summary>
    public partial class MinificationDetailedPane : BaseDetailedPane
    {
        public MinificationDetailedPane()
        {
            this.InitializeComponent();
            this.Padding = new Thickness(10);
            this.DataContextChanged += (sender, args) =>
            {
                // A null DataContext sets the ribbon item to null, and a DataContext that is not a
                // SitePage makes the cast throw.
                this._ribbon.Item = ((SitePage)this.DataContext)?.Load.Minification;
            };
        }
    }
}
