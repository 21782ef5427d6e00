using System.Windows.Controls;
using Prirodor.Libraries.Interfaces;

namespace Prirodor.UI
{
	/// <summary>
	/// Fills a list control with the recently opened project files.
	/// </summary>
	public interface IProjectRecentFiles
	{
		void SetupRecentFiles(ItemsControl itemsControl, IEngine engine);
	}
}
