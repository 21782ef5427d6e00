/*
 * Runs a modal wizard that builds a new analyzer project step by step. The constructor asks the
 * engine for a project, makes it the analyzer's current project and gives it as DataContext to
 * nine step controls kept in fixed order. The page transition control shows one step at a time.
 * Its PageChanged event drives property notifications, hooks the events of the now-current step
 * and refreshes a clickable progress bar. CreateProject shows the window and hands back the
 * project only when the dialog ends with DialogResult true.
 */
using Prirodor.Base.App;
using Prirodor.Base.Dialogs;
using Prirodor.Base.Model;
using Prirodor.Base.UI;
using Prirodor.Libraries;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Projects;
using Common;
using DevComponents.WPF.Controls;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using FrameworkElement = System.Windows.FrameworkElement;

namespace Prirodor.UI.Wizards
{
    public partial class AnalyzerWizardWindow : WindowBase, INotificationHandler, INotifyPropertyChanged
    {
        /// <summary>
        /// Registered as a dependency property so XAML bindings can reach the project.
        /// </summary>
        public static readonly DependencyProperty ProjectProperty = DependencyProperty.Register(nameof(Project), typeof(Project), typeof(AnalyzerWizardWindow));

        public Project Project
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => GetValue(ProjectProperty) as Project;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => SetValue(ProjectProperty, value);
        }

        /// <summary>
        /// Order defines navigation: index 0 is shown on load, and the last entry must be a
        /// FinalWizardPart because ShouldRun casts it.
        /// </summary>
        private readonly BaseWizardControl[] _steps;

        /// <summary>
        /// Filled in _steps order by InitializeProgressSteps; UpdateProgressSteps relies on that
        /// order to compare positions with CurrentIndex.
        /// </summary>
        private readonly Dictionary<BaseWizardControl, ProgressStep> _progressStepItems = new Dictionary<BaseWizardControl, ProgressStep>();

        private readonly IDialogHelper _dialogHelper;

        /// <summary>
        /// Null until OnLoaded shows the first page, which is why ShowStep checks it before
        /// unhooking events.
        /// </summary>
        public BaseWizardControl CurrentStep
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _pageTransition?.CurrentPage as BaseWizardControl;
        }

        public bool IsFirst
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => CurrentIndex == 0;
        }

        private bool IsLast
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => CurrentIndex == _steps.Length - 1;
        }

        /// <summary>
        /// Found by looking CurrentStep up in _steps, so it follows the page transition rather than
        /// being stored separately.
        /// </summary>
        public int CurrentIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => CollectionsHelper.GetIndex(_steps, CurrentStep);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AnalyzerWizardWindow()
        {
            // InitializeComponent creates _pageTransition, so the PageChanged hook must come after
            // it. The first page is shown on Loaded, not here.
            _dialogHelper = Locator.Instance.GetInstance<IDialogHelper>();
            IEngine engine = Locator.Instance.GetInstance<IEngine>();
            InitializeComponent();
            _pageTransition.PageChanged += OnPageChanged;
            Project = engine.CreateProject();
            engine.Analyzer.ChangeProject(Project);
            _steps = new BaseWizardControl[]
            {
                new InputUrlsTypeWizardPart {DataContext = Project},
                new InputUrlsWizardPart {DataContext = Project},
                new SeoKeywordsWizardPart {DataContext = Project},
                new SeoDuplicateContentWizardPart {DataContext = Project},
                new SeoTipsWizardPart {DataContext = Project},
                new SpellcheckWizardPart {DataContext = Project},
                new LinksCheckerWizardPart {DataContext = Project},
                new AnalyzerSetupWizardPart {DataContext = Project},
                new FinalWizardPart {DataContext = Project}
            };
            InitializeProgressSteps();
            Loaded += OnLoaded;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Project CreateProject(out bool run)
        {
            // run is true only when the dialog was accepted and the final step's Run flag is set.
            // Cancel or CloseRequired leave DialogResult unset, so the result is null.
            AnalyzerWizardWindow window = new AnalyzerWizardWindow();
            Locator.Instance.GetInstance<IAppHub>().RegisterWindow(window);
            window.ShowDialog();
            bool accepted = window.DialogResult == true;
            run = accepted && window.ShouldRun();
            return accepted ? window.Project : null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowNotification(string text) => _toastNotification.ShowNotification(text);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeProgressSteps()
        {
            foreach (BaseWizardControl step in _steps)
            {
                // Tag keeps the step so the click handler can recover which step was chosen.
                ProgressStep progressStep = new ProgressStep
                {
                    Content = step.Title,
                    Tag = step
                };
                progressStep.Click += OnProgressStepClick;
                _ = _progressSteps.Items.Add(progressStep);
                _progressStepItems.Add(step, progressStep);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnProgressStepClick(object sender, RoutedEventArgs e)
        {
            ProgressStep progressStep = (ProgressStep)sender;
            BaseWizardControl step = (BaseWizardControl)progressStep.Tag;
            if (step == CurrentStep)
            {
                return;
            }
            // Clicking an earlier step animates backwards, and a later one forwards.
            bool back = CurrentIndex > CollectionsHelper.GetIndex(_steps, step);
            ShowStep(step, back);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateProgressSteps()
        {
            // Steps up to the current one stay enabled, and each later step is enabled only while
            // no earlier step, from the current on, reports CanContinue false. Example with
            // current index 2: if step 2 cannot continue, steps 3 onward are disabled. If step 2
            // can continue but step 3 cannot, step 3 is enabled and steps 4 onward are disabled.
            int index = 0;
            bool blocked = false;
            foreach (KeyValuePair<BaseWizardControl, ProgressStep> progressStep in _progressStepItems)
            {
                if (index < CurrentIndex)
                {
                    progressStep.Value.IsEnabled = true;
                }
                else if (index == CurrentIndex)
                {
                    progressStep.Value.IsEnabled = true;
                    blocked = !progressStep.Key.CanContinue;
                }
                else
                {
                    progressStep.Value.IsEnabled = !blocked;
                    if (!blocked)
                    {
                        blocked = !progressStep.Key.CanContinue;
                    }
                }
                index++;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ShouldRun() => ((FinalWizardPart)_steps.Last()).Run;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLoaded(object sender, RoutedEventArgs e) => ShowStep(_steps[0], false);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnBackImageMouseLeftButtonUp(object sender, MouseButtonEventArgs e) => GoBack();

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnNextImageMouseLeftButtonUp(object sender, MouseButtonEventArgs e) => GoNext();

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GoBack()
        {
            if (!IsFirst)
            {
                ShowStep(_steps[CurrentIndex - 1], true);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GoNext()
        {
            // On the last step, Next acts as Finish and accepts the dialog.
            if (!IsLast)
            {
                ShowStep(_steps[CurrentIndex + 1], false);
                return;
            }
            DialogResult = true;
            Close();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPageChanged(object sender, System.EventArgs e)
        {
            // Notifies bindings such as button states, because these properties are derived from
            // the page transition and not stored.
            OnPropertyChanged(() => CurrentStep);
            OnPropertyChanged(() => CurrentIndex);
            OnPropertyChanged(() => IsFirst);
            OnPropertyChanged(() => IsLast);
            // Handlers are attached only to the step now shown. ShowStep detaches them from the
            // old step before switching, so earlier steps stop driving the progress bar.
            CurrentStep.CanContinueChanged += OnCanContinueChanged;
            CurrentStep.CloseRequired += OnCloseRequired;
            UpdateProgressSteps();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCloseRequired(object sender, System.EventArgs e) => Close();

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowStep(BaseWizardControl step, bool back)
        {
            // Detaching before ShowPage matters because CurrentStep changes once the transition
            // reports the new page.
            if (CurrentStep != null)
            {
                CurrentStep.CanContinueChanged -= OnCanContinueChanged;
                CurrentStep.CloseRequired -= OnCloseRequired;
            }
            _pageTransition.ShowPage(step, back);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCanContinueChanged(object sender, System.EventArgs e) => UpdateProgressSteps();

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPropertyChanged([CallerMemberName] string propertyName = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        /// <summary>
        /// Takes the property name from the lambda through ReflectionHelper and raises the same
        /// event as the string overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPropertyChanged<T>(Expression<System.Func<T>> property) => OnPropertyChanged(ReflectionHelper.GetPropertyName(property));

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFinishClick(object sender, RoutedEventArgs e)
        {
            // Finishing before the last step asks for confirmation first. Yes accepts the project
            // without visiting the remaining steps.
            if (IsLast || _dialogHelper.ShowYesNo(Common.Res.CommonResources.DialogText_SkipWizardSteps, Common.Res.CommonResources.Title_ProjectWizard))
            {
                DialogResult = true;
                Close();
            }
        }

        /// <summary>
        /// Leaves DialogResult unset, so CreateProject returns null and run is false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnCancelClick(object sender, RoutedEventArgs e) => Close();

        /// <summary>
        /// Anything outside the transition's current width and a fixed 400-unit height is hidden.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPageTransitionSizeChanged(object sender, System.Windows.SizeChangedEventArgs e) => _pageTransition.Clip = new System.Windows.Media.RectangleGeometry(new System.Windows.Rect(0.0, 0.0, _pageTransition.ActualWidth, 400.0));

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnNextClick(object sender, RoutedEventArgs e) => GoNext();

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnBackClick(object sender, RoutedEventArgs e) => GoBack();
    }
}
