using System;
using Prirodor.API.Content;
using Prirodor.API.Domains;
using Prirodor.API.Export;
using Prirodor.API.Html;
using Prirodor.API.Http;
using Prirodor.API.Load;
using Prirodor.API.LinksChecking;
using Prirodor.API.SEO;
using Prirodor.API.Warnings;
using System.ComponentModel.DataAnnotations;

namespace Prirodor.API.Analysis
{
	/// <summary>
	/// Information about analysis aggregated over all analysed pages.
	/// </summary>
	/// <seealso cref="IExportable" />
	public interface IDataSummary : IExportable
	{
		#region Pages aggregated properties

		/// <summary>
		/// Gets the unique errors of analysis process.
		/// </summary>
		ISitePageError[] Errors { get; }

		/// <summary>
		/// Gets the unique status codes of analysis process.
		/// </summary>
		ISiteStatusCode[] StatusCodes { get; }

		/// <summary>
		/// Gets the warnings occurred during analysis process.
		/// </summary>
		IAnalysisWarning[] Warnings { get; }

		/// <summary>
		/// Gets the first level unique keywords analysis results.
		/// </summary>
		ISiteKeyword[] Keywords { get; }

		/// <summary>
		/// Gets the unique links.
		/// </summary>
		ISiteLink[] Links { get; }

		/// <summary>
		/// Gets the unique images.
		/// </summary>
		ISiteImage[] Images { get; }

		/// <summary>
		/// Gets the n unique emails.
		/// </summary>
		ISiteEmail[] Emails { get; }

		/// <summary>
		/// Gets the unique headings.
		/// </summary>
		ISiteHeading[] Headings { get; }

		/// <summary>
		/// Gets the unique resource links.
		/// </summary>
		ISiteResourceLink[] ResourceLinks { get; }

		/// <summary>
		/// Gets the unique meta tags.
		/// </summary>
		ISiteMetaTag[] MetaTags { get; }

		/// <summary>
		/// Gets the unique scripts.
		/// </summary>
		ISiteScript[] Scripts { get; }

		/// <summary>
		/// Gets the unique spellcheck results.
		/// </summary>
		ISiteSpellcheck[] Spellcheck { get; }

		/// <summary>
		/// Gets the unique style elements.
		/// </summary>
		ISiteStyle[] Styles { get; }

		/// <summary>
		/// Gets the result of duplicate content checking.
		/// </summary>
		ISiteDuplicateContent[] DuplicateContent { get; }

		/// <summary>
		/// Gets the unique results of SEO tips processing.
		/// </summary>
		IPageSeoTip[] SeoTips { get; }

		/// <summary>
		/// Gets the unique HTTP content types results.
		/// </summary>
		ISiteContentType[] ContentTypes { get; }

		/// <summary>
		/// Gets the unique embedded content.
		/// </summary>
		ISiteEmbeddedContent[] EmbeddedContent { get; }

		/// <summary>
		/// Gets the unique data extraction results.
		/// </summary>
		ISiteDataExtraction[] DataExtraction { get; }

		/// <summary>
		/// Gets the unique HTML doctypes.
		/// </summary>
		ISiteDoctype[] Doctypes { get; }

		/// <summary>
		/// Gets the sizes of stylesheets, javascripts and other resources
		/// which have been loaded from outer resources.
		/// </summary>
		ISiteContentSize[] ContentSize { get; }

		/// <summary>
		/// Gets the sizes by page.
		/// </summary>
		IPageContentSize[] ContentSizeByPage { get; }

		/// <summary>
		/// Gets the unique Host/Certificate pairs retrieved during analysis stage.
		/// </summary>
		ISiteCertificate[] Certificates { get; }

		/// <summary>
		/// Gets the analyzed pages errors.
		/// </summary>
		ILinkCheck[] LinksChecker { get; }

		/// <summary>
		/// Gets the DTD validation result.
		/// </summary>
		IDtdValidationResult[] Dtd { get; }

		/// <summary>
		/// Gets the unique forms.
		/// </summary>
		ISiteForm[] Forms { get; }

		/// <summary>
		/// Gets the unique cookies.
		/// </summary>
		ISiteCookie[] Cookies { get; }

		/// <summary>
		/// Gets the unique headers.
		/// </summary>
		ISiteHeader[] Headers { get; }

		/// <summary>
		/// Gets the restrictions, like excluded from analysis URLs.
		/// </summary>
		[Obsolete("Use SkippedUrls member.")]
		ISiteRestriction[] Restrictions { get; }

		/// <summary>
		/// Gets the restrictions, like excluded from analysis URLs.
		/// </summary>
		ISkippedUrl[] SkippedUrls { get; }

		/// <summary>
		/// Gets the unique data URLs.
		/// </summary>
		ISiteDataUrl[] DataUrls { get; }
#endregion

        #region Total/unique collections

        /// <summary>
        /// Gets the unique analysed domains.
        /// </summary>
        IDomainInfo[] DomainsInfo { get; }

		/// <summary>
		/// Gets the unique analysed domains.
		/// </summary>
		/// <remarks>
		/// To be removed.
		/// </remarks>
		string[] Domains { get; }
		#endregion

		#region Common info

		/// <summary>
		/// Gets the average size of analyzed pages in KB.
		/// </summary>
		double AverageSizeKb { get; }

		/// <summary>
		/// Gets the downloaded bytes.
		/// </summary>
		long DownloadedBytes { get; }

		/// <summary>
		/// Gets the number of downloaded bytes in a display format.
		/// </summary>
		string Downloaded { get; }

		/// <summary>
		/// Gets the unique pages count.
		/// </summary>
		int UrlsCount { get; }
		
		/// <summary>
		/// Gets the unique pages count including those that were filtered out.
		/// </summary>
		int UrlsTotalCount { get; }

		/// <summary>
		/// Gets the average loading speed.
		/// </summary>
		double AverageSpeed { get; }

		/// <summary>
		/// Gets the time elapsed to analyze the site.
		/// </summary>
		TimeSpan ElapsedTime { get; }

		#endregion
	}
}
