/*
 * Shows one URL string, taken from DataContext, with remove, open and copy commands. A Highlight
 * flag marks whether the URL equals SearchUrl. The flag is recomputed only when SearchUrl changes.
 * Remove only raises an event, and the owner decides what to do with the item.
 */
namespace Prirodor.UI.Urls
{
	using Prirodor.Base.App;
	using Common;
	using Common.Res;
	using Common.WPF;
	using System;
	using System.Windows;
	using System.Windows.Controls;

	public class UrlItem : Control
	{
		public static readonly DependencyProperty SearchUrlProperty;
		public static readonly DependencyProperty HighlightProperty;

		private RelayCommand removeCommand;
		private RelayCommand openCommand;
		private RelayCommand copyCommand;

		static UrlItem()
		{
			SearchUrlProperty = DependencyProperty.Register(nameof(SearchUrl), typeof(string), typeof(UrlItem), new PropertyMetadata(SearchUrlChanged));
			HighlightProperty = DependencyProperty.Register(nameof(Highlight), typeof(bool), typeof(UrlItem));
			// WPF then looks up a style keyed to UrlItem instead of the Control style.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(UrlItem), new FrameworkPropertyMetadata(typeof(UrlItem)));
		}

		private static void SearchUrlChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			UrlItem urlItem = (UrlItem)d;
			// The match is exact and case-sensitive, so Url "a/b" against SearchUrl "A/b" gives
			// false. A later DataContext change does not refresh the flag.
			urlItem.Highlight = string.Equals(urlItem.Url, urlItem.SearchUrl, StringComparison.Ordinal);
		}

		/// <summary>
		/// Each command is built on first access and then reused.
		/// </summary>
		public RelayCommand RemoveCommand => removeCommand ?? (removeCommand = new RelayCommand(ExecuteRemoveCommand));
		public RelayCommand OpenCommand => openCommand ?? (openCommand = new RelayCommand(ExecuteOpenCommand));
		public RelayCommand CopyCommand => copyCommand ?? (copyCommand = new RelayCommand(ExecuteCopyCommand));

		public event EventHandler Remove;

		/// <summary>
		/// Null when DataContext is not a string.
		/// </summary>
		public string Url => DataContext as string;

		public string SearchUrl
		{
			get { return GetValue(SearchUrlProperty) as string; }
			set { SetValue(SearchUrlProperty, value); }
		}

		public bool Highlight
		{
			get { return (bool)GetValue(HighlightProperty); }
			// The setter is private, so Highlight is only derived from SearchUrl.
			private set { SetValue(HighlightProperty, value); }
		}

		private void ExecuteRemoveCommand(object parameter)
		{
			Remove?.Invoke(this, EventArgs.Empty);
		}

		private void ExecuteOpenCommand(object parameter)
		{
			NetHelper.OpenUrl(Url);
		}

		private void ExecuteCopyCommand(object parameter)
		{
			Clipboard.SetText(Url);
			Locator.Instance.GetInstance<IAppHub>().ShowNotification(CommonResources.Notification_UrlCopiedToClipboard);
		}
	}
}
