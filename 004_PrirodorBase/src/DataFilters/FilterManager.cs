/*
 * Filters an ICollectionView by installing its own Predicate as the view's Filter. An item stays
 * visible only when it passes every filter that has criteria. Filters are registered and
 * unregistered through this manager. ApplyFilter refreshes the view, which reruns the predicate
 * over the items, and then raises FilterApplied. Adding filters does not refresh the view on its
 * own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Prirodor.Base.DataFilters
{
    internal sealed class FilterManager
    {
        private readonly ICollectionView _view;
        private readonly List<FilterDefinition> _filters;
        public event EventHandler FilterApplied;

        /// <summary>
        /// Returns a copy, so changes to the returned array do not touch the managed list; use
        /// AddFilter and RemoveFilter instead.
        /// </summary>
        public FilterDefinition[] Filters
        { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _filters.ToArray(); } }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private FilterManager(ICollectionView collectionView)
        {
            _filters = new List<FilterDefinition>();
            _view = collectionView ?? throw new ArgumentNullException();
            // Any predicate already set on the view is replaced.
            _view.Filter = Predicate;
        }

        /// <summary>
        /// Each call builds a new manager. Calling it twice for one view leaves only the second
        /// manager's Predicate on the view.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static FilterManager Get(ICollectionView collectionView)
        {
            if (collectionView == null) { throw new ArgumentNullException("collectionView"); }
            return new FilterManager(collectionView);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddFilter(FilterDefinition filter)
        {
            // The filter is already in the list when UpdateSource receives this manager.
            filter.FilterChanged += OnFilterChanged;
            _filters.Add(filter);
            filter.UpdateSource(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RemoveFilter(FilterDefinition filterControl, bool refresh)
        {
            filterControl.FilterChanged -= OnFilterChanged;
            // List.Remove drops the first matching entry; a filter that is not in the list is
            // ignored.
            _filters.Remove(filterControl);

            if (refresh) { ApplyFilter(); }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ApplyFilter()
        {
            _view.Refresh();

            OnFilterApplied();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddFilters(IEnumerable<FilterDefinition> filters)
        {
            // Each filter goes through AddFilter, and no refresh happens here.
            foreach (FilterDefinition filterControl in filters) { AddFilter(filterControl); }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool Predicate(object o)
        {
            // Filters are combined with AND, and an empty list passes every item. For example,
            // with an empty filter A and a filter B, an item is kept exactly when B passes it.
            foreach (FilterDefinition filterControl in _filters)
            {
                //ignore filters without any criteria
                if (filterControl.IsEmpty)
                    continue;

                // Getter pulls the compared value out of the item. The first filter that fails
                // ends the loop, so later filters are not evaluated.
                object value = filterControl.Getter(o);
                if (!filterControl.Pass(value))
                    return false;
            }
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFilterChanged(object sender, EventArgs e) { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnFilterApplied() { FilterApplied?.Invoke(this, EventArgs.Empty); }
    }
}
