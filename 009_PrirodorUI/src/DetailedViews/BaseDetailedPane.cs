/*
 * A base for WPF result panes that show details of a SitePage taken from the DataContext. Each
 * Loaded event registers the node's DetailedView as open with the detailed view manager. On first
 * load, if a derived pane has set SummarizedView, a button is added to the ResultRibbon tab. That
 * button and the menu handler share one lazily built command that navigates to the summarized
 * view. Grid context-menu handlers resolve the clicked row's data context and either ask AppHub to
 * show the page at that row's source stream position or copy or open the row's URL or text.
 */
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.Ribbons;
using Prirodor.Base.UI;
using Prirodor.Libraries;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Prirodor.UI.Ribbons;
using Common;
using Common.Res;
using Common.WPF;
using DevComponents.WpfRibbon;
using System;
using System.Linq;
using System.Windows;
using Prirodor.Base;

namespace Prirodor.UI.DetailedViews
{
    public partial class BaseDetailedPane : Panes.BaseResultPane
    {
        /// <summary>
        /// Yields null when the DataContext is not a SitePage, and OnView reads its Id, so the view
        /// actions assume a SitePage context.
        /// </summary>
        protected SitePage Page
        {
            get { return DataContext as SitePage; }
        }

        /// <summary>
        /// Left null unless a derived pane sets it; then no ribbon button is added and the command
        /// cannot execute.
        /// </summary>
        protected SummarizedView? SummarizedView { get; set; }

        /// <summary>
        /// Backing field for GoToSummarizedCommand, so the ribbon button and the menu handler share
        /// one instance.
        /// </summary>
        private RelayCommand goToSummarizedCommand;

        private readonly IDetailedViewManager detailedViewManager;

        public BaseDetailedPane()
        {
            // Resolved once from the service locator when the pane is built.
            detailedViewManager = Locator.Instance.GetInstance<IDetailedViewManager>();

            LoadedFirstTime += BaseDetailedPane_LoadedFirstTime;
            Loaded += BaseDetailedPane_Loaded;
        }

        private void BaseDetailedPane_Loaded(object sender, RoutedEventArgs e)
        {
            // Nodes whose tag is not a DetailedView are not registered.
            if (Node.Tag is DetailedView)
            {
                detailedViewManager.AddOpen((DetailedView)Node.Tag);
            }
        }

        private void BaseDetailedPane_LoadedFirstTime(object sender, EventArgs e)
        {
            if (SummarizedView != null)
            {
                // Matches only a tab whose exact runtime type is ResultRibbon, so subclasses are
                // skipped. SingleOrDefault throws if more than one such tab exists.
                var ribbon = RibbonTabs.SingleOrDefault(i => i.GetType() == typeof(ResultRibbon)) as ResultRibbon;
                if (ribbon != null)
                {
                    var toolTip = new RibbonToolTip
                    {
                        Header = CommonResources.Title_SummarizedResults,
                        Text = CommonResources.Help_GoToSummarizedResults
                    };

                    var button = new ButtonDropDown
                    {
                        Header = CommonResources.Title_SummarizedResults,
                        Style = UIHelper.GetStyle(AppStyle.RibbonMediumSplitButton),
                        Image = VectorIcons.ToImage(VectorIcon.SummarizedResults, VectorIconSize.S32),
                        ToolTip = toolTip,
                        Command = GoToSummarizedCommand
                    };
                    Ribbon.SetKeyTip(button, "3");

                    ribbon.NewBarItems.Add(button);
                }
            }
        }

        private RelayCommand GoToSummarizedCommand
        {
            get
            {
                // Built on first access and reused afterwards.
                return goToSummarizedCommand
                    ?? (goToSummarizedCommand = new RelayCommand(GoToSummarizedCommandExecuted, GoToSummarizedCommandCanExecute));
            }
        }

        private bool GoToSummarizedCommandCanExecute(object arg)
        {
            return SummarizedView != null;
        }

        protected virtual void GoToSummarizedCommandExecuted(object arg)
        {
            // Value throws when SummarizedView is null. CanExecute returns false in that case, and
            // the menu path checks it through ExecuteIfCan. The pane's current SelectedItem is
            // passed on to the navigation.
            Navigation.Open(SummarizedView.Value, null, GetValue(SelectedItemProperty));
        }

        protected virtual void GoToSummarizedMenuItemClick(object sender, RoutedEventArgs e)
        {
            // Routed through the command so the same CanExecute check applies to the menu item.
            WpfHelper.ExecuteIfCan(GoToSummarizedCommand);
        }

        protected virtual void ViewDomMenuItemClick(object sender, RoutedEventArgs e)
        {
            // Null when the sender has no grid row data context; the click is then ignored.
            var obj = UIHelper.GetGridItemDataContext(sender);
            if (obj != null)
            {
                OnViewDom(obj);
            }
        }

        protected virtual void ViewBrowserMenuItemClick(object sender, RoutedEventArgs e)
        {
            var obj = UIHelper.GetGridItemDataContext(sender);
            if (obj != null)
            {
                OnViewBrowser(obj);
            }
        }

        protected virtual void ViewHexMenuItemClick(object sender, RoutedEventArgs e)
        {
            var obj = UIHelper.GetGridItemDataContext(sender);
            if (obj != null)
            {
                OnViewHex(obj);
            }
        }

        protected virtual void ViewSourceMenuItemClick(object sender, RoutedEventArgs e)
        {
            var obj = UIHelper.GetGridItemDataContext(sender);
            if (obj != null)
            {
                OnViewSource(obj);
            }
        }

        protected virtual void OnViewDom(object obj)
        {
            // The cast throws InvalidCastException unless the row item implements
            // IHasSourcePositions. A null position passes a null stream position to OnView.
            var position = Helper.GetSourcePosition((Prirodor.API.Analysis.IHasSourcePositions)obj);
            OnView(position?.StreamPosition, SitePageViewTarget.Dom);
        }

        protected virtual void OnViewHex(object obj)
        {
            var position = Helper.GetSourcePosition((Prirodor.API.Analysis.IHasSourcePositions)obj);
            OnView(position?.StreamPosition, SitePageViewTarget.Hex);
        }

        protected virtual void OnViewBrowser(object obj)
        {
            var position = Helper.GetSourcePosition((Prirodor.API.Analysis.IHasSourcePositions)obj);
            OnView(position?.StreamPosition, SitePageViewTarget.Browser);
        }

        /// <summary>
        /// The DOM, hex, browser and source handlers all end here with their own target. Derived
        /// panes can override this to change how the page is shown.
        /// </summary>
        protected virtual void OnView(API.Analysis.StreamPosition position, SitePageViewTarget target)
        {
            AppHub.View(Page.Id,
                        target,
                        position);
        }

        protected virtual void OnViewSource(object obj)
        {
            var position = Helper.GetSourcePosition((Prirodor.API.Analysis.IHasSourcePositions)obj);
            OnView(position?.StreamPosition, SitePageViewTarget.Source);
        }

        protected virtual void CopyUrlMenuItemClick(object sender, RoutedEventArgs e)
        {
            var obj = UIHelper.GetGridItemDataContext(sender);
            if (obj != null)
            {
                // The notification appears only after the copy call returns.
                Clipboard.SetText(GetUrl(obj));

                AppHub.ShowNotification(CommonResources.Notification_UrlCopiedToClipboard);
            }
        }

        protected virtual void OpenUrlMenuItemClick(object sender, RoutedEventArgs e)
        {
            var obj = UIHelper.GetGridItemDataContext(sender);
            if (obj != null)
            {
                WpfHelper.OpenInNewWindow(GetUrl(obj));
            }
        }

        protected virtual void CopyTextMenuItemClick(object sender, RoutedEventArgs e)
        {
            var obj = UIHelper.GetGridItemDataContext(sender);
            if (obj != null)
            {
                Clipboard.SetText(GetText(obj));

                AppHub.ShowNotification(CommonResources.Notification_TextCopiedToClipboard);
            }
        }
    }
}
