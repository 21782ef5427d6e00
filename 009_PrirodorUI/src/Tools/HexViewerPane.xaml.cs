/*
 * Runs a hex viewer pane bound to a worker from the service locator, which takes its input from
 * the URL text box.
 */
using Prirodor.Base.Model;
using Prirodor.Libraries.Interfaces;
using System.Windows;

namespace Prirodor.UI.Tools
{
    /// <summary>
    /// Interaction logic for HexViewerPane.xaml
    /// </summary>
    public partial class HexViewerPane : ContentPane
    {
        private readonly IHexViewerWorker _toolWorker;

        public HexViewerPane()
        {
            _toolWorker = Common.Locator.Instance.GetInstance<IHexViewerWorker>();
            DataContext = _toolWorker;
            InitializeComponent();

            // Connect needs the text box that InitializeComponent creates.
            _toolWorker.Connect(_urlTextBox);
            Padding = new Thickness(0);
        }
    }
}
