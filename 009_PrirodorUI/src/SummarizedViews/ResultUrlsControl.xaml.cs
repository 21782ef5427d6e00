using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.UI;
using Common.WPF;

namespace Prirodor.UI.SummarizedViews
{
    public partial class ResultUrlsControl : UserControl, IScrollable, IDesiredHeight
    {
        #region Dependency Properties

        /// <summary>
        ///     The urls.
        /// </summary>
        public static readonly DependencyProperty UrlsProperty = DependencyProperty.Register(
            nameof(Urls),
            typeof(IEnumerable<string>),
            typeof(ResultUrlsControl),
            new PropertyMetadata(UrlsPropertyChanged));

        /// <summary>
        ///     The selected item.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
            nameof(SelectedItem),
            typeof(object),
            typeof(ResultUrlsControl));

        /// <summary>
        ///     The detailed view.
        /// </summary>
        public static readonly DependencyProperty DetailedViewProperty = DependencyProperty.Register(
            nameof(DetailedView),
            typeof(DetailedView?),
            typeof(ResultUrlsControl));

        #endregion

        #region Constructors and Destructors

        /// <summary>Initializes a new instance of the <see cref="ResultUrlsControl"/> class.</summary>
        public ResultUrlsControl()
        {
            InitializeComponent();
            Loaded += OnLoaded;
        }

        /// <summary>The on loaded.</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The routed event args.</param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The ScrollViewer lives in the ItemsControl template, so it can only be found once
            // the template is applied, which is why this runs on Loaded rather than in the
            // constructor. Until then _viewer is null and CanScrollVertically reports false.
            _viewer = Common.WPF.WpfHelper.FindVisualChild<ScrollViewer>(_itemsControl);
        }

        #endregion

        #region Methods

        /// <summary>Occurs on the <see cref="Urls"/> property changed.</summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The event args.</param>
        private static void UrlsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var ctrl = (ResultUrlsControl)d;
            ctrl.TriggerDesiredHeightChanged();
        }

        /// <summary>Raises the <see cref="DesiredHeightChanged"/> event.</summary>
        private void TriggerDesiredHeightChanged()
        {
            const double defaultRowHeight = 22;

            // A null or empty Urls leaves the desired height at 0.
            var height = 0.0;

            if (Urls != null && Urls.Any())
            {
                // The height is derived from the count alone, not from measured rows. For example,
                // 5 urls give 5 * 22 = 110. Urls is enumerated twice here (Any, then Count), so a
                // lazy sequence is evaluated twice.
                height = Urls.Count() * defaultRowHeight;
            }

            // This fires on every assignment of Urls, even when the count does not change. Changes
            // made inside the same collection instance do not trigger it.
            OnDesiredHeightChanged(new DesiredHeightEventArgs(height));
        }

        /// <summary>Raises the <see cref="DesiredHeightChanged"/> event.</summary>
        /// <param name="e">The event args.</param>
        private void OnDesiredHeightChanged(DesiredHeightEventArgs e)
        {
            // DesiredHeight is set before the event is raised so that handlers reading the
            // property see the new value.
            DesiredHeight = e.DesiredHeight;
            DesiredHeightChanged?.Invoke(this, e);
        }

        #endregion

        #region Public Properties

        /// <summary>Gets or sets the detailed view.</summary>
        public DetailedView? DetailedView
        {
            get => GetValue(DetailedViewProperty) as DetailedView?;
            set => SetValue(DetailedViewProperty, value);
        }

        /// <summary>Gets or sets the urls.</summary>
        public IEnumerable<string> Urls
        {
            // A value that is not an IEnumerable<string> reads back as null.
            get => GetValue(UrlsProperty) as IEnumerable<string>;
            set => SetValue(UrlsProperty, value);
        }

        /// <summary>Gets or sets the selected item.</summary>
        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        #endregion

        private ScrollViewer _viewer;

        #region Implemented Interfaces

        #region IDesiredHeight

        /// <inheritdoc />
        /// <summary>Occurs when the desired height changed.</summary>
        public event DesiredHeightEventHandler DesiredHeightChanged;

        /// <summary>
        ///     Gets the height of the control in its current state.
        /// </summary>
        public double DesiredHeight { get; private set; }

        #endregion

        #region IScrollable

        /// <inheritdoc />
        /// <summary>Gets a value indicating whether the control can scroll vertically.</summary>
        public bool CanScrollVertically => _viewer?.ComputedVerticalScrollBarVisibility == Visibility.Visible;

        #endregion

        #endregion
    }
}
