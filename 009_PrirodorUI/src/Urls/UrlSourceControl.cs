/*
 * Base WPF control for one kind of URL source. It binds the Start, Append, Stop and
 * ChangeToTextInput commands, checks the bound InputUrl, and hands loading to the site analyzer as
 * a background worker. Subclasses supply Type, call Connect with their text input, and may
 * override ValidateInput and SetupBeforeRun, which Run calls in that order. The worker callback
 * Urls_Loaded sets the connected input's status and may raise HaveUrls, and analyzer running
 * changes clear that status.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.App;
using Prirodor.Base.Controls;
using Prirodor.Base.IO;
using Prirodor.Base.Model;
using Prirodor.Base.UI;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Urls;
using Common;
using Common.Res;
using Common.WPF;
using UrlSourceType=Prirodor.Base.AnalysisBase.UrlSourceType;

namespace Prirodor.UI.Urls {
   public class UrlSourceControl : UserControl {
      /// <summary>
      /// Typed as UrlSourceBase, and every command stays disabled while it is null.
      /// </summary>
      public static readonly DependencyProperty InputUrlProperty = DependencyProperty.Register("InputUrl", typeof(UrlSourceBase), typeof(UrlSourceControl));

      public UrlSourceBase InputUrl {
         get { return GetValue(InputUrlProperty) as UrlSourceBase; }
         set { SetValue(InputUrlProperty, value); }
      }

      public static readonly DependencyProperty ShowExportButtonsProperty = DependencyProperty.Register("ShowExportButtons", typeof(bool), typeof(UrlSourceControl), new PropertyMetadata(true));
      public bool ShowExportButtons { get { return (bool)GetValue(ShowExportButtonsProperty); } set { SetValue(ShowExportButtonsProperty, value); } }

      /// <summary>
      /// Every command check that finds a non-null InputUrl reads this, so a subclass that does not
      /// override it makes those checks throw NotSupportedException.
      /// </summary>
      public virtual UrlSourceType Type { get { throw new NotSupportedException(); } }
        readonly IFileManager _fileManager;
        protected IFileManager FileManager { get { return _fileManager; } }
        private readonly IDialogHelper _dialogHelper;
        IDialogHelper DialogHelper { get { return _dialogHelper; } }
        readonly ISiteAnalyzer _siteAnalyzer;
        ISiteAnalyzer SiteAnalyzer { get { return _siteAnalyzer; } }
        private readonly IAppHub _appHub;
        public IAppHub AppHub { get { return _appHub; } }
        /// <summary>
        /// Set only by Connect. It stays null for subclasses that never call Connect, and every use
        /// of it is null-guarded.
        /// </summary>
        IUrlInput _urlInput;

      public UrlSourceControl() {
         _fileManager = Locator.Instance.GetInstance<IFileManager>();
         _dialogHelper = Locator.Instance.GetInstance<IDialogHelper>();
         _siteAnalyzer = Locator.Instance.GetInstance<ISiteAnalyzer>();
         _appHub = Locator.Instance.GetInstance<IAppHub>();
         // Services are resolved even in the designer; only the command bindings and the analyzer
         // subscription are skipped there.
         if (WpfHelper.IsInDesignMode(this)) return;

         CommandBindings.Add(new CommandBinding(InputUrlCommands.Start, Start_Executed, Common_CanExecute));
         CommandBindings.Add(new CommandBinding(InputUrlCommands.Stop, Stop_Executed, Stop_CanExecute));
         CommandBindings.Add(new CommandBinding(InputUrlCommands.Append, Append_Executed, Common_CanExecute));
         CommandBindings.Add(new CommandBinding(InputUrlCommands.ChangeToTextInput, ChangeToTextInput_Executed, ChangeToTextInput_CanExecute));

         _siteAnalyzer.RunningChanged += _siteAnalyzer_RunningChanged;
         BorderThickness = new Thickness(0, 1, 0, 0);
      }

      void _siteAnalyzer_RunningChanged(object sender, EventArgs e) {
         // The running change is marshalled to the dispatcher at Background priority before the
         // status is reset, because the event can come from another thread.
         WpfHelper.InvokeIfRequired(this, () => {
            if (_urlInput == null) return;
            _urlInput.ClearStatus();
         }, System.Windows.Threading.DispatcherPriority.Background);
      }

      /// <summary>
      /// The order matters. Control input is validated first, then SetupBeforeRun may cancel, then
      /// the source's own errors are checked. Only after all three is loading started. append is
      /// passed through to UrlSourceStart.
      /// </summary>
      void Run(bool append) {
         string error;
         if (!ValidateInput(out error)) {
            DialogHelper.ShowStop(error, CommonResources.Title_Errors, null, null);
            return;
         }

         if (!SetupBeforeRun()) return;

         if (InputUrl.HasErrors()) {
            DialogHelper.ShowError(InputUrl, CommonResources.Title_Errors, null, null);
            return;
         }

         // The append flag travels inside UrlSourceStart together with the analyzer's current
         // project, and Urls_Loaded receives the outcome.
         WorkerStart<UrlSourceStart, string[]> workerStart = new WorkerStart<UrlSourceStart, string[]>(new UrlSourceStart(_siteAnalyzer.Project, append));
         workerStart.Callback = Urls_Loaded;
         _siteAnalyzer.LoadUrls(workerStart);
      }

      protected void Connect(IUrlInput urlInput) {
         // A null input throws here rather than failing later during a status update.
         _urlInput = urlInput ?? throw new ArgumentNullException("urlInput");
      }

      void Stop() {
         // This guard makes Stop do nothing when no URL loading is in progress.
         if (!_siteAnalyzer.IsLoadingUrls) return;
         _siteAnalyzer.StopLoadingUrls();
      }

      protected virtual bool SetupBeforeRun() { return true; }

      /// <summary>
      /// Canceled shows success only if some URLs were already gathered, otherwise it clears.
      /// HaveUrls is raised only on Success with at least one URL. Any other status throws.
      /// </summary>
      void Urls_Loaded(object sender, WorkerFinishEventArgs<string[]> e) {
         switch (e.Status) {
            case WorkerFinishStatus.Canceled:
               if (InputUrl.ResultUrls.Count > 0) _urlInput?.SetStatus(true, null, null); else _urlInput?.ClearStatus();
               break;
            case WorkerFinishStatus.Failed:
               // Failure marks the input as unsuccessful no matter how many URLs were gathered
               // before it.
               _urlInput?.SetStatus(false, null, null);
               break;
            case WorkerFinishStatus.Completed:
               _urlInput?.SetStatus(true, null, null);
               // A Completed run with an empty ResultUrls still shows success but does not raise
               // HaveUrls.
               if (InputUrl.ResultUrls.Count > 0) OnHaveUrls();
               break;
            default:
               throw new ArgumentOutOfRangeException();
         }
      }

      /// <summary>
      /// Clipboard text is accepted only if earlier handlers accepted it and a run could start now;
      /// subclasses add their own tests after calling this.
      /// </summary>
      protected virtual void UrlTextBox_OnClipboardTextValid(object sender, ClipboardTextEventArgs e) { e.IsValid = e.IsValid && Clipboard_CanExecute(); }

      protected virtual bool ValidateInput(out string error) {
         error = null;
         return true;
      }

      void Append_Executed(object sender, ExecutedRoutedEventArgs e) { Run(true); }
      /// <summary>
      /// The Type match ties commands to the source kind this control edits. URL loading and an
      /// app-wide run both block a start, and CanLoadUrls lets the source refuse.
      /// </summary>
      void Common_CanExecute(object sender, CanExecuteRoutedEventArgs e) { e.CanExecute = InputUrl != null && InputUrl.Type == Type && !_siteAnalyzer.IsLoadingUrls && !_appHub.IsRunning && InputUrl.CanLoadUrls; }
      void Start_Executed(object sender, ExecutedRoutedEventArgs e) { Run(false); }
      void Stop_CanExecute(object sender, CanExecuteRoutedEventArgs e) { e.CanExecute = InputUrl != null && InputUrl.Type == Type && _siteAnalyzer.IsLoadingUrls; }
      void Stop_Executed(object sender, ExecutedRoutedEventArgs e) { Stop(); }
      /// <summary>
      /// Disabled for text controls, and for other controls it requires at least one gathered URL
      /// to hand over.
      /// </summary>
      void ChangeToTextInput_CanExecute(object sender, CanExecuteRoutedEventArgs e) { e.CanExecute = Type != UrlSourceType.Text && InputUrl != null && InputUrl.ResultUrls.Count > 0; }
      void ChangeToTextInput_Executed(object sender, ExecutedRoutedEventArgs e) { OnTransformToTextInput(); }

      /// <summary>
      /// This only raises TransformToTextInput; the actual switch is left to subscribers.
      /// </summary>
      protected virtual void OnTransformToTextInput() { TransformToTextInput?.Invoke(this, new EventArgs()); }


      public event EventHandler HaveUrls;

      /// <summary>
      /// Same as Common_CanExecute but without the CanLoadUrls test, so clipboard pickup works
      /// before the source holds loadable input.
      /// </summary>
      bool Clipboard_CanExecute() { return InputUrl != null && InputUrl.Type == Type && !_siteAnalyzer.IsLoadingUrls && !_appHub.IsRunning; }

      /// <summary>
      /// Urls_Loaded calls this only on Completed with at least one result URL; overrides decide
      /// whether HaveUrls is still raised.
      /// </summary>
      protected virtual void OnHaveUrls() { HaveUrls?.Invoke(this, new EventArgs()); }

      public event EventHandler TransformToTextInput;
   }
}
