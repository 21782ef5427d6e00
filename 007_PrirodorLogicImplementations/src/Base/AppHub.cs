/*
 * Coordinates application-wide UI state from one shared object. It tracks busy and running state
 * and mirrors the running state into AppState. It drives both the main window's progress bar and
 * the taskbar progress. It keeps a list of open secondary windows, forwards clipboard contents to
 * subscribers, and passes navigation calls on to the main window. SetMainWindow must run before
 * any member that uses MainWindow. SetBusy/ClearBusy and SetRunningStart/SetRunningFinish are
 * expected in pairs, and the busy pair throws if called out of order.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Media;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using Microsoft.WindowsAPICodePack.Taskbar;

using Common;
using Common.WPF;

using Prirodor.API.Analysis;
using Prirodor.Base;
using Prirodor.Base.App;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.Model;
using Prirodor.Base.Options;
using JetBrains.Annotations;
using System.IO;

namespace Prirodor.Logic.Implementations.Base {
	public sealed class AppHub : IAppHub, IBusy, INotifyPropertyChanged {
		#region Fields
		private bool isRunning;
		private bool isBusy;
		private string busyText;
		/// <summary>
		/// Set from the worker when a run starts and reset to default when it finishes; RunningInfo
		/// and the AppState copy are both built from it.
		/// </summary>
		private RunningSource runningSource;
		private IWorker runningWorker;
		private readonly ObservableCollection<Window> windows;
		private SitePageViewTarget defaultViewTarget;
		private readonly IOptionsManager optionsManager;

		/// <summary>
		/// Stays null until SetMainWindow; Window casts it, so an IMainWindow that is not a Window
		/// makes that property throw InvalidCastException.
		/// </summary>
		private IMainWindow MainWindow { get; set; }
		#endregion

		#region Public
		public Window Window { get { return (Window)MainWindow; } }

		public bool IsRunning {
			get { return isRunning; }
			private set {
				if (value == isRunning) {
					return;
				}

				isRunning = value;
				OnPropertyChanged();

				// RunningInfo is computed, so it raises no notification of its own; raising it
				// here lets bindings refresh when a run starts or ends.
				OnPropertyChanged(() => RunningInfo);
				AppState.Instance.IsRunning = value;
				AppState.Instance.RunningInfo = new RunningInfo(runningSource);
			}
		}

		public bool IsBusy {
			get { return isBusy; }
			private set {
				if (value == isBusy) {
					return;
				}

				isBusy = value;
				OnPropertyChanged();
			}
		}

		public string BusyText {
			get { return busyText; }
			private set {
				if (value == busyText) {
					return;
				}

				busyText = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Builds a new instance on every read from whatever runningSource holds at that moment.
		/// </summary>
		public RunningInfo RunningInfo { get { return new RunningInfo(runningSource); } }

		public SitePageViewTarget DefaultViewTarget {
			get { return defaultViewTarget; }
			private set {
				if (value == defaultViewTarget) {
					return;
				}

				defaultViewTarget = value;
				OnPropertyChanged();
			}
		}

		public ObservableCollection<Window> Windows { get { return windows; } }
		/// <summary>
		/// While true, both OnClipboardChange overloads return without reading the clipboard or
		/// raising ClipboardChange.
		/// </summary>
		internal bool SuspendClipboard { get; set; }

		public IWorker RunningWorker {
			get { return runningWorker; }
			private set {
				if (runningWorker == value) {
					return;
				}

				runningWorker = value;
				OnPropertyChanged();
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;
		public event ClipboardEventHandler ClipboardChange;

		public AppHub(IOptionsManager optionsManager) {
			windows = new ObservableCollection<Window>();

			this.optionsManager = optionsManager ?? throw new ArgumentNullException(nameof(optionsManager));
			// OnSettingChanged keeps DefaultViewTarget in step with this option from then on.
			this.optionsManager.RegisterSettingChanged(ApplicationOptions.DefaultViewTargetSettingKey, OnSettingChanged, true);
		}

		/// <summary>
		/// With no WPF Application the action runs inline on the calling thread; otherwise it goes
		/// through the dispatcher at the given priority.
		/// </summary>
		public void Invoke(Action action, System.Windows.Threading.DispatcherPriority priority = System.Windows.Threading.DispatcherPriority.Background) {
			if (Application.Current != null) {
				Application.Current.Dispatcher.InvokeIfRequired(action, priority);
			} else {
				action();
			}
		}

		public void SetMainWindow(IMainWindow window) {
			MainWindow = window ?? throw new ArgumentNullException(nameof(window));
		}
		#endregion


		public IDisposable SuspendClipboardChange() {
			return new SuspendClipboardChange(this);
		}

		#region Window management
		public void RegisterWindow(Window window) {
			if (window == null) {
				throw new ArgumentNullException(nameof(window));
			}

			if (window == MainWindow) {
				throw new ArgumentException("This window is main window");
			}

			if (Windows.Contains(window)) {
				throw new ArgumentException("The window already exist");
			}

			// Owned windows follow their owner in WPF, so registered windows minimize and close
			// together with the main window.
			window.Owner = Window;
			Windows.Add(window);
			// Removing on Closed means Windows only ever holds windows that are still open.
			window.Closed += (sender, e) => Windows.Remove((Window)sender);
		}

		public void RegisterWindow(Window window, Window owner) {
			if (window == null) {
				throw new ArgumentNullException(nameof(window));
			}

			if (window == MainWindow) {
				throw new ArgumentException("This window is main window");
			}

			if (Windows.Contains(window)) {
				throw new ArgumentException("The window already exist");
			}

			// A null owner falls back to the main window, matching the single-argument overload.
			window.Owner = owner ?? Window;
			Windows.Add(window);
			window.Closed += (sender, e) => Windows.Remove((Window)sender);
		}

		public bool IsOpen(Type type) {
			return TryGetOpened(type, null, out _);
		}

		private bool TryGetOpened(Type type, object dataContext, out Window window) {
			if (type == null) {
				throw new ArgumentNullException(nameof(type));
			}

			// The type must match exactly, not as a subclass; a null dataContext matches any
			// window, otherwise the data context is compared by reference.
			window = Windows.FirstOrDefault(i => i.GetType() == type && (dataContext == null || i.DataContext == dataContext));
			return window != null;
		}

		public bool ActivateOpened(Type type, object dataContext) {
			if (type == null) {
				throw new ArgumentNullException(nameof(type));
			}

			if (!type.IsSubclassOf(typeof(Window))) {
				throw new ArgumentException("Type is not a Window");
			}

			if (dataContext == null) {
				throw new ArgumentNullException(nameof(dataContext));
			}

			// Holding Left Ctrl bypasses reuse and reports no open window, so the caller is left
			// to open a new one.
			if (Keyboard.IsKeyDown(Key.LeftCtrl)) {
				return false;
			}

			if (TryGetOpened(type, dataContext, out var w)) {
				Activate(w);
				return true;
			}
			return false;
		}

		public void Activate(Type type) {
			if (type == null) {
				throw new ArgumentNullException(nameof(type));
			}

			// Picks only the first registered window of exactly this type; does nothing when none
			// is open.
			var window = Windows.FirstOrDefault(i => i.GetType() == type);
			if (window != null) {
				Activate(window);
			}
		}

		public void Activate(Window window) {
			if (window == null) {
				throw new ArgumentNullException(nameof(window));
			}


			// Activate alone does not restore a minimized window, so it is set to Normal first.
			if (window.WindowState == WindowState.Minimized) {
				window.WindowState = WindowState.Normal;
			}

			window.Activate();
		}
		#endregion


		#region State growth
		public void SetBusy(object text) {
			// Busy state does not nest: a second SetBusy before ClearBusy throws.
			if (IsBusy) {
				throw new InvalidOperationException();
			}

			IsBusy = true;

			BusyText = text?.ToString();
		}

		public void ClearBusy() {
			if (!IsBusy) {
				throw new InvalidOperationException();
			}

			IsBusy = false;

			BusyText = null;
		}

		public void SetRunningStart(IWorker worker) {
			RunningWorker = worker ?? throw new ArgumentNullException(nameof(worker));

			// runningSource is copied before IsRunning flips, because the IsRunning setter builds
			// AppState's RunningInfo from it.
			runningSource = RunningWorker.RunningSource;

			IsRunning = true;
			AppState.Instance.RunningInfo = new RunningInfo(RunningWorker.RunningSource);
			// An indeterminate worker gets an animated bar; any other worker starts a determinate
			// bar at 0.
			if (RunningWorker.IsProgressIndeterminate) {
				SetProgressIndeterminate(true);
			} else {
				UpdateProgress(0, false);
			}
		}

		public void SetRunningFinish(string notificationText, bool flashAndPlay = false) {
			RunningWorker = null;

			// Reset before IsRunning is cleared, so AppState records the default source for the
			// idle state.
			runningSource = default(RunningSource);

			IsRunning = false;

			if (notificationText != null) {
				ShowNotification(notificationText);
			}

			ClearProgress();

			if (flashAndPlay) {
				PlaySound();
			}

			// Forces WPF to re-evaluate command CanExecute, so commands disabled during the run
			// become available again.
			CommandManager.InvalidateRequerySuggested();
		}

		public void UpdateProgress(int progress, bool hasErrors) {
			if (Application.Current == null) {
				return;
			}

			Application.Current.Dispatcher.InvokeIfRequired(() => {
				var progressBar = MainWindow.ProgressBar;
				// Calling UpdateProgress for an indeterminate worker throws here, on the UI
				// thread.
				if (progressBar.IsIndeterminate) {
					throw new InvalidOperationException("ProgressBar is indeterminate!");
				}

				progressBar.Foreground = hasErrors ? AppColors.ErrorsProgressBarColor : AppColors.DefaultProgressBarColor;
				progressBar.Value = progress;
			}, System.Windows.Threading.DispatcherPriority.Normal);


			if (TaskbarManager.IsPlatformSupported) {
				// Progress is read as a percentage of 100. For example, 45 with errors shows 45%
				// in the Error state, while 0 switches to NoProgress and hides the taskbar bar.
				TaskbarManager.Instance.SetProgressValue(progress, 100, Window);
				TaskbarManager.Instance.SetProgressState(progress > 0 ? (hasErrors ? TaskbarProgressBarState.Error : TaskbarProgressBarState.Normal) : TaskbarProgressBarState.NoProgress);
			}
		}

		private void SetProgressIndeterminate(bool indeterminate) {
			if (Application.Current == null) {
				return;
			}

			Application.Current.Dispatcher.InvokeIfRequired(() => {
				var progressBar = MainWindow.ProgressBar;
				// Switching modes requires the value at 0; ClearProgress only reaches this branch
				// when the bar is already indeterminate.
				if (progressBar.Value != 0) {
					throw new InvalidOperationException("Value != 0.");
				}

				if (indeterminate && progressBar.IsIndeterminate) {
					throw new InvalidOperationException("ProgressBar is already indeterminate.");
				}

				progressBar.Foreground = AppColors.DefaultProgressBarColor;
				progressBar.IsIndeterminate = indeterminate;
			}, System.Windows.Threading.DispatcherPriority.Normal);

			if (TaskbarManager.IsPlatformSupported) {
				if (indeterminate)
					TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.Indeterminate);
				else
					TaskbarManager.Instance.SetProgressState(TaskbarProgressBarState.NoProgress);
			}
		}

		private void ClearProgress() {
			if (Application.Current == null) {
				return;
			}

			// Both branches end with the taskbar in NoProgress, because UpdateProgress(0, false)
			// takes the NoProgress branch.
			Application.Current.Dispatcher.InvokeIfRequired(() => {
				var progressBar = MainWindow.ProgressBar;
				progressBar.Foreground = AppColors.DefaultProgressBarColor;

				if (progressBar.IsIndeterminate) {
					SetProgressIndeterminate(false);
				} else {
					UpdateProgress(0, false);
				}
			}, System.Windows.Threading.DispatcherPriority.Normal);
		}

		[StringFormatMethod("text")]
		public void ShowNotification(string text, params object[] args) {
			// The text is a composite format string, so literal braces must be doubled even when
			// no args are passed.
			string res = string.Format(text, args);

			// Prefers the active window when it can show notifications itself, so the message
			// appears where the user is looking.
			INotificationHandler notificationHandler = (WpfHelper.GetActiveWindow() as INotificationHandler) ?? MainWindow;


			MainWindow.Dispatcher.InvokeIfRequired(() => notificationHandler.ShowNotification(res));
		}
		#endregion


		#region Clipboard
		private void OnClipboardChange(string text) {
			if (SuspendClipboard) {
				return;
			}

			var eh = ClipboardChange;
			if (eh != null) {
				// Subscribers receive a null sender plus the text and the active window; commands
				// are requeried only when someone listened.
				eh.Invoke(null, new ClipboardEventArgs(text, WpfHelper.GetActiveWindow()));
				CommandManager.InvalidateRequerySuggested();
			}
		}

		public void OnClipboardChange() {
			if (SuspendClipboard) {
				return;
			}

			// http://msdn.microsoft.com/query/dev10.query?appId=Dev10IDEF1&l=EN-US&k=k(System.Windows.Forms.Clipboard.GetDataObject);k(TargetFrameworkMoniker-.NETFramework,Version%3Dv4.0);k(DevLang-csharp)&rd=true
			// http://stackoverflow.com/questions/2560767/is-it-possible-to-get-the-file-path-of-a-copied-file-from-windows-clipboard
			// http://stackoverflow.com/questions/8179199/copied-files-stored-on-clipboard
			try {
				// Text takes precedence over file drops; for a file drop only the first path is
				// forwarded. Any exception while reading is swallowed, so a failed read simply
				// raises nothing.
				var data = Clipboard.GetDataObject();
				if (data != null) {
					if (data.GetDataPresent(DataFormats.Text)) {
						OnClipboardChange((string)data.GetData(DataFormats.Text));
					} else if (data.GetDataPresent(DataFormats.FileDrop)) {
						string[] files = (string[])data.GetData(DataFormats.FileDrop);
						if (files != null && files.Length > 0) {
							OnClipboardChange(files[0]);
						}
					}
				}
			} catch {
			}
		}
		#endregion

		#region Sound
		private void PlaySound() {
			string path = optionsManager.GetString(ApplicationOptions.PlaySoundAfterAnalysisSettingKey);
			// Plays only an existing file whose path ends in ".wav"; the check is case-sensitive,
			// so a path ending in ".WAV" is skipped.
			if (string.IsNullOrWhiteSpace(path) || !File.Exists(path) || !path.EndsWith(".wav")) {
				return;
			}

			try {
				var soundPlayer = new SoundPlayer(path);
				// Play returns without waiting for the sound; load or playback errors are
				// swallowed so a bad sound file cannot affect finishing a run.
				soundPlayer.Play();
			} catch { }
		}
		#endregion


		#region Main Window
		/// <summary>
		/// These members only pass calls on to MainWindow, so they need SetMainWindow to have run.
		/// </summary>
		public void View(int pageId, SitePageViewTarget target, StreamPosition position) {
			MainWindow.View(pageId, target, position);
		}

		public void NavigateResult(int pageId, DetailedView? view = null, params object[] args) {
			MainWindow.NavigateResult(pageId, view, args);
		}

		public void ScrollToHome() {
			MainWindow.ScrollToHome();
		}

		public void ScrollToEnd() {
			MainWindow.ScrollToEnd();
		}
		#endregion


		#region Privates
		private void OnPropertyChanged([CallerMemberName] string propertyName = null) {
			var eh = PropertyChanged;
			if (eh != null) {
				eh(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void OnPropertyChanged<TProperty>(System.Linq.Expressions.Expression<Func<TProperty>> expression) {
			// Resolves the name from the lambda, so () => RunningInfo raises a change for
			// "RunningInfo".
			OnPropertyChanged(Common.ReflectionHelper.GetPropertyName(expression));
		}

		private void OnSettingChanged(OptionKey key) {
			// Re-reads the whole option as an enum on each change instead of using a value passed
			// in.
			DefaultViewTarget = optionsManager.GetEnum<SitePageViewTarget>(key);
		}
		#endregion
	}
}
