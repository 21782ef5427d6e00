using System.ComponentModel;

using Common;

namespace Prirodor.Libraries.Projects
{
	public partial class ProjectSettings : AChangeTracker, INotifyPropertyChanged, IDataErrorInfo
	{
	}
}
