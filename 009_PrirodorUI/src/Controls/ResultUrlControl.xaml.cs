/*
 * Shows a URL taken from DataContext and offers two actions on it. One looks up the site page for
 * the URL through the site analyzer and has the app hub navigate to that page's id, passing
 * DetailedView and SelectedItem. The other opens the URL externally. Holding left Ctrl while the
 * mouse moves over the control underlines the text and shows a hand cursor, and a left click in
 * that state navigates.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using System.Windows.Input;
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Prirodor.Base.App;
using Common;

namespace Prirodor.UI.Controls
{
    /// <summary>
    /// Interaction logic for ResultUrlControl.xaml
    /// </summary>
    public partial class ResultUrlControl : UserControl
    {
        public static readonly DependencyProperty DetailedViewProperty = DependencyProperty.Register
        (
            "DetailedView",
            typeof(DetailedView?),
            typeof(ResultUrlControl)
        );

        public DetailedView? DetailedView
        {
            get { return GetValue(DetailedViewProperty) as DetailedView?; }
            set { SetValue(DetailedViewProperty, value); }
        }

        private string Url
        {
            get { return DataContext as string; }
        }

        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register
        (
            "SelectedItem",
            typeof(object),
            typeof(ResultUrlControl)
        );

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        private readonly ISiteAnalyzer _siteAnalyzer;
        private readonly IAppHub _appHub;

        public ResultUrlControl()
        {
            _siteAnalyzer = Locator.Instance.GetInstance<ISiteAnalyzer>();
            _appHub = Locator.Instance.GetInstance<IAppHub>();

            InitializeComponent();
        }

        private void GoImageButton_MouseClick(object sender, RoutedEventArgs e)
        {
            Navigate();
        }

        private void Navigate()
        {
            var sitePage = AnalysisHelper.GetSitePage(Url, _siteAnalyzer);
            // The hub navigates by page id, not by URL. DetailedView is null unless a binding or
            // caller sets it.
            _appHub.NavigateResult(sitePage.Id, DetailedView, SelectedItem);
        }

        private void OpenImageButton_MouseClick(object sender, RoutedEventArgs e)
        {
            NetHelper.OpenUrl(Url);
        }

        protected override void OnMouseMove(System.Windows.Input.MouseEventArgs e)
        {
            // Only left Ctrl is tested, so holding right Ctrl does not underline the text.
            if (Keyboard.IsKeyDown(Key.LeftCtrl))
            {
                if (!_hasUnderline)
                {
                    _textBox.TextDecorations.Add(TextDecorations.Underline);
                    // OverrideCursor applies to the whole application, so ResetUnderline must
                    // clear it or the hand cursor would stay outside this control.
                    Mouse.OverrideCursor = Cursors.Hand;
                    _hasUnderline = true;
                }
            }
            else
                ResetUnderline();
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            ResetUnderline();
        }

        private void ResetUnderline()
        {
            if (_hasUnderline)
            {
                _hasUnderline = false;
                _textBox.TextDecorations.Clear();
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Keeps repeated mouse moves from adding the underline again and keeps reset from clearing
        /// state that was never set.
        /// </summary>
        private bool _hasUnderline;

        protected override void OnPreviewMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
            // The event is not marked handled, so the click still reaches the text box after
            // navigating.
            if (_hasUnderline)
                Navigate();
        }
    }
}
