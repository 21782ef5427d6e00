/*
 * Follows a chain of HTTP redirects from a starting URL and records each hop as a numbered
 * RedirectUrl with its load time and status. Each hop sends one HEAD request with automatic
 * redirects turned off. The Location header of each response, made absolute against the current
 * URL, becomes the next URL. The loop ends when no Location comes back, when an error response
 * arrives, when a URL repeats, or on cancellation. Only the first request's outcome changes the
 * URL input's state. Each item is reported as progress and then refreshed through the app hub.
 */
using Prirodor.Logic.Implementations.Core;
using Prirodor.Libraries;
using Common;
using Common.Res;
using Prirodor.Base.Model;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Cache;
using Prirodor.Libraries.Http;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Web;
using Prirodor.Base.App;
using Prirodor.Base.Net;
using Prirodor.API.Http;
using Prirodor.Base.UI;
using Prirodor.Base.Options;
using Prirodor.Base.IO;

namespace Prirodor.Logic.Implementations.Analysis
{
    public class RedirectAnalyzer : CollectionStringToolWorker<RedirectUrl>, IRedirectAnalyzer
    {
        private readonly INetProvider _netProvider;

        public RedirectAnalyzer(IAppHub appHub, IErrorsManager errorsManager, IDialogHelper dialogHelper, IApplicationLog applicationLog, IOptionsManager optionsManager, IFileManager fileManager, INetProvider netProvider)
            : base(appHub, errorsManager, dialogHelper, applicationLog, optionsManager, fileManager, CommonResources.Title_RedirectAnalyzer, UrlInputType.Url)
        {
            _netProvider = netProvider;
        }

        protected override WorkerResult<NoWorkerType> DoWork(WorkerStart<string, NoWorkerType> start)
        {
            Uri url = new Uri(start.Parameter);

            List<RedirectUrl> items = new List<RedirectUrl>();

            int number = 1;

            while (url != null)
            {
                // A URL already in the list is still added and requested once with the recursive
                // note, and the loop then breaks. Without this, A → B → A would loop forever. In
                // that case the items are 1 A, 2 B, 3 A (recursive), and the loop stops.
                bool recursive = items.Any(i => i.Uri == url);

                string note = recursive ? CommonResources.RedirectAnalyzer_Text_Recursive : null;
                RedirectUrl item = new RedirectUrl(number, url, RequestMethod.HEAD, note);
                items.Add(item);

                ReportProgress(item, string.Format("HEAD {0}", item.Url));

                HttpWebRequest request = _netProvider.CreateWebRequest(url, RequestCacheLevel.BypassCache);
                request.Method = RequestMethod.HEAD.ToString();
                // Redirects must not be followed automatically, or the framework would chase
                // Location itself and only the final hop would be recorded.
                request.AllowAutoRedirect = false;

                IWebResponse response;

                var stopWatch = Stopwatch.StartNew();
                try
                {
                    response = _netProvider.GetWebResponse(UrlLogSource.Utilization, request);

                    string strLocation = response.GetResponseHeader("Location");
                    // A relative Location such as "/login" is resolved against the URL just
                    // requested. An empty or missing header ends the chain.
                    url = !string.IsNullOrEmpty(strLocation) ? new Uri(NetHelper.CreateAbsoluteUrl(strLocation, url)) : null;

                    // Only the first hop marks the URL input as succeeded or failed; later hops
                    // leave the input state unchanged.
                    if (number == 1)
                    {
                        UpdateUrlInput(success: true);
                    }
                }
                catch (WebResponseException ex)
                {
                    if (number == 1)
                    {
                        UpdateUrlInput(exception: ex);
                    }
                    // Error responses still carry a status code, which is recorded the same as a
                    // successful one; the chain ends with them.
                    response = ex.Response;
                    url = null;
                }
                stopWatch.Stop();

                item.LoadTime = stopWatch.Elapsed;

                if (response != null)
                {
                    item.StatusDescription = response.StatusCode;
                    response.Dispose();
                }

                number++;

                // Runs the item's Update through the app hub after LoadTime and StatusDescription
                // are set, so the displayed row shows the finished values.
                AppHub.Invoke(item.Update);

                if (recursive)
                {
                    break;
                }

                if (CancellationPending)
                {
                    Interrupted();
                    break;
                }
            }

            return CreateResult(start);
        }
    }
}
