using System;
using Prirodor.API.Analysis;

namespace Prirodor.API.SEO
{
	/// <summary>
	/// Represents the SEO tip producing execution context.
	/// </summary>
	public class SeoTipPluginContext
	{
		private readonly ISitePage _page;

		#region Public properties

		/// <summary>
		/// Gets the page to produce SEO tip for.
		/// </summary>
		public ISitePage Page
		{
			get => _page;
        }

		#endregion

		internal SeoTipPluginContext(ISitePage page)
		{
			// A null page is rejected here, so Page is never null for plugins.
			_page = page ?? throw new ArgumentNullException("page");
		}
	}
}
