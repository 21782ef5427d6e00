using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Prirodor.Base;
using Prirodor.Base.Model;
using Prirodor.Libraries.Analysis;
using Common;
using Common.WPF;

namespace Prirodor.UI.SummarizedViews.Dashboard
{
    /// <summary>
    /// Implements a results item that can be displayed in <see cref="DashboardSummarizedPane"/> panels.
    /// </summary>
    [TemplatePart(Name = "PART_ChartPresenter", Type = typeof (ContentPresenter))]
    public partial class DashboardControl : Control
    {
        #region Dependency properties

        #region 
        /// <summary>
        /// Identifies the <see cref="Title"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
            "Title", typeof(string), typeof(DashboardControl));

        /// <summary>
        /// Identifies the <see cref="NoResultsText"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty NoResultsTextProperty = DependencyProperty.Register(
            "NoResultsText", typeof(string), typeof(DashboardControl));

        /// <summary>
        /// Identifies the <see cref="SummaryGrid"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SummaryGridProperty = DependencyProperty.Register(
            "SummaryGrid", typeof(Prirodor.Base.AnalysisBase.SummarizedView), typeof(DashboardControl));

        /// <summary>
        /// Identifies the <see cref="Section"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SectionProperty = DependencyProperty.Register(
            "Section", typeof(DashboardSummarySection), typeof(DashboardControl));

        /// <summary>
        /// Identifies the <see cref="ChartTemplate"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ChartTemplateProperty = DependencyProperty.Register(
            "ChartTemplate", typeof(DataTemplate), typeof(DashboardControl));

        #endregion

        #endregion

        #region Public properties

        #region
        /// <summary>
        /// Gets or sets the title of the chart.
        /// </summary>
        public string Title
        {
            // The as cast returns null for an unset or non-string value instead of throwing.
            get { return GetValue(TitleProperty) as string; }
            set { SetValue(TitleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the text to be displayed when no results are available.
        /// </summary>
        public string NoResultsText
        {
            get { return GetValue(NoResultsTextProperty) as string; }
            set { SetValue(NoResultsTextProperty, value); }
        }

        /// <summary>
        /// Gets or sets the grid to be opened when summary header is clicked.
        /// </summary>
        public Prirodor.Base.AnalysisBase.SummarizedView SummaryGrid
        {
            // A hard cast: a value of another type throws here, while an unset value returns null.
            get { return (Prirodor.Base.AnalysisBase.SummarizedView)GetValue(SummaryGridProperty); }
            set { SetValue(SummaryGridProperty, value); }
        }

        /// <summary>
        /// Gets or sets the results of the dashboard section.
        /// </summary>
        public DashboardSummarySection Section
        {
            // Returns null when no section is set, so templates must handle an empty tile.
            get { return GetValue(SectionProperty) as DashboardSummarySection; }
            set { SetValue(SectionProperty, value); }
        }

        /// <summary>
        /// Gets or sets the template to be used when rendering the chart.
        /// </summary>
        public DataTemplate ChartTemplate
        {
            get { return (DataTemplate)GetValue(ChartTemplateProperty); }
            set { SetValue(ChartTemplateProperty, value); }
        }

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes the <see cref="DashboardControl"/> type.
        /// </summary>
        static DashboardControl()
        {
            // Without this override the control would take the plain Control style and render
            // nothing, since its look comes only from a theme style keyed on this type.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(DashboardControl), new FrameworkPropertyMetadata(typeof(DashboardControl)));
        }
        /// <summary>
        /// Static and shared by every tile; each instance handles it through its own command
        /// binding, so a template can fire it and open that tile's own grid.
        /// </summary>
        public static readonly RoutedUICommand OpenGridCommand = new RoutedUICommand(OpenGridCommandName, OpenGridCommandName, typeof (DashboardControl));

        private const string OpenGridCommandName = "OpenGrid";

        /// <summary>
        /// Resolved once at construction, so the locator must already have an INavigation
        /// registered before any tile is created.
        /// </summary>
        private readonly INavigation navigationService;

        /// <summary>
        /// Creates an instance of <see cref="DashboardControl"/>.
        /// </summary>
        public DashboardControl()
        {
            // find the navigation service
            navigationService = Locator.Instance.GetInstance<INavigation>();

            // The handler runs with whatever SummaryGrid holds at execution time, so it may be
            // bound after construction; an unset grid passes null to Open.
            CommandBindings.Add(new CommandBinding(OpenGridCommand, delegate
            {
                navigationService.Open(SummaryGrid);
            }));
        }

        #endregion
    }
}
