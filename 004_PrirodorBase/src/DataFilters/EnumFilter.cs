/*
 * Filters rows by an enum-typed property: the user ticks members in a checkbox list inside a
 * popup, and a value passes only when its matching member is ticked. When Property or Data
 * changes, Generate rebuilds the member list from the property type, trimmed to the values found
 * in the data. Assigning that list to ItemsSource realigns the ticks, either keeping those still
 * listed or ticking everything. Each change to SelectedItems raises OnFilterChanged. The selection
 * is saved as comma-joined integers and restored by parsing them back to members.
 */
namespace Prirodor.Base.DataFilters
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Collections.Specialized;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Input;
	using System.Xml.Serialization;
	using Common;
	using Common.WPF;

	[TemplatePart(Name = "PART_CheckBoxList", Type = typeof(CheckBoxList))]
	[TemplatePart(Name = "PART_Popup", Type = typeof(Popup))]
	public class EnumFilter : BaseFilter
	{
		public const string CountFormat = "({0})";

		/// <summary>
		/// Name of a member that Generate leaves out of the list when that member's value is zero.
		/// </summary>
		private const string None = "None";

		public static readonly DependencyProperty ComparerProperty = DependencyProperty.Register(
			nameof(Comparer),
			typeof(IEqualityComparer),
			typeof(EnumFilter));

		public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
			nameof(ItemsSource),
			typeof(IEnumerable),
			typeof(EnumFilter),
			new PropertyMetadata(OnItemsSourcePropertyChanged));

		/// <summary>
		/// Holds the ticked EnumDescription objects, not raw enum values; JoinSelectedValues casts
		/// every item to EnumDescription.
		/// </summary>
		private readonly ObservableCollection<object> selectedItems;

		/// <summary>
		/// Set while OnItemsSourceChanged rebuilds the selection, so the clear and re-add raise no
		/// per-item notifications; that method reports one change afterwards.
		/// </summary>
		private bool isSuspended;

		/// <summary>
		/// Enum members that pass Generate's filtering, unordered; null until Generate has run with
		/// a Property, and Pass and Deserialize read it.
		/// </summary>
		private EnumDescription[] descriptions;

		private RelayCommand selectAllCommand;
		private RelayCommand selectNoneCommand;
		private RelayCommand invertSelectionCommand;

		private int descriptionCount;

		private CheckBoxList checkBoxList;
		private Popup popup;

		static EnumFilter()
		{
			DefaultStyleKeyProperty.OverrideMetadata(
				typeof(EnumFilter),
				new FrameworkPropertyMetadata(typeof(EnumFilter)));
		}

		public EnumFilter()
			: base(FilterType.Enum)
		{
			selectedItems = new ObservableCollection<object>();

			this.Comparer = ObjectReferenceComparer.Instance;

			// Every edit of the selection re-evaluates the filter unless the handler is suspended.
			SelectedItems.CollectionChanged += SelectedItems_CollectionChanged;
		}

		public IEnumerable ItemsSource
		{
			get
			{
				return this.GetValue(EnumFilter.ItemsSourceProperty) as IEnumerable;
			}
			private set
			{
				this.SetValue(EnumFilter.ItemsSourceProperty, value);
			}
		}

		public IEqualityComparer Comparer
		{
			get
			{
				return this.GetValue(EnumFilter.ComparerProperty) as IEqualityComparer;
			}
			private set
			{
				this.SetValue(EnumFilter.ComparerProperty, value);
			}
		}

		[XmlElement("items")]
		public ObservableCollection<object> SelectedItems
		{
			get
			{
				return this.selectedItems;
			}
		}

		public RelayCommand CheckAllCommand
		{
			get
			{
				return this.selectAllCommand ?? (this.selectAllCommand = new RelayCommand(
					param => this.SelectAllDescriptions(),
					param => CanSelectAllDescriptions()));
			}
		}

		public RelayCommand UncheckAllCommand
		{
			get
			{
				return this.selectNoneCommand ?? (this.selectNoneCommand = new RelayCommand(
					param => this.SelectNoDescriptions(),
					param => CanSelectNoDescriptions()));
			}
		}

		public RelayCommand InvertSelectionCommand
		{
			get
			{
				return this.invertSelectionCommand ?? (this.invertSelectionCommand = new RelayCommand(
					param => this.InvertSelection(),
					param => CanInvertSelection()));
			}
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// Both parts must be in the template: a part of another type fails the cast, and a
			// missing popup fails when the Opened handler is attached.
			this.checkBoxList = (CheckBoxList)this.GetTemplateChild("PART_CheckBoxList");
			this.popup = (Popup)this.GetTemplateChild("PART_Popup");

			this.popup.Opened += Popup_Opened;
		}

		public override bool Pass(object value)
		{
			// SingleOrDefault throws if two members compare equal to the value; a value with no
			// listed member, such as one dropped by Generate, fails the filter.
			var description = this.descriptions.SingleOrDefault(
				i => EnumEqualityComparer.Instance.Equals(i.Value, value));

			return description != null && this.selectedItems.Contains(description);
		}

		public override void Serialize(DataFilterProperties obj)
		{
			var list = new List<DataFilterValue>();

			// Stored as a single entry keyed by the XML name of SelectedItems, holding for example
			// "1,4".
			list.Add(new DataFilterValue(ReflectionHelper.GetXmlName(() => this.SelectedItems), this.JoinSelectedValues()));

			obj.Values = list.ToArray();
		}

		public override void Deserialize(DataFilterProperties obj)
		{
			this.SelectedItems.Clear();

			// Single throws unless exactly one entry has this key; RemoveEmptyEntries makes an
			// empty value restore an empty selection.
			foreach (var item in obj.Values.Single(c => c.Key == ReflectionHelper.GetXmlName(() => this.SelectedItems)).Value.Split(
				new[] { "," },
				StringSplitOptions.RemoveEmptyEntries))
			{
				// Enum.Parse accepts the saved integers, e.g. "4" becomes the member whose value
				// is 4, as well as member names.
				var value = Enum.Parse(this.Property.PropertyType, item);

				var description = this.descriptions.SingleOrDefault(i => EnumEqualityComparer.Instance.Equals(i.Value, value));

				// A value absent from the current descriptions is skipped.
				if (description != null)
				{
					this.SelectedItems.Add(description);
				}
			}
		}

		protected override void OnPropertyChanged()
		{
			Generate();
		}

		protected override void OnDataChanged()
		{
			Generate();
		}

		private void Generate()
		{
			if (this.Property == null)
			{
				return;
			}

			var existing = GetExistingValues();

			// The first test drops only a member named None whose value is zero; when the data
			// holds values, members not among them are dropped too. Example: enum {None=0, A=1,
			// B=2} with data containing only B yields just B, and with no data yields A and B.
			this.descriptions = EnumDescription.Generate(this.Property.PropertyType, false)
				.Where(i => (i.Value.ToString() != None || Convert.ToInt32(i.Value) != 0) && (existing.Length == 0 || existing.Contains(i.Value)))
				.ToArray();

			var orderedDescriptions = descriptions.OrderBy(i => i.DisplayName).ToArray();

			// The command checks compare the number of descriptions with the selected count.
			this.descriptionCount = orderedDescriptions.Length;
			// Setting this runs OnItemsSourceChanged, which realigns the selection with the new
			// list.
			this.ItemsSource = orderedDescriptions;
		}

		private object[] GetExistingValues()
		{
			// Collects the distinct property values from Data; a null Data gives an empty array,
			// which Generate treats as no restriction.
			var list = new List<object>();

			if (this.Data != null)
			{
				foreach (var item in this.Data)
				{
					var value = this.GetValue(item);

					// Contains uses Equals, so boxed enum values with equal values count as
					// duplicates.
					if (list.Contains(value) == false)
					{
						list.Add(value);
					}
				}
			}

			return list.ToArray();
		}

		private object GetValue(object item)
		{
			return ReflectionHelper.GetValueFromPath(item, this.Property.BindingPath);
		}

		/// <summary>
		/// Returns the underlying integer of each selected member joined by commas, e.g. values 1
		/// and 4 give "1,4".
		/// </summary>
		private string JoinSelectedValues()
		{
			var values = this.SelectedItems.Select(i => Convert.ToInt32(((EnumDescription)i).Value)).ToArray();

			return string.Join(",", values);
		}

		protected override void OnFilterChanged()
		{
			// Ticking every listed member counts as empty, e.g. 3 of 3 ticked; any smaller count,
			// including none, makes the filter active.
			this.IsEmpty = this.SelectedItems.Count == CollectionsHelper.Count(this.ItemsSource);

			base.OnFilterChanged();
		}

		private void Popup_Opened(object sender, EventArgs e)
		{
			// Capturing the subtree sends clicks outside it to this control, so OnMouseDown sees
			// them with this control as the source.
			Mouse.Capture(this, CaptureMode.SubTree);
		}

		protected override void OnMouseDown(MouseButtonEventArgs e)
		{
			base.OnMouseDown(e);

			// Only a click whose original source is this control itself closes the popup; clicks
			// inside its content leave it open.
			if (Equals(Mouse.Captured, this) && e.OriginalSource == this)
			{
				popup.SetCurrentValue(Popup.IsOpenProperty, false);

				ReleaseMouseCapture();
			}

			// Every mouse-down that reaches here is marked handled, whether or not the popup
			// closed.
			e.Handled = true;
		}

		private void SelectedItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (this.isSuspended)
			{
				return;
			}

			this.OnPropertyChanged(() => this.SelectedItems);

			this.OnFilterChanged();
		}

		private static void OnItemsSourcePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var obj = (EnumFilter)d;

			obj.OnItemsSourceChanged();
		}

		private void OnItemsSourceChanged()
		{
			using (new Suspend(b => this.isSuspended = b))
			{
				// Keeps the items equal to a current tick; if none remain, every item of the new
				// list is ticked.
				var values = this.ItemsSource.Cast<object>().Intersect(this.SelectedItems).ToArray();

				this.SelectedItems.Clear();

				this.SelectedItems.AddRangeNonGeneric(values.Length == 0 ? this.ItemsSource : values);
			}

			// One notification after the suspended rebuild instead of one per added item.
			this.OnFilterChanged();
		}

		private bool CanSelectAllDescriptions()
		{
			// Enabled while at least one listed member is unticked.
			return this.descriptionCount > this.SelectedItems.Count;
		}

		private void SelectAllDescriptions()
		{
			// Acts through the template's checkbox list, so OnApplyTemplate must have run first.
			this.checkBoxList.SelectAll();
		}

		private bool CanSelectNoDescriptions()
		{
			return this.SelectedItems.Count > 0;
		}

		private void SelectNoDescriptions()
		{
			this.checkBoxList.UnselectAll();
		}

		private bool CanInvertSelection()
		{
			return this.descriptionCount > 0;
		}

		private void InvertSelection()
		{
			this.checkBoxList.InvertSelection();
		}
	}
}
