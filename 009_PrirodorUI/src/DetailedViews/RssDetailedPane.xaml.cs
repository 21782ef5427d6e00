namespace Prirodor.UI.DetailedViews
{
    /// <summary>
    /// Interaction logic for RssDetailedPane.xaml.
    /// </summary>
    public partial class RssDetailedPane
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RssDetailedPane"/> class.
        /// </summary>
        public RssDetailedPane()
        {
            // This pane's grid has no ribbon and no selection, so no ribbon binding or selection
            // wiring is set up.
            this.InitializeComponent();
        }
    }
}
