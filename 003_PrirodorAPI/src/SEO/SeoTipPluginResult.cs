using Prirodor.API.SEO;

namespace Prirodor.API.SEO
{
	/// <summary>
	/// Represents the result of processing of page in <see cref="SeoTipPlugin"/>.
	/// </summary>
	public class SeoTipPluginResult
	{
		#region Public properties

		/// <summary>
		/// Gets the items of SEO tip processing results.
		/// </summary>
		public SeoTipResult[] Items { get; }

		#endregion

		#region Public methods

		/// <summary>
		/// Initializes a new instance of the <see cref="SeoTipPluginResult" /> class.
		/// </summary>
		public SeoTipPluginResult()
		{
			Items = new SeoTipResult[0];
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SeoTipPluginResult" /> class.
		/// </summary>
		/// <param name="items">The SEO tip processing result items.</param>
		public SeoTipPluginResult(SeoTipResult[] items)
		{
			// A null array is replaced with an empty one, so callers can enumerate Items without
			// checking for null.
			Items = items ?? new SeoTipResult[0];
		}

		#endregion
	}
}
