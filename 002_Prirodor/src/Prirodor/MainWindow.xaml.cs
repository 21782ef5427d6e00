/*
 * Code-behind for the main ribbon window. It ties the injected services to the XAML controls,
 * opens the startup project and runs the startup checks. The constructor checks every dependency,
 * registers the window with the hub and initialises navigation before InitializeComponent. Almost
 * all other startup work is deferred to OnWindowLoaded, which ends by releasing the application
 * mutex. After that the window reacts to events from the error manager, plugins, licences,
 * analyzer and navigation. It swaps the content pane when the selected node changes.
 * OnWindowClosing decides whether to save, ask the user, cancel or force the process to exit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Prirodor.API.Analysis;
using Prirodor.Base;
using Prirodor.Base.App;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.Controls;
using Prirodor.Base.IO;
using Prirodor.Base.Licensing;
using Prirodor.Base.Model;
using Prirodor.Base.Options;
using Prirodor.Base.Support;
using Prirodor.Base.Updates;
using Prirodor.Base.UI;
using Prirodor.Extensions;
using Prirodor.Libraries;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Plugins;
using Prirodor.Libraries.Projects;
using Prirodor.Logic;
using Prirodor.UI.Dialogs;
using Prirodor.UI.Interfaces;
using Prirodor.UI.Internal;
using Prirodor.UI.Plugins;
using Common;
using Common.Res;
using Common.WPF;
using DevComponents.WpfRibbon;
using Microsoft.WindowsAPICodePack.ApplicationServices;
using Microsoft.WindowsAPICodePack.Taskbar;

namespace Prirodor
{
	/// <summary>
	/// Main application window.
	/// </summary>
	public partial class MainWindow : RibbonWindow, IMainWindow,
		INotificationHandler, IToolTipsHandler, ISplitWindow
	{
		#region Private fields

		/// <summary>
		/// Used only on load, to build the worker that runs data recovery while the UI is blocked.
		/// </summary>
		private readonly ITaskWorkerFactory taskWorkerFactory;
		/// <summary>
		/// Created in OnWindowLoaded; each clipboard change it reports is passed on to the hub.
		/// </summary>
		private ClipboardHook clipboardHook;
		/// <summary>
		/// Backing field for SearchCommand, created on first access.
		/// </summary>
		private RelayCommand searchCommand;
		/// <summary>
		/// Null until OnWindowLoaded creates it with a 3000 ms period; OnErrorOccurred runs it and
		/// its Elapsed handler hides the error popup.
		/// </summary>
		private BufferTimer lastErrorTimer;
		/// <summary>
		/// These two flags merge repeated flash requests on the errors button: while a flash runs,
		/// any number of new errors set requestAnimation once, so at most one more flash follows.
		/// </summary>
		private bool errorsButtonAnimationRunning;
		private bool requestAnimation;
		/// <summary>
		/// Static, so every MainWindow instance shares one lock around the error popup updates.
		/// </summary>
		private static readonly object syncErrors = new object();
		private readonly IAnalysisStatsManager analysisStatsManager;
		private readonly IPublicSuffixList publicSuffixList;
		private readonly IOptionsManager optionsManager;
		private readonly IDataRecovery dataRecovery;
		/// <summary>
		/// Holds the ILicensesManager argument; it supplies licence status, trial days and expiry,
		/// and raises Changed.
		/// </summary>
		private readonly ILicensesManager licensesBuilder;
		private readonly ISubscriptionHelper subscriptionHelpers;
		private readonly IUpdateHelper updateHelper;
		private readonly IPluginsManager pluginsManager;
		private readonly IRegistrySettings registrySettings;
		private readonly IRunHelper runHelper;
		private readonly IDialogHelper dialogHelper;
		private readonly ISoftwareDefaults softwareDefaults;
		private readonly IUndoRedoManager undoRedoManager;
		private readonly IRecentFiles recentFiles;
		private readonly IKnowledgeBaseArticles knowledgeBaseArticles;
		private readonly IApplicationLog applicationLog;
		private readonly IAppHub applicationHub;
		private readonly IErrorsManager errorsManager;

		#endregion

		#region Constructor

		/// <summary>
		/// Creates a new instance of MainWindow.
		/// </summary>
		public MainWindow(IApplicationLog applicationLog,
			IAnalysisStatsManager analysisStats, IPublicSuffixList publicSuffixList,
			IOptionsManager optionsManager, IDataRecovery dataRecovery,
			ILicensesManager licensesManager, ISubscriptionHelper subscriptionHelper,
			IUpdateHelper updateHelper, IPluginsManager pluginsManager,
			IRegistrySettings registrySettings, IRunHelper runHelper,
			IDialogHelper dialogHelper, ISoftwareDefaults softwareDefaults,
			IEngine engine, IEnumerable<INodesBuilder> nodesBuilders, INavigation navigation,
			IUndoRedoManager undoRedoManager, IAppHub appHub, IRecentFiles recentFiles,
			IKnowledgeBaseArticles knowledgeBaseArticles, IErrorsManager errorsManager,
			ITaskWorkerFactory taskWorkerFactory)
		{
			// nodesBuilders is only passed to Navigation.Initialize and never stored, so it is
			// checked on its own before any field is assigned.
			if (nodesBuilders == null)
			{
				throw new ArgumentNullException("nodesBuilders");
			}

			this.applicationLog = applicationLog ??
				throw new ArgumentNullException("applicationLog");
			analysisStatsManager = analysisStats ??
				throw new ArgumentNullException("analysisStats");
			this.publicSuffixList = publicSuffixList ??
				throw new ArgumentNullException("publicSuffixList");
			this.optionsManager = optionsManager ??
				throw new ArgumentNullException("optionsManager");
			this.dataRecovery = dataRecovery ??
				throw new ArgumentNullException("dataRecovery");
			licensesBuilder = licensesManager ??
				throw new ArgumentNullException("licensesManager");
			subscriptionHelpers = subscriptionHelper ??
				throw new ArgumentNullException("subscriptionHelper");
			this.updateHelper = updateHelper ??
				throw new ArgumentNullException("updateHelper");
			this.pluginsManager = pluginsManager ??
				throw new ArgumentNullException("pluginsManager");
			this.registrySettings = registrySettings ??
				throw new ArgumentNullException("registrySettings");
			this.runHelper = runHelper ??
				throw new ArgumentNullException("runHelper");
			this.dialogHelper = dialogHelper ??
				throw new ArgumentNullException("dialogHelper");
			this.softwareDefaults = softwareDefaults ??
				throw new ArgumentNullException("softwareDefaults");
			this.undoRedoManager = undoRedoManager ??
				throw new ArgumentNullException("undoRedoManager");
			this.recentFiles = recentFiles ??
				throw new ArgumentNullException("recentFiles");
			this.knowledgeBaseArticles = knowledgeBaseArticles ??
				throw new ArgumentNullException("knowledgeBaseArticles");
			this.errorsManager = errorsManager ??
				throw new ArgumentNullException("errorsManager");
			this.taskWorkerFactory = taskWorkerFactory ??
				throw new ArgumentNullException("taskWorkerFactory");
			applicationHub = appHub ??
				throw new ArgumentNullException("appHub");
			// Must come after applicationHub is set, because the AppHub property reads that field.
			// It also runs before Engine and Navigation are assigned.
			AppHub.SetMainWindow(this);
			Engine = engine ??
				throw new ArgumentNullException("engine");
			// Navigation is checked and given the node builders before InitializeComponent builds
			// the XAML tree.
			Navigation = navigation ??
				throw new ArgumentNullException("navigation");

			// Initialize navigation.
			Navigation.Initialize(nodesBuilders);

			// Initialize components.
			InitializeComponent();

			// Events.
			Loaded += OnWindowLoaded;
			// Loaded runs the startup sequence, and Closing decides whether the window may close.
			Closing += OnWindowClosing;
			// Each selection change replaces the pane shown in _contentGrid.
			Navigation.SelectedNodeChanged +=
				OnSelectedNodeChanged;
			// Sets the visual style for the whole application, not just this window.
			DevComponents.WPF.Controls.VisualStyleManager.ApplicationVisualStyle = UIHelper.VisualStyle;
		}

		#endregion

		#region Public properties

		/// <summary>
		/// Used by OnWindowLoaded when no usable saved window size exists.
		/// </summary>
		public static readonly double DefaultWidth = 1000;
		public static readonly double DefaultHeight = 900;

		/// <summary>
		/// Gets ProgressBar.
		/// </summary>
		public ProgressBar ProgressBar
		{
			// Exposes the named XAML element directly, so callers can change the control itself.
			get { return _progressBar; }
		}

		/// <summary>
		/// Gets or sets LeftPart.
		/// </summary>
		public GridLength LeftPart
		{
			// Reads and writes the left column definition directly, so setting this resizes the
			// column at once.
			get { return _leftColumnDefinition.Width; }
			set { _leftColumnDefinition.Width = value; }
		}

		/// <summary>
		/// Gets or sets RightPart.
		/// </summary>
		public GridLength RightPart
		{
			// Same as LeftPart, but for the right column definition.
			get { return _rightColumnDefinition.Width; }
			set { _rightColumnDefinition.Width = value; }
		}

		/// <summary>
		/// Gets ApplicationLog.
		/// </summary>
		public IApplicationLog ApplicationLog
		{
			get { return applicationLog; }
		}

		/// <summary>
		/// Gets Engine.
		/// </summary>
		public IEngine Engine { get; private set; }

		/// <summary>
		/// Gets Navigation.
		/// </summary>
		public INavigation Navigation { get; private set; }

		/// <summary>
		/// Gets AppHub.
		/// </summary>
		public IAppHub AppHub
		{
			get { return applicationHub; }
		}

		/// <summary>
		/// Gets ErrorsManager.
		/// </summary>
		public IErrorsManager ErrorsManager
		{
			get { return errorsManager; }
		}

		/// <summary>
		/// Gets the Search command.
		/// </summary>
		public RelayCommand SearchCommand
		{
			get
			{
				// The first get creates a RelayCommand bound to ExecuteSearch; later gets return
				// that same instance.
				return searchCommand ??
					(searchCommand = new RelayCommand(ExecuteSearch));
			}
		}

		#endregion

		#region IMainWindow Members

		/// <summary>
		/// Gets the main window Dispatcher.
		/// </summary>
		Dispatcher IMainWindow.Dispatcher
		{
			// Explicit interface member that returns the window's own Dispatcher.
			get { return Dispatcher; }
		}

		/// <summary>
		/// Shows and activates the main window.
		/// </summary>
		public void Restore()
		{
			// Show and Activate are handed to WpfHelper.InvokeIfRequired at Normal priority, in
			// that order, so the window is visible before it is activated.
			WpfHelper.InvokeIfRequired(this, () => {
				Show();
				Activate();
			}, DispatcherPriority.Normal);
		}

		/// <summary>
		/// Show toast notification.
		/// </summary>
		public void ShowNotification(string text)
		{
			// Delegates to the toast control declared in XAML.
			_toastNotification.ShowNotification(text);
		}

		/// <summary>
		/// Views the specified node/pane in the analysis.
		/// </summary>
		public void View(int pageId, SitePageViewTarget target, StreamPosition position)
		{
			// Find page URI.
			var sitePage = AnalysisHelper.GetSitePage(pageId, Engine.Analyzer);

			// Get detailed type.
			var view = target == SitePageViewTarget.Source ?
				DetailedView.SourceCode :
				target == SitePageViewTarget.Dom ?
					DetailedView.Dom :
					target == SitePageViewTarget.Hex ?
						DetailedView.Hex :
						target == SitePageViewTarget.Browser ?
							DetailedView.Browser :
							throw new ArgumentOutOfRangeException("View");

			// Open pane with specified position.
			Navigation.Open(view, sitePage, sitePage, position);
			// Source, Dom, Hex and Browser each map to the matching DetailedView. Any other target
			// throws ArgumentOutOfRangeException before Navigation.Open, so the window is not
			// activated. The site page is passed twice: once as the node target and once as the
			// argument.
			AppHub.Activate(this);
		}

		/// <summary>
		/// Navigates to the specified detail view.
		/// </summary>
		public void NavigateResult(int pageId,
			DetailedView? view, params object[] args)
		{
			// Find page URI.
			var sitePage = AnalysisHelper.GetSitePage(pageId, Engine.Analyzer);

			// Get detailed view.
			var detailedView = view ?? DetailedView.Overview;

			// Open node.
			var @params = args.Length > 0 ? args : new object[] { sitePage };
			// A null view becomes Overview, and an empty args array is replaced by the site page
			// alone. For example, NavigateResult(5, null) opens the Overview of page 5 with {
			// sitePage } as its parameters.
			Navigation.Open(detailedView, sitePage, @params);
			AppHub.Activate(this);
		}

		/// <summary>
		/// Handles global tooltips.
		/// </summary>
		public void OnToolTip(GlobalToolTipEventArgs e)
		{
			// Forwards every global tooltip event to the status bar. OnWindowLoaded registers this
			// window through GlobalToolTip.Initialize.
			_statusBar.Handle(e);
		}

		/// <summary>
		/// Scroll the top level scroller pane to the top.
		/// </summary>
		public void ScrollToHome()
		{
			_scrollViewer.ScrollToHome();
		}

		/// <summary>
		/// Scroll the top level scroller pane to the bottom.
		/// </summary>
		public void ScrollToEnd()
		{
			_scrollViewer.ScrollToEnd();
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Startup order matters here. The window size is set first, then a project is opened or
		/// created. Hooks, dialogs and update checks follow, then recovery and the state bindings.
		/// The mutex is released last, after every earlier step has run.
		/// </summary>
		private void OnWindowLoaded(object sender, RoutedEventArgs e)
		{
			// Subscribed on load, not in the constructor, so errors reported before the window
			// loads do not reach OnErrorOccurred.
			ErrorsManager.ErrorOccurred += OnErrorOccurred;

			// Error notification.
			lastErrorTimer = new BufferTimer(3000);
			lastErrorTimer.RunningChanged += OnLastErrorTimerRunningChanged;
			// Elapsed hides the popup that OnErrorOccurred opened.
			lastErrorTimer.Elapsed += OnLastErrorTimerElapsed;

			// Set window icon.
			UIHelper.ChangeWindowIcon(this, VectorIcon.LogoIcon);

			// Setting the window size and position.
			bool windowSizeSaved = MainWindowPosition.Setup(this, registrySettings);
			// A default size is applied when Setup reports no saved size, or when the compared
			// window rectangle is Equality.Containing relative to the working area. The screen is
			// taken from the window's current position.
			var screen = WpfScreen.GetScreenFrom(this);
			if (!windowSizeSaved || WpfHelper.Compare(
				WpfHelper.AsRect(this),
				screen.WorkingArea) == Equality.Containing)
			{
				// The window is maximised when the working area fits inside 1000x900, so a small
				// screen never gets a window larger than itself. Otherwise it is set to 1000x900,
				// limited to the size of the working area.
				if (WpfHelper.Compare(
					screen.WorkingArea,
					new Rect(new Size(DefaultWidth, DefaultHeight))) == Equality.Contained)
				{
					WindowState = WindowState.Maximized;
				}
				else
				{
					// Example with a 1280x800 working area: it does not fit inside 1000x900, so
					// Width = min(1000, 1280) = 1000 and Height = min(900, 800) = 800.
					Width = Math.Min(DefaultWidth, screen.WorkingArea.Width);
					Height = Math.Min(DefaultHeight, screen.WorkingArea.Height);
				}
			}

			// Opens or creates the startup project before the recovery check further down.
			UpdateCommandLineArgs();

			// Clipboard monitoring.
			clipboardHook = new ClipboardHook(this);
			// The hook is attached to this window, and its change events go to OnClipboardChange.
			clipboardHook.ClipboardChange += OnClipboardChange;

			// Setup jump list.
			SetupJumpList();

			// Setup crash recovery support.
			SetupCrashRecovery();

			// Tooltips.
			GlobalToolTip.Initialize(this, UIHelper.TooltipWithoutBubbleTypes);

			// Subscription expired.
			if (subscriptionHelpers.ShowSubscriptionExpired)
			{
				SubscriptionExpiredDialog.Open();
			}

			// Check plugins errors.
			pluginsManager.PluginError += OnPluginError;
			// The handler is attached before the existing errors are checked. Errors already
			// recorded open the window now, and later ones go through OnPluginError.
			if (pluginsManager.Errors.Count > 0)
			{
				PluginErrorsWindow.Open();
			}

			// Status bar.
			licensesBuilder.Changed += OnLicenseChanged;
			// Sets the initial status bar state; OnLicenseChanged refreshes it after each change.
			UpdateLicenseStatusInStatusBar();

			// On a first run none of these steps run. Right after an update, only the "updated"
			// message and the knowledge base update run. On a normal run, the application, public
			// suffix list and knowledge base updates all run.
			if (!runHelper.IsFirstTimeRun && runHelper.IsAfterUpdate)
			{
				dialogHelper.ShowInfo(CommonResources.DialogText_SoftwareUpdated,
					CommonResources.Title_SoftwareUpdate, null, null);
			}

			if (!runHelper.IsFirstTimeRun && !runHelper.IsAfterUpdate)
			{
				updateHelper.AutoUpdate();
			}

			if (!runHelper.IsFirstTimeRun && !runHelper.IsAfterUpdate)
			{
				publicSuffixList.AutoUpdate();
			}

			if (!runHelper.IsFirstTimeRun)
			{
				knowledgeBaseArticles.AutoUpdate();
			}

			// Checked on every start, first run included.
			if (licensesBuilder.SoftwareExpired())
			{
				PremiumTrialExpiredDialog.Open();
			}

			// Recover data.
			if (dataRecovery.RecoveryRequired)
			{
				// The recovery worker blocks the UI with a notification while RecoverData runs.
				// The else branch removes leftover recovery data when no recovery is needed.
				taskWorkerFactory.
					Create(CommonResources.Title_DataRecovery, TaskWorkerAction.None).
					BlockUI(AppHub, CommonResources.Notification_RecoveringData).
					DoWork(RecoverData).
					Run();
			}
			else
			{
				dataRecovery.DeleteOldRecovery();
			}

			// The lambdas give the property paths bound on the analyzer: Data.Summary.Empty for
			// the empty state and RunningState for the running state.
			AppState.Instance.SetupIsEmptyBinding(
				Engine.Analyzer,
				Common.ReflectionHelper<ISiteAnalyzer>.GetPath(
				x => x.Data.Summary.Empty));
			AppState.Instance.SetupRunningStateBinding(
				Engine.Analyzer,
				Common.ReflectionHelper<ISiteAnalyzer>.GetPath(
				x => x.RunningState));
			// Before the analyzer replaces its data, every detailed pane is closed.
			Engine.Analyzer.BeforeDataChanged += OnAnalyzerBeforeDataChanged;
			// Paired with AddFinish(false) in OnWindowClosing on a normal close.
			analysisStatsManager.AddStart();

			// Released only after all the startup steps above have run.
			AppBootstrapper.AppMutex.ReleaseMutex();
		}

		/// <summary>
		/// The hook's handler returns at once. The hub is told later, on the UI thread, at Loaded
		/// priority.
		/// </summary>
		private void OnClipboardChange(object sender, EventArgs e)
		{
			Dispatcher.BeginInvoke(
				DispatcherPriority.Loaded,
				new Action(() => {
					AppHub.OnClipboardChange();
				}));
		}

		/// <summary>
		/// Runs at Background priority. Each error opens the popup, replaces the text with its
		/// title, runs the timer again and asks for a flash, so only the latest title stays
		/// visible.
		/// </summary>
		private void OnErrorOccurred(
			object sender, EventArgs<HandledError> e)
		{
			WpfHelper.InvokeIfRequired(
				this,
				() => {
					lock (syncErrors)
					{
						_errorsPopup.IsOpen = true;
						_lastErrorText.Content = e.Value.Title;
						lastErrorTimer.Run();
						AnimateErrorsButton();
					}
				},
				DispatcherPriority.Background);
		}

		/// <summary>
		/// One flash fades the opacity to 0.5 over 300 ms and auto-reverses, then repeats 5 times:
		/// 5 × 600 ms = 3 s. A request made while a flash is running only sets requestAnimation and
		/// returns.
		/// </summary>
		private void AnimateErrorsButton()
		{
			if (errorsButtonAnimationRunning)
			{
				requestAnimation = true;
				return;
			}

			var opacityAnimation = new DoubleAnimation(
				0.5, new Duration(TimeSpan.FromMilliseconds(300)));
			opacityAnimation.AutoReverse = true;
			opacityAnimation.RepeatBehavior = new RepeatBehavior(5);
			opacityAnimation.Completed += OpacityAnimation_Completed;
			_errorsButton.BeginAnimation(OpacityProperty, opacityAnimation);
			errorsButtonAnimationRunning = true;
		}

		/// <summary>
		/// Clears the running flag before replaying, so the nested AnimateErrorsButton call starts
		/// a new flash instead of queuing again.
		/// </summary>
		private void OpacityAnimation_Completed(object sender, EventArgs e)
		{
			errorsButtonAnimationRunning = false;

			if (requestAnimation)
			{
				requestAnimation = false;
				AnimateErrorsButton();
			}
		}

		/// <summary>
		/// Dispatched at Background priority, so the popup is closed on the window's thread.
		/// </summary>
		private void OnLastErrorTimerElapsed(
			object sender, EventArgs e)
		{
			WpfHelper.InvokeIfRequired(
				this,
				() => {
					_errorsPopup.IsOpen = false;
				},
				DispatcherPriority.Background);
		}

		private void OnLastErrorTimerRunningChanged(
			object sender, EventArgs e)
		{
		}

		private void OnAnalyzerBeforeDataChanged(object sender, EventArgs e)
		{
			// The detailed section node is read on the calling thread, before the closing work is
			// dispatched.
			var detailedNode = Navigation.GetTopNode(SectionNode.Detailed);
			WpfHelper.InvokeIfRequired(
				this,
				() => {
					// Iterates over a copy, so closing a node can change Children without breaking
					// the loop.
					foreach (var childNode in detailedNode.Children.ToArray())
					{
						Navigation.Close(childNode);
					}
				},
				DispatcherPriority.Input);

			// Force paint.
			WpfHelper.DoEvents(DispatcherPriority.Input);
		}

		/// <summary>
		/// Only the first argument is checked. Tool-window, beta, recovery, reset and uninstall
		/// arguments, as well as a failed file argument, all leave projectOpened false. In those
		/// cases the fallback below still opens the recent project or creates a new one.
		/// </summary>
		private void UpdateCommandLineArgs()
		{
			bool projectOpened = false;
			if (AppHelper.Args.Length > 0)
			{
				// Use the first argument only.
				string arg = AppHelper.Args[0];
				if (arg == softwareDefaults.Arguments.AppLinksChecker)
				{
					ApplicationLinksCheckerWindow.Open();
				}
				else if (arg == softwareDefaults.Arguments.CrashTest)
				{
					CrashHelperWindow.Open();
				}
				else if (arg == softwareDefaults.Arguments.IconsLibrary)
				{
					IconLibraryWindow.Open();
				}
				else if (arg == softwareDefaults.Arguments.BetaUpdate)
				{
					// BetaUpdate needs a second argument; its value is passed to
					// ApplicationLinks.GetBetaUrl to build the update URL.
					if (AppHelper.Args.Length == 1)
					{
						dialogHelper.ShowError(
							"Invalid command line argument count!",
							"Invalid arguments",
							null, null);
					}
					else
					{
						updateHelper.CheckForUpdates(
							ApplicationLinks.GetBetaUrl(AppHelper.Args[1]));
					}
				}
				else if (arg != softwareDefaults.Arguments.Recovery)
				{
					// Recovery, Reset and UninstallPlugins skip file handling. Any other argument
					// is treated as a project path.
					if (arg != softwareDefaults.Arguments.Reset &&
						arg != softwareDefaults.Arguments.UninstallPlugins)
					{
						// True when the argument has no directory part. GetFullPath then resolves
						// it against the current working directory, so a bare name refers to a
						// file in the directory the program was started from.
						if (arg == Path.GetFileName(arg))
						{
							arg = Path.GetFullPath(arg);
						}

						// The file must exist, and its lower-cased extension must end with the
						// project extension. Otherwise a "file not found" error is shown.
						if (TextHelper.IsFilePath(arg, false) &&
							File.Exists(arg) &&
							Path.GetExtension(arg).
								ToLowerInvariant().
								EndsWith(DialogFilters.ProjectsExt))
						{
							Engine.OpenProjectCommand.
								Execute(arg);

							// Stops the fallback below from opening a second project over this
							// one.
							projectOpened = true;
						}
						else
						{
							dialogHelper.ShowError(
								string.Format(CommonResources.DialogText_FileDoesntExists, arg),
								CommonResources.Title_FileNotFound,
								null, null);
						}
					}
				}
			}

			// Try to open project from most recent.
			if (!projectOpened)
			{
				// The most recent project is reopened only when such a path exists, the "open
				// recent on start" option is set and the file still exists. In every other case a
				// new project is created.
				string path = recentFiles.GetMostRecentFile(
					Logic.Implementations.RecentFilesType.ProjectsRecent);
				if (path != null &&
					optionsManager.GetBool(
						ApplicationOptions.OpenRecentOnStartSettingKey) &&
					File.Exists(path))
				{
					Engine.OpenProject(path, true);
				}
				else
				{
					Engine.NewProjectCommand.Execute(true);
				}
			}
		}

		/// <summary>
		/// Both scroll handlers delegate to PaneScrolling. The size handler passes the selected
		/// node and the content grid as well.
		/// </summary>
		private void OnScrollViewerSizeChanged(
			object sender,
			SizeChangedEventArgs e)
		{
			PaneScrolling.OnScrollViewerSizeChange(
				Navigation.SelectedNode,
				_scrollViewer,
				_contentGrid,
				e);
		}

		private void OnScrollViewerPreviewMouseWheel(
			object sender,
			MouseWheelEventArgs e)
		{
			PaneScrolling.OnScrollViewerMouseWheel(
				_scrollViewer,
				sender,
				e);
		}

		/// <summary>
		/// Runs in three stages. First, unsaved changes are checked when auto-save is off. Next
		/// comes a busy engine prompt or the exit confirmation. Last, auto-save, the window
		/// position save and the finish statistic run when the close was not cancelled. The
		/// auto-save stages run only when auto-save is on, and stage one only when it is off, so a
		/// project is saved at most once per close.
		/// </summary>
		private void OnWindowClosing(object sender, CancelEventArgs e)
		{
			if (Engine.Analyzer.Project.IsChanged &&
				  !optionsManager.GetBool(
					ApplicationOptions.AutoSaveProjectOnExitSettingKey))
			{
				// Yes saves, and No continues without saving. Every other result, such as Cancel,
				// cancels the close.
				var answer = (MessageBoxResult)dialogHelper.ShowCustom(
					new DialogWindowParams(
						CommonResources.DialogText_UnsavedProjectOnExit,
						CommonResources.Title_ApplicationExit)
					{
						Buttons = MessageBoxButton.YesNoCancel,
						Image = DialogWindowImage.Question,
						DefaultButton = MessageBoxResult.Yes,
					});
				switch (answer)
				{
					case MessageBoxResult.Yes:
						Engine.SaveProject();
						break;
					case MessageBoxResult.No:
						break;
					default:
						e.Cancel = true;
						break;
				}
			}

			if (e.Cancel)
			{
				return;
			}
			else if (Engine.IsBusy)
			{
				if (dialogHelper.ShowYesNo(
					CommonResources.DialogText_KillApplication,
					CommonResources.Title_ApplicationExit,
					new DialogWindowImage(VectorIcon.Warning),
					false,
					null,
					null))
				{
					// Environment.Exit(0) ends the process inside this handler, so the later
					// stages, including AddFinish, never run on this path. The auto-save and
					// position save are therefore repeated here.
					if (optionsManager.GetBool(
						ApplicationOptions.AutoSaveProjectOnExitSettingKey))
					{
						Engine.SaveProject();
					}

					// Save window state and position.
					MainWindowPosition.Save(
						this, registrySettings);
					ExitCleanup.RunCleanup();
					Environment.Exit(0);
				}
				else
				{
					e.Cancel = true;
				}
			}
			else if (!optionsManager.GetBool(
						ApplicationOptions.NoConfirmExitSettingKey) &&
				!dialogHelper.ShowYesNo(
					CommonResources.DialogText_ExitApplication,
					CommonResources.Title_ApplicationExit,
					new DialogWindowImage(VectorIcon.Warning),
					true,
					ApplicationOptions.NoConfirmExitSettingKey,
					null))
			{
				// NoConfirmExitSettingKey is also passed to the dialog, alongside the check that
				// skips it.
				e.Cancel = true;
			}

			if (!e.Cancel)
			{
				if (optionsManager.GetBool(
					ApplicationOptions.AutoSaveProjectOnExitSettingKey))
				{
					Engine.SaveProject();
				}
			}

			if (!e.Cancel)
			{
				// Save window state and position.
				MainWindowPosition.Save(
					this, registrySettings);
				// Recorded only when the close goes ahead, matching AddStart in OnWindowLoaded.
				analysisStatsManager.AddFinish(false);
			}
		}

		/// <summary>
		/// After a crash, a restart is requested with the Recovery argument, but not after a patch
		/// or a reboot. On that restart, UpdateCommandLineArgs skips file handling, and the load
		/// sequence decides through dataRecovery.RecoveryRequired.
		/// </summary>
		private void SetupCrashRecovery()
		{
			ApplicationRestartRecoveryManager.RegisterForApplicationRestart(
				new RestartSettings(
					softwareDefaults.Arguments.Recovery,
					RestartRestrictions.NotOnPatch | RestartRestrictions.NotOnReboot));

			var recoveryCallback = new RecoveryCallback(CrashRecoveryCallback);
			var recoveryState = new RecoveryData(recoveryCallback, null);
			ApplicationRestartRecoveryManager.RegisterForApplicationRecovery(
				new RecoverySettings(
					recoveryState,
					0));
		}

		/// <summary>
		/// When ApplicationRecoveryInProgress returns true, cleanup runs and the process exits with
		/// code 2 without saving. Otherwise the engine state is saved and recovery is reported as
		/// finished.
		/// </summary>
		private int CrashRecoveryCallback(object param)
		{
			if (ApplicationRestartRecoveryManager.ApplicationRecoveryInProgress())
			{
				// Clean up.
				ExitCleanup.RunCleanup();
				Environment.Exit(2);
			}

			// Save recovery data for our application state information.
			dataRecovery.SaveData(Engine);

			// Indicate that application recovery finished.
			ApplicationRestartRecoveryManager.ApplicationRecoveryFinished(true);
			return 0;
		}

		private void RecoverData(ITaskWorker<NoWorkerType> worker, string argument)
		{
			// Runs inside the recovery worker. Each status shows its own dialog, and an unknown
			// status throws ArgumentOutOfRangeException.
			switch (dataRecovery.RecoverData(Engine))
			{
				case DataRecoveryStatus.Success:
					dialogHelper.ShowInfo(
						CommonResources.DialogText_RecoverySuccess,
						CommonResources.Title_DataRecovery,
						null, null);
					break;
				case DataRecoveryStatus.Partly:
					dialogHelper.ShowWarning(
						CommonResources.DialogText_RecoveryPartly,
						CommonResources.Title_DataRecovery,
						null, null);
					break;
				case DataRecoveryStatus.Fail:
					dialogHelper.ShowError(
						CommonResources.DialogText_RecoveryFail,
						CommonResources.Title_DataRecovery,
						null, null);
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		private void OnLicenseChanged(object sender, EventArgs e)
		{
			UpdateLicenseStatusInStatusBar();
		}

		private void UpdateLicenseStatusInStatusBar()
		{
			// Everything is collapsed first, so any status other than Trial or Free leaves all
			// three hidden.
			_trialLabel.Visibility =
				_freeLabel.Visibility =
				_separator.Visibility =
				Visibility.Collapsed;

			switch (licensesBuilder.LicenseStatus)
			{
				case LicenseStatus.Trial:
					{
						_trialLabel.Visibility =
							_separator.Visibility =
							Visibility.Visible;
						// Clearing before adding keeps repeated updates from appending; with 14
						// trial days left the text is just "14".
						_leftDays.Inlines.Clear();
						_leftDays.Inlines.Add(
							licensesBuilder.TrialLeftDays.ToString());
					}
					break;

				case LicenseStatus.Free:
					{
						_freeLabel.Visibility =
							_separator.Visibility =
							Visibility.Visible;
					}
					break;
			}
		}

		private void OnTrialLabelClick(object sender, RoutedEventArgs e)
		{
			TrialWindow.Open();
		}

		private void OnFreeLabelClick(object sender, RoutedEventArgs e)
		{
			ApplicationLinks.Open(PermalinkUrl.Licensing);
		}

		/// <summary>
		/// Returns early where the taskbar is not supported. Any exception is caught and ignored,
		/// so a jump list failure does not stop loading.
		/// </summary>
		private static void SetupJumpList()
		{
			try
			{
				if (!TaskbarManager.IsPlatformSupported)
				{
					return;
				}

				var jumpList = JumpList.CreateJumpList();
				jumpList.KnownCategoryToDisplay =
					JumpListKnownCategoryType.Recent;
				jumpList.Refresh();
			}
			catch
			{
			}
		}

		private void OnJumpToErrorDetailClick(
			object sender, RoutedEventArgs e)
		{
			// The clicked button's Tag must hold a ProjectSettingsError; its Group is the node
			// that gets opened.
			var error =
				(ProjectSettingsError)((TextButton)sender).Tag;
			Navigation.Open(error.Group, null);
		}

		private void OnPluginError(
			object sender, PluginErrorEventArgs e)
		{
			// The window opens only when the hub reports that none is open. The open is dispatched
			// at Background priority.
			if (!applicationHub.IsOpen(typeof(PluginErrorsWindow)))
			{
				WpfHelper.InvokeIfRequired(
					this, PluginErrorsWindow.Open,
					DispatcherPriority.Background);
			}
		}

		private void OnSelectedNodeChanged(
			object sender, NodeEventArgs e)
		{
			// Only the first child is treated as the current pane; it is told it is disconnecting
			// before the grid is cleared.
			if (_contentGrid.Children.Count > 0)
			{
				((ContentPane)_contentGrid.Children[0]).Disconnecting();
			}

			var content = Navigation.SelectedNode.Pane;
			// Clearing before adding leaves exactly one pane in the grid.
			_contentGrid.Children.Clear();
			_contentGrid.Children.Add(content);

			// Reconnect children if pane is loaded for first time.
			if (content.FirstTimeLoaded)
			{
				content.Reconnecting();
			}

			// Reconnecting happens only for a pane that reports FirstTimeLoaded, and the ribbon is
			// updated after the new pane is in place.
			_ribbon.OnNodeChanged(content);
		}

		private void OnWindowDragOver(object sender, DragEventArgs e)
		{
			// A drop is accepted only when the drag is over a child element, the engine is idle,
			// and the drag carries exactly one file whose extension ends with the project
			// extension or ".prirodor". Accepted drags return early and keep the default effects;
			// every other case falls through to DragDropEffects.None.
			if (sender != e.Source && !Engine.IsBusy)
			{
				if (e.Data.GetDataPresent(DataFormats.FileDrop))
				{
					var files = (string[])e.Data.GetData(DataFormats.FileDrop);
					if (files != null && files.Length == 1)
					{
						var extension = Path.GetExtension(files[0]);
						if (!String.IsNullOrEmpty(extension))
						{
							if (extension.EndsWith(
								DialogFilters.ProjectsExt,
								StringComparison.OrdinalIgnoreCase))
							{
								return;
							}
							else if (extension.EndsWith(".prirodor",
								StringComparison.OrdinalIgnoreCase))
							{
								return;
							}
						}
					}
				}
			}

			// Marking the event handled with no effects shows the "no drop" cursor for every
			// rejected drag.
			e.Effects = DragDropEffects.None;
			e.Handled = true;
		}

		private void OnWindowDrop(object sender, DragEventArgs e)
		{
			try
			{
				// If the data holds no file list, GetData returns null and the null-conditional
				// yields null, so the method returns. Only the first file is used.
				var path = ((string[])e.Data.GetData(
					DataFormats.FileDrop))?[0];
				if (path == null)
				{
					return;
				}
				var extension = Path.GetExtension(path);
				// Project files are opened and ".prirodor" files are imported. Any other extension
				// does nothing, but the requery below still runs.
				if (extension.EndsWith(
					DialogFilters.ProjectsExt,
					StringComparison.OrdinalIgnoreCase))
				{
					Engine.OpenProjectCommand.Execute(path);
				}
				else if (extension.EndsWith(".prirodor",
					StringComparison.OrdinalIgnoreCase))
				{
					Engine.ImportAnalysisCommand.Execute(path);
				}
				// Makes WPF query CanExecute again, so commands such as Back or Undo reflect the
				// new project state.
				CommandManager.InvalidateRequerySuggested();
			}
			catch
			{
				// Ignore errors.
			}
		}

		private void OnCommandBackExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			Navigation.NavigationManager.GoBack();
		}

		private void OnCommandBackCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			// WPF calls the CanExecute handlers, so these buttons follow the navigation history
			// and the undo stack.
			e.CanExecute = Navigation.NavigationManager.CanGoBack;
		}

		private void OnCommandForwardExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			Navigation.NavigationManager.GoForward();
		}

		private void OnCommandForwardCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = Navigation.NavigationManager.CanGoForward;
		}

		private void OnCommandUndoCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = undoRedoManager.CanUndo;
		}

		private void OnCommandUndoExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			undoRedoManager.Undo();
		}

		private void OnCommandRedoCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = undoRedoManager.CanRedo;
		}

		private void OnCommandRedoExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			undoRedoManager.Redo();
		}

		private void ExecuteSearch(object p)
		{
			// The command parameter is ignored; the search box in the navigation panel just gets
			// focus.
			_navigationPanel.FocusSearch();
		}

		private void OnErrorsButtonClick(object sender, RoutedEventArgs e)
		{
			// When the list is empty, an info dialog is shown instead of the error report.
			if (!ErrorsManager.Errors.Any())
			{
				dialogHelper.ShowInfo(
					CommonResources.DialogText_NoApplicationErrors,
					CommonResources.Title_ApplicationErrorReport,
					null, null);
				return;
			}

			ErrorsManager.ShowErrors(false);
		}

		private void OnErrorsMouseLeftButtonUp(
			object sender, MouseButtonEventArgs e)
		{
			// Opens the error report from the popup text, without the empty-list check that the
			// button makes.
			ErrorsManager.ShowErrors(false);
		}
		#endregion
	}
}
