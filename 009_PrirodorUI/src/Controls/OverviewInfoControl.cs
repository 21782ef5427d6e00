/*
 * Shows a count with a singular or plural label and, when clicked with a nonzero count, opens a
 * detailed view for the page in its data context. A change to Count recomputes both the chosen
 * label and IsEmpty. A change to PluralText refreshes the label only while Count is zero. The
 * navigation service is fetched once in the constructor and used on each mouse press.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Prirodor.Base.AnalysisBase;
using Prirodor.Base.Model;
using Prirodor.Libraries.Analysis;
using Common;

namespace Prirodor.UI.Controls
{
    public class OverviewInfoControl : Control
    {
        /// <summary>
        /// Count drives both VisibleText and IsEmpty through OnPropertiesChanged: 1 selects
        /// SingularText, 0 or 3 select PluralText, and only 0 sets IsEmpty to true.
        /// </summary>
        public static readonly DependencyProperty CountProperty = DependencyProperty.Register(
            "Count", typeof (int), typeof (OverviewInfoControl), new PropertyMetadata(OnPropertiesChanged));

        public static readonly DependencyProperty DetailedViewProperty = DependencyProperty.Register(
            "DetailedView", typeof (DetailedView), typeof (OverviewInfoControl));

        public static readonly DependencyProperty SingularTextProperty = DependencyProperty.Register(
            "SingularText", typeof (string), typeof (OverviewInfoControl));

        public static readonly DependencyProperty PluralTextProperty = DependencyProperty.Register(
            "PluralText", typeof (string), typeof (OverviewInfoControl), new PropertyMetadata(OnTextChanged));

        private static readonly DependencyProperty VisibleTextProperty = DependencyProperty.Register(
            "VisibleText", typeof (string), typeof (OverviewInfoControl));

        /// <summary>
        /// Defaults to true so that it agrees with Count's default of 0 before any value is set.
        /// </summary>
        public static readonly DependencyProperty IsEmptyProperty = DependencyProperty.Register(
            "IsEmpty", typeof (bool), typeof (OverviewInfoControl), new PropertyMetadata(true));

        private readonly INavigation _navigation;

        public int Count
        {
            get { return (int)GetValue(CountProperty); }
            set { SetValue(CountProperty, value); }
        }

        public DetailedView DetailedView
        {
            get { return (DetailedView)GetValue(DetailedViewProperty); }
            set { SetValue(DetailedViewProperty, value); }
        }

        public string SingularText
        {
            get { return GetValue(SingularTextProperty) as string; }
            set { SetValue(SingularTextProperty, value); }
        }

        public string PluralText
        {
            get { return GetValue(PluralTextProperty) as string; }
            set { SetValue(PluralTextProperty, value); }
        }

        private string VisibleText
        {
            get { return GetValue(VisibleTextProperty) as string; }
            set { SetValue(VisibleTextProperty, value); }
        }

        /// <summary>
        /// The setter is private, so IsEmpty changes only through a change to Count.
        /// </summary>
        public bool IsEmpty
        {
            get { return (bool)GetValue(IsEmptyProperty); }
            private set { SetValue(IsEmptyProperty, value); }
        }

        /// <summary>
        /// Null when the DataContext is missing or is not a SitePage.
        /// </summary>
        private SitePage Page
        {
            get { return DataContext as SitePage; }
        }

        static OverviewInfoControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof (OverviewInfoControl), new FrameworkPropertyMetadata(typeof (OverviewInfoControl)));
        }

        private static void OnPropertiesChanged(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            ((OverviewInfoControl)d).UpdatePropertiesChanged();
        }

        private void UpdatePropertiesChanged()
        {
            VisibleText = Count == 1 ? SingularText : PluralText;
            IsEmpty = Count == 0;
        }

        private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            ((OverviewInfoControl)d).UpdateTextChanged();
        }

        private void UpdateTextChanged()
        {
            // Only the zero case is refreshed here, so a PluralText set while Count is nonzero
            // shows up on the next Count change.
            if (Count == 0)
            {
                VisibleText = PluralText;
            }
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);

            // An empty overview ignores the press and leaves the event unhandled, so it keeps
            // routing.
            if (IsEmpty)
            {
                return;
            }

            // The current page is passed as both of the last two arguments to Open.
            _navigation.Open(DetailedView, Page, Page);

            // Marking the event handled stops the press from routing further after navigation
            // starts.
            e.Handled = true;
        }

        public OverviewInfoControl()
        {
            // Resolved once per instance, so an INavigation registration must exist in the locator
            // before the control is created.
            _navigation = Locator.Instance.GetInstance<INavigation>();
        }
    }
}
