/*
 * Empty user control that serves as the common base type for detailed-results filter controls.
 */
using System.Windows.Controls;


namespace Prirodor.UI.DetailedViews.Filters
{
	public class BaseDetailedResultsFilter : UserControl
	{
		#region Constructor

		public BaseDetailedResultsFilter()
		{

		}

		#endregion
	}
}
