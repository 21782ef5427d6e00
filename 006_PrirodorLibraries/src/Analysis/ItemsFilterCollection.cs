/*
 * Keeps a filtered view of a reference collection of SitePage items, matched by content type, by
 * data filters combined with And or Or, and by text searched in chosen page fields. Changing a
 * setting only marks the filter changed. ApplyFilter, reached through Update, ClearFilter or an
 * active reset, snapshots the settings into the _cache fields and rebuilds the view on a pool task
 * under filterLock. EndFilter, queued back through appHub, then publishes the result, sets
 * IsActive and signals FilteringDoor. Between runs, reference adds and removes are applied one by
 * one against the last snapshot.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Threading;
using Prirodor.Base;
using AnalysisBase = Prirodor.Base.AnalysisBase;
using Prirodor.Base.App;
using Prirodor.Libraries.Content;
using Prirodor.Libraries.Html;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Parsing;
using Prirodor.Libraries.SEO;
using Common;

namespace Prirodor.Libraries.Analysis {
	public class ItemsFilterCollection : Observable<SitePage> {
		readonly Observable<SitePage> reference;
		readonly IDetailedViewManager detailedViewManager;
		readonly IAppHub appHub;
		string filterText;
		TextItemsFilterTargets target = TextItemsFilterTargets.Url | TextItemsFilterTargets.Title;
		readonly EnumCollection<SupportedContentType> contentTypes;
		readonly EnumCollection<AnalysisBase.DetailedView> dataFilters;
		/// <summary>
		/// Snapshot taken by CopyFilterToCache. ApplyFilter compares against it to skip needless
		/// runs, and Filter reads the text, data filters and content types from it rather than from
		/// the live settings.
		/// </summary>
		string filterText_cache;
		TextItemsFilterTargets target_cache;
		AnalysisBase.DetailedView[] dataFilters_cache;
		SupportedContentType[] contentTypes_cache;
		FilterOperator dataFilterOperator;
		FilterOperator dataFilterOperator_cache;
		int percent = 100;
		/// <summary>
		/// Reference count at the last run, or kept in step with the reference while inactive. A
		/// mismatch makes ApplyFilter refilter even when the settings are unchanged.
		/// </summary>
		int collectionCount_cache;
		bool isChanged;
		bool isFiltering;
		bool isActive;
		bool suspendUpdate;
		/// <summary>
		/// Runs started but not yet ended. It is changed without locking, so ApplyFilter has to be
		/// called on the thread appHub runs EndFilter on.
		/// </summary>
		int pendingPasses;
		/// <summary>
		/// Held by each worker pass for its whole clear-and-refill, so overlapping passes rebuild
		/// the view one after another instead of interleaving.
		/// </summary>
		readonly object filterLock = new object();
		ManualResetEvent filteringDoor;
		public string FilterText {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return filterText;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				if (value != filterText) {
					filterText = value;
					// Only marks IsChanged and refreshes IsEmpty; the view is refiltered only when
					// ApplyFilter runs.
					PropertyChanged();
					OnPropertyChanged(nameof(FilterText));
				}
			}
		}
		public TextItemsFilterTargets Target {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return target;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				if (value != target) {
					target = value;
					PropertyChanged();
					OnPropertyChanged(nameof(Target));
				}
			}
		}
		public EnumCollection<SupportedContentType> ContentTypes {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return contentTypes;
			}
		}
		public EnumCollection<AnalysisBase.DetailedView> DataFilters {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return dataFilters;
			}
		}
		public FilterOperator DataFilterOperator {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return dataFilterOperator;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				if (value != dataFilterOperator) {
					dataFilterOperator = value;
					OnPropertyChanged(nameof(DataFilterOperator));
					PropertyChanged();
				}
			}
		}
		public int Percent {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return percent;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				if (value != percent) {
					percent = value;
					OnPropertyChanged(nameof(Percent));
				}
			}
		}
		public bool IsChanged {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return isChanged;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set {
				if (value != isChanged) {
					isChanged = value;
					OnPropertyChanged(nameof(IsChanged));
				}
			}
		}
		public bool IsFiltering {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return isFiltering;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set {
				if (value != isFiltering) {
					isFiltering = value;
					OnPropertyChanged(nameof(IsFiltering));
				}
			}
		}
		public bool IsEmpty {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// True only in the state ClearFilter restores: no text, no data filter and every
				// content type selected.
				return string.IsNullOrEmpty(FilterText) && DataFilters.Count == 0 && EnumHelper.HasAllMembers(ContentTypes);
			}
		}
		public bool IsActive {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return isActive;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set {
				if (value != isActive) {
					isActive = value;
					OnPropertyChanged(nameof(IsActive));
				}
			}
		}
		public bool FilteredZero {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// Separates an active filter that hid every page from a view that is empty because
				// the reference is empty or no filter is active.
				return Count == 0 && reference.Count > 0 && IsActive;
			}
		}
		public ManualResetEvent FilteringDoor {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return filteringDoor;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ItemsFilterCollection(Observable<SitePage> reference, IDetailedViewManager detailedViewManager, IAppHub appHub) {
			// Starts signalled, so code waiting on FilteringDoor before any run does not block.
			filteringDoor = new ManualResetEvent(true);
			this.detailedViewManager = detailedViewManager ?? throw new ArgumentNullException(nameof(detailedViewManager));
			this.appHub = appHub ?? throw new ArgumentNullException(nameof(appHub));
			dataFilters = new EnumCollection<AnalysisBase.DetailedView>(this.detailedViewManager.GetFilterable());
			contentTypes = new EnumCollection<SupportedContentType>();
			contentTypes.SetAllValues();
			contentTypes.CollectionChanged += ContentTypes_CollectionChanged;
			dataFilters.CollectionChanged += DataFilters_CollectionChanged;
			// Seeds the snapshot with the default settings while collectionCount_cache is still
			// zero, so the view starts empty and fills only through later reference events or a
			// filter run.
			CopyFilterToCache();
			this.reference = reference ?? throw new ArgumentNullException(nameof(reference));
			this.reference.CollectionChanged += Source_CollectionChanged;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Serialize(DetailedResultsFilter filter) {
			if (filter == null) {
				throw new ArgumentNullException(nameof(filter));
			}
			filter.FilterText = FilterText;
			filter.Target = Target;
			filter.DataFilters = DataFilters.ToArray();
			filter.DataFilterOperator = DataFilterOperator;
			filter.ContentTypes = ContentTypes.ToArray();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Deserialize(DetailedResultsFilter filter) {
			FilterText = filter.FilterText;
			Target = filter.Target;
			DataFilters.UpdateTo(filter.DataFilters);
			DataFilterOperator = filter.DataFilterOperator;
			ContentTypes.UpdateTo(filter.ContentTypes);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CopyFilterTo(AnalysisData data) {
			if (data == null) {
				throw new ArgumentNullException(nameof(data));
			}
			// Suspend drives the target's suspendUpdate flag around the copies, so its per-setting
			// PropertyChanged calls can be skipped and the single call after the block marks it
			// changed once. Items are not refiltered here.
			using (new Suspend(t => data.FilteredItems.suspendUpdate = t)) {
				data.FilteredItems.FilterText = FilterText;
				data.FilteredItems.Target = Target;
				data.FilteredItems.DataFilters.UpdateTo(DataFilters);
				data.FilteredItems.DataFilterOperator = DataFilterOperator;
				data.FilteredItems.ContentTypes.UpdateTo(ContentTypes);
				data.FilteredItems.IsActive = IsActive;
			}
			data.FilteredItems.PropertyChanged();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ClearFilter() {
			FilterText = string.Empty;
			Target = TextItemsFilterTargets.Url | TextItemsFilterTargets.Title;
			DataFilterOperator = FilterOperator.Or;
			DataFilters.Clear();
			ContentTypes.SetAllValues();
			// ApplyFilter returns early if the snapshot already matches, so IsChanged and IsActive
			// are reset here as well. When a run does start, EndFilter sets IsActive to !IsEmpty,
			// which is false after clearing.
			ApplyFilter();
			IsChanged = false;
			IsActive = false;
			OnPropertyChanged(() => IsEmpty);
			CommandManager.InvalidateRequerySuggested();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void InvokeCollectionChanged() {
			base.InvokeCollectionChanged();
			// A collection-changed notification can leave the view empty, so FilteredZero is
			// raised with it.
			OnPropertyChanged(() => FilteredZero);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Update() {
			ApplyFilter();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		void DataFilters_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
			OnPropertyChanged(() => DataFilters);
			PropertyChanged();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		void ContentTypes_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
			OnPropertyChanged(() => ContentTypes);
			PropertyChanged();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		void Source_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
			// While inactive the view mirrors the reference, so the count snapshot follows it and
			// the count alone does not trigger a later ApplyFilter.
			if (!isActive) {
				collectionCount_cache = reference.Count;
			}
			switch (e.Action) {
			case NotifyCollectionChangedAction.Add:
				foreach (SitePage p in e.NewItems) {
					// Uses the snapshot from the last run, not settings edited since then. If no
					// new page passes, collectionCount_cache stays behind and the next ApplyFilter
					// refilters.
					if (!isActive || Filter(p)) {
						Add(p);
						collectionCount_cache = reference.Count;
					}
				}
				UpdatePercentage();
				break;
			case NotifyCollectionChangedAction.Remove:
				foreach (SitePage p in e.OldItems) {
					if (Contains(p)) {
						Remove(p);
						collectionCount_cache = reference.Count;
					}
				}
				UpdatePercentage();
				break;
			case NotifyCollectionChangedAction.Reset:
				// A reset while inactive needs no refilter here; the view mirrors the reference.
				if (IsActive) {
					ApplyFilter();
				} else {
					Clear();
					foreach (SitePage p in reference) {
						Add(p);
					}
					UpdatePercentage();
				}
				break;
			// Replace and Move are not handled and throw.
			default:
				throw new NotSupportedException($"{nameof(e.Action)} = {e.Action}");
			}
			OnPropertyChanged(() => FilteredZero);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		void PropertyChanged() {
			// Set only while CopyFilterTo copies settings into this instance, so those copies do
			// not mark it changed one by one.
			if (suspendUpdate) {
				return;
			}
			IsChanged = true;
			OnPropertyChanged(() => IsEmpty);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		void CopyFilterToCache() {
			filterText_cache = FilterText;
			target_cache = Target;
			dataFilters_cache = DataFilters.ToArray();
			contentTypes_cache = ContentTypes.ToArray();
			dataFilterOperator_cache = DataFilterOperator;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		void ApplyFilter() {
			// Skips the run when nothing that affects the result changed. The target only counts
			// when there is text: with FilterText empty in both, changing Target from Url|Title to
			// Url alone returns here.
			if (FilterText == filterText_cache) {
				if (string.IsNullOrEmpty(FilterText) || Target == target_cache) {
					if (reference.Count == collectionCount_cache && DataFilterOperator == dataFilterOperator_cache && DataFilters.EqualsTo(dataFilters_cache) && ContentTypes.EqualsTo(contentTypes_cache)) {
						return;
					}
				}
			}
			IsFiltering = true;
			// A fresh, unsignalled event per run unless a pass is still pending, whose event is
			// then kept, so code waiting on FilteringDoor blocks until the last EndFilter sets it.
			// Code that fetched an earlier finished instance keeps that one, which is already set.
			if (pendingPasses++ == 0) {
				filteringDoor = new ManualResetEvent(false);
			}
			// The snapshot is taken before the task starts, so the worker and later incremental
			// events filter with these settings.
			CopyFilterToCache();
			collectionCount_cache = reference.Count;
			// Notifications stay suspended while the worker clears and refills the view.
			// EndFilter's InvokeCollectionChanged announces the result before the suspension is
			// lifted.
			SuspendedNotifications = true;
			_ = Task.Factory.StartNew(DetailedResultsFilterInner);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		void EndFilter() {
			// Only the last pending pass finishes the run.
			if (--pendingPasses > 0) {
				return;
			}
			InvokeCollectionChanged();
			SuspendedNotifications = false;
			IsChanged = false;
			// IsActive follows the settings, not the item count: a filter that happens to pass
			// every page is still active unless IsEmpty.
			IsActive = !IsEmpty;
			OnPropertyChanged(() => FilteredZero);
			IsFiltering = false;
			UpdatePercentage();
			filteringDoor.Set();
			CommandManager.InvalidateRequerySuggested();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		void UpdatePercentage() {
			// Share of reference pages in the view, rounded: 2 of 3 gives 66.67, shown as 67. An
			// empty reference gives 100.
			Percent = reference.Count > 0 ? (int)Math.Round(((double)Count / reference.Count) * 100) : 100;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		bool Filter(SitePage p) {
			// Content type is checked first, against the snapshot; when every type is selected the
			// check is skipped.
			if (!EnumHelper.HasAllMembers(contentTypes_cache) && !contentTypes_cache.Contains(p.SupportedContentType)) {
				return false;
			}
			if (dataFilters_cache.Length > 0) {
				// Reads the current operator, not its snapshot. The accumulator starts true for
				// And and false for Or, so it never becomes null. With two data filters where the
				// page counts 2 and 0, Or gives true and And gives false.
				bool? filtered = dataFilterOperator == FilterOperator.And;
				foreach (AnalysisBase.DetailedView c in dataFilters_cache) {
					if (dataFilterOperator == FilterOperator.Or) {
						filtered |= detailedViewManager.GetCount(c, p) > 0;
					} else {
						filtered &= detailedViewManager.GetCount(c, p) > 0;
					}
				}
				if (!filtered.Value) {
					return false;
				}
			}
			if (string.IsNullOrEmpty(filterText_cache)) {
				return true;
			}
			string filterText = filterText_cache;
			bool textMatched = false;
			// The current Target flags choose which fields are searched, and any one field
			// containing the text is enough. With Url|Title and the text "blog", a page whose URL
			// or response URL contains it matches whatever its title is.
			if (Target.Has(TextItemsFilterTargets.Url)) {
				textMatched |= p.Url.ContainsIgnoreCase(filterText) || (p.ResponseUrl ?? string.Empty).ContainsIgnoreCase(filterText);
			}
			if (Target.Has(TextItemsFilterTargets.Title)) {
				textMatched |= (p.Title ?? string.Empty).ContainsIgnoreCase(filterText);
			}
			if (Target.Has(TextItemsFilterTargets.Keywords)) {
				textMatched |= p.Seo.Keywords.Any((PageKeyword i) => (i.Keyword ?? string.Empty).ContainsIgnoreCase(filterText));
			}
			if (Target.Has(TextItemsFilterTargets.MetaTags)) {
				textMatched |= p.Html.MetaTags.Any((PageMetaTag i) => (i.Content ?? string.Empty).ContainsIgnoreCase(filterText));
			}
			if (Target.Has(TextItemsFilterTargets.Images)) {
				textMatched |= p.Content.Images.Any((PageImage i) => (i.AlternateText ?? string.Empty).ContainsIgnoreCase(filterText) || (i.Url ?? string.Empty).ContainsIgnoreCase(filterText));
			}
			if (Target.Has(TextItemsFilterTargets.Links)) {
				textMatched |= p.Content.Links.Any((PageLink i) => (i.Text ?? string.Empty).ContainsIgnoreCase(filterText) || (i.Url ?? string.Empty).ContainsIgnoreCase(filterText));
			}
			if (Target.Has(TextItemsFilterTargets.SourceCode)) {
				textMatched |= (p.SourceCode ?? string.Empty).ContainsIgnoreCase(filterText);
			}
			if (Target.Has(TextItemsFilterTargets.PlainText)) {
				textMatched |= (p.PlainText ?? string.Empty).ContainsIgnoreCase(filterText);
			}
			return textMatched;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		void DetailedResultsFilterInner() {
			// The finally block makes EndFilter run even if filtering throws, so pendingPasses
			// still drops and FilteringDoor can be set.
			try {
				lock (filterLock) {
					Clear();
					foreach (SitePage p in reference) {
						if (Filter(p)) {
							Add(p);
						}
					}
				}
			} finally {
				// EndFilter is queued through appHub at Background dispatcher priority rather than
				// run on this pool thread.
				appHub.Invoke(EndFilter, DispatcherPriority.Background);
			}
		}
	}
}
