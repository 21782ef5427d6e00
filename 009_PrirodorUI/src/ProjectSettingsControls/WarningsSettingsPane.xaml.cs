/*
 * Builds the warnings page of the project settings in code: one collapsible section per run of
 * warnings sharing a category, and for each warning a row with an enable checkbox, optional
 * severity and limit editors, an exceptions link and a status line. The constructor builds all
 * rows once and records each row's data-bound elements in _setting. InitializeProject then points
 * those elements' DataContext at the current project's setting objects, so the controls are reused
 * across projects. Searching walks the project's Warnings list by index, keeps the last hit in
 * _lastSearchPosition, and publishes the hit through SearchCode, which every row's highlight
 * bindings watch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Prirodor.Base;
using Prirodor.Base.Controls;
using Prirodor.API.Warnings;
using Prirodor.Libraries.Projects;
using Prirodor.Libraries.Warnings;
using Prirodor.UI.Converters;
using Common;
using Common.WPF;
using Common.WPF.Converters;
using Common.Res;
using DevComponents.WpfEditors;
using Windows = System.Windows;

namespace Prirodor.UI.ProjectSettingsControls
{
	/// <summary>
	/// Interaction logic for WarningsSettingsPane.xaml
	/// </summary>
	public partial class WarningsSettingsPane : SettingsPane
	{
		/// <summary>
		/// One section per category run, in creation order; Expand, CanExpandAll and CanCollapseAll
		/// iterate it.
		/// </summary>
		private readonly List<UISection> _groups = new List<UISection>();
		public static readonly EnumDescription<WarningSeverity>[] SeverityItemsSource =
			EnumDescription<WarningSeverity>.Generate(false);
		/// <summary>
		/// Per warning code: { itemsControl, checkbox, statusBlock, exceptions }. Index 1 (the
		/// checkbox) is always set and is what bringItemIntoView uses.
		/// </summary>
		private readonly Dictionary<WarningCode, FrameworkElement[]> _setting = 
			new Dictionary<WarningCode, FrameworkElement[]>();

		private Style _warningCodeStyle;
		private Style _warningNameStyle;
		private Style _itemsStyle;
		/// <summary>
		/// -1 means there is no current hit, so the next forward search starts at index 0 and the
		/// next backward search starts at the end. Otherwise it holds the hit's index in the
		/// project's Warnings list, not a position in _setting.
		/// </summary>
		private int _lastSearchPosition = -1;
		/// <summary>
		/// Text the Find methods match against; each search step captures it from the box.
		/// </summary>
		private string _lastSearchText;
		private static readonly BooleanToVisibilityConverter visibilityConverter = new BooleanToVisibilityConverter();
		
		/// <summary>
		/// Warning code of the current search hit, or null. Every row's background and both header
		/// labels' font weight bind to it, so setting it moves the highlight.
		/// </summary>
		public WarningCode? SearchCode
		{
			// The as cast yields null when the property holds no value.
			get { return GetValue(SearchCodeProperty) as WarningCode?; }
			set { SetValue(SearchCodeProperty, value);  }
		}
		public static readonly DependencyProperty SearchCodeProperty =
			DependencyProperty.Register(nameof(SearchCode), typeof(WarningCode?), typeof(WarningsSettingsPane));

		#region Commands

		public RelayCommand SearchUpCommand
		{
			// Runs SearchDown, the backward walk from the last hit toward the start. It is created
			// on first access and then reused.
			get { return _searchUpCommand ?? (_searchUpCommand = new RelayCommand(_ => SearchDown(), SearchVisible)); }
		}
		private RelayCommand _searchUpCommand;

		public RelayCommand SearchDownCommand
		{
			// Runs SearchUp, the forward walk; pressing Return in the search box also runs
			// SearchUp.
			get { return _searchDownCommand ?? (_searchDownCommand = new RelayCommand(_ => SearchUp(), SearchVisible)); }
		}
		private RelayCommand _searchDownCommand;

		public RelayCommand SearchClearCommand
		{
			get { return _searchClearCommand ?? (_searchClearCommand = new RelayCommand(_ => SearchClear(), SearchVisible)); }
		}
		private RelayCommand _searchClearCommand;

		public RelayCommand ExpandCommand
		{
			get { return _expandCommand ?? (_expandCommand = new RelayCommand(_ => Expand(true), CanExpandAll)); }
		}
		private RelayCommand _expandCommand;

		public RelayCommand CollapseCommand
		{
			get { return _collapseCommand ?? (_collapseCommand = new RelayCommand(_ => Expand(false), CanCollapseAll)); }
		}
		private RelayCommand _collapseCommand;

		public RelayCommand CheckCommand
		{
			// Available only while at least one warning is disabled; SetWarnings re-queries
			// availability after it changes the settings.
			get { return _checkCommand ?? (_checkCommand = new RelayCommand(_ => SetWarnings(true), CanAnyEnableDisabled)); }
		}
		private RelayCommand _checkCommand;

		public RelayCommand UncheckCommand
		{
			get { return _uncheckCommand ?? (_uncheckCommand = new RelayCommand(_ => SetWarnings(false), CanAnyDisableEnabled)); }
		}
		private RelayCommand _uncheckCommand;

		public RelayCommand ResetCommand
		{
			get { return _resetCommand ?? (_resetCommand = new RelayCommand(_ => Reset(), CanReset)); }
		}
		private RelayCommand _resetCommand;

		#endregion

		#region Constructor

		public WarningsSettingsPane()
		{
			// InitializeComponent must run first, because InitializeSetting adds sections to
			// _warningsStackPanel, which the XAML loader assigns.
			InitializeComponent();

			InitializeSetting();

			Padding = new Thickness(0);
			VerticalScrollBarVisibility = ScrollBarVisibility.Disabled;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Init panel from current project.
		/// </summary>
		protected override void InitializeProject()
		{
			InitializeValues();
		}

		/// <summary>
		/// Initialize settings panel.
		/// </summary>
		private void InitializeSetting()
		{
			// Styles are looked up once; the three kept in fields are also used by CreateHeader,
			// and the rest only while rows are built.
			_warningCodeStyle = GetStyle(ProjectSettingStyle.WarningCode);
			_warningNameStyle = GetStyle(ProjectSettingStyle.WarningName);
			_itemsStyle = GetStyle(ProjectSettingStyle.WarningCheckBoxGrid);
			var _severityStyle = GetStyle(ProjectSettingStyle.WarningSeverityComboBox);
			var _integerStyle = GetStyle(ProjectSettingStyle.WarningInteger);
			var _settingsStyle = GetStyle(ProjectSettingStyle.WarningGrid);
			var _checkBoxStyle = GetStyle(ProjectSettingStyle.WarningItemCheckBox);
			var _itemsHeaderStyle = GetStyle(ProjectSettingStyle.WarningSeverityHeader);
			var _exceptionsLinkStyle = GetStyle(ProjectSettingStyle.WarningExceptionsLink);
			var _textItemStyle = GetStyle(ProjectSettingStyle.LimitSeverityHeader);
			var _statusStyle = GetStyle(ProjectSettingStyle.WarningStatus);

			// A new section starts whenever the category text differs from the previous warning's,
			// so the order of WarningCodeInfo.All decides grouping: a category that returns after
			// another starts a second section.
			string lastCategory = null;
			StackPanel stackPanel = null;
			// Row counter for striping, reset to 1 for each new section.
			int rowIndex = 1;
			foreach (var warning in WarningCodeInfo.All)
			{
				if (!string.Equals(warning.WarningCategory.ToString(), lastCategory, StringComparison.Ordinal))
				{
					var group = new UISection
					{
						Header = warning.WarningCategory.ToString(),
						IndentContent = true,
						Padding = new Thickness(0),
						ContentBorderThickness = new Thickness(1, 0, 1, 0)
					};
					_groups.Add(group);
					_warningsStackPanel.Children.Add(group);
					lastCategory = warning.WarningCategory.ToString();
					rowIndex = 1;

					stackPanel = new StackPanel();
					group.Content = stackPanel; 
				}

				// Odd rows are white and even rows use the alternate brush, so in each section row
				// 1 is white and row 2 is alternate.
				var headerBorder = new Border
				{
					BorderBrush = AppColors.BorderBrush,
					BorderThickness = new Thickness(0, 0, 0, 1),
					Background =
						(rowIndex%2 == 0) ? AppColors.AlternateRowBrush : Brushes.White
				};

				// The converter receives this row's code and its stripe brush and is re-evaluated
				// whenever SearchCode changes.
				var backgroundBinding = new Binding(ReflectionHelper.GetPropertyName(() => SearchCode))
				{
					Mode = BindingMode.OneWay,
					Source = this,
					Converter = SearchWarningBackgroundConverter.Instance,
					ConverterParameter = new Tuple<WarningCode, Brush>(warning.WarningCode, headerBorder.Background)
				};
				// SetBinding replaces the Background set in the initializer; that brush lives on
				// only inside the converter parameter.
				headerBorder.SetBinding(Border.BackgroundProperty, backgroundBinding);
				var headerStackPanel = new StackPanel { Margin = new Thickness(3, 2, 3, 4) };
				headerBorder.Child = headerStackPanel;
				stackPanel.Children.Add(headerBorder);

				var checkbox = new CheckBox {Style = _checkBoxStyle};
				// The code-and-name header is the checkbox's content, so clicking the name also
				// toggles the warning.
				checkbox.Content = CreateHeader(warning, checkbox);
				// With no Source, Enabled resolves against the DataContext that InitializeValues
				// assigns, so the checkbox is bound to nothing until a project is loaded.
				var selectedBinding =
					new Binding(ReflectionHelper<BasicAnalysisWarningSetting>.GetPropertyName(o => o.Enabled))
					{
						Mode = BindingMode.TwoWay
					};
				checkbox.SetBinding(ToggleButton.IsCheckedProperty, selectedBinding);
				headerStackPanel.Children.Add(checkbox);

				rowIndex++;

				ItemsControl itemsControl = null;
				CheckBox applyCheckBox = null;
				// Every warning gets its severity, limit and exceptions controls.
				{
					// Each editor picks its column with Grid.SetColumn; when severity or limit is
					// not configurable, those columns stay empty.
					itemsControl = new ItemsControl { Style = _settingsStyle };
					if (warning.ConfigurableSeverity)
					{
						var label = new Label { Style = _itemsHeaderStyle};
						// The severity label and combo box are enabled only while the warning's
						// checkbox is checked.
						var enabledBinding = new Binding(ReflectionHelper<CheckBox>.GetPropertyName(o => o.IsChecked))
						{
							Mode = BindingMode.TwoWay,
							Source = checkbox
						};
						label.SetBinding(IsEnabledProperty, enabledBinding);
						Grid.SetColumn(label, 1);
						itemsControl.Items.Add(label);

						var comboBox = new ComboBox { Style = _severityStyle };
						enabledBinding = new Binding(ReflectionHelper<CheckBox>.GetPropertyName(o => o.IsChecked))
						{
							Mode = BindingMode.TwoWay,
							Source = checkbox
						};
						comboBox.SetBinding(IsEnabledProperty, enabledBinding);

                        var severityBinding = new Binding(ReflectionHelper<AnalysisWarningSetting>.GetPropertyName(s => s.Severity))
						{
							Mode = BindingMode.TwoWay
						};
						// SelectedValue is bound two-way, so choosing an item writes Severity on
						// the bound setting object.
						comboBox.SetBinding(System.Windows.Controls.Primitives.Selector.SelectedValueProperty, severityBinding);
						Grid.SetColumn(comboBox, 2);
						itemsControl.Items.Add(comboBox);
					}
					if (warning.ConfigurableLimit)
					{
						var label = new Label { Style = _textItemStyle};
						var enabledBinding = new Binding(ReflectionHelper<CheckBox>.GetPropertyName(o => o.IsChecked))
						{
							Mode = BindingMode.TwoWay,
							Source = checkbox
						};
						label.SetBinding(IsEnabledProperty, enabledBinding);
						Grid.SetColumn(label, 4);
						itemsControl.Items.Add(label);

						// The input accepts values from 1 through int.MaxValue.
						var integerInput = new IntegerInput { Style = _integerStyle, MinValue = 1, MaxValue = int.MaxValue, Width = 100};
						enabledBinding = new Binding(ReflectionHelper<CheckBox>.GetPropertyName(o => o.IsChecked))
						{
							Mode = BindingMode.TwoWay,
							Source = checkbox
						};
						integerInput.SetBinding(IsEnabledProperty, enabledBinding);
						// The PropertyChanged trigger writes Limit on every value change instead
						// of waiting for focus to leave.
						var valueBinding = new Binding(ReflectionHelper<LimitAnalysisWarningSetting>.GetPropertyName(o => o.Limit))
						{
							Mode = BindingMode.TwoWay,
							UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
						};
						integerInput.SetBinding(IntegerInput.ValueProperty, valueBinding);
						// Increment, display format and tooltip come from the setting object and
						// are only read here.
						var incrementBinding = new Binding(ReflectionHelper<LimitAnalysisWarningSetting>.GetPropertyName(o => o.Increment))
						{
							Mode = BindingMode.OneWay
						};
						integerInput.SetBinding(IntegerInput.IncrementProperty, incrementBinding);
						var formatBinding = new Binding(ReflectionHelper<LimitAnalysisWarningSetting>.GetPropertyName(o => o.Format))
						{
							Mode = BindingMode.OneWay
						};
						integerInput.SetBinding(InputNumericControl.DisplayFormatProperty, formatBinding);
						var toolTipBinding = new Binding(ReflectionHelper<LimitAnalysisWarningSetting>.GetPropertyName(o => o.ToolTip))
						{
							Mode = BindingMode.OneWay
						};
						integerInput.SetBinding(ToolTipProperty, toolTipBinding);
						Grid.SetColumn(integerInput, 5);
						itemsControl.Items.Add(integerInput);
					}

					// The link shows text derived from Exceptions.Count and its visibility also
					// follows that count; a click toggles the exception list below the row.
					var exceptionsEditor = new TextButton { Style = _exceptionsLinkStyle };
					exceptionsEditor.MouseClick += ExceptionsEditor_MouseClick;
					var applyBinding = new Binding(ReflectionHelper<CheckBox>.GetPropertyName(o => o.IsChecked))
					{
						Mode = BindingMode.TwoWay,
						Source = checkbox
					};
					exceptionsEditor.SetBinding(IsEnabledProperty, applyBinding);
					var exceptionTextBinding =
						new Binding(ReflectionHelper<BasicAnalysisWarningSetting>.GetPath(o
												=> o.Exceptions.Count))
						{
							Converter = WarningExceptionTextConverter.Instance
						};
					exceptionsEditor.SetBinding(TextBlock.TextProperty, exceptionTextBinding);
					var exceptionsVisibilityBinding =
						new Binding(ReflectionHelper<BasicAnalysisWarningSetting>.GetPath(o
						                                           => o.Exceptions.Count))
						{
							Converter = CountToVisibilityConverter.Instance
						};
					exceptionsEditor.SetBinding(VisibilityProperty, exceptionsVisibilityBinding);
					Grid.SetColumn(exceptionsEditor, 6);
					itemsControl.Items.Add(exceptionsEditor);

					// This checkbox is never added to a panel; it only stores whether the
					// exception list is shown, and the link reaches it through its Tag.
					applyCheckBox = new CheckBox { Visibility = Visibility.Collapsed };
					exceptionsEditor.Tag = applyCheckBox;
					Grid.SetColumn(applyCheckBox, 7);
					headerStackPanel.Children.Add(itemsControl);
				}

				// The status line takes its text from StatusText, derives its visibility from that
				// text, and fades through EnabledToOpacityConverter as the warning's checkbox
				// changes.
				var statusBlock = new TextBlock { Style = _statusStyle };
				var bindingStatus =
					new Binding(ReflectionHelper<BasicAnalysisWarningSetting>.GetPropertyName(o => o.StatusText))
					{
						Mode = BindingMode.OneWay
					};
				statusBlock.SetBinding(TextBlock.TextProperty, bindingStatus);
				bindingStatus =
					new Binding(ReflectionHelper<TextBlock>.GetPropertyName(o => o.Text))
					{
						Mode = BindingMode.OneWay,
						Source = statusBlock,
						Converter = StringToVisibilityConverter.Instance
					};
				statusBlock.SetBinding(VisibilityProperty, bindingStatus);
				bindingStatus =
					new Binding(ReflectionHelper<CheckBox>.GetPropertyName(o => o.IsChecked))
					{
						Mode = BindingMode.OneWay,
						Source = checkbox,
						Converter = EnabledToOpacityConverter.Instance
					};
				statusBlock.SetBinding(OpacityProperty, bindingStatus);
				headerStackPanel.Children.Add(statusBlock);

				WarningExceptionsControl exceptions = null;
				if (applyCheckBox != null)
				{
					// BooleanToVisibilityConverter shows the list only while applyCheckBox is
					// checked; true gives Visible, while false or null gives Collapsed.
					exceptions = new WarningExceptionsControl();
					var applyBinding =
						new Binding(ReflectionHelper<CheckBox>.GetPath(o => o.IsChecked))
						{
							Source = applyCheckBox,
							Converter = visibilityConverter
						};
					exceptions.SetBinding(VisibilityProperty, applyBinding);
					headerStackPanel.Children.Add(exceptions);
				}

				// Index 1 must stay the checkbox because bringItemIntoView reads it, and
				// InitializeValues skips a null entry. Add throws on a repeated key, so each code
				// may appear only once in WarningCodeInfo.All.
				_setting.Add(warning.WarningCode, new FrameworkElement[] {itemsControl, checkbox, statusBlock, exceptions});
			}
		}

		/// <summary>
		/// Builds the header inside the checkbox: the code as invariant-culture text in column 0
		/// and the name in column 1. Both take the checkbox's Foreground, and their font weight
		/// follows SearchCode through a converter given this warning's code.
		/// </summary>
		private object CreateHeader(WarningCodeInfo warning, CheckBox checkBox)
		{
			var itemsControl = new ItemsControl { Style = _itemsStyle };

			var warningCode = new Label { Content = warning.Code.ToString(System.Globalization.CultureInfo.InvariantCulture),
				Style = _warningCodeStyle};
			{
				var foregroundBinding =
					new Binding(ReflectionHelper<CheckBox>.GetPropertyName(o => o.Foreground))
					{ Mode = BindingMode.OneWay, Source = checkBox };
				warningCode.SetBinding(ForegroundProperty, foregroundBinding);
				var searchBinding =
					new Binding(ReflectionHelper.GetPropertyName(() => SearchCode))
					{
						Mode = BindingMode.OneWay,
						Source = this,
						Converter = SearchWarningFontWeightConverter.Instance,
						ConverterParameter = warning.WarningCode
					};
				warningCode.SetBinding(FontWeightProperty, searchBinding);
				Grid.SetColumn(warningCode, 0);
				itemsControl.Items.Add(warningCode);
			}

			var warningName = new TextBlock
			{
				Text = warning.Name,
				Style = _warningNameStyle
			};
			{
				var foregroundBinding =
					new Binding(ReflectionHelper<CheckBox>.GetPropertyName(o => o.Foreground))
					{ Mode = BindingMode.OneWay, Source = checkBox };
				warningName.SetBinding(ForegroundProperty, foregroundBinding);
				var searchBinding =
					new Binding(ReflectionHelper.GetPropertyName(() => SearchCode))
					{
						Mode = BindingMode.OneWay,
						Source = this,
						Converter = SearchWarningFontWeightConverter.Instance,
						ConverterParameter = warning.WarningCode
					};
				warningName.SetBinding(FontWeightProperty, searchBinding);
				Grid.SetColumn(warningName, 1);
				itemsControl.Items.Add(warningName);
			}

			return itemsControl;
		}

		/// <summary>
		/// Initializes warnings data contex.
		/// </summary>
		private void InitializeValues()
		{
			// Rebinds every existing row to this project's setting objects without rebuilding any
			// controls.
			ProjectSettings settings = SiteAnalyzer.Project.Settings;

			foreach (var entry in _setting)
			{
				// Child controls, such as the editors inside itemsControl and the header inside
				// the checkbox, inherit this DataContext.
				BasicAnalysisWarningSetting warning = settings.GetSettings(entry.Key);
				foreach (var element in entry.Value)
					if (element != null) element.DataContext = warning;
			}
		}

		/// <summary>
		/// Next search item.
		/// </summary>
		private void SearchUp()
		{
			// Forward search. With matches at indexes 3 and 7, the first press from -1 finds 3 and
			// the next finds 7. The press after that finds nothing, reports end of list and resets
			// to -1, so the following press starts again at 3.
			_lastSearchText = _warningSearchBox.Text;
			WarningCode? searchCode;
			// Both branches search the same way; the -1 case only chooses the "not found" message
			// over "end of list".
			if (_lastSearchPosition == -1)
			{
				searchCode = FindSearchUpCode();
				if (searchCode == null)
				{
					DialogHelper.ShowInfo(CommonResources.DialogText_TextNotFound, CommonResources.Title_Search);
					_lastSearchPosition = -1;
					return;
				}
			}
			else
			{
				searchCode = FindSearchUpCode();
				if (searchCode == null)
				{
					DialogHelper.ShowInfo(CommonResources.DialogText_EndOfList, CommonResources.Title_Search);
					_lastSearchPosition = -1;
					return;
				}
			}
			// The hit is scrolled into view first; setting SearchCode then moves the highlight to
			// it.
			bringItemIntoView(searchCode.Value);
			SearchCode = searchCode.Value;
		}

		/// <summary>
		/// Search previous item.
		/// </summary>
		private void SearchDown()
		{
			// Backward search. With matches at 3 and 7, the first press from -1 scans the whole
			// list from the end and finds 7. The next press scans indexes 6 down to 0 and finds 3,
			// and the press after that finds nothing and reports start of list.
			_lastSearchText = _warningSearchBox.Text;
			WarningCode? searchCode;
			if (_lastSearchPosition == -1)
			{
				// Take(_setting.Count) covers the whole Warnings list as long as it has no more
				// entries than there are rows.
				_lastSearchPosition = _setting.Count;
				searchCode = FindSearchDownCode();
				if (searchCode == null)
				{
					DialogHelper.ShowInfo(CommonResources.DialogText_TextNotFound, CommonResources.Title_Search);
					_lastSearchPosition = -1;
					return;
				}
			}
			else
			{
				searchCode = FindSearchDownCode();
				if (searchCode == null)
				{
					DialogHelper.ShowInfo(CommonResources.DialogText_StartOfList, CommonResources.Title_Search);
					_lastSearchPosition = -1;
					return;
				}
			}
			bringItemIntoView(searchCode.Value);
			SearchCode = searchCode.Value;
		}

		/// <summary>
		/// Find next item in setting.
		/// </summary>
		/// <returns></returns>
		private WarningCode? FindSearchUpCode()
		{
			var settings = SiteAnalyzer.Project.Settings.Warnings;
			// Skip(position + 1) starts just past the last hit, or at index 0 when the position is
			// -1.
			var warnings = settings.Skip(_lastSearchPosition + 1);
			// The match test is WarningCodeInfo.Search against the captured text; FirstOrDefault
			// returns the nearest hit in walk order.
			var warning = warnings.FirstOrDefault(o => WarningCodeInfo.Get(o.Code).Search(_lastSearchText));
			if (warning == null) return null;
			// The stored position is the hit's index in Warnings from GetIndex, and the next
			// call's Skip or Take counts from it.
			var index = settings.GetIndex(warning);
			_lastSearchPosition = index;
			return warning.Code;
		}

		/// <summary>
		/// Find previous item in setting.
		/// </summary>
		/// <returns></returns>
		private WarningCode? FindSearchDownCode()
		{
			var settings = SiteAnalyzer.Project.Settings.Warnings;
			// Take(position) keeps only the entries before the last hit, and Reverse makes
			// FirstOrDefault return the nearest one going backward.
			var warnings = settings.Take(_lastSearchPosition).Reverse();
			var warning = warnings.FirstOrDefault(o => WarningCodeInfo.Get(o.Code).Search(_lastSearchText));
			if (warning == null) return null;
			var index = settings.GetIndex(warning);
			_lastSearchPosition = index;
			return warning.Code;
		}

		/// <summary>
		/// Bring listitem into visible state (expanding).
		/// </summary>
		/// <param name="code"></param>
		private void bringItemIntoView(WarningCode code)
		{
			// Index 1 of the row array is the checkbox, and its parent is the row's header stack
			// panel.
			var itemControl = _setting[code][1];
			var header = itemControl.Parent;
			// The enclosing section is expanded first, so the row is shown before it is scrolled
			// into view.
			WpfHelper.GetParent<UISection>(itemControl).IsExpanded = true;
			((FrameworkElement) header).BringIntoView();
		}

		/// <summary>
		/// Key down event on text box.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _warningSearchBox_KeyDown(object sender, Windows.Input.KeyEventArgs e)
		{
			// Return runs the forward search, guarded by SearchDownCommand's CanExecute, which
			// requires a non-empty search box.
			if (e.Key == Windows.Input.Key.Return && SearchDownCommand.CanExecute())
			{
				SearchUp();
			}
		}

		/// <summary>
		/// Text changed event on text box.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _warningSearchBox_TextChanged(object sender, TextChangedEventArgs e)
		{
			// Any edit abandons the current search: the highlight clears and the next search
			// restarts from the start or the end.
			_lastSearchText = null;
			SearchCode = null;
			_lastSearchPosition = -1;
		}

		/// <summary>
		/// Clear search.
		/// </summary>
		private void SearchClear()
		{
			// An empty box also disables all three search commands through SearchVisible.
			_warningSearchBox.Text = string.Empty;
		}

		/// <summary>
		/// Search path is valid.
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		private bool SearchVisible(object param)
		{
			// Shared CanExecute for the three search commands; the parameter is ignored.
			return !string.IsNullOrEmpty(_warningSearchBox.Text);
		}

		/// <summary>
		/// Expand or collapse all items.
		/// </summary>
		/// <param name="value"></param>
		private void Expand(bool value)
		{
			// The re-query refreshes ExpandCommand and CollapseCommand, whose availability depends
			// on the sections' states.
			foreach (var group in _groups) group.IsExpanded = value;
			CommandManager.InvalidateRequerySuggested();
		}

		/// <summary>
		/// Check if any section is collapsed.
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		private bool CanExpandAll(object param)
		{
			return _groups.Any(g => !g.IsExpanded);
		}

		/// <summary>
		/// Check if any sections is expanded.
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		private bool CanCollapseAll(object param)
		{
			return _groups.Any(g => g.IsExpanded);
		}

		/// <summary>
		/// Enable or disable all warnings.
		/// </summary>
		/// <param name="value"></param>
		private void SetWarnings(bool value)
		{
			// Asks for confirmation first; declining leaves every setting unchanged.
			string message = value
				? CommonResources.DialogText_EnableAllWarnings
				: CommonResources.DialogText_DisableAllWarnings;
			bool result =
				DialogHelper.ShowYesNo(message, CommonResources.Title_AnalysisWarnings);
			if (!result) return;
			// Writes Enabled on each of the project's setting objects directly, not through the
			// checkboxes.
			foreach (var warning in SiteAnalyzer.Project.Settings.Warnings)
				warning.Enabled = value;
			CommandManager.InvalidateRequerySuggested();
		}

		/// <summary>
		/// Check if any item is disabled.
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		private bool CanAnyEnableDisabled(object param)
		{
			return SiteAnalyzer.Project.Settings.Warnings.Any(w => !w.Enabled);
		}

		/// <summary>
		/// Chec if any item is enabled.
		/// </summary>
		/// <param name="param"></param>
		/// <returns></returns>
		private bool CanAnyDisableEnabled(object param)
		{
			return SiteAnalyzer.Project.Settings.Warnings.Any(w => w.Enabled);
		}

		/// <summary>
		/// Reset warnings settings.
		/// </summary>
		private void Reset()
		{
			bool result =
				DialogHelper.ShowYesNo(CommonResources.DialogText_ResetAllWarnings, CommonResources.Title_AnalysisWarnings);
			if (!result) return;
			// Runs only after confirmation; the re-query afterwards lets the check and uncheck
			// commands reflect the reset values.
			SiteAnalyzer.Project.Settings.ResetWarnings();
			CommandManager.InvalidateRequerySuggested();
		}

		private static bool CanReset(object param)
		{
			// Reset is always offered.
			return true;
		}

		/// <summary>
		/// Toggle apply exceptions setting.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private static void ExceptionsEditor_MouseClick(object sender, RoutedEventArgs e)
		{
			// Tag holds this row's hidden applyCheckBox, set when the row was built.
			var exceptionsEditor = (TextButton) sender;
			var applyCheckBox = (CheckBox) exceptionsEditor.Tag;
			// Negating the bool? flips true and false and leaves null as null; this state drives
			// the exception list's visibility.
			applyCheckBox.IsChecked = !applyCheckBox.IsChecked;
		}

		#endregion
	}
}
