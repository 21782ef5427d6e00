/*
 * A templated control that drives filtering of the site analyzer's detailed results and keeps
 * named filters in the filter manager. Its commands act on SiteAnalyzer.Data.FilteredItems: Apply
 * updates the results, Clear resets them, Save serializes the current conditions into a
 * DetailedResultsFilter for the manager, and Delete removes the loaded filter. The template's
 * split button is refilled from the manager each time it opens, and picking an entry runs Open,
 * which loads and applies that filter. FilterFile tracks the stored filter that is loaded, and
 * FilterName holds the name used when saving.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Prirodor.Base.App;
using Prirodor.Base.UI;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Interfaces;
using Common;
using Common.Res;
using Common.WPF;

namespace Prirodor.UI.DetailedViews.Filters
{
	/// <summary>
	/// The template must contain a SplitButton with this name; OnApplyTemplate casts it and
	/// subscribes to it, so a template without it fails there.
	/// </summary>
	[TemplatePart(Name = PART_FilterManagerButton, Type = typeof(SplitButton))]
	public class DetailedResultsFilterControl : Control
	{
		private readonly IDetailedResultsFilterManager filterManager;
		private readonly IDialogHelper dialogHelper;
		private readonly IAppHub appHub;

		/// <summary>
		/// One placeholder for a percentage, so 12 formats as "(12%)".
		/// </summary>
		public const string FilteredPercentFormat = "({0}%)";
		public static readonly DependencyProperty IsOpenProperty;
		/// <summary>
		/// SaveAs sets this to true and Save sets it back to false; the setter is private, so
		/// bindings outside the control can only read it.
		/// </summary>
		public static readonly DependencyProperty SaveModeProperty;
		public static readonly DependencyProperty FilterNameProperty;
		/// <summary>
		/// The stored filter that was last opened or saved. Null means none is loaded, which
		/// disables Delete and makes the next Save create a new entry.
		/// </summary>
		private static readonly DependencyProperty filterFileProperty;

		private SplitButton filterManagerButton;

		public bool IsOpen
		{
			get { return (bool)GetValue(IsOpenProperty); }
			set { SetValue(IsOpenProperty, value); }
		}

		public bool SaveMode
		{
			get { return (bool)GetValue(SaveModeProperty); }
			private set { SetValue(SaveModeProperty, value); }
		}

		public string FilterName
		{
			get { return GetValue(FilterNameProperty) as string; }
			set { SetValue(FilterNameProperty, value); }
		}

		private DetailedResultsFilter FilterFile
		{
			get { return GetValue(filterFileProperty) as DetailedResultsFilter; }
			set { SetValue(filterFileProperty, value); }
		}

		public ISiteAnalyzer SiteAnalyzer { get; }

		/// <summary>
		/// Each command is created on first access and cached in the fields at the end of the
		/// class, so bindings always get the same instance.
		/// </summary>
		public RelayCommand ApplyCommand => applyCommand ?? (applyCommand = new RelayCommand(Apply, CanApply));

		public RelayCommand ClearCommand => clearCommand ?? (clearCommand = new RelayCommand(Clear, CanClear));

		public RelayCommand SaveCommand => saveCommand ?? (saveCommand = new RelayCommand(Save, CanSave));

		public RelayCommand SaveAsCommand => saveAsCommand ?? (saveAsCommand = new RelayCommand(SaveAs, CanSaveAs));

		public RelayCommand DeleteCommand => deleteCommand ?? (deleteCommand = new RelayCommand(Delete, CanDelete));

		/// <summary>
		/// Private because it is only set on the menu items built in filterManagerButton_Opening,
		/// with the filter itself as the parameter.
		/// </summary>
		private RelayCommand OpenCommand => openCommand ?? (openCommand = new RelayCommand(Open));

		static DetailedResultsFilterControl()
		{
			IsOpenProperty = DependencyProperty.Register(nameof(IsOpen), typeof(bool), typeof(DetailedResultsFilterControl));
			SaveModeProperty = DependencyProperty.Register(nameof(SaveMode), typeof(bool), typeof(DetailedResultsFilterControl));
			FilterNameProperty = DependencyProperty.Register(nameof(FilterName), typeof(string), typeof(DetailedResultsFilterControl));
			filterFileProperty = DependencyProperty.Register(nameof(FilterFile), typeof(DetailedResultsFilter), typeof(DetailedResultsFilterControl));
			// Makes the theme style keyed by this type supply the template that holds
			// PART_FilterManagerButton.
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(DetailedResultsFilterControl), new FrameworkPropertyMetadata(typeof(DetailedResultsFilterControl)));
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			filterManagerButton = (SplitButton)GetTemplateChild(PART_FilterManagerButton);
			filterManagerButton.Opening += filterManagerButton_Opening;
		}

		private void filterManagerButton_Opening(object sender, EventArgs e)
		{
			var button = (SplitButton)sender;
			// The first three entries are kept, and everything after them is removed, so the
			// stored-filter entries added on the last opening do not pile up.
			while (button.Items.Count > 3)
				button.Items.RemoveAt(3);

			// The list is read again on every opening, so saves and deletes since the last opening
			// show up; an empty list gives one disabled placeholder entry instead.
			var filters = filterManager.Items;
			if (filters.Count > 0)
			{
				foreach (var filter in filters)
					button.Items.Add(new MenuItem { Header = filter.Name, Command = OpenCommand, CommandParameter = filter });
			}
			else
				button.Items.Add(new MenuItem { IsEnabled = false, Header = CommonResources.Title_NoStoredFilters });
		}

		/// <summary>
		/// Enabled while a filter is active or has conditions; CanClear uses the same test.
		/// </summary>
		private bool CanApply(object _unused) => SiteAnalyzer.Data.FilteredItems.IsActive || !SiteAnalyzer.Data.FilteredItems.IsEmpty;

		private void Apply(object _unused) => SiteAnalyzer.Data.FilteredItems.Update();

		private bool CanClear(object _unused) => SiteAnalyzer.Data.FilteredItems.IsActive || !SiteAnalyzer.Data.FilteredItems.IsEmpty;

		/// <summary>
		/// Besides clearing the conditions, this forgets the loaded filter, so Delete is disabled
		/// and a later Save makes a new entry.
		/// </summary>
		private void Clear(object _unused)
		{
			SiteAnalyzer.Data.FilteredItems.ClearFilter();
			FilterName = string.Empty;
			FilterFile = null;
			IsOpen = false;
		}

		private void Open(object obj)
		{
			var f = (DetailedResultsFilter)obj;
			// The stored conditions replace the live ones first, then the filter is marked as
			// loaded and applied at once.
			SiteAnalyzer.Data.FilteredItems.Deserialize(f);
			FilterFile = f;
			FilterName = f.Name;
			ApplyCommand.Execute();
		}

		/// <summary>
		/// Saving needs at least one condition and a name that is not blank.
		/// </summary>
		private bool CanSave(object _unused) => !SiteAnalyzer.Data.FilteredItems.IsEmpty && !string.IsNullOrWhiteSpace(FilterName);

		private void Save(object _unused)
		{
			// A loaded filter is overwritten only while its name is unchanged. For example, if
			// "Errors" is loaded and the name is edited to "Errors 2", a new filter with a fresh
			// Guid is saved and "Errors" stays as it was.
			var filter = FilterFile != null && FilterFile.Name == FilterName
				? FilterFile
				: new DetailedResultsFilter {Id = Guid.NewGuid(), Name = FilterName};

			// The current conditions are written into the filter before the manager stores it.
			SiteAnalyzer.Data.FilteredItems.Serialize(filter);
			filterManager.Save(filter);

			// The saved filter becomes the loaded one, so a second Save with the same name
			// overwrites it.
			FilterFile = filter;
			SaveMode = false;
			appHub.ShowNotification(CommonResources.Notification_FilterSaved);
		}

		private bool CanSaveAs(object _unused) => !SiteAnalyzer.Data.FilteredItems.IsEmpty;

		/// <summary>
		/// Only switches into save mode; the save itself runs through SaveCommand once FilterName
		/// is not blank.
		/// </summary>
		private void SaveAs(object _unused)
		{
			SaveMode = true;
		}

		private bool CanDelete(object _unused) => FilterFile != null;

		/// <summary>
		/// Nothing happens unless the user confirms. The filter is held in a local, FilterFile is
		/// cleared, and then the manager deletes it; the live conditions in FilteredItems stay in
		/// place.
		/// </summary>
		private void Delete(object _unused)
		{
			if (dialogHelper.ShowYesNo(CommonResources.DialogText_DeleteFilter, CommonResources.Title_DeleteFilter))
			{
				var filter = FilterFile;
				FilterFile = null;
				filterManager.Delete(filter);
				appHub.ShowNotification(CommonResources.Notification_FilterDeleted);
			}
		}

		/// <summary>
		/// Every dependency comes from the service locator when XAML creates the control, before
		/// any template or command is used.
		/// </summary>
		public DetailedResultsFilterControl()
		{
			filterManager = Locator.Instance.GetInstance<IDetailedResultsFilterManager>();
			dialogHelper = Locator.Instance.GetInstance<IDialogHelper>();
			appHub = Locator.Instance.GetInstance<IAppHub>();
			SiteAnalyzer = Locator.Instance.GetInstance<ISiteAnalyzer>();
		}

		private RelayCommand applyCommand;
		private RelayCommand clearCommand;
		private RelayCommand saveCommand;
		private RelayCommand saveAsCommand;
		private RelayCommand deleteCommand;
		private RelayCommand openCommand;
		private const string PART_FilterManagerButton = "PART_FilterManagerButton";
	}
}
