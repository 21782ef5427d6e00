/*
 * Holds the bindable state of one dashboard section: a one-element gauge array, a doughnut
 * collection, two flags, two counts and a results array. Each settable property raises
 * PropertyChanged through OnPropertyChanged only when the new value differs from the old one, and
 * CallerMemberName supplies the property's name. The Gauge, Doughnut and SeriesTitle references
 * are fixed in the constructor. Results starts as an empty array rather than null.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Prirodor.Libraries.Analysis
{
	public sealed class DashboardSummarySection : INotifyPropertyChanged
	{
		private readonly DashboardSummaryGroup[] _gauge;
		private readonly ObservableCollection<DashboardSummaryGroup> _doughnut;
		private bool _noResults;
		private bool _disabled;
		private int _allCount;
		private int _invalidCount;
		private readonly string _seriesTitle;
		private DashboardSummaryGroup[] _results;

		public DashboardSummaryGroup[] Gauge
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _gauge; }
		}

		public ObservableCollection<DashboardSummaryGroup> Doughnut
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _doughnut; }
		}

		public bool NoResults
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _noResults; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Assigning the current value raises nothing, so bound views refresh only when a
				// value really changes.
				if (value != _noResults)
				{
					_noResults = value;
					OnPropertyChanged();
				}
			}
		}

		public bool Disabled
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _disabled; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (value != _disabled)
				{
					_disabled = value;
					OnPropertyChanged();
				}
			}
		}

		public int AllCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _allCount; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (value != _allCount)
				{
					_allCount = value;
					OnPropertyChanged();
				}
			}
		}

		public int InvalidCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _invalidCount; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (value != _invalidCount)
				{
					_invalidCount = value;
					OnPropertyChanged();
				}
			}
		}

		public DashboardSummaryGroup[] Results
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _results; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Arrays are compared by reference. A new array with equal contents still raises
				// the event, while editing the current array in place raises nothing.
				if (value != _results)
				{
					_results = value;
					OnPropertyChanged();
				}
			}
		}

		public string SeriesTitle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _seriesTitle; }
		}

		public event PropertyChangedEventHandler PropertyChanged;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DashboardSummarySection(string seriesTitle, string chartName = null)
		{
			_doughnut = new ObservableCollection<DashboardSummaryGroup>();
			_results = new DashboardSummaryGroup[0];
			// The gauge always has exactly one group, whose Name is the chart name and may be
			// null.
			_gauge = new[]
			{
				new DashboardSummaryGroup { Name = chartName }
			};
			// The doughnut starts with one group built from an empty string and 1, so it is never
			// empty right after construction.
			_doughnut.Add(new DashboardSummaryGroup(string.Empty, 1));
			_seriesTitle = seriesTitle;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			// With no subscribers, the null-conditional call does nothing. When this is called
			// from a setter, CallerMemberName fills in that property's name.
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
