using System.ComponentModel.DataAnnotations;
using Prirodor.API.Export;

namespace Prirodor.API.Analysis
{
	/// <summary>
	/// Represents internal backlinks.
	/// </summary>
	public interface IInternalBacklink : IExportable
	{
		/// <summary>
		/// Gets the source URL.
		/// </summary>
		string Url { get; }

		/// <summary>
		/// Gets the number of backlinks from referenced URL.
		/// </summary>
		int Count { get; }
	}
}
