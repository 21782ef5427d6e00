/*
 * Shows spellcheck suggestions for the ISpellcheckSuggestions item in DataContext as a tree. Each
 * dictionary gets one expanded, semibold node that holds either a red not-installed notice or one
 * child per suggested word. Every DataContext change clears the tree, has the item create
 * suggestions from the dictionaries in the current analysis settings, and rebuilds the nodes.
 * Three routed commands copy the selected word, copy all groups, or save that same text to a file.
 * The scroll viewer behind CanScrollVertically is found only once the control has loaded.
 */
using System.CodeDom.Compiler;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Text;
using Prirodor.API.Content;
using Prirodor.Base.App;
using Prirodor.Base.IO;
using Prirodor.Base.Controls;
using Prirodor.Base.Model;
using Prirodor.Libraries.Content;
using Prirodor.Libraries.Interfaces;
using Common;
using Common.Res;
using Common.WPF;

namespace Prirodor.UI.Controls
{
	/// <summary>
	/// Interaction logic for SpellcheckSuggestionsControl.xaml
	/// </summary>
	public partial class SpellcheckSuggestionsControl : IScrollable
	{
		public static readonly RoutedUICommand CopyToClipboard = new RoutedUICommand("CopyToClipboard", "CopyToClipboard", typeof(SpellcheckSuggestionsControl), new InputGestureCollection() { new KeyGesture(Key.C, ModifierKeys.Control) });
		public static readonly RoutedUICommand CopyAllToClipboard = new RoutedUICommand("CopyAllToClipboard", "CopyAllToClipboard", typeof(SpellcheckSuggestionsControl));
		public static readonly RoutedUICommand Save = new RoutedUICommand("Save", "Save", typeof(SpellcheckSuggestionsControl));

		private ScrollViewer _viewer;
		private readonly ISpellcheckManager _spellcheckManager;
		private readonly ISiteAnalyzer _siteAnalyzer;
		private readonly IAppHub _appHub;
		private readonly ITaskWorkerFactory _taskWorkerFactory;

		/// <summary>
		/// This is a direct cast, so a non-null DataContext of another type throws wherever Item is
		/// read.
		/// </summary>
		private ISpellcheckSuggestions Item => (ISpellcheckSuggestions)DataContext;

		public bool CanScrollVertically => _viewer?.ComputedVerticalScrollBarVisibility == Visibility.Visible;

		public SpellcheckSuggestionsControl()
		{
			_spellcheckManager = Locator.Instance.GetInstance<ISpellcheckManager>();
			_siteAnalyzer = Locator.Instance.GetInstance<ISiteAnalyzer>();
			_appHub = Locator.Instance.GetInstance<IAppHub>();
			_taskWorkerFactory = Locator.Instance.GetInstance<ITaskWorkerFactory>();

			InitializeComponent();
			DataContextChanged += OnDataContextChanged;
			Loaded += OnLoaded;
		}

		private void OnLoaded(object sender, RoutedEventArgs eventArgs)
		{
			// The tree view's template children exist only after loading, so until then _viewer is
			// null and CanScrollVertically is false.
			_viewer = _suggestionsTreeView.FindVisualChild<ScrollViewer>();
		}

		private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs eventArgs)
		{
			_suggestionsTreeView.Items.Clear();
			if (Item == null)
			{
				return;
			}
			var settings = _siteAnalyzer.Data.Summary.Settings;

			// Suggestions must be created before Item.Suggestions is enumerated below.
			Item.CreateSuggestions(_spellcheckManager, settings.SpellcheckDictionaries);

			foreach (var suggestions in Item.Suggestions)
			{
				var treeViewItem = new TreeViewItem();
				treeViewItem.FontWeight = FontWeights.SemiBold;
				treeViewItem.Header = suggestions.Dictionary.DisplayName;
				treeViewItem.IsExpanded = true;
				// The not-installed notice has no Tag, so selecting it keeps the copy command
				// disabled.
				if (suggestions.NotInstalled)
				{
					treeViewItem.Items.Add(
						new TreeViewItem
							{ Header = CommonResources.Title_DictionaryNotInstalled, FontWeight = FontWeights.SemiBold, Foreground = Brushes.DarkRed });
				}
				else
				{
					foreach (var suggestion in suggestions.Suggestions)
					{
						// The word goes into Tag as well as Header because Tag is what marks a
						// node as copyable and what the copy command reads.
						treeViewItem.Items.Add(
							new TreeViewItem { Header = suggestion, FontWeight = FontWeights.Normal, Tag = suggestion });
					}
				}

				_suggestionsTreeView.Items.Add(treeViewItem);
			}
		}

		private string GetClipboardText()
		{
			// Each dictionary writes two lines: its display name, then its words joined by "; ".
			// For example, the words colour and color give "colour; color".
			var sb = new StringBuilder();
			foreach (var suggestion in Item.Suggestions)
			{
				sb.AppendLine(suggestion.Dictionary.DisplayName);
				sb.AppendLine(string.Join("; ", suggestion.Suggestions));
			}
			return sb.ToString();
		}

		private void OnExecutedCopy(object sender, ExecutedRoutedEventArgs eventArgs)
		{
			using (_appHub.SuspendClipboardChange())
			{
				Clipboard.SetText(((TreeViewItem)_suggestionsTreeView.SelectedItem).Tag.ToString());
				_appHub.ShowNotification(CommonResources.Notification_SuggestionCopiedToClipboard);
			}
		}

		private void OnCanExecuteCopy(object sender, CanExecuteRoutedEventArgs eventArgs)
		{
			// Nothing selected, a dictionary header and a notice node all yield a null Tag, so
			// only word nodes enable copying.
			eventArgs.CanExecute = ((TreeViewItem)_suggestionsTreeView.SelectedItem)?.Tag != null;
		}

		private void OnExecutedCopyAll(object sender, ExecutedRoutedEventArgs eventArgs)
		{
			using (_appHub.SuspendClipboardChange())
			{
				Clipboard.SetText(GetClipboardText());
				_appHub.ShowNotification(CommonResources.Notification_SuggestionsCopiedToClipboard);
			}
		}

		private void OnCanExecuteCopyAll(object sender, CanExecuteRoutedEventArgs eventArgs)
		{
			// Disabled when there is no item or it has no dictionary groups.
			eventArgs.CanExecute = Item != null && Item.Suggestions.Length > 0;
		}

		private void OnExecutedSave(object sender, ExecutedRoutedEventArgs eventArgs)
		{
			var text = GetClipboardText();
			// The text is built before the worker runs. The chain then asks for a save location in
			// the spellcheck suggestions group, writes the text and shows the exported dialog.
			_taskWorkerFactory.Create(CommonResources.Title_SpellcheckSuggestions, TaskWorkerAction.None).SetPremiumFeature()
				.SaveFileDialog(LocationGroup.SpellcheckSuggestions, CommonResources.FileDialog_SaveAs, DialogFilters.SaveText)
				.DoSaveWork(text).ShowExportedDialog().Run();
		}

		private void OnCanExecuteSave(object sender, CanExecuteRoutedEventArgs eventArgs)
		{
			eventArgs.CanExecute = Item != null && Item.Suggestions.Length > 0;
		}
	}
}
