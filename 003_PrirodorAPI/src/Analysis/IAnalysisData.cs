using System;
using Prirodor.API.Content;
using Prirodor.API.Domains;
using Prirodor.API.Html;
using Prirodor.API.Http;
using Prirodor.API.Load;
using Prirodor.API.LinksChecking;
using Prirodor.API.SEO;
using Prirodor.API.Warnings;
using System.ComponentModel.DataAnnotations;
using Prirodor.API.Export;

namespace Prirodor.API.Analysis
{
	/// <summary>
	/// State of analysis results.
	/// </summary>
	public interface IAnalysisData
	{
		/// <summary>
		/// Gets a value indicating whether result is empty.
		/// </summary>
		bool Empty { get; }

		#region Analysis data

		/// <summary>
		/// Gets the analysed pages.
		/// </summary>
		ISitePage[] Pages { get; }

		/// <summary>
		/// Gets the pages obtained as a result of applying the UI filter to the results of the analysis.
		/// </summary>
		ISitePage[] FilteredPages { get; }

		/// <summary>
		/// Gets the warnings occurred during analysis process.
		/// </summary>
		IAnalysisWarning[] Warnings { get; }

		/// <summary>
		/// Gets the information about analysed domains.
		/// </summary>
		IDomainInfo[] Domains { get; }

		/// <summary>
		/// Gets the statistics based on analysis of content.
		/// </summary>
		IDataSummary Summary { get; }

		/// <summary>
		/// Gets the analyzed pages errors.
		/// </summary>
		ILinkCheck[] LinksChecker { get; }

		/// <summary>
		/// Gets the restrictions, like excluded from analysis URLs.
		/// </summary>
		[Obsolete("Use SkippedUrls member.")]
		ISiteRestriction[] Restrictions { get; }

		/// <summary>
		/// Gets the skipped URLs.
		/// </summary>
		ISkippedUrl[] SkippedUrls { get; }

		#endregion

		#region Common info

		/// <summary>
		/// Gets the time elapsed to analyze the site.
		/// </summary>
		TimeSpan Elapsed { get; }

		/// <summary>
		/// Gets the datime of analysis result creation.
		/// </summary>
		DateTime Created { get; }
		
		/// <summary>
		/// Gets the number of (unfiltered) URLs.
		/// </summary>
		int UrlsTotalCount { get; }

		#endregion
	}
}
