/*
 * Hosts the analysis results list and manages its scroll position. The pane saves the vertical
 * offset on disconnection and restores it on reconnection. It handles Home, End, PageUp and
 * PageDown itself. When KeepScrollBarAtBottom is set, it follows analyzer progress to the end, and
 * it resets to the top when the analysis data changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Prirodor.Base.Model;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Prirodor.UI.Controls;
using Common;
using Common.WPF;

namespace Prirodor.UI.DetailedViews
{
	public partial class DetailedResultsPane : ContentPane
	{
		public static readonly DependencyProperty KeepScrollBarAtBottomProperty = DependencyProperty.Register(nameof(KeepScrollBarAtBottom), typeof(bool), typeof(DetailedResultsPane));
		ScrollViewer _viewer;
		double _originalViewerOffset;
		public static readonly double ExtendedScrollHeight = 150;

		public bool KeepScrollBarAtBottom
		{
			get {
				return (bool)GetValue(KeepScrollBarAtBottomProperty);
			}

			set {
				SetValue(KeepScrollBarAtBottomProperty, value);
			}
		}

		/// <summary>
		/// The ScrollViewer is looked up inside the items control on first use and then cached. If
		/// it is not found, the result stays null and the lookup is repeated on the next access.
		/// </summary>
		ScrollViewer Viewer => _viewer ?? (_viewer = _itemsControl.FindVisualChild<ScrollViewer>());

		readonly ISiteAnalyzer _analyzer;
		public ISiteAnalyzer SiteAnalyzer => _analyzer;

		public DetailedResultsPane() : base()
		{
			var locator = Locator.Instance;
			_analyzer = locator.GetInstance<ISiteAnalyzer>();

			InitializeComponent();
			Padding = new Thickness(0);

			SiteAnalyzer.ProgressChanged += OnSiteAnalyzerProgressChanged;
			SiteAnalyzer.DataChanged += SiteAnalyzer_DataChanged;
		}

		protected override void OnDisconnection()
		{
			if (Viewer != null) _originalViewerOffset = Viewer.VerticalOffset;
		}

		protected override void OnReconnection()
		{
			Viewer?.ScrollToVerticalOffset(_originalViewerOffset);
		}

		protected override void OnPreviewKeyDown(KeyEventArgs e)
		{
			base.OnPreviewKeyDown(e);

			var active = Keyboard.FocusedElement;
			// Navigation keys are left alone while focus is inside a SitePageQuickAccessControl.
			// The focused element is cast to UIElement, so any other kind of focused element would
			// throw.
			if (active != null && ((UIElement)active).GetParent<SitePageQuickAccessControl>() == null)
			{
				if (e.Key == Key.Home)
				{
					Viewer.ScrollToTop();
					e.Handled = true;
				}

				if (e.Key == Key.End)
				{
					Viewer.ScrollToBottom();
					e.Handled = true;
				}

				if (e.Key == Key.PageUp)
				{
					// Paging moves the offset by one viewport height. For example, an offset of
					// 500 with a viewport of 300 moves to 200.
					Viewer.ScrollToVerticalOffset(Viewer.VerticalOffset - Viewer.ViewportHeight);
					e.Handled = true;
				}

				if (e.Key == Key.PageDown)
				{
					Viewer.ScrollToVerticalOffset(Viewer.VerticalOffset + Viewer.ViewportHeight);
					e.Handled = true;
				}
			}
		}

		void OnSiteAnalyzerProgressChanged(object sender, WorkerProgressEventArgs<NoWorkerType> eventArgs)
		{
			// Analyzer events may arrive off the UI thread, so the scroll is dispatched to the
			// pane's thread.
			this.InvokeIfRequired(() =>
			{
				if (KeepScrollBarAtBottom)
					Viewer?.ScrollToEnd();
			});
		}

		void SiteAnalyzer_DataChanged(object sender, AnalysisDataChangedEventArgs e)
		{
			// The saved offset is cleared so that a later reconnection does not return to a
			// position in the old data.
			_originalViewerOffset = 0;
			this.InvokeIfRequired(() =>
			{
				Viewer?.ScrollToTop();
			});
		}
	}
}
