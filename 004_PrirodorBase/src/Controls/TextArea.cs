/*
 * Hosts a text box in a templated WPF control, adding a case-insensitive search panel, copy and
 * save commands, and a busy flag. OnApplyTemplate caches the text box, search box, counter text
 * and search border from the template, so the search handlers need the template applied first.
 * Each edit of the search box rebuilds the list of match offsets and the counter. Find, FindNext
 * and FindPrevious move LastLocationInText through Text, and ScrollNCenterOnTextIndex then selects
 * that match and maps it back to its 1-based place in the offset list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using Prirodor.Base;
using Prirodor.Base.App;
using Prirodor.Base.IO;
using Prirodor.Base.Model;
using Prirodor.Base.UI;
using Common;
using DevComponents.WPF.Controls;
using CommonResources = Common.Res.CommonResources;
using ICSharpCode.AvalonEdit.Search;
using CommonServiceLocator;
using Common.Res;

namespace Prirodor.Base.Controls
{
	[TemplatePart(Name = "PART_SearchTextBox", Type = typeof(AdvTextBox))]
	[TemplatePart(Name = "PART_SearchBoxBorder", Type = typeof(Border))]
	[TemplatePart(Name = "PART_InfoTextBlock", Type = typeof(TextBlock))]
	[TemplatePart(Name = "PART_TextBox", Type = typeof(AdvTextBox))]
	public class TextArea : Control, IBusy
	{
		public static readonly DependencyProperty	TextProperty;
		public static readonly DependencyProperty	SearchTextProperty;
		public static readonly DependencyProperty	SearchActiveProperty;
		public static readonly DependencyProperty	TextWrappingProperty;
		             /// <summary>
		             /// Non-public because only the search code below sets the result counter
		             /// values.
		             /// </summary>
		             static readonly DependencyProperty	ResultsCountProperty;
		             static readonly DependencyProperty	ResultIndexProperty;
		public static readonly DependencyProperty	IsBusyProperty;
		public static readonly DependencyProperty	BusyContentProperty;
		/// <summary>
		/// Offset of the current match in Text; -1 means no current position, so the next search
		/// starts from the start (forward) or the end (backward).
		/// </summary>
		int									LastLocationInText = -1;
		AdvTextBox							_searchTextBox;
		AdvTextBox							_textBox;
		TextBlock							_infoTextBlock;
		Border								_searchBoxBorder;
		/// <summary>
		/// Offsets of every match of SearchText, rebuilt by UpdateSearchResults and used to turn a
		/// match offset into its 1-based result number.
		/// </summary>
		readonly List<int>					ResultIndices = new List<int>();
		readonly IDialogHelper				dialogHelper;
		readonly IAppHub					appHub;
		readonly ITaskWorkerFactory			taskWorkerFactory;

		public string Text
		{
			get { return GetValue(TextProperty) as string; }
			set { SetValue(TextProperty, value); }
		}

		public string SearchText
		{
			get { return GetValue(SearchTextProperty) as string; }
			set { SetValue(SearchTextProperty, value); }
		}

		public bool SearchActive
		{
			get { return (bool)GetValue(SearchActiveProperty); }
			set { SetValue(SearchActiveProperty, value); }
		}

		public TextWrapping TextWrapping
		{
			get { return (TextWrapping)GetValue(TextWrappingProperty); }
			set { SetValue(TextWrappingProperty, value); }
		}

		int ResultsCount
		{
			get { return (int)GetValue(ResultsCountProperty); }
			set { SetValue(ResultsCountProperty, value); }
		}

		int ResultIndex
		{
			get { return (int)GetValue(ResultIndexProperty); }
			set { SetValue(ResultIndexProperty, value); }
		}

		public bool IsBusy
		{
			get { return (bool)GetValue(IsBusyProperty); }
			private set { SetValue(IsBusyProperty, value); }
		}

		public object BusyContent
		{
			get { return GetValue(BusyContentProperty); }
			private set { SetValue(BusyContentProperty, value); }
		}
		
		static TextArea()
		{
			TextProperty		= DependencyProperty.Register("Text",		typeof(string),		typeof(TextArea));
			SearchTextProperty	= DependencyProperty.Register("SearchText",	typeof(string),		typeof(TextArea));
			SearchActiveProperty = DependencyProperty.Register("SearchActive",	typeof(bool),		typeof(TextArea));
			// Reuses TextBlock's property so the same TextWrapping values apply. It defaults to
			// NoWrap and re-measures the control when changed.
			TextWrappingProperty= TextBlock.TextWrappingProperty.AddOwner(typeof(TextArea), new FrameworkPropertyMetadata(TextWrapping.NoWrap, FrameworkPropertyMetadataOptions.AffectsMeasure));
			ResultsCountProperty= DependencyProperty.Register("ResultsCount",		typeof(int),		typeof(TextArea));
			ResultIndexProperty= DependencyProperty.Register("ResultIndex",		typeof(int),		typeof(TextArea));
			IsBusyProperty		= DependencyProperty.Register("IsBusy",		typeof(bool),		typeof(TextArea));
			// Used as the busy message whenever SetBusy is called without text.
			BusyContentProperty	= DependencyProperty.Register("BusyContent",		typeof(object),		typeof(TextArea), new PropertyMetadata(CommonResources.Notification_PleaseWait));

			DefaultStyleKeyProperty.OverrideMetadata(typeof(TextArea), new FrameworkPropertyMetadata(typeof(TextArea)));
		}

		public TextArea()
		{
			// Services are resolved once per instance, at construction.
			dialogHelper		= Locator.Instance.GetInstance<IDialogHelper>();
			appHub			= Locator.Instance.GetInstance<IAppHub>();
			taskWorkerFactory	= Locator.Instance.GetInstance<ITaskWorkerFactory>();

			// Clipboard change notification is suspended while the control writes Text, and the
			// notification is shown inside that scope.
			CommandBindings.Add(new CommandBinding(ApplicationCommands.Copy,	(c, d) => { using(appHub.SuspendClipboardChange()) { Clipboard.SetText(Text); appHub.ShowNotification(CommonResources.Notification_TextCopiedToClipboard); } }, (c, d) => d.CanExecute = !string.IsNullOrEmpty(Text)));
			// Text is read before the task chain starts, so the saved contents are those at the
			// moment the command ran.
			CommandBindings.Add(new CommandBinding(ApplicationCommands.SaveAs,	(c, d) => { var contents = Text; taskWorkerFactory.Create(CommonResources.Title_Text, TaskWorkerAction.Export).BlockUI(this, null).SaveFileDialog(LocationGroup.Text, CommonResources.FileDialog_SaveAs, DialogFilters.SaveText, null).DoSaveWork(contents).ShowExportedDialog(CommonResources.DialogText_FileSaved, true).Run();}, (c, d) => d.CanExecute = !string.IsNullOrEmpty(Text)));
			// Prefills the search from the selection. It trims it, cuts it at the first
			// case-insensitive occurrence of Conjunction_Of, trims again and puts the caret at its
			// end. The caret offset becomes LastLocationInText, so the next FindNext starts just
			// past it.
			CommandBindings.Add(new CommandBinding(ApplicationCommands.Find,	(c, d) => { SearchActive = true; _searchTextBox.Focus(); LastLocationInText = _textBox.CaretIndex; var searchText = (_textBox.SelectedText ?? string.Empty).Trim(); if(!string.IsNullOrEmpty(searchText)) { var idx = searchText.IndexOf(CommonResources.Conjunction_Of, StringComparison.OrdinalIgnoreCase); if(idx != -1) { searchText = searchText.Substring(0, idx); } SearchText = searchText.Trim(); _searchTextBox.CaretIndex = SearchText.Length; } }, (c, d) => d.CanExecute = !string.IsNullOrEmpty(Text)));
			// The first search runs from offset 0. Later ones step one past the current match so
			// it isn't found again. Past the last match the user is told, LastLocationInText
			// resets to -1 and the search wraps to the first match.
			CommandBindings.Add(new CommandBinding(SearchCommands.FindNext,		(c, d) => { if(LastLocationInText == -1) { if(FindNextMatch() == -1) { dialogHelper.ShowInfo(CommonResources.DialogText_TextNotFound, CommonResources.Title_Search); } else { ScrollNCenterOnTextIndex(); } } else { LastLocationInText++; if(FindNextMatch() == -1) { dialogHelper.ShowInfo(CommonResources.DialogText_EndOfDocument, CommonResources.Title_Search); LastLocationInText = -1; FindNextMatch();} ScrollNCenterOnTextIndex(); } }, (c, d) => d.CanExecute = !string.IsNullOrEmpty(SearchText)));
			// Mirror of FindNext. If stepping back lands on -1, the user was at index 0 and is
			// told about the start. A failed search wraps to the last match, because
			// LastLocationInText -1 makes FindPreviousMatch search from the end.
			CommandBindings.Add(new CommandBinding(SearchCommands.FindPrevious, (c, d) => { if(LastLocationInText == -1) { if(FindPreviousMatch() == -1) { dialogHelper.ShowInfo(CommonResources.DialogText_TextNotFound, CommonResources.Title_Search); }  else { ScrollNCenterOnTextIndex(); } } else { LastLocationInText--; if(LastLocationInText == -1) { dialogHelper.ShowInfo(CommonResources.DialogText_StartOfDocument, CommonResources.Title_Search); } if(FindPreviousMatch() == -1) { dialogHelper.ShowInfo(CommonResources.DialogText_StartOfDocument, CommonResources.Title_Search); LastLocationInText = -1; FindPreviousMatch();} ScrollNCenterOnTextIndex(); } }, (c, d) => d.CanExecute = !string.IsNullOrEmpty(SearchText)));
			// Only allowed while the panel is open.
			CommandBindings.Add(new CommandBinding(SearchCommands.CloseSearchPanel, (c, d) => { SearchActive = false; }, (c, d) => d.CanExecute = SearchActive));
		}

		public void ScrollToHome() { _textBox?.ScrollToHome(); }

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			_searchTextBox = (AdvTextBox)GetTemplateChild("PART_SearchTextBox");
			// Return runs FindNext and is marked handled so the search box does not process it.
			// Escape closes the panel. Any other key resets LastLocationInText, so after editing
			// the query the next search restarts from the top.
			_searchTextBox.KeyDown	+= (c, d) => { if(d.Key == Key.Return && SearchCommands.FindNext.CanExecute(null, this)) { d.Handled = true; SearchCommands.FindNext.Execute(null, this); } else if(d.Key == Key.Escape) { SearchActive = false; } else LastLocationInText = -1; };
			// Each edit recounts the matches.
			_searchTextBox.TextChanged	+= (c, d) => UpdateSearchResults();
			_textBox	= (AdvTextBox)GetTemplateChild("PART_TextBox");
			_infoTextBlock = (TextBlock)GetTemplateChild("PART_InfoTextBlock");
			_searchBoxBorder = (Border)GetTemplateChild("PART_SearchBoxBorder");
		}

		/// <summary>
		/// Calls may not nest: a second SetBusy before ClearBusy throws. A null text keeps the
		/// previous BusyContent.
		/// </summary>
		public void SetBusy(object text = null)
		{
			if(IsBusy) { throw new InvalidOperationException(); }
			IsBusy = true;
			if(text != null) BusyContent = text;
		}

		/// <summary>
		/// Throws when not busy, so each ClearBusy must pair with one SetBusy.
		/// </summary>
		public void ClearBusy()
		{
			if(!IsBusy) { throw new InvalidOperationException(); }
			IsBusy = false;
		}

		void UpdateSearchResults()
		{
			// ResultIndex returns to 0 because no match of the new query is selected yet.
			ResultIndices.Clear();
			// Match offsets are computed ignoring case, the same comparison FindNextMatch and
			// FindPreviousMatch use, so ScrollNCenterOnTextIndex can find the current offset in this
			// list.
			if(!string.IsNullOrEmpty(SearchText)) { ResultIndices.AddRange(Text.GetIndexesOf(SearchText, -1, StringComparison.OrdinalIgnoreCase)); }
			ResultsCount = ResultIndices.Count;
			ResultIndex = 0;

			OnItemActivated();

			// The border turns red only for a non-empty query with no matches.
			_searchBoxBorder.BorderBrush = ResultsCount > 0 || string.IsNullOrEmpty(SearchText) ? Brushes.Transparent : Brushes.Red;
		}

		void OnItemActivated()
		{
			// Joins the result number, Conjunction_Of and the count, with Range_Of as the
			// separator. For the 2nd of 5 matches the parts are 2, Conjunction_Of and 5.
			var resText = ResultsCount > 0 ? string.Join(CommonResources.Range_Of, ResultIndex, CommonResources.Conjunction_Of, ResultsCount) : CommonResources.TextArea_Text_NoResultsFound;
			_infoTextBlock.Text = resText;
		}

		/// <summary>
		/// Searches backward, with LastLocationInText + 1 as the start, or from the end when there
		/// is no position. The result, or -1, becomes the new position.
		/// </summary>
		int FindPreviousMatch() { var idx = Text.LastIndexOf(SearchText, LastLocationInText != -1 ? LastLocationInText + 1 : Text.Length, StringComparison.OrdinalIgnoreCase); LastLocationInText = idx; return idx; }
		/// <summary>
		/// Searches forward from LastLocationInText, or from 0 when there is no position. The
		/// result, or -1, becomes the new position.
		/// </summary>
		int FindNextMatch()     { var idx = Text.IndexOf(SearchText, LastLocationInText != -1 ? LastLocationInText : 0, StringComparison.OrdinalIgnoreCase); LastLocationInText = idx; return idx; }

		void ScrollNCenterOnTextIndex()
		{
			// Converts the offset to a 1-based result number. With matches at 4, 20 and 37, offset
			// 20 gives 2. An offset missing from the list gives 0.
			ResultIndex = ResultIndices.IndexOf(LastLocationInText) + 1;
			OnItemActivated();
			_textBox.Select(LastLocationInText, SearchText.Length);
			// One is subtracted because ScrollToLine takes a zero-based line index.
			var lineNumber = _textBox.Text.GetLineNumber(LastLocationInText) - 1;
			var colNumber = _textBox.Text.GetColumnNumber(LastLocationInText) - 1;
			_textBox.ScrollToLine(lineNumber);
			_textBox.ScrollToHorizontalOffset(colNumber);
			// Focus goes back to the text box so the selected match is visible as the selection.
			_textBox.Focus();
		}
	}
}
