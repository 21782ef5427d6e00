using System.Collections;
using System.Xml.Serialization;

namespace Prirodor.API.Analysis
{
	/// <summary>
	/// Represents <see cref="AnalysisPlugin"/> result returning DataGrid content.
	/// </summary>
	/// <seealso cref="Prirodor.API.Analysis.AnalysisPluginResult" /> 
	public sealed class CollectionAnalysisPluginResult : AnalysisPluginResult
	{
		#region Public properties

		/// <summary>
		/// Gets the DataSet which contains all content to be shown in grid.
		/// </summary>
		[XmlElement("data")]
		public GridData Data { get; set; }
		
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="CollectionAnalysisPluginResult"/> class.
		/// </summary>
		public CollectionAnalysisPluginResult()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CollectionAnalysisPluginResult"/> class
		/// with specified set of data to be shown.
		/// </summary>
		/// <param name="data">
		/// The collection which will be shown in grid-view.
		/// Non-supported variables and <code>null</code> values will be shown as empty string.
		/// <code>null</code> is allowed and render empty grid.
		/// </param>
		public CollectionAnalysisPluginResult(IEnumerable data)
		{
			// With null data, Data stays null instead of holding an empty GridData.
			if (data != null)
			{
				Data = new GridData(data);
			}
		}
	}
}
