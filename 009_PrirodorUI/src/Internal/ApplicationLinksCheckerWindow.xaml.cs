/*
 * Checks that the URLs the application relies on respond, showing each one's status code and
 * result in a grid. The constructor gathers fixed application links, permalink URLs and HTML
 * reference links into an observable collection and wires a BackgroundWorker. Pressing Start
 * disables the button and runs the worker, which requests each URL in turn and records the outcome
 * on the UI thread. On completion a dialog reports either an exception that stopped the run or the
 * number of failed links.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net.Cache;
using System.Windows;
using System.Windows.Controls;
using Prirodor.API.Http;
using Prirodor.Base.App;
using Prirodor.Base.Controls;
using Prirodor.Base.Dialogs;
using Prirodor.Base.Net;
using Prirodor.Base.Support;
using Prirodor.Base.UI;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Web;
using Prirodor.Libraries.Web.Html;
using Common;
using Common.WPF;

namespace Prirodor.UI.Internal
{
    public partial class ApplicationLinksCheckerWindow : WindowBase, IToolTipsHandler
    {
        /// <summary>
        /// Filled once in the constructor and read by the worker thread, while each item's
        /// StatusCode and Success are set back on the UI thread.
        /// </summary>
        private readonly ObservableCollection<ApplicationLinkCheck> _items = new ObservableCollection<ApplicationLinkCheck>();

        private readonly BackgroundWorker _worker = new BackgroundWorker();

        /// <summary>
        /// Both services are resolved from the locator when the window is constructed, before the
        /// constructor body runs.
        /// </summary>
        private readonly INetProvider _netProvider = Locator.Instance.GetInstance<INetProvider>();

        private readonly IDialogHelper _dialogHelper = Locator.Instance.GetInstance<IDialogHelper>();


        public ApplicationLinksCheckerWindow()
        {
            InitializeComponent();
            _items.AddRange(GetLinks());
            _dataGrid.ItemsSource = _items;

            _worker.WorkerReportsProgress = true;
            _worker.WorkerSupportsCancellation = true;
            _worker.DoWork += worker_DoWork;
            _worker.ProgressChanged += worker_ProgressChanged;
            _worker.RunWorkerCompleted += worker_RunWorkerCompleted;
        }


        public static void Open()
        {
            var uc = new ApplicationLinksCheckerWindow();
            Locator.Instance.GetInstance<IAppHub>().RegisterWindow(uc);
            uc.Show();
        }

        public void OnToolTip(GlobalToolTipEventArgs e)
        {
            _statusBar.Handle(e);
        }

        #region Helper Methods

        /// <summary>
        /// Builds the list in a fixed order: application and test links, one entry per PermalinkUrl
        /// value, then for each HTML tag its own, attribute and event reference links, then global
        /// attributes and events. Definitions with a null or empty ReferenceLink are skipped.
        /// </summary>
        private static ApplicationLinkCheck[] GetLinks()
        {
            var items = new List<ApplicationLinkCheck>();

            items.Add(new ApplicationLinkCheck(ApplicationLinks.Website, "Prirodor Website", typeof(Monitoring), false));

            items.Add(new ApplicationLinkCheck(ApplicationLinks.UpdateCheckUrl, "Updates Check Website", typeof(Monitoring), false));

            items.Add(new ApplicationLinkCheck("http://8.8.8.8/4/8/", "Web Provider Test Link (100 bytes)",
                typeof(Monitoring), false));

            items.Add(new ApplicationLinkCheck("http://8.8.8.8/whatismyip", "WhatIsMyIp Link", typeof(Monitoring),
                false));

            foreach (PermalinkUrl value in Enum.GetValues(typeof(PermalinkUrl)))
            {
                var url = ApplicationLinks.GetUrl(value);
                items.Add(new ApplicationLinkCheck(url, value.ToString(), typeof(PermalinkUrl), false));
            }

            foreach (HtmlTagDefinition tag in HtmlDefinitions.Tags)
            {
                if (!String.IsNullOrEmpty(tag.ReferenceLink))
                {
                    items.Add(new ApplicationLinkCheck(tag.ReferenceLink, tag.Name, typeof(HtmlTagDefinition), false));
                }

                foreach (HtmlAttributeDefinition attribute in tag.Attributes)
                {
                    if (!String.IsNullOrEmpty(attribute.ReferenceLink))
                    {
                        // Attributes and events of a tag are labelled with the parent tag name and
                        // their own name joined by a space, for example "a href".
                        items.Add(new ApplicationLinkCheck(attribute.ReferenceLink,
                            String.Join(" ", new[] {attribute.ParentTag.Name, attribute.Name}),
                            typeof(HtmlAttributeDefinition), false));
                    }
                }

                foreach (HtmlEventDefinition evt in tag.Events)
                {
                    if (!String.IsNullOrEmpty(evt.ReferenceLink))
                    {
                        items.Add(new ApplicationLinkCheck(evt.ReferenceLink,
                            String.Join(" ", new[] {evt.ParentTag.Name, evt.Name}), typeof(HtmlAttributeDefinition), false));
                    }
                }
            }

            foreach (HtmlAttributeDefinition attribute in HtmlDefinitions.GlobalAttributes)
            {
                if (!String.IsNullOrEmpty(attribute.ReferenceLink))
                {
                    items.Add(new ApplicationLinkCheck(attribute.ReferenceLink, attribute.Name,
                        typeof(HtmlAttributeDefinition), false));
                }
            }

            foreach (HtmlEventDefinition evt in HtmlDefinitions.GlobalEvents)
            {
                if (!String.IsNullOrEmpty(evt.ReferenceLink))
                {
                    items.Add(new ApplicationLinkCheck(evt.ReferenceLink, evt.Name, typeof(HtmlAttributeDefinition),
                        false));
                }
            }

            return items.ToArray();
        }

        #endregion

        #region Event Handlers

        private void _startButton_Click(object sender, RoutedEventArgs e)
        {
            _startButton.IsEnabled = false;
            // The button stays disabled while the worker runs, since RunWorkerAsync throws
            // InvalidOperationException on a busy BackgroundWorker.
            _worker.RunWorkerAsync();
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Re-enabled on every outcome so the checks can be run again.
            _startButton.IsEnabled = true;
            // An exception that escaped DoWork ended the loop early; only its message is shown,
            // and links not yet reached keep their earlier state.
            if (e.Error != null)
            {
                _dialogHelper.ShowError(e.Error.Message, "Application Links Checker", null);
                return;
            }
            // With 3 entries marked failed, the message reads "3 issues were found while checking
            // application links."
            int errorsCount = _items.Count(i => i.Success == false);
            if (errorsCount == 0)
            {
                _dialogHelper.ShowInfo("No issues were found while checking application links.", "Application Links Checker", null);
            }
            else
            {
                _dialogHelper.ShowError(String.Format("{0} issues were found while checking application links.", errorsCount), "Application Links Checker", null);
            }
        }

        private static void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Requests each URL in collection order, one at a time, with the cache bypassed. A
        /// malformed URL makes new Uri throw, and any exception other than WebResponseException
        /// stops the loop and reaches worker_RunWorkerCompleted as e.Error.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            foreach (var link in _items)
            {
                var request = _netProvider.CreateWebRequest(new Uri(link.Url), RequestCacheLevel.BypassCache);
                request.Timeout = 5000;

                IWebResponse response;
                try
                {
                    response = _netProvider.GetWebResponse(UrlLogSource.Internal, request);
                    // The body is read through AnalysisHelper as well; any return value is
                    // ignored.
                    AnalysisHelper.GetBytesData(response, 10, null);
                }
                catch (WebResponseException exc)
                {
                    // A failed request can still carry a response whose status code is recorded; a
                    // null Response leads to the failure branch below.
                    response = exc.Response;
                }

                var link2 = link;

                // Item changes go through InvokeIfRequired because the items are bound to the data
                // grid owned by the UI thread.
                this.InvokeIfRequired(() =>
                {
                    // With no response the previous status code is kept, and the link is marked
                    // as failed.
                    if (response != null)
                    {
                        link2.StatusCode = response.StatusCode;
                        link2.Success = AnalysisHelper.IsStatusCodeSuccess(link2.StatusCode);
                    }
                    else
                    {
                        link2.Success = false;
                    }
                });

                // Responses taken from a WebResponseException are disposed here as well.
                response?.Dispose();
            }
        }

        #endregion
    }
}
