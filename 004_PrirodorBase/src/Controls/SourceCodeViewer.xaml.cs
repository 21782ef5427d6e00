/*
 * Shows read-only source text in one of two controls: an AvalonEdit editor with search and
 * current-line highlighting, or a plain text box used when the lines are very long and wrapping is
 * off. Setting SourceCode decides which control gets the text and empties the other. It then
 * recomputes DesiredHeight and raises SourceCodeChanged. Scrolling, line counts and context-menu
 * actions read from whichever control is in use, though go-to-line and selection work only on the
 * editor. The ShowLineNumbers property follows an application option through the options manager.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Prirodor.API.Analysis;
using Prirodor.Base.App;
using Prirodor.Base.Options;
using Prirodor.Base.UI;
using Common;
using Common.Res;
using Common.WPF;

namespace Prirodor.Base.Controls
{
	public partial class SourceCodeViewer : UserControl, IDesiredHeight
	{
		/// <summary>
		/// Ctrl+G opens the line-number dialog through GoToLineCommand_CanExecute and
		/// GoToLineCommand_Executed below.
		/// </summary>
		public static readonly RoutedUICommand GoToLineCommand = new RoutedUICommand("GoToLineCommand", "GoToLineCommand", typeof(SourceCodeViewer), new InputGestureCollection() { new KeyGesture(Key.G, ModifierKeys.Control) });

		/// <summary>
		/// Every change of SourceCode rebuilds the view through UpdateSourceCodeViewer, so
		/// assigning the text is the only step needed to refresh the control.
		/// </summary>
		public static readonly DependencyProperty SourceCodeProperty = DependencyProperty.Register("SourceCode", typeof(string), typeof(SourceCodeViewer), new PropertyMetadata(new PropertyChangedCallback(SourceCodePropertyChanged)));
		public static readonly DependencyProperty EmptyTextProperty = DependencyProperty.Register("EmptyText", typeof(string), typeof(SourceCodeViewer), new PropertyMetadata(CommonResources.SourceCodeViewer_Text_NoSourceCode));
		public static readonly DependencyProperty CodeLanguageProperty = DependencyProperty.Register("CodeLanguage", typeof(SourceCodeLanguage), typeof(SourceCodeViewer));
		public static readonly DependencyProperty ShowLineNumbersProperty = DependencyProperty.Register("ShowLineNumbers", typeof(bool), typeof(SourceCodeViewer), new FrameworkPropertyMetadata(true));
		public static readonly DependencyProperty StartingLineNumberProperty = DependencyProperty.Register("StartingLineNumber", typeof(int), typeof(SourceCodeViewer), new FrameworkPropertyMetadata(1));
		public static readonly DependencyProperty WrapTextProperty = DependencyProperty.Register("WrapText", typeof(bool), typeof(SourceCodeViewer), new FrameworkPropertyMetadata(false));
		/// <summary>
		/// The callback copies the value into the AvalonEdit options, because the editor does not
		/// read this property by itself.
		/// </summary>
		public static readonly DependencyProperty HighlightCurrentLineProperty = DependencyProperty.Register("HighlightCurrentLine", typeof(bool), typeof(SourceCodeViewer), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(HighlightCurrentLinePropertyChanged)));
		public static readonly DependencyProperty CodePaddingProperty = DependencyProperty.Register("CodePadding", typeof(Thickness), typeof(SourceCodeViewer));

		private readonly IAppHub _appHub;

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public SourceCodeViewer()
		{
			// Both services are resolved from the shared locator before InitializeComponent, so
			// they must be registered before the first viewer is created.
			_appHub = Locator.Instance.GetInstance<IAppHub>();
			IOptionsManager optionsManager = Locator.Instance.GetInstance<IOptionsManager>();
			
			InitializeComponent();

			// Adds AvalonEdit's search panel to the editor only; the long-line text box has no
			// search.
			ICSharpCode.AvalonEdit.Search.SearchPanel.Install(_textEditor);
			_textEditor.ContextMenuOpening += _textEditor_ContextMenuOpening;
			Loaded += SourceCodeViewer_Loaded;
			// Each change of the line-number option overwrites ShowLineNumbers, including any
			// value set from the context menu.
			optionsManager.RegisterSettingChanged(this, ApplicationOptions.ShowLineNumbersSettingKey, delegate(OptionKey key)
			{
				ShowLineNumbers = optionsManager.GetBool(key);
			}, true);
		}

		/// <summary>
		/// Gets or sets the code to show.
		/// </summary>
		public string SourceCode
		{
			get { return this.GetValue(SourceCodeProperty) as string; }
			set { this.SetValue(SourceCodeProperty, value); }
		}

		/// <summary>
		/// Gets or sets the text to display when <see cref="SourceCode"/> is empty or null.
		/// </summary>
		public string EmptyText
		{
			get { return this.GetValue(EmptyTextProperty) as string; }
			set { this.SetValue(EmptyTextProperty, value); }
		}

		/// <summary>
		/// Gets or sets the code language that is used for syntax highlighting.
		/// </summary>
		public SourceCodeLanguage CodeLanguage
		{
			get { return (SourceCodeLanguage)this.GetValue(CodeLanguageProperty); }
			set { this.SetValue(CodeLanguageProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the line numbers should be displayed beside the code.
		/// </summary>
		public bool ShowLineNumbers
		{
			get { return (bool)this.GetValue(ShowLineNumbersProperty); }
			set { this.SetValue(ShowLineNumbersProperty, value); }
		}

		/// <summary>
		/// Gets or sets the first line number to show, if lines are displayed.
		/// </summary>
		public int StartingLineNumber
		{
			get { return (int)this.GetValue(StartingLineNumberProperty); }
			set { this.SetValue(StartingLineNumberProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the lines of text will wrap.
		/// </summary>
		public bool WrapText
		{
			get { return (bool)this.GetValue(WrapTextProperty); }
			set { this.SetValue(WrapTextProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the current line should be highlighted.
		/// </summary>
		public bool HighlightCurrentLine
		{
			get { return (bool)this.GetValue(HighlightCurrentLineProperty); }
			set { this.SetValue(HighlightCurrentLineProperty, value); }
		}

		/// <summary>
		/// Gets or sets the thickness of the padding displayed around the source code.
		/// </summary>
		public Thickness CodePadding
		{
			get { return (Thickness)this.GetValue(CodePaddingProperty); }
			set { this.SetValue(CodePaddingProperty, value); }
		}

		/// <summary>
		/// Gets the number of lines.
		/// </summary>
		public int LineCount
		{
			// Only one of the two controls holds text after UpdateSourceCodeViewer, so the larger
			// count is taken as the count of the control in use.
			[DebuggerStepThrough]
			get { return Math.Max(_textEditor.LineCount, _textBox.LineCount); }
		}

		double _desiredHeight;
		/// <summary>
		/// Changed only by InvokeDesiredHeightEvent, so the value always matches the last
		/// DesiredHeightChanged event.
		/// </summary>
		public double DesiredHeight
		{
			[DebuggerStepThrough]
			get
			{
				return _desiredHeight;
			}
			private set
			{
				_desiredHeight = value;
			}
		}

		public double VerticalOffset
		{
			[DebuggerStepThrough]
			get
			{
				// Reads from the text box only while it is visible; otherwise it reads from the
				// editor.
				if (_textBox.Visibility != Visibility.Visible)
					return _textEditor.VerticalOffset;
				return _textBox.VerticalOffset;
			}
		}

		public double ScrollHeight
		{
			[DebuggerStepThrough]
			get
			{
				// Finds the ScrollViewer inside whichever control is visible and returns its
				// scrollable height.
				if (_textBox.Visibility != Visibility.Visible)
					return WpfHelper.FindVisualChild<ScrollViewer>(_textEditor).ScrollableHeight;
				return WpfHelper.FindVisualChild<ScrollViewer>(_textBox).ScrollableHeight;
			}
		}

		/// <summary>
		/// Occurs when the scroll position changes.
		/// </summary>
		public event ScrollChangedEventHandler ScrollChanged;

		/// <summary>
		/// Occurs when the <see cref="SourceCode"/> property changes.
		/// </summary>
		public event EventHandler SourceCodeChanged;
		void InvokeSourceCodeChanged()
		{
			SourceCodeChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Occurs when the value of the <see cref="DesiredHeight"/> property changes.
		/// </summary>
		public event DesiredHeightEventHandler DesiredHeightChanged;
		void InvokeDesiredHeightEvent(DesiredHeightEventArgs e)
		{
			// The value is stored before the event is raised, so handlers that read DesiredHeight
			// see the new height.
			DesiredHeight = e.DesiredHeight;
			DesiredHeightChanged?.Invoke(this, e);
		}

		/// <summary>
		/// Goes to the specified line number.
		/// </summary>
		/// <exception cref="ArgumentOutOfRangeException">
		/// <paramref name="lineNumber"/> is out of range.
		/// </exception>
		public void GoToLine(int lineNumber)
		{
			// Line numbers are 1-based: with LineCount 10, values 1 through 10 are accepted, and 0
			// or 11 throw.
			if (lineNumber <= 0 || lineNumber > LineCount)
				throw new ArgumentOutOfRangeException("lineNumber");
			// Turning on highlighting marks the line where the caret is placed below.
			this.HighlightCurrentLine = true;
			_textEditor.ScrollToLine(lineNumber - 1);
			// GetLineByNumber is 1-based, so the caret goes to the start of the requested line.
			_textEditor.CaretOffset = _textEditor.TextArea.Document.GetLineByNumber(lineNumber).Offset;
		}

		/// <summary>
		/// Selects text at the specified position.
		/// </summary>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="streamPosition"/> is null.
		/// </exception>
		public void Select(StreamPosition streamPosition)
		{
			if (streamPosition == null)
				throw new ArgumentNullException("streamPosition");

			// Wrapping is turned off so that the measured width of the line can serve as a
			// horizontal scroll position.
			this.WrapText = false;

			// The line number comes from the raw SourceCode, and the text up to the position on
			// that line is measured to get the line height and the horizontal distance.
			int lineNumber = TextHelper.GetLineNumber(this.SourceCode, streamPosition.Position);
			string line = TextHelper.GetLineUntilStreamPosition(this.SourceCode, streamPosition.Position);
			FormattedText ft = !string.IsNullOrEmpty(line) ? WpfHelper.GetFormattedText(_textEditor, line) : null;
			// The number of lines that fit in the editor comes from its height divided by one
			// line's height, with 5 as the fallback when there is nothing to measure. For example,
			// a height of 400 and a line height of 16 give 25.
			int linesDisplayed = (ft != null) ? (int)(_textEditor.ActualHeight / ft.Height) : 5;

			lineNumber--;

			if (lineNumber > linesDisplayed)
				lineNumber = lineNumber - (int)(linesDisplayed / 3.0);
			_textEditor.ScrollToLine(lineNumber);
			if (ft != null)
			{
				// Scrolls so the selection start sits about a quarter of the view width from the
				// left. For example, a width of 900 in an 800-wide editor gives 700, while a
				// negative result leaves the horizontal scroll unchanged.
				double hscrollpos = ft.Width - (_textEditor.ActualWidth / 4.0);

				if (hscrollpos > 0)
					_textEditor.ScrollToHorizontalOffset(hscrollpos);
			}

			// The length is cleared first so the new start is never paired with the old selection
			// length; the new length is set after the start.
			_textEditor.SelectionLength = 0;
			_textEditor.SelectionStart = streamPosition.Position;
			_textEditor.SelectionLength = streamPosition.Length;
			_textEditor.Focus();
		}

		/// <summary>
		/// Scrolls content by the specified amount.
		/// </summary>
		/// <param name="offset"></param>
		public void ScrollToVerticalOffset(double offset)
		{
			if (_textBox.Visibility == Visibility.Visible)
				_textBox.ScrollToVerticalOffset(offset);
			else
				_textEditor.ScrollToVerticalOffset(offset);
		}

		/// <summary>
		/// Acts on the text box only, so it has no effect on the editor.
		/// </summary>
		public void ScrollToHome()
		{
			_textBox.ScrollToHome();
		}

		void SourceCodeViewer_Loaded(object sender, System.Windows.RoutedEventArgs e)
		{
			// Applies the HighlightCurrentLine value to the editor once loaded, covering values
			// set before the property callback could run.
			UpdateHighlightCurrentLine();
		}

		void _copyAllMenuItem_Click(object sender, RoutedEventArgs e)
		{
			// The clipboard write is wrapped in the hub's suspend scope, and the notification is
			// shown only after the scope ends.
			using (_appHub.SuspendClipboardChange())
			{
				Clipboard.SetText(this.SourceCode);
			}
			_appHub.ShowNotification(CommonResources.Notification_CodeCopiedToClipboard);
		}

		void _copyMenuItem_Click(object sender, RoutedEventArgs e)
		{
			using (_appHub.SuspendClipboardChange())
			{
				// Copies only the editor's selection; the text box's selection is not used.
				Clipboard.SetText(_textEditor.SelectedText);
			}
			_appHub.ShowNotification(CommonResources.Notification_CodeCopiedToClipboard);
		}

		void _textEditor_ContextMenuOpening(object sender, ContextMenuEventArgs e)
		{
			// Each time the menu opens, its items are synchronised with the current state.
			_copySelectedMenuItem.IsEnabled = !string.IsNullOrEmpty(_textEditor.SelectedText);
			_wrapMenuItem.IsChecked = this.WrapText;
			_showLinesMenuItem.IsChecked = this.ShowLineNumbers;
			// Go-to-line is offered only when numbering starts at 1, because GoToLine uses
			// document line numbers rather than the displayed ones.
			_goToLineMenuItem.IsEnabled = this.StartingLineNumber == 1;
			_highlightCurrentLineMenuItem.IsChecked = this.HighlightCurrentLine;
		}

		void _wrapMenuItem_Click(object sender, RoutedEventArgs e)
		{
			this.WrapText = !this.WrapText;
		}

		void _showLinesMenuItem_Click(object sender, RoutedEventArgs e)
		{
			this.ShowLineNumbers = !this.ShowLineNumbers;
		}

		void _highlightCurrentLineMenuItem_Click(object sender, RoutedEventArgs e)
		{
			this.HighlightCurrentLine = !this.HighlightCurrentLine;
		}

		static void SourceCodePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			((SourceCodeViewer)sender).UpdateSourceCodeViewer();
		}

		static bool IsLongLinesCode(string sourceCode)
		{
			// Splits on '\n', skips empty lines and averages the lengths; null SourceCode gives
			// null, and null > 2048 is false. For example, 3 lines totalling 9000 characters
			// average 3000, which counts as long.
			double? avgLineLength = sourceCode!=null?sourceCode.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).AverageOrDefault(s => s.Length):(double?)null;
			return avgLineLength > 2048;
		}

		void UpdateSourceCodeViewer()
		{
			// The text box is used only for long-line code when wrapping is off. Whichever control
			// is not used is emptied so LineCount reflects the control in use.
			if(IsLongLinesCode(this.SourceCode) && !this.WrapText)
			{
				this._textBox.Text = this.SourceCode;
				this._textBox.Visibility = Visibility.Visible;
				this._textEditor.Text = string.Empty;
			}
			else
			{
				this._textBox.Text = string.Empty;
				this._textBox.Visibility = Visibility.Collapsed;
				this._textEditor.Text = this.SourceCode;
			}
			// Runs after the text is placed, so the height calculation counts the new lines.
			OnSourceCodeChanged();
		}

		static void HighlightCurrentLinePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			((SourceCodeViewer)sender).UpdateHighlightCurrentLine();
		}

		void UpdateHighlightCurrentLine()
		{
			this._textEditor.Options.HighlightCurrentLine = this.HighlightCurrentLine;
		}

		void _showSpacesMenuItem_Click(object sender, RoutedEventArgs e)
		{
			this._textEditor.Options.ShowSpaces = !this._textEditor.Options.ShowSpaces;
		}

		void _showTabsMenuItem_Click(object sender, RoutedEventArgs e)
		{
			this._textEditor.Options.ShowTabs = !this._textEditor.Options.ShowTabs;
		}

		void _showEndOfLineMenuItem_Click(object sender, RoutedEventArgs e)
		{
			this._textEditor.Options.ShowEndOfLine = !this._textEditor.Options.ShowEndOfLine;
		}

		void _formatMenuItem_SubmenuOpened(object sender, RoutedEventArgs e)
		{
			this._showSpacesMenuItem.IsChecked = this._textEditor.Options.ShowSpaces;
			this._showTabsMenuItem.IsChecked = this._textEditor.Options.ShowTabs;
			this._showEndOfLineMenuItem.IsChecked = this._textEditor.Options.ShowEndOfLine;
		}

		void GoToLineCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			// Offered only when there is more than one line.
			e.CanExecute = this.LineCount > 1;
		}

		void GoToLineCommand_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			// The dialog gets LineCount - 1 as its bound, and a missing or non-positive answer is
			// ignored.
			int? lineToGo = LineNumberDialog.GetLineNumber(Window.GetWindow(this), LineCount - 1);
			if (lineToGo.HasValue && lineToGo.Value > 0)
				GoToLine(lineToGo.Value);
		}

		void OnSourceCodeChanged()
		{
			UpdateDesiredHeight();
			InvokeSourceCodeChanged();
		}

		void UpdateDesiredHeight()
		{
			double height = 0;
			if(LineCount > 0)
			{
				// Uses a fixed 16 units per line plus one extra line. For example, 20 lines give
				// 21 * 16 = 336, and no lines give 0.
				height = (LineCount + 1) * 16.0d;
			}
			InvokeDesiredHeightEvent(new DesiredHeightEventArgs(height));
		}

		void _textEditor_ScrollChanged(object sender, ScrollChangedEventArgs e)
		{
			OnScrollChanged(e);
		}

		void OnScrollChanged(ScrollChangedEventArgs e)
		{
			// Forwards the editor's scroll events to outside listeners with this viewer as the
			// sender.
			ScrollChanged?.Invoke(this, e);
		}
	}
}
