/*
 * Shows spellcheck findings in a grid and lets the user open the page behind a finding or add its
 * word to the project's ignore list. SelectedItem is the shared state: the constructor binds it to
 * the ribbon and grid, and OnBottomContentChanged makes it the bottom content's data context. The
 * context menu item and the Ignore command are both enabled only while the selected word is absent
 * from SpellcheckOmittedWords. That check is ordinal, so "Colour" and "colour" count as different
 * words.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Prirodor.UI.DetailedViews {
	public partial class SpellcheckDetailedPane {
		public SpellcheckDetailedPane() {
			InitializeComponent();
			this.SetRibbonBinding(_ribbon, () => SelectedItem, _grid);
			SummarizedView = Base.AnalysisBase.SummarizedView.Spellcheck;
		}

		public static readonly RoutedUICommand Ignore = new RoutedUICommand("Ignore", "Ignore", typeof (SpellcheckDetailedPane));

		/// <summary>
		/// Opens the source view of SelectedItem's page, but only when the row item under the menu
		/// has a page.
		/// </summary>
		protected override void ViewSourceMenuItemClick(object sender, RoutedEventArgs e) {
			dynamic item = Base.UI.UIHelper.GetGridItemDataContext(sender);
			if (item != null && item.Page != null) {
				AppHub.View(SelectedItem.Page.Id, Base.AnalysisBase.SitePageViewTarget.Source, null);
			}
		}

		protected override void ViewDomMenuItemClick(object sender, RoutedEventArgs e) {
			dynamic item = Base.UI.UIHelper.GetGridItemDataContext(sender);
			if (item != null && item.Page != null) {
				AppHub.View(SelectedItem.Page.Id, Base.AnalysisBase.SitePageViewTarget.Dom, null);
			}
		}

		protected override void ViewHexMenuItemClick(object sender, RoutedEventArgs e) {
			dynamic item = Base.UI.UIHelper.GetGridItemDataContext(sender);
			if (item != null && item.Page != null) {
				AppHub.View(SelectedItem.Page.Id, Base.AnalysisBase.SitePageViewTarget.Hex, null);
			}
		}

		/// <summary>
		/// Double-click uses the application's default view target instead of a fixed one.
		/// </summary>
		private void _grid_MouseDoubleClick(object sender, MouseButtonEventArgs e) {
			dynamic item = Base.UI.UIHelper.GetGridItemDataContext(e);
			if (item != null && item.Page != null) {
				AppHub.View(SelectedItem.Page.Id, AppHub.DefaultViewTarget, null);
			}
		}
		/// <summary>
		/// Runs the base handling first, then disables the ignore item when nothing is selected or
		/// the word is already ignored, so the same word cannot be added twice from this menu.
		/// </summary>
		protected override void TabularControl_OnContextMenuOpening(object sender, ContextMenuEventArgs e) {
			base.TabularControl_OnContextMenuOpening(sender, e);
			var item = _grid.SelectedItem as Libraries.Content.PageSpellcheck;
			if (item != null) {
				_addToIgnoreMenuItem.IsEnabled = !SiteAnalyzer.Project.Settings.SpellcheckOmittedWords.Any(i => System.String.Equals(i.Content, item.Text, System.StringComparison.Ordinal));
				return;
			}
			_addToIgnoreMenuItem.IsEnabled = false;
		}

		private void _addToIgnoreMenuItem_Click(object sender, RoutedEventArgs e) {
			var item = _grid.SelectedItem as Libraries.Content.PageSpellcheck;
			if (item != null) {
				Helper.AddWordToIgnoreList(Engine, DialogHelper, item.Text);
			}
		}

		/// <summary>
		/// The cast throws if the item is not a PageSpellcheck.
		/// </summary>
		protected override string GetText(object item) {
			return ((Libraries.Content.PageSpellcheck)item).Text;
		}

		/// <summary>
		/// Relies on Ignore_OnCanExecute having required a non-null SelectedItem before the command
		/// can run.
		/// </summary>
		private void Ignore_OnExecuted(object sender, ExecutedRoutedEventArgs e) {
			Helper.AddWordToIgnoreList(Engine, DialogHelper, this.SelectedItem.Text);
		}

		private void Ignore_OnCanExecute(object sender, CanExecuteRoutedEventArgs e) {
			e.CanExecute = this.SelectedItem != null && !SiteAnalyzer.Project.Settings.SpellcheckOmittedWords.Any(i => System.String.Equals(i.Content, this.SelectedItem.Text, System.StringComparison.Ordinal));
		}

		protected override void OnBottomContentChanged() {
			var content = BottomContent;
			// There is nothing to bind when the bottom content is cleared.
			if (content == null) return;
			Common.WPF.WpfHelper.SetupBinding(content, FrameworkElement.DataContextProperty, Common.ReflectionHelper.GetPropertyName(() => SelectedItem), this);
		}

		public Libraries.Content.PageSpellcheck SelectedItem {
			get { return GetValue(SelectedItemProperty) as Libraries.Content.PageSpellcheck; }
			set { SetValue(SelectedItemProperty, value); }
		}
	}
}
