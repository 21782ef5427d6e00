/*
 * Shows spellcheck results in a grid and lets the user add the selected word to the project's
 * spellcheck ignore list, either from the grid's context menu or through the Ignore command. Both
 * paths check the word against SpellcheckOmittedWords with an ordinal comparison and pass it to
 * Helper.AddWordToIgnoreList. The selected SiteSpellcheck is held in the base pane's
 * SelectedItemProperty, which the ribbon binding, navigation and the bottom detail form read.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common.WPF;
using DevComponents.WpfEditors;
using Prirodor.UI.Panes;
using Prirodor.UI.Ribbons;
using Prirodor.Base.AnalysisBase;
using Prirodor.Libraries.Content;
using Common;

namespace Prirodor.UI.SummarizedViews
{
	public partial class SpellcheckSummarizedPane
	{
		public static readonly RoutedUICommand Ignore = new RoutedUICommand("Ignore", "Ignore", typeof (SpellcheckSummarizedPane));

		public new SiteSpellcheck SelectedItem
		{
			// Yields null when the stored value is not a SiteSpellcheck.
			get { return GetValue(BaseResultPane.SelectedItemProperty) as SiteSpellcheck; }
			set { SetValue(BaseResultPane.SelectedItemProperty, value); }
		}

		public SpellcheckSummarizedPane()
		{
			InitializeComponent();

			SetRibbonBinding(_ribbon, () => SelectedItem, _grid);

			DetailedView = Prirodor.Base.AnalysisBase.DetailedView.Spellcheck;
		}

		protected override void TabularControl_OnContextMenuOpening(object sender, ContextMenuEventArgs e)
		{
			base.TabularControl_OnContextMenuOpening(sender, e);

			var item = _grid.SelectedItem as SiteSpellcheck;
			if (item != null)
			{
				// Ordinal comparison is case-sensitive, so "Colour" stays addable even if "colour"
				// is already ignored.
				_addToIgnoreMenuItem.IsEnabled = !SiteAnalyzer.Project.Settings.SpellcheckOmittedWords.Any(i => string.Equals(i.Content, item.Text, StringComparison.Ordinal));
			}
			else
			{
				_addToIgnoreMenuItem.IsEnabled = false;
			}
		}

		private void OnAddToIgnoreListExecute(object sender, RoutedEventArgs e)
		{
			var item = _grid.SelectedItem as SiteSpellcheck;
			if (item != null)
				Helper.AddWordToIgnoreList(Engine, DialogHelper, item.Text);
		}

		protected override string GetText(object item)
		{
			return ((SiteSpellcheck)item).Text;
		}

		private void IgnoreExecuted(object sender, ExecutedRoutedEventArgs e)
		{
			// Uses SelectedItem without a null check because IgnoreCanExecute reports false when
			// nothing is selected.
			Helper.AddWordToIgnoreList(Engine,DialogHelper, SelectedItem.Text);
		}

		private void IgnoreCanExecute(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = SelectedItem != null && !SiteAnalyzer.Project.Settings.SpellcheckOmittedWords.Any(i => string.Equals(i.Content, SelectedItem.Text, StringComparison.Ordinal));
		}

		protected override void OnNavigateUrl(int pageId, DetailedView? control)
		{
			AppHub.NavigateResult(pageId, control, SelectedItem);
		}

		protected override void OnBottomContentChanged()
		{
			var bottomForm = BottomContent;
			if (bottomForm == null) return;
			// Binds the bottom form's DataContext to SelectedItem, so the detail form follows the
			// grid selection.
			bottomForm.SetupBinding(FrameworkElement.DataContextProperty, ReflectionHelper.GetPropertyName(() => SelectedItem), this);
		}
	}
}
