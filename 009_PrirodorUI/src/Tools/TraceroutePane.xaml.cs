/*
 * Two WPF tool panes that each resolve a worker from the service locator, bind it as the pane's
 * data context and attach it to the URL text box. Each pane starts its worker when arguments
 * arrive and stops it when the panel closes. The redirect pane also copies a grid row's URL to the
 * clipboard.
 */
using System.Windows;
using Prirodor.Base.App;
using Prirodor.Base.Model;
using Prirodor.Base.UI;
using Prirodor.Libraries.Interfaces;
using Common;
using Common.Res;
using Common.WPF;

namespace Prirodor.UI.Tools
{
    public partial class TraceroutePane : ContentPane
    {
        private readonly ITracerouteWorker _worker;

        public TraceroutePane()
        {
            _worker = Locator.Instance.GetInstance<ITracerouteWorker>();
            DataContext = _worker;
            InitializeComponent();
            // Connect must follow InitializeComponent, since _urlTextBox is only assigned once the
            // XAML loads.
            _worker.Connect(_urlTextBox);

            Padding = new Thickness(0);
        }

        protected override void OnReceiveArguments(params object[] args)
        {
            // Only the first argument is read, as text, and set as the parameter before starting.
            _worker.Parameter = args[0].ToString();
            WpfHelper.ExecuteIfCan(_worker.StartCommand, null);
        }

        protected override void Panel_Closing(object sender, NodeClosingEventArgs e)
        {
            // ExecuteIfCan runs stop only if the command currently allows it.
            WpfHelper.ExecuteIfCan(_worker.StopCommand, null);
        }
    }

    public partial class RedirectAnalyzerPane : ContentPane
    {
        private readonly IRedirectAnalyzer _worker;
        private readonly IAppHub _hub;

        public RedirectAnalyzerPane()
        {
            _worker = Locator.Instance.GetInstance<IRedirectAnalyzer>();
            _hub = Locator.Instance.GetInstance<IAppHub>();
            DataContext = _worker;
            InitializeComponent();
            _worker.Connect(_urlTextBox);

            Padding = new Thickness(0);
        }

        protected override void OnReceiveArguments(params object[] args)
        {
            _worker.Parameter = args[0].ToString();
            WpfHelper.ExecuteIfCan(_worker.StartCommand, null);
        }

        protected override void Panel_Closing(object sender, NodeClosingEventArgs e)
        {
            WpfHelper.ExecuteIfCan(_worker.StopCommand, null);
        }

        private void CopyFullUrlMenuItem_OnClick(object sender, RoutedEventArgs e)
        {
            // Url is resolved at run time on whatever row object the grid item holds.
            dynamic urlItem = UIHelper.GetGridItemDataContext(sender);
            if (urlItem != null)
            {
                Clipboard.SetText(urlItem.Url);
                _hub.ShowNotification(CommonResources.Notification_UrlCopiedToClipboard);
            }
        }
    }
}
