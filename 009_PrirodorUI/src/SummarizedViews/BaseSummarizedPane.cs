/*
 * Serves as a WPF base pane for summarized analysis results, where grid context-menu clicks and
 * double-clicks act on the clicked row's data item. The constructor binds DataContext to the site
 * analyzer's summary, and Data reads it back as that type. Each handler gets the row item from the
 * sender or event, does nothing when it is null, and passes it on as dynamic. The object-taking
 * view hooks cast the item, find its source position and call their page-id overload, which asks
 * AppHub to show the page as DOM, source or hex. Navigation sends the page id and the current
 * DetailedView to AppHub.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Prirodor.API.Analysis;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.UI;
using Prirodor.UI.Panes;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Common;
using Common.WPF;
using Common.Res;
using Microsoft.CSharp.RuntimeBinder;

namespace Prirodor.UI.SummarizedViews
{
    public partial class BaseSummarizedPane : BaseResultPane
    {
        /// <summary>
        /// The registered type is nullable, so the default value is null until a DetailedView is
        /// set.
        /// </summary>
        public static readonly DependencyProperty DetailedViewProperty = DependencyProperty.Register("DetailedView", typeof(DetailedView?), typeof(BaseSummarizedPane));

        protected DetailedView? DetailedView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetValue(DetailedViewProperty) as DetailedView?; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetValue(DetailedViewProperty, value); }
        }

        protected AnalysisDataSummary Data
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return DataContext as AnalysisDataSummary; }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BaseSummarizedPane()
            : base()
        {
            // Binds DataContext to the path that the lambda expresses on ISiteAnalyzer, so Data
            // follows the analyzer's current summary.
            WpfHelper.SetupBinding(this, DataContextProperty, ReflectionHelper<ISiteAnalyzer>.GetPath(_ => _.Data.Summary), SiteAnalyzer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void CopyUrlMenuItemClick(object sender, RoutedEventArgs e)
        {
            // The item is dynamic, so GetUrl is bound at run time from the item's real type, and
            // its result is converted to string when it is assigned.
            dynamic item = UIHelper.GetGridItemDataContext(sender);

            if (item != null)
            {

                string url = GetUrl(item);
                System.Windows.Clipboard.SetDataObject(url);
                AppHub.ShowNotification(CommonResources.Notification_TextCopiedToClipboard);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OpenUrlMenuItemClick(object sender, RoutedEventArgs e)
        {
            dynamic item = UIHelper.GetGridItemDataContext(sender);

            if (item != null)
            {

                string url = GetUrl(item);
                NetHelper.OpenUrl(url);
                AppHub.ShowNotification(CommonResources.Notification_UrlCopiedToClipboard);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void CopyTextMenuItemClick(object sender, RoutedEventArgs e)
        {
            dynamic item = UIHelper.GetGridItemDataContext(sender);

            if (item != null)
            {

                string text = GetText(item);
                System.Windows.Clipboard.SetDataObject(text);
                AppHub.ShowNotification(CommonResources.Notification_TextCopiedToClipboard);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void ViewDomMenuItemClick(object sender, RoutedEventArgs e)
        {
            dynamic item = UIHelper.GetGridItemDataContext(sender);

            if (item != null)
            {

                // Because item is dynamic, the overload is chosen at run time, and only the
                // single-argument OnViewDom(object) accepts one argument.
                OnViewDom(item);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void ViewHexMenuItemClick(object sender, RoutedEventArgs e)
        {
            dynamic item = UIHelper.GetGridItemDataContext(sender);

            if (item != null)
            {

                OnViewHex(item);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void ViewSourceMenuItemClick(object sender, RoutedEventArgs e)
        {
            dynamic item = UIHelper.GetGridItemDataContext(sender);

            if (item != null)
            {

                OnViewSource(item);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void NavigateUrlMenuItemClick(object sender, RoutedEventArgs e)
        {
            dynamic item = UIHelper.GetGridItemDataContext(sender);

            if (item != null)
            {

                // Page.Id is resolved at run time, so a row item without a Page member throws a
                // RuntimeBinderException here.
                OnNavigateUrl(item.Page.Id, DetailedView);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void DataGrid_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Here the row is found from the mouse event rather than from the sender, unlike in
            // the menu handlers.
            dynamic item = UIHelper.GetGridItemDataContext(e);

            if (item != null)
            {
                OnNavigateUrl(item.Page.Id, DetailedView);

            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnViewDom(object obj)
        {
            // Both casts throw InvalidCastException if the item does not implement IPageItem and
            // IHasSourcePositions.
            var pageItem = (IPageItem)obj;
            var sourcePosition = Helper.GetSourcePosition((IHasSourcePositions)obj);
            // When no source position is found, the null-conditional passes null, so the view
            // opens without a position.
            OnViewDom(pageItem.Page.Id, sourcePosition?.StreamPosition);

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnViewDom(int pageId, StreamPosition position)
        {
            // The pageId overloads are the override points that all three object-taking view paths
            // finally reach.
            AppHub.View(pageId, SitePageViewTarget.Dom, position);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnViewSource(object obj)
        {
            var pageItem = (IPageItem)obj;
            var sourcePosition = Helper.GetSourcePosition((IHasSourcePositions)obj);
            OnViewSource(pageItem.Page.Id, sourcePosition?.StreamPosition);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnViewSource(int pageId, StreamPosition position)
        {
            AppHub.View(pageId, SitePageViewTarget.Source, position);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnViewHex(object obj)
        {
            var pageItem = (IPageItem)obj;
            var sourcePosition = Helper.GetSourcePosition((IHasSourcePositions)obj);
            OnViewHex(pageItem.Page.Id, sourcePosition?.StreamPosition);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnViewHex(int pageId, StreamPosition position)
        {
            AppHub.View(pageId, SitePageViewTarget.Hex, position);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnNavigateUrl(int pageId, DetailedView? control)
        {
            // Both the menu item and the double-click come here with the same current DetailedView
            // value.
            AppHub.NavigateResult(pageId, control);
        }
    }
}
