/*
 * Holds everything gathered about one crawled web address: its escaped and Unicode URLs, the
 * response, raw content bytes and decoded source, per-area results (Http, Load, Html, Seo,
 * Content), errors, warnings, link checks, incoming internal links and hosts. XmlSerializer saves
 * the page, storing time spans as ticks and content as bytes, and the export layer reads the
 * ExportProperty members. After loading from XML, OnDeserialization must run to rebuild Uri,
 * ResponseUri and SourceCode from the stored strings, bytes and encoding. Before saving,
 * ClearSources drops the DOM tree and can blank the content. Link checks added through
 * AddLinkCheck feed PropertyChanged for BrokenLinks, and Dispose detaches those handlers and nulls
 * most references.
 */
namespace Prirodor.Libraries.Analysis
{
	#region Using Directives
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.ComponentModel.DataAnnotations;
	using System.Linq;
	using System.Linq.Expressions;
	using System.Net;
	using System.Runtime.CompilerServices;
	using System.Text;
	using System.Windows;
	using System.Windows.Threading;
	using System.Xml.Serialization;

	using Prirodor.API;
	using Prirodor.API.Analysis;
	using Prirodor.API.Content;
	using Prirodor.API.Domains;
	using Prirodor.API.Export;
	using Prirodor.API.Html;
	using Prirodor.API.Http;
	using Prirodor.API.Load;
	using Prirodor.API.LinksChecking;
	using Prirodor.API.SEO;
	using Prirodor.API.Warnings;
	using Prirodor.Base.App;
	using Prirodor.Base.Controls;
	using Prirodor.Base.IO;
	using Prirodor.Libraries.Content;
	using Prirodor.Libraries.Html;
	using Prirodor.Libraries.Http;
	using Prirodor.Libraries.Interfaces;
	using Prirodor.Libraries.Interfaces.Processors;
	using Prirodor.Libraries.LinksChecking;
	using Prirodor.Libraries.Load;
	using Prirodor.Libraries.Parsing;
	using Prirodor.Libraries.Plugins;
	using Prirodor.Libraries.Projects;
	using Prirodor.Libraries.SEO;
	using Prirodor.Libraries.Warnings;
	using Common;
	using Common.Res;
	using Common.WPF.Converters;
	#endregion Using Directives

	/// <summary>This class represents site page.</summary>
	[XmlRoot("page")]
	public class SitePage : ISitePage, IExportable, IDataErrorInfo, IDisposable, INotifyPropertyChanged
	{
		#region Fields
		/// <summary>
		/// Link checks for this page. AddLinkCheck fills it without duplicates and subscribes to
		/// each entry's StatusChanged; Dispose unsubscribes and sets it to null.
		/// </summary>
		private List<LinkCheck> links;
		/// <summary>
		/// Hosts this page is registered under; AddHost keeps it free of duplicates, and Domain
		/// reads the first entry.
		/// </summary>
		private List<HostInfo> hosts;
		/// <summary>
		/// One entry per linking page, keyed by that page's Id. Because it is observable,
		/// AddInternalBacklink changes it on the dispatcher while a WPF application is running.
		/// </summary>
		private ObservableCollection<InternalBacklink> backlinks;
		/// <summary>
		/// Set once by Dispose(bool), so a second Dispose call or the finalizer does nothing.
		/// </summary>
		private bool disposed;

		private string url;
		/// <summary>
		/// Unescaped form of url, recomputed only by the Url setter.
		/// </summary>
		private string unicodeUrl;

		private Uri uri;

		private bool isRedirect;

		private string responseUrl;
		/// <summary>
		/// Unescaped form of responseUrl, recomputed only by the ResponseUrl setter.
		/// </summary>
		private string unicodeResponseUrl;

		private Uri responseUri;

		private string title;

		private string mimeType;
		private Encoding encoding;

		private long downloadedDataLength;
		private long uncompressedDataLength;

		private int statusCode;

		private string sourceCode;

		private TimeSpan loadTime;
		private TimeSpan analysisTime;
		private PageHttp http;
		private PageLoad load;
		private PageHtml html;
		private PageSeo seo;
		private PageContent content;
		private List<SitePageError> errors;
		private List<AnalysisWarning> warnings;
		private int id;

		[XmlElement("id")]
		public int Id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return id;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				id = value;
			}
		}

		/// <summary>
		/// Starts as an empty array in the parameterless constructor, so PluginResultsCount is 0
		/// rather than failing before any plugin runs.
		/// </summary>
		private PluginResult[] pluginResults;

		private CookieContainer cookies;
		private IParser parser;

		private SupportedContentType supportedContentType;

		private byte[] contentBytes;

		private int byteOrderMarkLength;

		private bool isDuplicate;

		private ISitePageAnalysisProcessor analysisProcessor;

		[Display(Name = "SitePage_AnalysisDisabled", ResourceType = typeof(CommonResources))]
		[XmlElement("analysis-disabled")]
		[ExportProperty]
		public bool AnalysisDisabled { get; set; }

		#region Search
		/// <summary>
		/// Text extracted from the page; ClearContent sets it to an empty string when content is
		/// not kept.
		/// </summary>
		private string plainText;

		private string cleanPlainText;
		#endregion Search

		#endregion Fields

		#region Events
		public event PropertyChangedEventHandler PropertyChanged;
		#endregion Events

		/// <summary>
		/// IDataErrorInfo validation: only the Url column is checked. A null, empty or whitespace
		/// Url returns the localized "required" message, and every other column returns null,
		/// meaning valid.
		/// </summary>
		[XmlIgnore]
		public string this[string columnName]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (columnName == ReflectionHelper.GetPropertyName(() => this.Url) && string.IsNullOrWhiteSpace(this.Url))
				{
					return LocalizationHelper.IsRequired(CommonResources.SitePage_Url);
				}
				return null;
			}
		}

		/// <summary>Gets the error.</summary>
		[XmlIgnore]
		public string Error
		{
			// Whole-object validation is not used; only the per-column indexer reports errors.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}

		#region Constructors
		/// <summary>
		/// XmlSerializer needs a parameterless constructor. This one leaves Content, Html, Http,
		/// Load, Seo and Errors null, so members that read them, such as HttpCount, ErrorsCount or
		/// CanParse, fail until deserialization or the other constructor fills them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SitePage()
		{
			links = new List<LinkCheck>();
			hosts = new List<HostInfo>();
			backlinks = new ObservableCollection<InternalBacklink>();
			Warnings = new List<AnalysisWarning>();
			PluginResults = new PluginResult[0];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SitePage(int id, Uri uri) : this()
		{
			if (id <= 0)
			{
				throw new ArgumentException("The id must be greater than zero.");
			}

			if (uri == null)
			{
				throw new ArgumentNullException(nameof(uri));
			}

			if (!uri.IsAbsoluteUri)
			{
				throw new ArgumentException("The uri must be absolute.", nameof(uri));
			}

			if (uri.IsFile)
			{
				throw new ArgumentException("The uri must not be a file.", nameof(uri));
			}

			Id = id;
			Uri = uri;
			Url = uri.AbsoluteUri;
			Content = new PageContent();
			Html = new PageHtml();
			Http = new PageHttp();
			Load = new PageLoad();
			Seo = new PageSeo();
			Errors = new List<SitePageError>();
		}

		/// <summary>
		/// The finalizer runs Dispose(false), which touches no other objects and only marks the
		/// page disposed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		~SitePage()
		{
			Dispose(false);
		}
		#endregion Constructors

		#region Properties
		/// <summary>Gets or sets the url.</summary>
		[Display(Name = "SitePage_Url", ResourceType = typeof(CommonResources))]
		[ExportProperty]
		[XmlElement("url")]
		public string Url
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return url;
			}

			// Work happens only when the value changes. A non-null value goes through new Uri,
			// which throws UriFormatException for relative or malformed text, so a bad Url from
			// XML fails here. Setting null clears UnicodeUrl.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (value != url)
				{
					url = value;

					// AbsoluteUri keeps percent escapes, but Uri.ToString returns the unescaped
					// form. A path with escaped non-ASCII letters therefore yields two different
					// strings, and IsUnicodeUrlDifferent becomes true.
					UnicodeUrl = value == null ? null : new Uri(value).ToString();
				}
			}
		}

		/// <summary>Gets or sets the unicode url.</summary>
		[Display(Name = "SitePage_UnicodeUrl", ResourceType = typeof(CommonResources))]
		[XmlIgnore]
		[ExportProperty(Identifier = "unicode-url")]
		public string UnicodeUrl
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return unicodeUrl;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				unicodeUrl = value;
			}
		}

		/// <summary>Gets if unicode url is different.</summary>
		[XmlIgnore]
		public bool IsUnicodeUrlDifferent
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Ordinal comparison means any difference, even in case or escaping, counts. With
				// both values null, the result is false.
				return !string.Equals(Url, UnicodeUrl, StringComparison.Ordinal);
			}
		}

		/// <summary>
		/// Not saved; OnDeserialization rebuilds it from Url.
		/// </summary>
		[XmlIgnore]
		public Uri Uri
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return uri;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				uri = value;
			}
		}

		/// <summary>Gets or sets if is the page redirect.</summary>
		[Display(Name = "SitePage_IsRedirect", ResourceType = typeof(CommonResources))]
		[ExportProperty(typeof(BooleanToStringConverter), null)]
		[XmlElement("redirect")]
		public bool IsRedirect
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isRedirect;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				isRedirect = value;
			}
		}

		/// <summary>Gets or sets the response url.</summary>
		[Display(Name = "SitePage_ResponseUrl", ResourceType = typeof(CommonResources))]
		[ExportProperty]
		[XmlElement("response-url")]
		public string ResponseUrl
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return responseUrl;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Mirrors the Url setter: UnicodeResponseUrl is recomputed only on change, and a
				// malformed value throws from new Uri.
				if (value != responseUrl)
				{
					responseUrl = value;

					UnicodeResponseUrl = value == null ? null : new Uri(value).ToString();
				}
			}
		}

		/// <summary>Gets or sets the unicode response url.</summary>
		[ExportProperty(Identifier = "unicode-response-url")]
		[Display(Name = "SitePage_UnicodeResponseUrl", ResourceType = typeof(CommonResources))]
		[XmlIgnore]
		public string UnicodeResponseUrl
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return unicodeResponseUrl;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				unicodeResponseUrl = value;
			}
		}

		/// <summary>Gets if unicode response url is different.</summary>
		[XmlIgnore]
		public bool IsUnicodeResponseUrlDifferent
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return !string.Equals(ResponseUrl, UnicodeResponseUrl, StringComparison.Ordinal);
			}
		}

		/// <summary>
		/// Not saved; OnDeserialization rebuilds it, but only when ResponseUrl is non-empty, so it
		/// stays null for pages without a response URL.
		/// </summary>
		[XmlIgnore]
		public Uri ResponseUri
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return responseUri;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				responseUri = value;
			}
		}

		/// <summary>Gets or sets the title.</summary>
		[Display(Name = "SitePage_Title", ResourceType = typeof(CommonResources))]
		[ExportProperty(typeof(HtmlDecodeConverter), null)]
		[XmlElement("title")]
		public string Title
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return title;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				title = value;
			}
		}

		/// <summary>Gets the page content type.</summary>
		[ExportProperty]
		[Display(Name = "SitePage_ContentType", ResourceType = typeof(CommonResources))]
		[XmlElement("mime-type")]
		public string ContentType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return mimeType;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				mimeType = value;
			}
		}

		/// <summary>Gets or sets the page content encoding.</summary>
		[ExportProperty]
		[XmlElement("encoding")]
		[Display(Name = "SitePage_ContentEncoding", ResourceType = typeof(CommonResources))]
		public string ContentEncoding
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// WebName is what is written to XML and read back by the setter, so the round
				// trip depends on GetEncoding accepting every WebName it produces.
				return Encoding?.WebName;
			}

			// Encoding.GetEncoding throws for a name it does not know, so an unrecognized encoding
			// name in saved XML stops deserialization of the page.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				Encoding = System.Text.Encoding.GetEncoding(value);
			}
		}

		/// <summary>
		/// Used by OnDeserialization to decode ContentBytes into SourceCode; while it is null,
		/// SourceCode is not rebuilt.
		/// </summary>
		[XmlIgnore]
		public Encoding Encoding
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return encoding;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				encoding = value;
			}
		}

		/// <summary>Gets the page downloaded content length in bytes.</summary>
		[ExportProperty]
		[Display(Name = "SitePage_DownloadedContentLength", ResourceType = typeof(CommonResources))]
		[XmlElement("downloaded")]
		public long DownloadedContentLength
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return downloadedDataLength;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				downloadedDataLength = value;
			}
		}

		/// <summary>Gets the page uncompressed content length in bytes.</summary>
		[Display(Name = "SitePage_UncompressedContentLength", ResourceType = typeof(CommonResources))]
		[XmlElement("uncompressed")]
		[ExportProperty]
		public long UncompressedContentLength
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return uncompressedDataLength;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				uncompressedDataLength = value;
			}
		}

		/// <summary>Gets the page status code description.</summary>
		[XmlIgnore]
		[ExportProperty(typeof(EnumLocalizationConverter), null, Identifier = "status-code-description")]
		[Display(Name = "SitePage_StatusDescription", ResourceType = typeof(CommonResources))]
		public StatusCode StatusDescription
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Codes that are not members of StatusCode map to -1 so the export converter and
				// AnalysisHelper.StatusCodeToType always receive a defined-looking value; for
				// example 299 becomes StatusCode.Undefined.
				return Enum.IsDefined(typeof(StatusCode), StatusCode) ? (StatusCode)StatusCode : Prirodor.API.Http.StatusCode.Undefined;
			}

			// Stores the enum's numeric value, so StatusCode and StatusDescription always describe
			// the same field.
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				StatusCode = (int)value;
			}
		}

		/// <summary>Gets the page status code.</summary>
		[XmlElement("status-code")]
		[Display(Name = "SitePage_StatusCode", ResourceType = typeof(CommonResources))]
		[ExportProperty]
		public int StatusCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return statusCode;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				statusCode = value;
			}
		}

		/// <summary>Gets or sets the source code.</summary>
		[XmlIgnore]
		public string SourceCode
		{
			// Not saved; OnDeserialization rebuilds it from ContentBytes and Encoding for text
			// types.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return sourceCode;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				sourceCode = value;
			}
		}

		/// <summary>Gets the page load time.</summary>
		[ExportProperty(Identifier = "load-timespan")]
		[XmlIgnore]
		[Display(Name = "SitePage_LoadTime", ResourceType = typeof(CommonResources))]
		public TimeSpan LoadTime
		{
			// Not saved directly; LoadTimeTicks carries it to and from XML.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return loadTime;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				loadTime = value;
			}
		}

		/// <summary>
		/// XML form of LoadTime as ticks. For example, 1.5 seconds is written as 15000000, and
		/// FromTicks turns it back into the same TimeSpan.
		/// </summary>
		[XmlElement("load-time")]
		public long LoadTimeTicks
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return LoadTime.Ticks;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				LoadTime = TimeSpan.FromTicks(value);
			}
		}

		/// <summary>Gets the page analysis time.</summary>
		[XmlIgnore]
		[ExportProperty(Identifier = "analysis-timespan")]
		[Display(Name = "SitePage_AnalysisTime", ResourceType = typeof(CommonResources))]
		public TimeSpan AnalysisTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return analysisTime;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				analysisTime = value;
			}
		}

		/// <summary>
		/// XML form of AnalysisTime as ticks, using the same round trip as LoadTimeTicks.
		/// </summary>
		[XmlElement("analysis-time")]
		public long AnalysisTimeTicks
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return AnalysisTime.Ticks;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				AnalysisTime = TimeSpan.FromTicks(value);
			}
		}

		/// <summary>Gets the page http data.</summary>
		[Display(Name = "SitePage_Http", ResourceType = typeof(CommonResources))]
		[ExportProperty]
		[XmlElement("http")]
		public PageHttp Http
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return http;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				http = value;
			}
		}

		/// <summary>Gets the page http data count.</summary>
		[XmlIgnore]
		public int HttpCount
		{
			// Sum of the three Http counts plus one. For example, 2 certificates, 3 cookies and 10
			// headers give 16. Reading it throws while Http is null.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Http.CertificatesCount + Http.CookiesCount + Http.HeadersCount + 1;
			}
		}

		/// <summary>Gets the page load data.</summary>
		[Display(Name = "SitePage_Load", ResourceType = typeof(CommonResources))]
		[ExportProperty]
		[XmlElement("load")]
		public PageLoad Load
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return load;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				load = value;
			}
		}

		/// <summary>Gets the page load data count.</summary>
		[XmlIgnore]
		public int LoadCount
		{
			// Backlink count plus loading-time count plus two. For example, 4 backlinks and 3
			// loading-time entries give 9.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return InternalBacklinks.Count + Load.LoadingTimeCount + 1 + 1;
			}
		}

		/// <summary>Gets the page html data.</summary>
		[ExportProperty]
		[XmlElement("html")]
		[Display(Name = "SitePage_Html", ResourceType = typeof(CommonResources))]
		public PageHtml Html
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return html;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				html = value;
			}
		}

		/// <summary>Gets the page html data count.</summary>
		[XmlIgnore]
		public int HtmlCount
		{
			// Plain sum of the seven Html counts, with no fixed extra added.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Html.DtdCount + Html.EmbeddedContentCount + Html.FormsCount + Html.MetaTagsCount + Html.ResourceLinksCount + Html.ScriptsCount + Html.StylesCount;
			}
		}

		/// <summary>Gets the page seo data.</summary>
		[XmlElement("seo")]
		[Display(Name = "SitePage_Seo", ResourceType = typeof(CommonResources))]
		[ExportProperty]
		public PageSeo Seo
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return seo;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				seo = value;
			}
		}

		/// <summary>Gets the page seo data count.</summary>
		[XmlIgnore]
		public int SeoCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Seo.KeywordsCount + Seo.SeoTipsCount;
			}
		}

		/// <summary>Gets the page content data.</summary>
		[XmlElement("content")]
		[Display(Name = "SitePage_Content", ResourceType = typeof(CommonResources))]
		[ExportProperty]
		public PageContent Content
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return content;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				content = value;
			}
		}

		/// <summary>Gets the page content data count.</summary>
		[XmlIgnore]
		public int ContentCount
		{
			// Plain sum of the seven Content counts; like the other count properties, it needs
			// Content to be non-null.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Content.DoctypesCount + Content.DataExtractionCount + Content.EmailsCount + Content.HeadingsCount + Content.ImagesCount + Content.LinksCount + Content.SpellcheckCount;
			}
		}

		/// <summary>Gets the errors.</summary>
		[ExportProperty]
		[XmlArray("errors")]
		[XmlArrayItem("i")]
		[Display(Name = "SitePage_Errors", ResourceType = typeof(CommonResources))]
		public List<SitePageError> Errors
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return errors;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				errors = value;
			}
		}

		/// <summary>
		/// Explicit interface form: each call casts into a new array, so changes to the array do
		/// not reach Errors.
		/// </summary>
		[XmlIgnore]
		ISitePageError[] ISitePage.Errors
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Errors.Cast<ISitePageError>().ToArray();
			}
		}

		/// <summary>Gets the error count.</summary>
		[XmlIgnore]
		public int ErrorsCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Errors.Count;
			}
		}

		/// <summary>Gets the warnings.</summary>
		[XmlIgnore]
		[Display(Name = "SitePage_Warnings", ResourceType = typeof(CommonResources))]
		[ExportProperty(Identifier = "warnings")]
		public List<AnalysisWarning> Warnings
		{
			// Not saved to XML (XmlIgnore), so a reloaded page starts with whatever the
			// constructor or later analysis puts here.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return warnings;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				warnings = value;
			}
		}

		[XmlIgnore]
		IAnalysisWarning[] ISitePage.Warnings
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.Warnings.Cast<IAnalysisWarning>().ToArray();
			}
		}

		/// <summary>Gets the warning count.</summary>
		[XmlIgnore]
		public int WarningsCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Warnings.Count;
			}
		}

		/// <summary>Gets the page broken links.</summary>
		[XmlIgnore]
		public LinkCheck[] BrokenLinks
		{
			// Filters the LinksChecker snapshot for entries whose Valid equals false. Each call
			// builds a new array, which is why OnLinkCheckStatusChanged announces a change instead
			// of keeping a cached list.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return LinksChecker.Where(i => i.Valid == false).ToArray();
			}
		}

		[XmlIgnore]
		ILinkCheck[] ISitePage.BrokenLinks
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return BrokenLinks.Cast<ILinkCheck>().ToArray();
			}
		}

		/// <summary>Gets the count of the page broken links.</summary>
		[XmlIgnore]
		public int BrokenLinksCount
		{
			// Builds the full BrokenLinks array on each call just to count it.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return BrokenLinks.Count();
			}
		}

		/// <summary>Gets the links checker.</summary>
		[XmlIgnore]
		[Display(Name = "SitePage_LinksChecker", ResourceType = typeof(CommonResources))]
		[ExportProperty(Identifier = "links-checker")]
		public LinkCheck[] LinksChecker
		{
			// Returns a copy of the list, so callers cannot add to it; changes go through
			// AddLinkCheck.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return links.ToArray();
			}
		}

		[XmlIgnore]
		ILinkCheck[] ISitePage.LinksChecker
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return LinksChecker.Cast<ILinkCheck>().ToArray();
			}
		}

		/// <summary>
		/// Live list, not a copy. Items added straight to it miss the StatusChanged subscription
		/// that AddLinkCheck makes, so BrokenLinks change notifications would not fire for them.
		/// </summary>
		[XmlIgnore]
		public List<LinkCheck> LinksCheckerList
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return links;
			}
		}

		/// <summary>Gets the count of the links checker.</summary>
		[XmlIgnore]
		public int LinksCheckerCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return LinksCheckerList.Count;
			}
		}

		/// <summary>Gets the internal backlinks to this page.</summary>
		[ExportProperty]
		[XmlArrayItem("i")]
		[XmlArray("internal-backlinks")]
		[Display(Name = "SitePage_InternalBacklinks", ResourceType = typeof(CommonResources))]
		public ObservableCollection<InternalBacklink> InternalBacklinks
		{
			// No setter, so XmlSerializer fills this existing collection by adding items to it
			// during reading.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return backlinks;
			}
		}

		[XmlIgnore]
		IInternalBacklink[] ISitePage.InternalBacklinks
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return InternalBacklinks.Cast<IInternalBacklink>().ToArray();
			}
		}

		/// <summary>Gets the hosts.</summary>
		[Display(Name = "SitePage_Hosts", ResourceType = typeof(CommonResources))]
		[XmlIgnore]
		[ExportProperty(Identifier = "hosts")]
		public List<HostInfo> Hosts
		{
			// Not saved to XML; AddHost fills it at run time.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return hosts;
			}
		}

		[XmlIgnore]
		IHostInfo[] ISitePage.Hosts
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Hosts.Cast<IHostInfo>().ToArray();
			}
		}

		/// <summary>Gets the parent domain.</summary>
		[XmlIgnore]
		public DomainInfo Domain
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Domain of the first registered host, or null when no host has been added.
				return hosts.FirstOrDefault()?.Domain;
			}
		}

		[XmlArray("plugins")]
		[Display(Name = "SitePage_PluginResults", ResourceType = typeof(CommonResources))]
		[XmlArrayItem("i")]
		[ExportProperty]
		public PluginResult[] PluginResults
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return pluginResults;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				pluginResults = value;
			}
		}

		/// <summary>Gets the count of the plugin results.</summary>
		[XmlIgnore]
		public int PluginResultsCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return PluginResults.Length;
			}
		}

		/// <summary>
		/// Internal cookie store for requests, not saved to XML.
		/// </summary>
		[XmlIgnore]
		internal CookieContainer Cookies
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return cookies;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				cookies = value;
			}
		}

		[XmlIgnore]
		[Display(Name = "SitePage_StatusCodeCategory", ResourceType = typeof(CommonResources))]
		[ExportProperty(typeof(EnumLocalizationConverter), null, Identifier = "status-category")]
		public StatusCodeCategory StatusCodeCategory
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Derived on each read from StatusDescription, so an undefined code gets the
				// category AnalysisHelper gives its Undefined value.
				return AnalysisHelper.StatusCodeToType(StatusDescription);
			}
		}

		/// <summary>Gets the page parser.</summary>
		[XmlIgnore]
		public IParser Parser
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return parser;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal set
			{
				parser = value;
			}
		}

		/// <summary>Gets if the content type is text.</summary>
		[ExportProperty(Identifier = "is-text-type")]
		[Display(Name = "SitePage_IsTextType", ResourceType = typeof(CommonResources))]
		[XmlIgnore]
		public bool IsTextType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ContentTypesHelper.IsTextType(ContentType);
			}
		}

		/// <summary>Gets if the content type is html.</summary>
		[XmlIgnore]
		[ExportProperty(Identifier = "is-html")]
		[Display(Name = "SitePage_IsHtml", ResourceType = typeof(CommonResources))]
		public bool IsHtml
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return SupportedContentType == SupportedContentType.TextHtml;
			}
		}

		/// <summary>Gets if the content type is xml.</summary>
		[Display(Name = "SitePage_IsXml", ResourceType = typeof(CommonResources))]
		[ExportProperty(Identifier = "is-xml")]
		[XmlIgnore]
		public bool IsXml
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The four XML-family types. IsSgml below is this same set plus TextHtml.
				return SupportedContentType.In(SupportedContentType.TextXml, SupportedContentType.Sitemap, SupportedContentType.SitemapIndex, SupportedContentType.Rss);
			}
		}

		/// <summary>Gets if the content type is sgml.</summary>
		[XmlIgnore]
		public bool IsSgml
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return SupportedContentType.In(SupportedContentType.TextHtml, SupportedContentType.TextXml, SupportedContentType.Sitemap, SupportedContentType.SitemapIndex, SupportedContentType.Rss);
			}
		}

		/// <summary>Gets the supported content type.</summary>
		[XmlElement("supported-content-type")]
		public SupportedContentType SupportedContentType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return supportedContentType;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				supportedContentType = value;
			}
		}

		/// <summary>Gets the content bytes.</summary>
		[XmlElement("content-bytes")]
		public byte[] ContentBytes
		{
			// XmlSerializer writes a byte array as base64 text. OnDeserialization turns a missing
			// element into an empty array, and ClearContent empties it when the page's content is
			// not kept.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return contentBytes;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				contentBytes = value;
			}
		}

		/// <summary>Gets the byte order mark length.</summary>
		[XmlIgnore]
		public int ByteOrderMarkLength
		{
			// Number of byte order mark bytes found when decoding ContentBytes; OnDeserialization
			// sets it from AnalysisHelper.GetSourceCode.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return byteOrderMarkLength;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			internal set
			{
				byteOrderMarkLength = value;
			}
		}

		/// <summary>Gets the content.</summary>
		[XmlIgnore]
		IPageContent ISitePage.Content
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Content;
			}
		}

		/// <summary>Gets the document html.</summary>
		[XmlIgnore]
		IPageHtml ISitePage.Html
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Html;
			}
		}

		/// <summary>Gets the load time.</summary>
		[XmlIgnore]
		IPageLoad ISitePage.Load
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Load;
			}
		}

		/// <summary>Gets the headers.</summary>
		[XmlIgnore]
		IPageHttp ISitePage.Http
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Http;
			}
		}

		/// <summary>Gets the website SEO.</summary>
		[XmlIgnore]
		IPageSeo ISitePage.Seo
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Seo;
			}
		}

		[XmlElement("plain-text")]
		public string PlainText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return plainText;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				plainText = value;
			}
		}

		[XmlElement("clean-plain-text")]
		public string CleanPlainText
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return cleanPlainText;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				cleanPlainText = value;
			}
		}

		[XmlIgnore]
		public virtual string[] Words
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get; internal set;
		}

		[XmlIgnore]
		[ExportProperty(Identifier = "can-parse")]
		[Display(Name = "SitePage_CanParse", ResourceType = typeof(CommonResources))]
		public bool CanParse
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// True when the page has a recognized type or a text MIME type, and no error is
				// exactly a PageSizeLimitExceededError (a subclass would not match). For example,
				// an unrecognized text type with no size error can be parsed, but a TextHtml page
				// with that error cannot.
				return (SupportedContentType != SupportedContentType.None || IsTextType) && Errors.All(i => i.GetType() != typeof(PageSizeLimitExceededError));
			}
		}

		[XmlIgnore]
		public bool Disposed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return disposed;
			}
		}

		/// <summary>
		/// Parsed DOM of SourceCode. It is used by GetStreamPosition, is not saved, and is set to
		/// null by ClearSources.
		/// </summary>
		[XmlIgnore]
		public virtual DomNode DomTree
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get; [MethodImpl(MethodImplOptions.NoInlining)]
			internal set;
		}

		[Display(Name = "SitePage_IsDuplicate", ResourceType = typeof(CommonResources))]
		[ExportProperty]
		[XmlElement("duplicate")]
		public bool IsDuplicate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isDuplicate;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				isDuplicate = value;
			}
		}

		/// <summary>Gets if the content is empty.</summary>
		[XmlIgnore]
		public bool NoContent
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Null and empty arrays both count as no content, so the check holds both before
				// and after ClearContent.
				return ContentBytes == null || ContentBytes.Length == 0;
			}
		}

		/// <summary>Gets if the content is not empty.</summary>
		[XmlIgnore]
		public bool HasContent
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return !NoContent;
			}
		}

		internal ISitePageAnalysisProcessor AnalysisProcessor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return analysisProcessor;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				analysisProcessor = value;
			}
		}
		#endregion Properties

		#region Methods
		#region Public
		/// <summary>
		/// The default extension is "html". A blank or whitespace extension throws before Uri is
		/// read; the name itself comes from the page Uri.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string CreateFileNameForSourceCode(string ext = "html")
		{
			if (string.IsNullOrWhiteSpace(ext))
			{
				throw new ArgumentNullOrWhiteSpaceException(nameof(ext));
			}

			return FileSystemHelper.CreateFileNameForUri(Uri, ext);
		}

		/// <summary>
		/// Maps a 1-based line and column in SourceCode to a node or attribute span. The xpath out
		/// value is null on every path that returns null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public StreamPosition GetStreamPosition(int line, int column, out string xpath)
		{
			xpath = null;

			if (DomTree == null)
			{
				return null;
			}

			int? streamPosition = TextHelper.GetStreamPosition(SourceCode, line, column);

			if (!streamPosition.HasValue)
			{
				return null;
			}

			// Takes the last non-text node containing the offset, in the order
			// GetChildrenRecursively yields nodes. ToArray materializes the matches first.
			DomNode node = DomTree.GetChildrenRecursively()
				.Where(i => i.StreamPosition.Contains(streamPosition.Value) && i.Type != DomNodeType.Text)
				.ToArray()
				.LastOrDefault();

			if (node == null)
			{
				return null;
			}

			// When the position is not the node's own start, the first attribute whose span holds
			// the offset wins, so clicking inside an attribute value selects that attribute.
			// Otherwise the whole node is returned.
			if (node.LineNumber != line || node.ColumnNumber != column)
			{
				foreach (DomNodeAttribute attribute in node.Attributes)
				{
					if (attribute.StreamPosition.Contains(streamPosition.Value))
					{
						xpath = attribute.XPath;
						return attribute.StreamPosition;
					}
				}
			}

			xpath = node.XPath;
			return node.StreamPosition;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetSourceCode(ISourcePosition html)
		{
			// A null position object throws here, while the StreamPosition overload treats a null
			// position as an empty result.
			if (html == null)
			{
				throw new ArgumentNullException(nameof(html));
			}

			return GetSourceCode(html.StreamPosition);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetSourceCode(StreamPosition streamPosition)
		{
			// Returns an empty string instead of throwing when there is no position or no source,
			// for example after ClearContent.
			if (streamPosition == null)
			{
				return string.Empty;
			}

			if (string.IsNullOrEmpty(SourceCode))
			{
				return string.Empty;
			}

			return streamPosition.GetSubstring(SourceCode);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetText(IHtmlDocumentService htmlDocumentService, ISourcePosition html)
		{
			if (html == null)
			{
				throw new ArgumentNullException(nameof(html));
			}

			return GetText(htmlDocumentService, html.StreamPosition);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetText(IHtmlDocumentService htmlDocumentService, StreamPosition streamPosition)
		{
			// Empty source returns early, before htmlDocumentService is used.
			if (string.IsNullOrEmpty(SourceCode))
			{
				return string.Empty;
			}

			// Parses only the selected fragment as a new document and takes the inner text of its
			// first top-level node. Text outside that first node is not included.
			return htmlDocumentService.Create(GetSourceCode(streamPosition), null).DocumentNode.ChildNodes[0].InnerText;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string CreateDialogFilter()
		{
			// Without a content type there is nothing to narrow by, so all files are offered.
			if (string.IsNullOrEmpty(ContentType))
			{
				return DialogFilters.All;
			}

			string extension;

			// A recognized type gives its extension directly. Otherwise the MIME type is
			// converted, and an unknown MIME type also falls back to all files.
			if (SupportedContentType != SupportedContentType.None)
			{
				extension = ContentTypesHelper.GetExtension(SupportedContentType);
			}
			else
			{
				extension = FileSystemHelper.ConvertMimeTypeToExtension(ContentType);

				if (string.IsNullOrEmpty(extension))
				{
					return DialogFilters.All;
				}
			}

			return FileSystemHelper.DialogFilter(CommonResources.Title_File, new[] { extension });
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			// Dispose(true) releases references, and SuppressFinalize stops the finalizer from
			// repeating the work.
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			// Returns the escaped Url, which is null on a page built with the parameterless
			// constructor until Url is set.
			return Url;
		}
		#endregion Public

		#region Internal
		/// <summary>
		/// Counts links from another page to this one. Each linking page gets one InternalBacklink
		/// found by Id, and every call adds one to its Count. For example, page 7 linking twice
		/// leaves one entry and two increments. SingleOrDefault throws if two entries ever share an
		/// Id.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void AddInternalBacklink(IAppHub appHub, SitePage page, ProjectSettings settings)
		{
			if (page == null)
			{
				throw new ArgumentNullException(nameof(page));
			}

			if (settings == null)
			{
				throw new ArgumentNullException(nameof(settings));
			}

			InternalBacklink internalBacklink = backlinks.SingleOrDefault(i => i.PageId == page.Id);

			if (internalBacklink == null)
			{
				internalBacklink = new InternalBacklink(page);

				// Application.Current is non-null only inside a running WPF application. There,
				// collection and count changes go through appHub.Invoke at Background priority,
				// because WPF bindings require such changes on the dispatcher thread. Without an
				// application, the change is made directly.
				if (Application.Current != null)
				{
					appHub.Invoke(new Action(() => backlinks.Add(internalBacklink)), DispatcherPriority.Background);
				}
				else
				{
					backlinks.Add(internalBacklink);
				}
			}

			// The increment follows the same dispatcher rule as the add above, so it applies to
			// both a new entry and an existing one.
			if (Application.Current != null)
			{
				appHub.Invoke(new Action(() => internalBacklink.Count++), DispatcherPriority.Background);
				return;
			}

			internalBacklink.Count++;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void AddLinkCheck(LinkCheck linkCheck)
		{
			if (linkCheck == null)
			{
				throw new ArgumentNullException(nameof(linkCheck));
			}

			// Contains uses equality, so a check that is already present is neither added again
			// nor subscribed twice. Each status change therefore raises one notification.
			if (!links.Contains(linkCheck))
			{
				links.Add(linkCheck);
				linkCheck.StatusChanged += OnLinkCheckStatusChanged;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnDeserialization(ProjectSettings settings)
		{
			if (settings == null)
			{
				throw new ArgumentNullException(nameof(settings));
			}

			// Must run after XmlSerializer has filled the properties, since it rebuilds Uri from
			// the saved Url. A missing Url makes new Uri throw.
			Uri = new Uri(Url);

			if (!string.IsNullOrEmpty(ResponseUrl))
			{
				ResponseUri = new Uri(ResponseUrl);
			}

			// SourceCode starts empty and is decoded only when there are bytes, the type is text
			// and an encoding was saved. For example, a saved image keeps an empty SourceCode.
			SourceCode = string.Empty;
			ContentBytes = ContentBytes ?? new byte[0];

			if (ContentBytes.Length != 0 && IsTextType && Encoding != null)
			{
				int bomLength;
				SourceCode = AnalysisHelper.GetSourceCode(ContentBytes, Encoding, out bomLength);
				ByteOrderMarkLength = bomLength;
			}

			// Runs last, after SourceCode and ByteOrderMarkLength are restored.
			AnalysisHelper.SetReferenceToSitePage(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void ClearSources(ProjectSettings settings)
		{
			if (settings == null)
			{
				throw new ArgumentNullException(nameof(settings));
			}

			// The DOM tree is always dropped, whatever the settings.
			DomTree = null;

			// HTML pages follow SerializeHtml and other pages follow SerializeNonHtml. For
			// example, an HTML page with SerializeHtml false is cleared, while a PDF with
			// SerializeNonHtml true keeps its bytes. The return stops the second check from
			// running for HTML pages.
			if (IsHtml && !settings.SerializeHtml)
			{
				ClearContent();
				return;
			}

			if (!IsHtml && !settings.SerializeNonHtml)
			{
				ClearContent();
			}
		}
		#endregion Internal

		#region Private
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddHost(HostInfo hostInfo)
		{
			if (hostInfo == null)
			{
				throw new ArgumentNullException(nameof(hostInfo));
			}

			// Registers the page Url with the host and the host with the page, skipping either
			// step if it is already present. Repeated calls with the same host change nothing.
			if (!hostInfo.Urls.Contains(Url))
			{
				hostInfo.Add(Url);
			}

			if (!hosts.Contains(hostInfo))
			{
				hosts.Add(hostInfo);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Dispose(bool disposing)
		{
			if (!disposed)
			{
				// Managed objects are touched only when called from Dispose, not from the
				// finalizer. Handlers are removed from each link check before the list is dropped,
				// so those checks no longer call back into this page. After this, members such as
				// LinksChecker or ErrorsCount throw.
				if (disposing)
				{
					foreach (LinkCheck i in links)
					{
						i.StatusChanged -= OnLinkCheckStatusChanged;
					}

					links = null;
					backlinks = null;
					Parser = null;
					Uri = null;
					Content = null;
					Html = null;
					Load = null;
					Http = null;
					Seo = null;
					Errors = null;
				}

				disposed = true;
			}
		}

		/// <summary>Clears content.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ClearContent()
		{
			// Empty values rather than null keep NoContent true and let GetSourceCode and GetText
			// return empty strings.
			SourceCode = string.Empty;
			ContentBytes = new byte[0];
			PlainText = string.Empty;
			CleanPlainText = string.Empty;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnLinkCheckStatusChanged(object sender, EventArgs e)
		{
			// Any status change on a subscribed link check can move it into or out of BrokenLinks,
			// so listeners are told to re-read that property.
			this.RaisePropertyChanged(() => this.BrokenLinks);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RaisePropertyChanged([CallerMemberName] string propertyName = null)
		{
			// Copying the handler to a local first means an unsubscribe between the null check and
			// the call cannot cause a null invocation.
			var handler = PropertyChanged;

			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
		{
			// Turns a lambda such as () => this.BrokenLinks into the name "BrokenLinks", so
			// property renames cannot leave a stale string behind.
			RaisePropertyChanged(ReflectionHelper.GetPropertyName(propertyExpression));
		}
		#endregion Private
		#endregion Methods
	}
}
