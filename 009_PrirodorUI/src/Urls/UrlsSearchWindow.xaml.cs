/*
 * Modal dialog that asks for search text. GetSearchText seeds SearchText, registers the window
 * with the app hub and shows it. It returns the text only when SearchCommand closes the window
 * with DialogResult true. Escape or any other close returns null.
 */
namespace Prirodor.UI.Urls
{
	using Prirodor.Base;
	using Prirodor.Base.App;
	using Prirodor.Base.Dialogs;
	using Common;
	using Common.Res;
	using System.Windows;
	using System.Windows.Input;

	public partial class UrlsSearchWindow
	{
		public static readonly RoutedUICommand SearchCommand;

		public static readonly DependencyProperty SearchTextProperty;

		static UrlsSearchWindow()
		{
			SearchCommand = new RoutedUICommand("Search", "Search", typeof(UrlsSearchWindow));
			SearchTextProperty = DependencyProperty.Register(nameof(SearchText), typeof(string), typeof(UrlsSearchWindow));
		}

		public UrlsSearchWindow()
		{
			InitializeComponent();
			Loaded += Window_Loaded;
		}

		public string SearchText
		{
			get { return GetValue(SearchTextProperty) as string; }
			set { SetValue(SearchTextProperty, value); }
		}

		public static string GetSearchText(string searchText)
		{
			UrlsSearchWindow window = new UrlsSearchWindow();
			window.SearchText = searchText;

			Locator.Instance.GetInstance<IAppHub>().RegisterWindow(window);
			window.ShowDialog();

			// DialogResult is bool?, and an unset value is not true, so a cancelled dialog returns
			// null rather than the edited text.
			return window.DialogResult == true ? window.SearchText : null;
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			_textBox.Focus();
			// Places the caret after any seeded text so that typing appends to it. Null text gives
			// position 0.
			_textBox.CaretIndex = _textBox.Text?.Length ?? 0;
		}

		private void SearchCommandBinding_OnCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			// Null or empty text disables the command, so neither Return nor the binding can
			// finish the dialog.
			e.CanExecute = !string.IsNullOrEmpty(SearchText);
		}

		private void SearchCommandBinding_OnExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			DialogResult = true;
			Close();
		}

		private void SearchTextBox_OnKeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Return)
			{
				if (SearchCommand.CanExecute(null, this))
				{
					// Marked handled first so that the Return key does not travel on to other
					// handlers.
					e.Handled = true;
					SearchCommand.Execute(null, this);
				}
			}
			else if (e.Key == Key.Escape)
			{
				// Closes with DialogResult unset, which GetSearchText treats as cancel.
				Close();
			}
		}
	}
}
