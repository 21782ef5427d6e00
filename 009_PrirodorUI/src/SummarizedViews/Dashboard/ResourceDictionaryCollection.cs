using System.Collections.ObjectModel;
using System.Windows;

namespace Prirodor.UI.SummarizedViews.Dashboard
{
    /// <summary>
    /// A list of resource dictionaries, such as the colour palette of a chart.
    /// </summary>
    public class ResourceDictionaryCollection : Collection<ResourceDictionary>
    {
    }
}
