/*
 * Collects the links found on analyzed pages, merges them into one LinkCheck per resource type and
 * normalized URL, and checks each one over HTTP in background tasks. Add filters links by the
 * project settings and then either starts a check at once (parallel mode, or serial mode while
 * idle) or queues it. In serial mode each finishing task waits out the idle time and then starts
 * the next queued check, so those checks run one after another. PerformLinkCheck retries DoOnce,
 * which fetches the response and fills in the check's status, headers, cache data, text and
 * minification result, and then optionally reports warnings. The analyzer's pending-cancel flag is
 * polled so that running and queued checks are marked Canceled. linkChecksLock guards the list,
 * the queue and the busy flag across Add and the chain.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Prirodor.API.Analysis;
using Prirodor.API.Content;
using Prirodor.API.Http;
using Prirodor.API.LinksChecking;
using Prirodor.Base.App;
using Prirodor.Base.Net;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Http;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.LinksChecking;
using Prirodor.Libraries.Load;
using Prirodor.Libraries.Parsing;
using Prirodor.Libraries.Projects;
using Prirodor.Libraries.Urls;
using Prirodor.Libraries.Warnings;
using Prirodor.Libraries.Web;
using Prirodor.Libraries.Web.Minification;
using Common;
using Common.Res;
using MoreLinq;

namespace Prirodor.Logic.Implementations.Analysis
{
	/// <summary>
	/// Links checker.
	/// </summary>
	public sealed class LinkCheckManager : ILinkCheckManager
	{
		#region Fields

		/// <summary>
		/// Site analyzer.
		/// </summary>
		private readonly ISiteAnalyzer analyzer;

		/// <summary>
		/// Network provider.
		/// </summary>
		private readonly INetProvider netProvider;

		/// <summary>
		/// InfoMessages hub.
		/// </summary>
		private readonly IAppHub appHub;

		/// <summary>
		/// Minifier.
		/// </summary>
		private readonly ICodeMinifier codeMinifier;

		/// <summary>
		/// Warnings method.
		/// </summary>
		private readonly Action<AnalysisWarning> warningsMethod;

		/// <summary>
		/// InfoMessages manager.
		/// </summary>
		private readonly IErrorsManager errorsManager;

		/// <summary>
		/// Progress method.
		/// </summary>
		private readonly Action<int, int> progressMethod;

		/// <summary>
		/// Queue for links checks.
		/// </summary>
		private readonly Queue<LinkCheck> linkChecksQueue;

		/// <summary>
		/// All links checks.
		/// </summary>
		private readonly List<LinkCheck> linkChecks;

		/// <summary>
		/// Links check sync lock.
		/// </summary>
		private readonly object linkChecksLock;

		/// <summary>
		/// Flag indicating that thread is busy.
		/// </summary>
		private volatile bool isBusy;

		/// <summary>
		/// Last link check time.
		/// </summary>
		private DateTime? lastTime;

		/// <summary>
		/// Canceled flag lock.
		/// </summary>
		private readonly object canceledLock;

		/// <summary>
		/// Flag indicating that operation was canceled.
		/// </summary>
		private bool canceled;

		#endregion

		#region Public

		#region Properties

		/// <summary>
		/// Gets flag indicating that links checker is running.
		/// </summary>
		public bool IsRunning
		{
			get
			{
				// Running while any check is still pending or in progress, or while the background
				// chain is between items. After a cancel, queued items are marked Canceled so this
				// can turn false. Read under the lock, because Add grows the list meanwhile.
				lock (this.linkChecksLock)
				{
					return this.linkChecks.Any(x => x.Status.In(LinkCheckStatus.InProgress, LinkCheckStatus.Pending)) || this.isBusy;
				}
			}
		}

		/// <summary>
		/// Gets count of links to check.
		/// </summary>
		public int CountToCheck
		{
			get
			{
				// Read without taking linkChecksLock, so the value is only a snapshot while checks
				// are being added or dequeued.
				return this.linkChecksQueue.Count;
			}
		}

		/// <summary>
		/// Gets flag indicating that operation was canceled.
		/// </summary>
		public bool Canceled
		{
			get
			{
				return this.canceled;
			}
			private set
			{
				this.canceled = value;
			}
		}

		#endregion

		#region  Constructors

		/// <summary>
		/// Creates a new instance of the LinkCheckManager class.
		/// </summary>
		public LinkCheckManager(ISiteAnalyzer analyzer, INetProvider netProvider, IAppHub appHub, IErrorsManager errorsManager, ICodeMinifier codeMinifier, Action<AnalysisWarning> warningsMethod, Action<int, int> progressMethod)
		{
			this.linkChecksQueue = new Queue<LinkCheck>();
			this.linkChecks = new List<LinkCheck>();
			this.linkChecksLock = new object();
			this.canceledLock = new object();
			// Every dependency except progressMethod is required; progressMethod may be null, and
			// UpdateCounter checks for that.
			this.analyzer = analyzer ?? throw new ArgumentNullException("analyzer");
			this.netProvider = netProvider ?? throw new ArgumentNullException("netProvider");
			this.appHub = appHub ?? throw new ArgumentNullException("appHub");
			this.codeMinifier = codeMinifier ?? throw new ArgumentNullException(nameof(codeMinifier));
			this.warningsMethod = warningsMethod ?? throw new ArgumentNullException("warningsMethod");
			this.errorsManager = errorsManager ?? throw new ArgumentNullException("errorsManager");
			this.progressMethod = progressMethod;
		}

		/// <summary>
		/// Creates links checks from list of items.
		/// </summary>
		public void Add(IEnumerable<IHasLinks> items, SitePage page)
		{
			// Each item goes to the private per-item Add, which expands the item's links into
			// checks tied to this page.
			items.ForEach(i => this.Add(i, page));
		}

		/// <summary>
		/// Performs link check.
		/// </summary>
		public void RecheckSync(LinkCheck item, ProjectSettings settings, int? repeatCount = null)
		{
			if (item == null)
			{
				throw new ArgumentNullException(nameof(item));
			}
			if (settings == null)
			{
				throw new ArgumentNullException(nameof(settings));
			}
			// With no count given, the project's repeat setting is used; for example, null with a
			// setting of 3 allows up to three attempts.
			repeatCount = repeatCount ?? settings.LinksCheckerRepeatCount;
			// Runs on the caller's thread with no warnings callback and no token, so no warnings
			// are raised, cancellation cannot stop it, and exceptions reach the caller.
			PerformLinkCheck(this.netProvider, this.codeMinifier, item, settings, repeatCount.Value, null, null);
		}

		/// <summary>
		/// Performs links check.
		/// </summary>
		public void RecheckAsync(IEnumerable<ILinkCheck> linkChecks, ProjectSettings settings = null)
		{
			if (linkChecks == null)
			{
				throw new ArgumentNullException(nameof(linkChecks));
			}
			foreach (var linkItem in linkChecks)
			{
				// The cast requires every element to be a LinkCheck; any other ILink check
				// implementation throws InvalidCastException here.
				var item = (LinkCheck)linkItem;
				// Falls back to the current project settings when none are given. Each check runs
				// in its own task and shows a notification when it finishes without error.
				LauchLinkCheckBackground(this.appHub, this.netProvider, this.codeMinifier, this.errorsManager, item, settings ?? this.analyzer.Project.Settings);
			}
		}

		/// <summary>
		/// Waits for finish.
		/// </summary>
		public bool WaitForFinish(int timeout = int.MaxValue)
		{
			// Polls IsRunning every 100 ms. With timeout 0 it returns true at once if nothing
			// runs, and otherwise returns false after one sleep.
			var start = DateTime.Now;
			while (this.IsRunning)
			{
				Thread.Sleep(100);
				if ((DateTime.Now - start).TotalMilliseconds >= timeout)
				{
					// Timeout
					return false;
				}
			}
			return true;
		}

		#endregion

		#endregion

		#region Private

		#region Methods

		/// <summary>
		/// Creates link check from IHasLinks object.
		/// </summary>
		private void Add(IHasLinks items, SitePage page)
		{
			if (items == null)
			{
				throw new ArgumentNullException(nameof(items));
			}
			if (page == null)
			{
				throw new ArgumentNullException(nameof(page));
			}
			foreach (var item in items.Links)
			{
				var link = (Link)item;
				// Skips links that the settings exclude or that cannot be fetched (data URLs, no
				// resource type).
				if (!this.ValidateLinkForChecking(link))
				{
					continue;
				}
				if (link.Uri == null)
				{
					continue;
				}
				var url = link.Uri.ToString();
				if (url.EndsWith("/", StringComparison.Ordinal))
				{
					url = url.Substring(0, url.Length - 1);
				}
				var normalizer = this.analyzer.Project.Settings.DetailedUrlNormalizer;
				// When enabled, a link that is also one of the URL source's result URLs is not
				// checked, compared with the detailed normalizer rather than by exact text.
				if (this.analyzer.Project.Settings.LinksCheckerSkipSourceUrls && this.analyzer.Project.UrlSource.ResultUrls.Contains(url, normalizer))
				{
					continue;
				}
				LinkCheck check;
				lock (this.linkChecksLock)
				{
					// Trying to find an existing check
					check = this.linkChecks.SingleOrDefault(x => x.ResourceType == link.ResourceType && normalizer.Equals(x.Url, link.AbsoluteUrl));
					// One check per resource type and normalized URL, so the same script linked
					// from ten pages produces one request. Searching and creating under the lock
					// keeps a concurrent Add from creating a duplicate, which SingleOrDefault
					// would then reject.
					if (check == null)
					{
						// Add new item
						check = new LinkCheck(link);
						// Called inside the lock so the busy/queue decision in AddNewLinkCheck
						// cannot race with the chain's finally block.
						this.AddNewLinkCheck(check);
					}
				}
				// Every occurrence is recorded on the shared check, with the source position only
				// when the item carries one.
				check.Add(page, link, (items as IHasSourcePosition)?.SourcePosition, this.appHub);
				// Back-reference so the link can reach its shared check result.
				link.LinkCheck = check;
			}
		}

		/// <summary>
		/// Launches link check in background.
		/// </summary>
		private static void LauchLinkCheckBackground(IAppHub appHub, INetProvider netProvider, ICodeMinifier codeMinifier, IErrorsManager errorsManager, LinkCheck item, ProjectSettings settings)
		{
			if (appHub == null)
			{
				throw new ArgumentNullException(nameof(appHub));
			}
			if (netProvider == null)
			{
				throw new ArgumentNullException(nameof(netProvider));
			}
			if (item == null)
			{
				throw new ArgumentNullException(nameof(item));
			}
			// The repeat count is read once, before the task starts; later changes to the settings
			// do not affect this run.
			var repeat = settings.LinksCheckerRepeatCount;
			Task.Factory.StartNew(() =>
				{
					// A failed check is logged and settled like one in the analysis chain, so it
					// does not stay InProgress.
					try
					{
						// Passes no token and no warnings callback, so a recheck ignores analysis
						// cancellation and does not report warnings.
						PerformLinkCheck(netProvider, codeMinifier, item, settings, repeat, null, null);
						// The notification appears only when the check returned without throwing.
						appHub.ShowNotification(CommonResources.Notification_UrlRechecked);
					}
					catch (Exception ex)
					{
						if (errorsManager.LogException(ex))
						{
							errorsManager.AddHandled(ex, CommonResources.HandledErrorSection_LinksChecker, item.Url);
						}
					}
					finally
					{
						if (!item.Status.In(LinkCheckStatus.Finished, LinkCheckStatus.Canceled))
						{
							item.Status = LinkCheckStatus.Canceled;
						}
					}
				});
		}

		/// <summary>
		/// Adds a new link check to collection.
		/// </summary>
		private void AddNewLinkCheck(LinkCheck item)
		{
			if (item == null)
			{
				throw new ArgumentNullException(nameof(item));
			}
			// Registered with the analysis data processor before scheduling, so it is known there
			// even while it waits in the queue.
			this.analyzer.AnalysisDataProcessor.AddLinkCheck(item);
			this.linkChecks.Add(item);
			// Parallel mode starts every new check at once. Serial mode starts it only when no
			// chain is busy and the queue is empty: with A running, B and C are queued and later
			// started by A's and then B's finally block.
			if (this.analyzer.Project.Settings.LinksCheckerMode == LinksCheckerMode.Parallel || (!this.isBusy && this.linkChecksQueue.Count == 0))
			{
				this.LauchNextLinkCheckBackgroundAsync(item);
			}
			else
			{
				this.linkChecksQueue.Enqueue(item);
			}
		}

		/// <summary>
		/// Executes background link checks.
		/// </summary>
		private void LauchNextLinkCheckBackgroundAsync(LinkCheck item)
		{
			// Settings are captured when the check is scheduled; the task uses these values even
			// if it has to wait.
			var repeat = this.analyzer.Project.Settings.LinksCheckerRepeatCount;
			var settings = this.analyzer.Project.Settings;
			// Set synchronously before the task exists, so a check added right after this sees the
			// chain as busy and is queued rather than started in parallel.
			isBusy = true;
			Task.Factory.StartNew(() =>
				{
					try
					{
						// Checked both before and after the idle sleep, so a cancel during the
						// wait stops the item without sending a request.
						if (this.IsCanceled(item))
						{
							return;
						}
						if (settings.LinksCheckerMode == LinksCheckerMode.Serial && settings.LinksCheckerIdleTime > 0 && this.lastTime != null)
						{
							// The pause counts from the previous check's finish. For example, an
							// idle time of 1000 ms with the last check finished 300 ms ago gives a
							// 700 ms sleep; 1000 ms or more elapsed gives none.
							var span = settings.LinksCheckerIdleTime - ((DateTime.Now) - lastTime.Value).TotalMilliseconds;
							if (span > 0)
							{
								Thread.Sleep((int)span);
							}
						}
						if (this.IsCanceled(item))
						{
							return;
						}
						// The token is only checked at the ThrowIfCancellationRequested points in
						// PerformLinkCheck and DoOnce, between steps of the check.
						var tokenSource = new CancellationTokenSource();
						var token = tokenSource.Token;
						var task = Task.Factory.StartNew(() => PerformLinkCheck(this.netProvider, this.codeMinifier, item, settings, repeat, this.warningsMethod, token), token);
						// Wait(300) returns false while the check is still running, so
						// cancellation is polled about every 300 ms. If the check throws, Wait
						// rethrows it wrapped, and the catch below logs it.
						while (!task.Wait(300))
						{
							if (this.analyzer.CancellationPending)
							{
								Canceled = true;
								tokenSource.Cancel();
								// An item that is not yet InProgress, or already finished, is left
								// alone here; the finally block settles a leftover Pending status
								// to Canceled.
								if (item.Status != LinkCheckStatus.InProgress)
								{
									break;
								}
								item.Status = LinkCheckStatus.Canceled;
								break;
							}
						}
					}
					catch (Exception ex)
					{
						// Logs the failure and records it as a handled error tied to the item's
						// URL, then continues to the finally block.
						if (this.errorsManager.LogException(ex))
						{
							this.errorsManager.AddHandled(ex, CommonResources.HandledErrorSection_LinksChecker, item.Url);
						}
					}
					finally
					{
						// Reports (queued count, total checks) to the optional progress callback.
						UpdateCounter();
						// This must come before CalculatePagesSizes, which throws for any status
						// other than Finished or Canceled.
						if (!item.Status.In(LinkCheckStatus.Finished, LinkCheckStatus.Canceled))
						{
							item.Status = LinkCheckStatus.Canceled;
						}
						// Every page that links to this item recomputes its content size now that
						// the item's data is settled.
						CalculatePagesSizes(item);
						// Cleared and timestamped before the next item is dequeued, so the next
						// idle delay is measured from this finish. Under the lock that Add holds,
						// so a check added meanwhile is either queued here or starts its own chain.
						lock (this.linkChecksLock)
						{
							isBusy = false;
							lastTime = DateTime.Now;
							if (this.linkChecksQueue.Count > 0)
							{
								// Starts the next queued check in a new task, so this finally
								// block returns without waiting for it; an empty queue ends the
								// chain.
								this.LauchNextLinkCheckBackgroundAsync(this.linkChecksQueue.Dequeue());
							}
						}
					}
				});
		}

		/// <summary>
		/// Updates progress counter.
		/// </summary>
		private void UpdateCounter()
		{
			if (progressMethod != null)
			{
				// Passes the queued count first and the total number of checks second.
				progressMethod(this.CountToCheck, this.linkChecks.Count);
			}
		}

		/// <summary>
		/// Checks if operation was canceled.
		/// </summary>
		private bool IsCanceled(LinkCheck item)
		{
			// canceledLock is taken before linkChecksLock here; Add takes only linkChecksLock, so
			// the two paths acquire them in one order.
			lock (this.canceledLock)
			{
				if (this.analyzer.CancellationPending)
				{
					// Marks the manager and the current item canceled, then drains the queue
					// marking each entry Canceled. The chain then finds the queue empty and stops,
					// and IsRunning can turn false.
					this.Canceled = true;
					item.Status = LinkCheckStatus.Canceled;
					lock (this.linkChecksLock)
					{
						while (this.linkChecksQueue.Count > 0)
						{
							// The parameter is reused as the loop variable; the current item was
							// already marked above.
							item = this.linkChecksQueue.Dequeue();
							if (item == null)
							{
								break;
							}
							item.Status = LinkCheckStatus.Canceled;
						}
					}
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Performs link check.
		/// </summary>
		private static void PerformLinkCheck(INetProvider netProvider, ICodeMinifier codeMinifier, LinkCheck item, ProjectSettings settings, int repeat, Action<AnalysisWarning> warningsMethod, CancellationToken? token)
		{
			// A token canceled before the start throws OperationCanceledException with no request
			// sent and the status unchanged.
			if (token.HasValue)
			{
				token.Value.ThrowIfCancellationRequested();
			}
			// Trying several times
			item.Status = LinkCheckStatus.InProgress;
			// DoOnce runs first in each test, so it is called at least once even for repeat 0 or
			// 1. With repeat 3 and failures at every attempt, it is called three times; a success
			// stops the loop early. An exception from DoOnce leaves the status InProgress for the
			// caller to settle.
			for (var i = 1; !DoOnce(netProvider, codeMinifier, item, settings, token) && i < repeat; i++)
			{
			}
			// Finished means the attempts are over, not that they succeeded; the outcome is in the
			// status code and error fields that DoOnce set.
			item.Status = LinkCheckStatus.Finished;
			if (token.HasValue)
			{
				// A cancel arriving after the check completes still skips the warnings.
				token.Value.ThrowIfCancellationRequested();
			}
			if (warningsMethod != null)
			{
				CheckForWarnings(item, settings, warningsMethod);
			}
		}

		/// <summary>
		/// Check result for warnings.
		/// </summary>
		private static void CheckForWarnings(LinkCheck item, ProjectSettings settings, Action<AnalysisWarning> warningsMethod)
		{
			// Different-domain links can be exempted from every warning, and all warnings can be
			// switched off.
			if (settings.SkipWarningsForLinksFromDifferentDomains)
			{
				if (item.DestinationType == DestinationType.DifferentDomain)
				{
					return;
				}
			}
			if (!settings.IncludeWarnings)
			{
				return;
			}
			// Without a validity result there is nothing to judge, so no warning is raised.
			if (!item.Valid.HasValue || warningsMethod == null)
			{
				return;
			}
			if (!item.Valid.Value && settings.IsEnabled(WarningCode.LinkCheckFailed))
			{
				// A transport error message is preferred; otherwise the text shows the status code
				// and the status description's display name.
				var message = !string.IsNullOrEmpty(item.ErrorMessage)
								? string.Format(CommonResources.WarningText_LinkCheckFailedMessage, item.ErrorMessage)
								: string.Format(
									CommonResources.WarningText_LinkCheckFailedStatus,
									item.StatusCode,
									item.StatusDescription.GetDisplayName());
				warningsMethod(new AnalysisWarning(item.Url, WarningCode.LinkCheckFailed, message));
			}
			// Failed checks get only the failure warning; content, minification and cache checks
			// need a valid response.
			if (!item.Valid.Value)
			{
				return;
			}
			if (settings.IsEnabled(WarningCode.LinkContentIsEmpty))
			{
				// Empty means no bytes, zero bytes, or a text type whose decoded source is blank,
				// for example a stylesheet that holds only whitespace.
				if (item.ContentBytes == null || item.ContentBytes.Length == 0 || (item.IsTextType && String.IsNullOrWhiteSpace(item.SourceCode)))
				{
					warningsMethod(new AnalysisWarning(item.Url, WarningCode.LinkContentIsEmpty));
				}
			}
			// Only a result that actually decided the minified state raises a warning; stylesheets
			// are ResourceLink items.
			if (item.Minification?.IsMinified != null)
			{
				if (!item.Minification.IsMinified.Value)
				{
					if (item.ResourceType == ResourceType.ResourceLink && settings.IsEnabled(WarningCode.StyleSheetNotMinified))
					{
						warningsMethod(new AnalysisWarning(item.Url, WarningCode.StyleSheetNotMinified));
					}
					if (item.ResourceType == ResourceType.Script && settings.IsEnabled(WarningCode.JavaScriptNotMinified))
					{
						warningsMethod(new AnalysisWarning(item.Url, WarningCode.JavaScriptNotMinified));
					}
				}
			}
			// No cache verdict, or one that AnalysisHelper.ValidateCache rejects, ends the checks,
			// including the ETag check.
			if (item.IsCacheable == null)
			{
				return;
			}
			if (!AnalysisHelper.ValidateCache(item))
			{
				return;
			}
			// A non-cacheable resource gets only its type's not-cacheable warning; the duration
			// and ETag checks apply only to cacheable ones.
			if (!item.IsCacheable.Value)
			{
				if (item.ResourceType == ResourceType.Image && settings.IsEnabled(WarningCode.ImageNotCacheable))
				{
					warningsMethod(new AnalysisWarning(item.Url, WarningCode.ImageNotCacheable));
				}
				if (item.ResourceType == ResourceType.ResourceLink && settings.IsEnabled(WarningCode.ResourceLinkNotCacheable))
				{
					warningsMethod(new AnalysisWarning(item.Url, WarningCode.ResourceLinkNotCacheable));
				}
				if (item.ResourceType == ResourceType.Script && settings.IsEnabled(WarningCode.ScriptNotCacheable))
				{
					warningsMethod(new AnalysisWarning(item.Url, WarningCode.ScriptNotCacheable));
				}
				if (item.ResourceType == ResourceType.Embedded && settings.IsEnabled(WarningCode.EmbeddedResourceNotCacheable))
				{
					warningsMethod(new AnalysisWarning(item.Url, WarningCode.EmbeddedResourceNotCacheable));
				}
				return;
			}
			// A missing duration counts as zero, so it falls below any positive limit.
			var cacheDuration = item.CacheDuration.GetValueOrDefault();
			if (item.ResourceType == ResourceType.Image && settings.IsEnabled(WarningCode.ImageCacheDurationIsBelowLimit))
			{
				// The limit is in seconds: a limit of 86400 gives one day, so an image cached for
				// one hour raises the warning with both durations formatted as text.
				var minDuration = TimeSpan.FromSeconds(settings.GetLimit(WarningCode.ImageCacheDurationIsBelowLimit));
				if (cacheDuration < minDuration)
				{
					warningsMethod(new AnalysisWarning(item.Url, WarningCode.ImageCacheDurationIsBelowLimit, CommonResources.WarningText_LimitFormat,
										WarningCode.ImageCacheDurationIsBelowLimit.GetDisplayName(),
										minDuration.ToTimeString(),
										cacheDuration.ToTimeString()));
				}
			}
			if (item.ResourceType == ResourceType.ResourceLink && settings.IsEnabled(WarningCode.ResourceLinkCacheDurationIsBelowLimit))
			{
				var minDuration = TimeSpan.FromSeconds(settings.GetLimit(WarningCode.ResourceLinkCacheDurationIsBelowLimit));
				if (cacheDuration < minDuration)
				{
					warningsMethod(new AnalysisWarning(item.Url, WarningCode.ResourceLinkCacheDurationIsBelowLimit, CommonResources.WarningText_LimitFormat,
										WarningCode.ResourceLinkCacheDurationIsBelowLimit.GetDisplayName(),
										minDuration.ToTimeString(),
										cacheDuration.ToTimeString()));
				}
			}
			if (item.ResourceType == ResourceType.Script && settings.IsEnabled(WarningCode.ScriptCacheDurationIsBelowLimit))
			{
				var minDuration = TimeSpan.FromSeconds(settings.GetLimit(WarningCode.ScriptCacheDurationIsBelowLimit));
				if (cacheDuration < minDuration)
				{
					warningsMethod(new AnalysisWarning(item.Url, WarningCode.ScriptCacheDurationIsBelowLimit, CommonResources.WarningText_LimitFormat,
										WarningCode.ScriptCacheDurationIsBelowLimit.GetDisplayName(),
										minDuration.ToTimeString(),
										cacheDuration.ToTimeString()));
				}
			}
			if (item.ResourceType == ResourceType.Embedded && settings.IsEnabled(WarningCode.EmbeddedResourceCacheDurationIsBelowLimit))
			{
				var minDuration = TimeSpan.FromSeconds(settings.GetLimit(WarningCode.EmbeddedResourceCacheDurationIsBelowLimit));
				if (cacheDuration < minDuration)
				{
					warningsMethod(new AnalysisWarning(item.Url, WarningCode.EmbeddedResourceCacheDurationIsBelowLimit, CommonResources.WarningText_LimitFormat,
										WarningCode.EmbeddedResourceCacheDurationIsBelowLimit.GetDisplayName(),
										minDuration.ToTimeString(),
										cacheDuration.ToTimeString()));
				}
			}
			if (settings.IsEnabled(WarningCode.CacheableResourceMissingETag))
			{
				// Runs only for cacheable resources whose cache was validated, since the
				// non-cacheable branch returned earlier.
				if (!item.Headers.ToDictionary().ContainsKey(CacheHeaders.ETag))
				{
					warningsMethod(new AnalysisWarning(item.Url, WarningCode.CacheableResourceMissingETag));
				}
			}
		}

		/// <summary>
		/// Performs link check once.
		/// </summary>
		/// <param name="netProvider">Network provider.</param>
		/// <param name="codeMinifier">Code minifier.</param>
		/// <param name="item">Item to check.</param>
		/// <param name="settings">Settings.</param>
		/// <param name="token">Cancellation token.</param>
		/// <returns>
		/// Flag indicating that link check was successfull.
		/// </returns>
		private static bool DoOnce(INetProvider netProvider, ICodeMinifier codeMinifier, LinkCheck item, ProjectSettings settings, CancellationToken? token)
		{
			if (token.HasValue)
			{
				token.Value.ThrowIfCancellationRequested();
			}
			// A new request for each attempt, built from the item's URL with the project's timeout
			// and referer.
			var request = CreateWebRequestForLinkCheck(netProvider, item.Url, settings);
			IWebResponse response = null;

			// Stopped after the body is read, so LoadTime includes the download as well as the
			// response wait.
			var stopwatch = Stopwatch.StartNew();
			long? contentLength;
			try
			{
				// Get response
				try
				{
					response = netProvider.GetWebResponse(UrlLogSource.Analyzer, request);
					item.ContentBytes = GetAndReadBodyContentFromWebResponseAndLogIfNeeded(response, settings, out contentLength);
					stopwatch.Stop();
					item.CalculateChecksum();
					// Clears an error left by a previous attempt or check, so a success does not
					// keep an old message.
					item.ErrorMessage = null;
					item.ExceptionStatus = ExceptionStatus.Success;
				}
				catch (WebResponseException ex)
				{
					// An error response such as a 404 may still carry a body, which is read and
					// checksummed the same way; the exception's status is kept for the warnings.
					response = ex.Response;
					item.ContentBytes = GetAndReadBodyContentFromWebResponseAndLogIfNeeded(response, settings, out contentLength);
					stopwatch.Stop();
					item.CalculateChecksum();
					item.ErrorMessage = ex.Message;
					item.ExceptionStatus = (ExceptionStatus)ex.Status;
					if (response == null)
					{
						// No response, so no status code: a recheck must not keep the last one.
						item.StatusDescription = StatusCode.None;
					}
					if (token.HasValue)
					{
						token.Value.ThrowIfCancellationRequested();
					}
				}

				// Check status
				if (response != null)
				{
					if (token.HasValue)
					{
						token.Value.ThrowIfCancellationRequested();
					}
					item.StatusDescription = response.StatusCode;
					item.ContentLength = contentLength;
					item.ContentType = AnalysisHelper.ParseContentType(response.ContentType);
					item.Headers = AnalysisHelper.GetLinkCheckHeaders(response.Headers);
					TimeSpan? timeSpan = null;
					// IsCached also returns the cache duration through the out parameter; it is
					// stored even when null.
					item.IsCacheable = AnalysisHelper.IsCached(item.Headers.ToDictionary(), out timeSpan);
					item.CacheDuration = timeSpan;
					Encoding encoding = null;
					item.IsTextType = ContentTypesHelper.IsTextType(item.ContentType);
					var language = GetLanguageForCodeMinify(item, item.ContentType);
					// Decoding is tried only for text types with a non-empty body. When decoding
					// fails, SourceCode is left as it was and encoding stays null.
					if (item.IsTextType && item.ContentBytes != null && item.ContentBytes.Length != 0)
					{
						// Check encodings
						var textContent = AnalysisHelper.GetTextData(item.ContentBytes, item.ContentType);
						encoding = textContent.Encoding;
						if (textContent.Success)
						{
							item.SourceCode = textContent.SourceCode;
						}
					}

					// Try to minify
					if (settings.IncludeMinification)
					{
						// Minification runs only when enabled, the request succeeded, there is
						// decoded source, and the type maps to a known language, which is only the
						// case for ResourceLink and Script items.
						if (item.ExceptionStatus == ExceptionStatus.Success)
						{
							if (!string.IsNullOrEmpty(item.SourceCode))
							{
								if (language != CodeMinifyLanguage.Unknown)
								{
									item.Minification = AnalysisHelper.CreateMinificationResult(codeMinifier, item.Url, item.SourceCode, language, encoding);
								}
							}
						}
					}
				}
				// A cancel at this point leaves LoadTime and CheckDateTime from the previous check
				// unchanged.
				if (token.HasValue)
				{
					token.Value.ThrowIfCancellationRequested();
				}
				item.LoadTime = stopwatch.Elapsed;
				item.CheckDateTime = DateTime.Now;
			}
			finally
			{
				// The response is disposed even when a cancel or other exception leaves this
				// method.
				if (response != null) response.Dispose();
			}
			// Success is judged from the stored status; a response-less failure has
			// StatusCode.None, which makes PerformLinkCheck try again.
			return AnalysisHelper.IsStatusCodeSuccess(item.StatusDescription);
		}

		/// <summary>
		/// Gets option for minification of resource.
		/// </summary>
		private static CodeMinifyLanguage GetLanguageForCodeMinify(LinkCheck item, string contentType)
		{
			// Every other resource type returns Unknown, which turns minification off for it.
			if (item.ResourceType != ResourceType.ResourceLink && item.ResourceType != ResourceType.Script)
			{
				return CodeMinifyLanguage.Unknown;
			}
			return AnalysisHelper.GetLanguageByContentType(contentType, false);
		}

		/// <summary>
		/// Gets and logs response content (if setting is enabled).
		/// </summary>
		/// <param name="response">Response.</param>
		/// <param name="settings">Settings.</param>
		/// <param name="contentLength">Returns content length.</param>
		/// <returns>
		/// Byte array.
		/// </returns>
		private static byte[] GetAndReadBodyContentFromWebResponseAndLogIfNeeded(IWebResponse response, ProjectSettings settings, out long? contentLength)
		{
			// When reading fails, both the bytes and the length are null, so a later empty-content
			// check treats the body as missing.
			var bytesData = AnalysisHelper.GetBytesData(response, settings);
			if (bytesData.Success)
			{
				contentLength = bytesData.DownloadedContentLength;
				return bytesData.ContentBytes;
			}
			contentLength = null;
			return null;
		}

		/// <summary>
		/// Determines sizes for all the pages containing the link.
		/// </summary>
		private static void CalculatePagesSizes(LinkCheck item)
		{
			if (item == null)
			{
				throw new ArgumentNullException(nameof(item));
			}
			// Precondition: the chain's finally block settles the status before calling this.
			if (item.Status.NotIn(LinkCheckStatus.Finished, LinkCheckStatus.Canceled))
			{
				throw new ArgumentException("Only completed requests sizes can be calculated.");
			}
			// Iterates over a copied array rather than the live occurrence collection.
			foreach (var occurence in item.Occurrences.ToArray())
			{
				occurence.Page.AnalysisProcessor.CalculateContentSize();
			}
		}

		/// <summary>
		/// Validates if item can be processed.
		/// </summary>
		private bool ValidateLinkForChecking(ILink entity)
		{
			// The filters apply in order: checker enabled, known resource type, not a data URL, no
			// wildcard exclusion matching the absolute URL, and resource and destination types
			// among the selected ones.
			if (!this.analyzer.Project.Settings.IncludeLinksChecker)
			{
				return false;
			}
			if (entity.ResourceType == ResourceType.None)
			{
				return false;
			}
			if (entity.IsDataUrl)
			{
				return false;
			}
			if (this.analyzer.Project.Settings.LinksCheckerExclusions.Any(i => TextHelper.IsWildcardMatch(i.Content, entity.AbsoluteUrl, true)))
			{
				return false;
			}
			if (!this.analyzer.Project.Settings.LinksCheckerResourceTypes.Contains(entity.ResourceType))
			{
				return false;
			}
			if (!this.analyzer.Project.Settings.LinksCheckerDestinationTypes.Contains(entity.DestinationType))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Creates HttpWebRequest for checking link.
		/// </summary>
		/// <param name="netProvider">Network provider.</param>
		/// <param name="url">Url.</param>
		/// <param name="settings">Project settings.</param>
		/// <returns>
		/// Http web request.
		/// </returns>
		private static HttpWebRequest CreateWebRequestForLinkCheck(INetProvider netProvider, string url, ProjectSettings settings)
		{
			// BypassCache sends the request to the server without using or filling the local
			// request cache, so each check sees the current response.
			var request = netProvider.CreateWebRequest(new Uri(url), System.Net.Cache.RequestCacheLevel.BypassCache);
			// HttpWebRequest.Timeout is in milliseconds, so the setting is read as milliseconds; a
			// referer is set only when the setting is not blank.
			request.Timeout = settings.LinksCheckerRequestTimeout;
			if (!string.IsNullOrWhiteSpace(settings.RefererUrl))
			{
				request.Referer = settings.RefererUrl;
			}
			return request;
		}

		#endregion

		#endregion
	}
}
