/*
 * Shows the overview of one page and lets the user open its URL in any installed browser. An Open
 * drop-down gets one item per browser, plus an all-browsers item when there is more than one. The
 * main button and every item share one command: a Browser parameter opens just that browser, and
 * no parameter opens all of them. Other handlers export the page's details or its source bytes,
 * open a quick-access popup that navigates to a chosen detail view, or jump to the Domains summary
 * for the page's host or domain.
 */
using Prirodor.Base;
using Prirodor.Base.Controls;
using Prirodor.Base.Export;
using Prirodor.Base.IO;
using Prirodor.Base.Model;
using Prirodor.Base.UI;
using Prirodor.Libraries.Analysis;
using Prirodor.UI.Controls;
using Prirodor.UI.Panes;
using Common;
using Common.Res;
using Common.WPF;
using DevComponents.WpfRibbon;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using AnalysisBase = Prirodor.Base.AnalysisBase;

namespace Prirodor.UI.DetailedViews
{
    public partial class OverviewDetailedPane : BaseDetailedPane
    {
        #region Private Fields

        /// <summary>
        /// Resolved once in the constructor and used only by SiteFileExport to build the save
        /// pipeline.
        /// </summary>
        private readonly ITaskWorkerFactory _taskWorkerFactory;
        private RelayCommand _openCommand;

        #endregion Private Fields

        #region Private Properties

        /// <summary>
        /// Created on first use and then reused, so the button and every drop-down item run the
        /// same Open handler.
        /// </summary>
        private RelayCommand OpenCommand => _openCommand ?? (_openCommand = new RelayCommand(Open));

        #endregion Private Properties

        #region Public Constructors

        public OverviewDetailedPane()
        {
            _taskWorkerFactory = Locator.Instance.GetInstance<ITaskWorkerFactory>();

            InitializeComponent();
            Padding = new Thickness(10);
            // Must run after InitializeComponent, because _openButton is created by the XAML.
            InitializeButton();
            _openButton.Command = OpenCommand;
            _openButton.CommandTarget = this;
        }

        #endregion Public Constructors

        #region Private Methods

        /// <summary>
        /// Per-browser items pass their Browser. The main button and the all-browsers item pass
        /// none, so the else branch opens the URL once in each installed browser, three times with
        /// three browsers.
        /// </summary>
        private void Open(object parameter)
        {
            if (parameter is Browser browser) NetHelper.OpenUrl(Page.Url, browser);
            else
            {
                foreach (var installedBrowser in AppHelper.InstalledBrowsers)
                {
                    NetHelper.OpenUrl(Page.Url, installedBrowser);
                }
            }
        }

        private void InitializeButton()
        {
            // Clearing first lets the list be rebuilt without adding duplicate items.
            _openButton.Items.Clear();
            foreach (var b in AppHelper.InstalledBrowsers)
            {
                var item = new ButtonDropDown
                {
                    Style = UIHelper.GetStyle(AppStyle.RibbonBigButton),
                    Header = b.Name,
                    Command = OpenCommand,
                    CommandParameter = b
                };
                // Each browser icon is forced to 16×16 to match the all-browsers item's S16 vector
                // icon.
                var image = b.GetIcon(); image.Width = image.Height = 16;
                item.Image = image;
                item.ToolTip = TextHelper.StringFormat(CommonResources.Help_OpenIn, item.Header);
                System.Windows.Controls.ToolTipService.SetInitialShowDelay(item, UIHelper.ToolTipInitialShowDelay);
                _openButton.Items.Add(item);
            }
            // With exactly one browser, an all-browsers item would only repeat that browser's
            // item, so it is added only when there are two or more.
            if (AppHelper.InstalledBrowsers.Length > 1)
            {
                _openButton.Items.Add(new Separator());
                var item = new ButtonDropDown
                {
                    Style = UIHelper.GetStyle(AppStyle.RibbonBigButton),
                    Header = CommonResources.Title_AllBrowsers,
                    Image = VectorIcons.ToImage(VectorIcon.Chrome, VectorIconSize.S16),
                    Command = OpenCommand,
                    ToolTip = CommonResources.Help_OpenInAllBrowsers
                };
                System.Windows.Controls.ToolTipService.SetInitialShowDelay(item, UIHelper.ToolTipInitialShowDelay);
                _openButton.Items.Add(item);
            }
        }

        private void DetailsMenuItem_OnClick(object sender, RoutedEventArgs e)
        {
            ObjectExportDialog.Open(null, Page);
        }

        private void SiteFileExport(object sender, RoutedEventArgs e)
        {
            // The steps run as one chain: block this pane, ask for a file path under the Download
            // location, write ContentBytes, then show the saved notification once Run starts the
            // task.
            _taskWorkerFactory.Create(CommonResources.Title_SourceCode, TaskWorkerAction.Export).
                BlockUI(this).SaveFileDialog(LocationGroup.Download, CommonResources.FileDialog_SaveFileAs, Page.CreateDialogFilter()).
                DoSaveWork(Page.ContentBytes).ShowExportedDialog(CommonResources.Notification_SourceSaved, true).Run();
        }

        private void AdvancedMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // The quick-access control is built on the first click only, and later clicks reopen
            // the same instance.
            if (_popup.Child == null)
            {
                var p = new SitePageQuickAccessControl();
                p.Page = Page;
                p.QuickAccess += (a, d) =>
                                      {
                                          // The popup closes on every quick-access event, but
                                          // navigation happens only when a result was chosen, and
                                          // it is marshalled onto this pane's dispatcher.
                                          _popup.IsOpen = false;
                                          if (d.Result != null) WpfHelper.InvokeIfRequired(Dispatcher, new System.Action(() => { Navigation.Open(d.Result.DetailedView, Page, Page); }));
                                      };
                _popup.Child = p;
            }
            _popup.IsOpen = true;
        }

        private void ParentHostOnClick(object sender, RoutedEventArgs e)
        {
            var button = sender as TextButton;
            // The clicked button's Tag carries the HostInfo to show in the Domains view.
            var info = button.Tag as HostInfo;
            Navigation.Open(AnalysisBase.SummarizedView.Domains, null, info);
        }

        private void ParentDomainOnClick(object sender, RoutedEventArgs e)
        {
            // Opens the Domains summary for the page's own domain instead of a tagged host.
            Navigation.Open(AnalysisBase.SummarizedView.Domains, null, Page.Domain);
        }


        #endregion Private Methods
    }
}
