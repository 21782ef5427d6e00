using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Cache;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Prirodor.API.Analysis;
using Prirodor.API.Http;
using Prirodor.API.LinksChecking;
using Prirodor.API.Load;
using Prirodor.Base;
using Prirodor.Base.App;
using Prirodor.Base.Controls;
using Prirodor.Base.Model;
using Prirodor.Base.Net;
using Prirodor.Base.Options;
using Prirodor.Base.UI;
using Prirodor.Libraries.Content;
using Prirodor.Libraries.Html;
using Prirodor.Libraries.Http;
using Prirodor.Libraries.Interfaces.Html;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Load;
using Prirodor.Libraries.LinksChecking;
using Prirodor.Libraries.Parsing;
using Prirodor.Libraries.Projects;
using Prirodor.Libraries.SEO;
using Prirodor.Libraries.Urls;
using Prirodor.Libraries.Warnings;
using Prirodor.Libraries.Web.Dns;
using Prirodor.Libraries.Web.Html;
using Prirodor.Libraries.Web.Minification;
using Prirodor.Libraries.Web.Robots;
using Prirodor.Libraries.Web.Sitemaps;
using Common;
using Common.Res;
using HtmlAttributes = Prirodor.Libraries.Web.Html.HtmlAttributes;
using SitemapItem = Prirodor.Libraries.Web.Sitemaps.SitemapItem;
using IFileManager = Prirodor.Base.IO.IFileManager;
using DialogFilters = Prirodor.Base.IO.DialogFilters;
using LocationGroup = Prirodor.Base.IO.LocationGroup;
using UrlSourceType = Prirodor.Base.AnalysisBase.UrlSourceType;
using IResourcesCache = Prirodor.Base.AnalysisBase.IResourcesCache;
using Prirodor.Libraries.Web;
using Prirodor.Libraries.Properties;

namespace Prirodor.Libraries.Analysis
{
	/// <summary>
	/// Provides functionality for analysis process.
	/// </summary>
	public static class AnalysisHelper
	{
		/// <summary>
		/// Excluded inline text elements.
		/// </summary>
		private static readonly string[] ExcludedInlineTextElements;

		/// <summary>
		/// Subtag rule
		/// </summary>
		private static readonly Regex SubtagRegex;

		/// <summary>
		/// Robots bot content
		/// </summary>
		private static readonly Regex RobotsBotContentRegex;

		/// <summary>
		/// Robots dictionary.
		/// </summary>
		private static Dictionary<string, RobotContent> _robotsDictionary;

		/// <summary>
		/// Inline html tags
		/// </summary>
		private static readonly string[] InlineHtmlTags;

		/// <summary>
		/// The URL protocols.
		/// </summary>
		private static readonly string[] UrlProtocols;

		/// <summary>
		/// Tag attribute regex used to get all tags and their attributes from source code.
		/// </summary>
		public static readonly Regex TagAttributeRegex;

		/// <summary>
		/// The minimum idle time between requests.
		/// </summary>
		public const int MinimumIdleTime = 300;

		/// <summary>
		/// The extensive urls count limit.
		/// </summary>
		public const int ExtensiveUrlsCountLimit = 1000;

		public static Regex UrlRegex { get; }

		public static Regex UrlMatchRegex { get; }

		static AnalysisHelper()
		{
			ExcludedInlineTextElements = new[]
				{
					Resources.Guid_Empty,
					HtmlElements.Style,
					HtmlElements.Script
				};
			SubtagRegex = new Regex(@"^(?<key>[^:\s]+)\s*(:\s*(?<content>.*))?", RegexOptions.IgnoreCase);
			RobotsBotContentRegex = new Regex(@"(?<key>(\S+?)):(?<content>(.*))", RegexOptions.IgnoreCase);
			InlineHtmlTags = Enum.GetNames(typeof(InlineElements));
			UrlProtocols = new[]
				{
					Uri.UriSchemeHttp,
					Uri.UriSchemeHttps
				};
			TagAttributeRegex = new Regex(@"<(?<tag>[\w-]+)((?:\s+(?<attribute>[\w-]+)(\s*=\s*(?:"".*?""|'.*?'|[^'"">\s]+))?)+\s*|\s*)/?>", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
			var protocols = Resources.RegEx_UrlProtocols.Replace(Resources.RegEx_Text, string.Join(Resources.RegEx_Or, UrlProtocols));
			UrlRegex = new Regex(Resources.RegEx_NegativeLookBehind + protocols + Resources.RegEx_NegativeLookAhead, RegexOptions.IgnoreCase);
			UrlMatchRegex = new Regex(protocols, RegexOptions.IgnoreCase);
		}

		/// <summary>
		/// Gets the keywords density.
		/// </summary>
		/// <param name="keyword">The keyword.</param>
		/// <param name="text">The text.</param>
		/// <param name="allWordsCount">All words count.</param>
		/// <returns>The keywords density.</returns>
		/// <exception cref="ArgumentNullOrWhiteSpaceException">keyword</exception>
		public static double GetKeywordsDensity(string keyword, string text, int allWordsCount)
		{
			if (string.IsNullOrWhiteSpace(keyword))
			{
				throw new ArgumentNullOrWhiteSpaceException(Resources.ArgumentCannotBeNullOrWhiteSpaceStringFormat);
			}
			if (string.IsNullOrWhiteSpace(text))
			{
				return 0.0;
			}
			double wordsCount = TextHelper.GetWordsCount(keyword);
			double foundCount = TextHelper.GetNumberOfOccurrences(keyword, text, StringComparison.OrdinalIgnoreCase);
			// Density counts a multi-word keyword as one token, so each hit's extra words come off
			// the total. Example: a 2-word keyword found 3 times in 100 words gives 3 / (100 -
			// 3*1) * 100 = 3.1. A zero or negative denominator yields infinity or a negative
			// value, not an exception.
			return Math.Round(foundCount / (allWordsCount - (foundCount * (wordsCount - 1))) * 100, 1);
		}

		/// <summary>
		/// Cleans the plain text.
		/// </summary>
		/// <param name="text">The text.</param>
		/// <returns>The string.</returns>
		public static string CleanPlainText(string text)
		{
			if (string.IsNullOrWhiteSpace(text))
			{
				return string.Empty;
			}
			text = UrlMatchRegex.Replace(text, string.Empty);
			text = TextHelper.GuidRegex.Replace(text, string.Empty);
			if (TextHelper.FastEmailRegex.IsMatch(text))
			{
				text = TextHelper.EmailRegex.Replace(text, string.Empty);
			}
			text = TextHelper.InnerTrim(text);
			return text;
		}

		/// <summary>
		/// Parses keywords from the given text.
		/// </summary>
		/// <param name="text">The text.</param>
		/// <param name="settings">The project settings.</param>
		/// <returns>The array of keywords.</returns>
		public static string[] ParseKeywords(string text, ProjectSettings settings = null)
		{
			if (string.IsNullOrWhiteSpace(text))
			{
				return new string[0];
			}
			var words = TextHelper.ParseWords(text);
			if (settings == null)
			{
				return words;
			}
			return words.Where(word => IsKeyword(word, settings)).ToArray();
		}

		/// <summary>
		/// Determines whether the string can be indexed as a keyword.
		/// </summary>
		/// <param name="text">The text.</param>
		/// <param name="settings">The settings.</param>
		/// <returns><c>true</c> if the string could be indexed as a keyword; otherwise, <c>false</c>.</returns>
		public static bool IsKeyword(string text, ProjectSettings settings)
		{
			if (text == null)
			{
				throw new ArgumentNullException("text");
			}
			if (settings == null)
			{
				throw new ArgumentNullException("settings");
			}
			if (string.IsNullOrWhiteSpace(text))
			{
				return false;
			}
			if (text.Length <= 1)
			{
				return false;
			}
			if (settings.IsExcludedKeyword(text))
			{
				return false;
			}
			if (text.StartsWith("(") && text.EndsWith(")"))
			{
				return false;
			}
			if (text.StartsWith("[") && text.EndsWith("]"))
			{
				return false;
			}
			if (TextHelper.GuidRegex.IsMatch(text))
			{
				return false;
			}
			if (text.StartsWith("/"))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Normalizes the keyword.
		/// </summary>
		/// <param name="keyword">The keyword.</param>
		/// <returns>The normalized keyword.</returns>
		/// <exception cref="ArgumentNullException">keyword</exception>
		public static string NormalizeKeyword(string keyword)
		{
			if (keyword == null)
			{
				throw new ArgumentNullException("keyword");
			}
			while (keyword.StartsWith("(") || keyword.StartsWith(")") || keyword.StartsWith("/") || keyword.StartsWith("-") || keyword.StartsWith("&") || keyword.StartsWith("%") || keyword.StartsWith("+") || keyword.StartsWith("*") || keyword.StartsWith("<") || keyword.StartsWith(",") || keyword.StartsWith("!"))
			{
				keyword = TextHelper.TrimLeft(keyword, 1);
			}
			while (keyword.EndsWith("(") || keyword.EndsWith(")") || keyword.EndsWith("/") || keyword.EndsWith("-") || keyword.EndsWith("&") || keyword.EndsWith("%") || keyword.EndsWith("+") || keyword.EndsWith("*") || keyword.EndsWith("<") || keyword.EndsWith(",") || keyword.EndsWith("!") || keyword.EndsWith(Resources.Text_Question))
			{
				keyword = TextHelper.TrimRight(keyword, 1);
			}
			return keyword;
		}

		/// <summary>
		/// Parses the content parameter of the robots tag.
		/// </summary>
		/// <param name="content">The content.</param>
		/// <param name="date">The date.</param>
		/// <returns>The RobotContent result.</returns>
		public static RobotContent ParseRobotsContent(string content, out string date)
		{
			date = null;
			if (string.IsNullOrWhiteSpace(content))
			{
				return RobotContent.All;
			}
			var values = content.Split(new[]
				{
					','
				}, StringSplitOptions.RemoveEmptyEntries);
			var botsContent = RobotContent.All;
			foreach (var value in values)
			{
				// The directive is the key; text after a colon, such as the unavailable_after
				// date, is its content.
				var match = SubtagRegex.Match(value.Trim());
				if (match.Success)
				{
					var key = match.Groups["key"].Value;
					RobotContent val;
					// The two skipped directives are excluded before the lookup, so they never add
					// a flag even if the dictionary holds them.
					if (!key.Equals(Resources.RobotContent_NoYdir) && !key.Equals(Resources.RobotContent_NoOdp) && RobotsDictionary.TryGetValue(key, out val))
					{
						if (val == RobotContent.UnavailableAfter)
						{
							date = match.Groups["content"].Value;
						}
						// Flags accumulate with OR onto All, so every recognised directive in the
						// list adds to the result.
						botsContent |= val;
					}
				}
			}
			return botsContent;
		}

		/// <summary>
		/// Determines whether the specified name values are disallowed to be indexed.
		/// </summary>
		/// <param name="headersCollection">The headers collection.</param>
		/// <returns><c>true</c> if the specified name values is disallowed; otherwise, <c>false</c>.</returns>
		/// <exception cref="System.ArgumentNullException">headersCollection</exception>
		public static IndexRestriction IsDisallowedHeader(NameValueCollection headersCollection)
		{
			if (headersCollection == null)
			{
				throw new ArgumentNullException(nameof(headersCollection));
			}
			// The header values are read once and scanned twice: first as "bot: directive" pairs,
			// then as plain directive lists.
			var allRobotsStrings = GetHeaderRobots(headersCollection);
			foreach (var value in allRobotsStrings)
			{
				var match = RobotsBotContentRegex.Match(value);
				if (match.Success)
				{
					var key = match.Groups["key"].Value;
					// A bot-scoped entry with one of these two keys ends the whole scan as
					// unrestricted, even if later entries say noindex.
					if (key.Equals(Resources.RobotContent_NoYdir) || key.Equals(Resources.RobotContent_NoOdp))
					{
						return IndexRestriction.NoRestriction;
					}
					RobotContent val;
					if (RobotsDictionary.TryGetValue(key, out val) && val.HasFlag(RobotContent.NoIndex))
					{
						return IndexRestriction.HttpHeaderThis;
					}
				}
			}
			// This pass runs only when no bot-scoped entry decided the result, so BotNoIndex takes
			// precedence over HeaderNoIndex.
			foreach (var robotsContent in allRobotsStrings)
			{
				if (!string.IsNullOrEmpty(robotsContent))
				{
					string date;
					var result = ParseRobotsContent(robotsContent, out date);
					if (result.HasFlag(RobotContent.NoIndex))
					{
						return IndexRestriction.HttpHeaderAll;
					}
				}
			}
			return IndexRestriction.NoRestriction;
		}

		/// <summary>
		/// Gets the meta robots.
		/// </summary>
		/// <param name="document">The document.</param>
		/// <param name="userAgent">The user agent.</param>
		/// <returns>The MetaRobots.</returns>
		/// <exception cref="ArgumentNullException">document</exception>
		public static string GetMetaRobots(IHtmlDocument document, string userAgent = null)
		{
			if (document == null)
			{
				throw new ArgumentNullException("document");
			}
			userAgent = !string.IsNullOrWhiteSpace(userAgent) ? userAgent : "robots";
			// The user agent goes into the XPath unescaped, so a value containing an apostrophe
			// produces an invalid expression.
			var metaRobotsNode = document.DocumentNode.SelectSingleNode(string.Format("//meta[@name='{0}']", userAgent));
			if (metaRobotsNode == null)
			{
				return null;
			}
			return metaRobotsNode.GetAttributeValue(HtmlAttributes.Content, null);
		}

		/// <summary>
		/// Gets the header robots.
		/// </summary>
		/// <param name="headersCollection">The headers collection.</param>
		/// <returns>The headers.</returns>
		/// <exception cref="ArgumentNullException">headersCollection</exception>
		public static string[] GetHeaderRobots(NameValueCollection headersCollection)
		{
			if (headersCollection == null)
			{
				throw new ArgumentNullException(nameof(headersCollection));
			}
			foreach (var key in headersCollection.AllKeys)
			{
				if (string.Equals(key, Resources.Name_XRobotsTag, StringComparison.OrdinalIgnoreCase))
				{
					// Only the first X-Robots-Tag key is used; NameValueCollection already joins
					// repeated headers of one name with commas, and the split undoes that.
					return headersCollection[key].Split(new[]
						{
							Resources.RegEx_Comma
						}, StringSplitOptions.RemoveEmptyEntries).Select(i => i.Trim()).ToArray();
				}
			}
			return new string[0];
		}

		/// <summary>
		/// Gets the string.
		/// </summary>
		/// <param name="content">The content.</param>
		/// <returns>The string.</returns>
		public static string GetString(RobotContent? content)
		{
			if (!content.HasValue)
			{
				return string.Empty;
			}
			var sb = new StringBuilder();
			foreach (var key in EnumHelper.GetAllValues<RobotContent>(new[]
				{
					RobotContent.None
				}))
			{
				// None is matched only by exact equality, since every value "has" the zero flag
				// bitwise.
				if (key == RobotContent.None && content.Value == RobotContent.None || key != RobotContent.None && BitwiseOperations.Has(content.Value, key))
				{
					sb.Append(key.GetDescription());
					sb.Append(Resources.Text_CommaSpace);
				}
			}
			// Drops the trailing separator, assumed to be two characters long. If nothing matched,
			// the builder is empty and Remove throws.
			sb.Remove(sb.Length - 2, 2);
			return sb.ToString();
		}

		/// <summary>
		/// Gets the links source.
		/// </summary>
		/// <param name="context">The context.</param>
		/// <param name="userAgent">The user agent term used for meta name in both, http headers or html content.</param>
		/// <returns>The LinksSource.</returns>
		public static IndexRestriction GetMetaRestrictions(IAnalysisContext context, string userAgent)
		{
			if (context.Page.IsHtml && context.Page.HasContent && context.Page.CanParse)
			{
				RobotContent? contentSource = null;
				RobotContent? contentUserAgent = null;
				var content = GetMetaRobots(context.Document);
				if (!string.IsNullOrEmpty(content))
				{
					string date;
					contentSource = ParseRobotsContent(content, out date);
				}
				content = GetMetaRobots(context.Document, userAgent);
				if (!string.IsNullOrEmpty(content))
				{
					string date;
					contentUserAgent = ParseRobotsContent(content, out date);
				}
				// An agent-specific meta tag overrides the generic one entirely, even when it
				// allows indexing.
				if (contentUserAgent.HasValue)
				{
					if (!contentUserAgent.Value.HasFlag(RobotContent.NoIndex))
					{
						return IndexRestriction.NoRestriction;
					}
					return IndexRestriction.MetaThis;
				}
				if (contentSource.HasValue && contentSource.Value.HasFlag(RobotContent.NoIndex))
				{
					return IndexRestriction.MetaAll;
				}
			}
			return IndexRestriction.NoRestriction;
		}

		/// <summary>
		/// Gets the robots dictionary.
		/// </summary>
		/// <returns>The RobotContent dictionary.</returns>
		private static Dictionary<string, RobotContent> RobotsDictionary
		{
			get
			{
				// The cache is built lazily without a lock. Concurrent first calls may each build
				// a dictionary, but the last assignment wins with identical content.
				if (_robotsDictionary == null)
				{
					var dictionary = new Dictionary<string, RobotContent>();
					foreach (RobotContent content in Enum.GetValues(typeof(RobotContent)))
					{
						// Add throws if two enum values share a description, so descriptions must
						// stay unique.
						dictionary.Add(content.GetDescription(), content);
					}
					_robotsDictionary = dictionary;
				}
				return _robotsDictionary;
			}
		}

		/// <summary>
		/// Gets the type of the source code.
		/// </summary>
		/// <param name="contentType">The content type.</param>
		/// <returns>The CodeSourceType.</returns>
		public static SourceCodeLanguage GetSourceCodeLanguage(string contentType)
		{
			// Throws on null content type, unlike GetLanguageByContentType, which checks first.
			contentType = contentType.ToLowerInvariant();
			if (ContentTypesHelper.IsHtml(contentType))
			{
				return SourceCodeLanguage.Html;
			}
			if (ContentTypesHelper.IsXml(contentType))
			{
				return SourceCodeLanguage.Xml;
			}
			if (contentType == ContentType.Css)
			{
				return SourceCodeLanguage.CSS;
			}
			if (contentType == ContentType.JavaScriptApplication || contentType == ContentType.JavaScript || contentType == ContentType.XJavaScript)
			{
				return SourceCodeLanguage.JavaScript;
			}
			return SourceCodeLanguage.None;
		}

		/// <summary>
		/// Gets the data URL.
		/// </summary>
		/// <param name="sourceCode">The source code.</param>
		/// <returns>The cleared source code of data urls.</returns>
		public static string ClearDataUrl(string sourceCode)
		{
			if (string.IsNullOrWhiteSpace(sourceCode))
			{
				return string.Empty;
			}
			// Matches src/href attributes whose value starts neither with http(s): nor a dot, such
			// as data: or relative URLs.
			var regex = new Regex(@"(?i)<[^>]*\s[data-]?(src|href)\s*=\s*(""|')(?!(https?:|\.)).*?\2[^>]*");
			var matches = regex.Matches(sourceCode);
			foreach (Match match in matches)
			{
				// Each match is blanked with spaces of equal length, so later match indexes and
				// the document's stream positions stay valid.
				sourceCode = TextHelper.Replace(sourceCode, match.Index, match.Length, new string(' ', match.Length));
			}
			return sourceCode;
		}

		/// <summary>
		/// Gets the information from the data url.
		/// </summary>
		/// <param name="dataUrl">The data url.</param>
		/// <returns>The data url info.</returns>
		public static DataUrl GetDataUrl(string dataUrl)
		{
			string mediaType;
			Encoding encoding;
			byte[] data;
			if (NetHelper.ParseDataUrl(dataUrl, out mediaType, out encoding, out data))
			{
				return new DataUrl
					{
						Definition = dataUrl,
						Encoding = encoding,
						MediaType = mediaType,
						Data = data
					};
			}
			return null;
		}

		/// <summary>
		/// Determines whether the specified text is an absolute URL.
		/// </summary>
		/// <param name="text">The text.</param>
		/// <returns><c>true</c> if the specified text is an absolute URL; otherwise, <c>false</c>.</returns>
		public static bool IsLink(string text)
		{
			if (string.IsNullOrWhiteSpace(text))
			{
				return false;
			}
			if (!UrlRegex.IsMatch(text))
			{
				return false;
			}
			Uri uri;
			return Uri.TryCreate(text, UriKind.Absolute, out uri);
		}

		/// <summary>
		/// Parses the links.
		/// </summary>
		/// <param name="text">The text.</param>
		/// <returns>The links.</returns>
		public static string[] ParseLinks(string text)
		{
			if (string.IsNullOrWhiteSpace(text))
			{
				return new string[0];
			}
			var links = new List<string>();
			var matches = UrlMatchRegex.Matches(text);
			foreach (Match match in matches)
			{
				if (match.Success)
				{
					links.Add(match.Value);
				}
			}
			// Distinct keeps the first occurrence's order and compares case-sensitively.
			return links.Distinct().ToArray();
		}

		/// <summary>
		/// Gets the urls.
		/// </summary>
		/// <param name="sitemap">The sitemap.</param>
		/// <returns>The list of urls.</returns>
		/// <exception cref="ArgumentNullException">sitemap</exception>
		public static string[] GetUrls(this Sitemap sitemap)
		{
			if (sitemap == null)
			{
				throw new ArgumentNullException("sitemap");
			}
			return sitemap.Items.Select(i => i.Location).Where(TextHelper.IsUrl).ToArray();
		}

		/// <summary>
		/// Parses the URLS from text.
		/// </summary>
		/// <param name="text">The text.</param>
		/// <returns>The URL list.</returns>
		public static string[] ParseUrlsFromText(string text)
		{
			if (string.IsNullOrWhiteSpace(text))
			{
				return new string[0];
			}
			// Tokens are split on whitespace; bare hosts get the HTTP prefix so every result is
			// absolute.
			return TextHelper.RegexWhiteSpaces.Split(text).Where(TextHelper.IsUrlWithoutProtocol).Select(i => TextHelper.StartsWithProtocol(i) ? i : Resources.Text_Http + i).ToArray();
		}

		/// <summary>
		/// Updates the URL with specified protocol and query.
		/// </summary>
		/// <param name="url">The url.</param>
		/// <param name="scheme">The scheme.</param>
		/// <param name="query">The query.</param>
		/// <param name="appendQuery">if set to <c>true</c> [append query].</param>
		/// <returns>The Uri.</returns>
		/// <exception cref="ArgumentNullException">url</exception>
		public static Uri ModifyUrl(Uri url, SchemeType scheme, string query, bool appendQuery)
		{
			if (url == null)
			{
				throw new ArgumentNullException("url");
			}
			// Re-parsing from the string gives a separate instance to rewrite without touching the
			// caller's Uri.
			var uri = new Uri(url.ToString());
			if (scheme != SchemeType.NotSpecified)
			{
				if (scheme == SchemeType.Http && !uri.GetLeftPart(UriPartial.Scheme).StartsWith(Resources.Text_Http, StringComparison.Ordinal))
				{
					// Replace swaps every occurrence of the scheme prefix in the string, not only
					// the leading one.
					uri = new Uri(uri.ToString().Replace(uri.GetLeftPart(UriPartial.Scheme), Resources.Text_Http));
				}
				else if (scheme == SchemeType.Https && !uri.GetLeftPart(UriPartial.Scheme).StartsWith(Resources.Text_Https, StringComparison.Ordinal))
				{
					uri = new Uri(uri.ToString().Replace(uri.GetLeftPart(UriPartial.Scheme), Resources.Text_Https));
				}
			}
			if (!string.IsNullOrWhiteSpace(query))
			{
				var path = uri.GetLeftPart(UriPartial.Path);
				var oldQuery = uri.Query;
				// A lone "?" counts as no query, so append mode does not produce "?&x".
				if (string.Equals(oldQuery, Resources.Text_Question, StringComparison.Ordinal))
				{
					oldQuery = string.Empty;
				}
				var frag = uri.Fragment;
				if (!appendQuery || string.IsNullOrEmpty(oldQuery))
				{
					// One leading "&" or "?" is stripped so the separator is added only once.
					// Example: "?a=1" becomes "a=1" before "?" is prepended.
					if (query.StartsWith("&") || query.StartsWith(Resources.Text_Question))
					{
						query = query.Substring(1, query.Length - 1);
					}
					uri = new Uri(path + Resources.Text_Question + query + frag);
				}
				else
				{
					if (query.StartsWith("&") || query.StartsWith(Resources.Text_Question))
					{
						query = query.Substring(1, query.Length - 1);
					}
					// uri.Query already starts with "?", so the old and new queries are joined with
					// "&" directly after the path.
					uri = new Uri(path + oldQuery + "&" + query + frag);
				}
			}
			return uri;
		}

		/// <summary>
		/// Gets the source position.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <returns>The source position.</returns>
		/// <exception cref="ArgumentNullException">obj</exception>
		public static ISourcePosition[] GetPositions(this IHasSourcePosition obj)
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}
			if (obj.SourcePosition == null)
			{
				return new ISourcePosition[0];
			}
			return new[]
				{
					obj.SourcePosition
				};
		}

		/// <summary>
		/// Gets the links.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <returns>The links.</returns>
		/// <exception cref="ArgumentNullException">obj</exception>
		public static ILink[] GetLinks(this IHasLink obj)
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}
			if (obj.Link == null)
			{
				return new ILink[0];
			}
			return new[]
				{
					obj.Link
				};
		}

		/// <summary>
		/// Gets the absolute URL.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <returns>The absolute URL. <c>null</c> if HasLink array is empty.</returns>
		/// <exception cref="ArgumentNullException">obj</exception>
		public static string GetAbsoluteUrl(IHasLinks obj)
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}
			if (obj.Links == null || obj.Links.Length == 0)
			{
				return null;
			}
			return obj.Links[0].AbsoluteUrl;
		}

		/// <summary>
		/// Creates the URL input.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <returns>The input instance</returns>
		/// <exception cref="ArgumentOutOfRangeException">type;Invalid value</exception>
		public static UrlSourceBase CreateUrlInput(UrlSourceType type)
		{
			switch (type)
			{
				case UrlSourceType.Sitemap:
					return new SitemapUrlSource();
				case UrlSourceType.Text:
					return new TextUrlSource();
				case UrlSourceType.File:
					return new FileUrlSource();
				case UrlSourceType.Crawler:
					return new CrawlerUrlSource();
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Finds the urls in analysis.
		/// </summary>
		/// <param name="data">The data.</param>
		/// <param name="type">The type.</param>
		/// <returns>System.String[].</returns>
		/// <exception cref="ArgumentNullException">data</exception>
		public static string[] FindUrlsInAnalysis(AnalysisData data, SupportedContentType type)
		{
			if (data == null)
			{
				throw new ArgumentNullException("data");
			}
			var urls = new List<string>();
			urls.AddRange(data.Items.Where(i => i.SupportedContentType == type).Select(i => i.ResponseUrl).ToArray());
			// Linked resources are classified by content type alone; no bytes or encoding are
			// available here.
			urls.AddRange(data.LinksChecker.Where(i => ContentTypesHelper.GetSupportedType(i.ContentType, null, null) == type).Select(i => i.Url).ToArray());
			// The same URL can appear both as a crawled page and as a checked link; Distinct drops
			// the second entry.
			return urls.Distinct().ToArray();
		}

		/// <summary>
		/// Finds the urls in analysis.
		/// </summary>
		/// <param name="data">The data.</param>
		/// <param name="func">The func.</param>
		/// <returns>System.String[].</returns>
		/// <exception cref="ArgumentNullException">data</exception>
		public static string[] FindUrlsInAnalysis(AnalysisData data, Predicate<string> func)
		{
			if (data == null)
			{
				throw new ArgumentNullException("data");
			}
			var urls = new List<string>();
			urls.AddRange(data.Items.Where(i => func(i.ContentType)).Select(i => i.ResponseUrl).ToArray());
			urls.AddRange(data.LinksChecker.Where(i => func(i.ContentType)).Select(i => i.Url).ToArray());
			return urls.Distinct().ToArray();
		}

		/// <summary>
		/// Converts the list to list.
		/// </summary>
		/// <param name="headersCollection">The headers collection.</param>
		/// <returns>The headers array.</returns>
		/// <exception cref="ArgumentNullException">headersCollection</exception>
		public static PageHeader[] GetHeaders(NameValueCollection headersCollection)
		{
			if (headersCollection == null)
			{
				throw new ArgumentNullException(nameof(headersCollection));
			}
			var list = new List<PageHeader>();
			foreach (var key in headersCollection.AllKeys)
			{
				list.Add(new PageHeader(key, headersCollection[key]));
			}
			return list.ToArray();
		}

		/// <summary>
		/// Gets the link check headers.
		/// </summary>
		/// <param name="headersCollection">The headers collection.</param>
		/// <returns>The headers array.</returns>
		/// <exception cref="ArgumentNullException">headersCollection</exception>
		public static LinkCheckHeader[] GetLinkCheckHeaders(NameValueCollection headersCollection)
		{
			if (headersCollection == null)
			{
				throw new ArgumentNullException(nameof(headersCollection));
			}
			var list = new List<LinkCheckHeader>();
			foreach (var key in headersCollection.AllKeys)
			{
				list.Add(new LinkCheckHeader(key, headersCollection[key]));
			}
			return list.ToArray();
		}

		/// <summary>
		/// Parses the content type definition and gets pure content type.
		/// </summary>
		/// <param name="contentType">Type of the response content.</param>
		/// <returns>The parsed content type.</returns>
		public static string ParseContentType(string contentType)
		{
			if (string.IsNullOrEmpty(contentType))
			{
				return contentType;
			}
			var delIndex = contentType.IndexOf(';');
			if (delIndex > 0)
			{
				return contentType.Substring(0, delIndex);
			}
			return contentType;
		}

		/// <summary>
		/// Gets the type of the MIME.
		/// </summary>
		/// <param name="netProvider">The net provider.</param>
		/// <param name="resourcesCache">The resources cache.</param>
		/// <param name="url">The URL.</param>
		/// <param name="item">The item.</param>
		/// <returns>System.String.</returns>
		/// <exception cref="ArgumentNullException">
		/// netProvider
		/// or
		/// resourcesCache
		/// </exception>
		public static string GetMimeType(INetProvider netProvider, IResourcesCache resourcesCache, string url, ILinkCheck item)
		{
			if (netProvider == null)
			{
				throw new ArgumentNullException("netProvider");
			}
			if (resourcesCache == null)
			{
				throw new ArgumentNullException("resourcesCache");
			}
			string mimeType;
			if (item != null && item.Valid == true)
			{
				mimeType = item.ContentType;
			}
			else
			{
				if (!resourcesCache.GetMimeType(url, out mimeType))
				{
					mimeType = netProvider.TryGetMimeType(UrlLogSource.Analyzer, new Uri(url));
					resourcesCache.AddMimeType(url, mimeType);
				}
			}
			// Callers always get a non-null string; an unknown type becomes empty. A null result
			// from the provider is still cached as null.
			mimeType = mimeType ?? string.Empty;
			return mimeType;
		}

		/// <summary>
		/// Determines whether the specified key can be changed in custom headers.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns><c>true</c> if the specified key can be changed in custom headers; otherwise, <c>false</c>.</returns>
		/// <exception cref="ArgumentNullOrWhiteSpaceException">key</exception>
		public static bool CanBeChangedInCustomHeaders(string key)
		{
			if (string.IsNullOrWhiteSpace(key))
			{
				throw new ArgumentNullOrWhiteSpaceException(Resources.ArgumentCannotBeNullOrWhiteSpaceStringFormat);
			}
			// Resource values are compared after lowercasing, so they must be lowercase themselves
			// or the header will never be blocked.
			key = key.ToLowerInvariant();
			if (key == Resources.Connection || key == Resources.Accept || key == Resources.Name_ContentLength || key == Resources.User_Agent || key == Resources.Expect || key == Resources.Host || key == Resources.Transfer_Encoding || key == Resources.Name_ContentType)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Gets the cookies.
		/// </summary>
		/// <param name="container">The container.</param>
		/// <returns>The cookies.</returns>
		/// <exception cref="ArgumentNullException">container</exception>
		public static Cookie[] GetCookies(CookieContainer container)
		{
			if (container == null)
			{
				throw new ArgumentNullException("container");
			}
			// CookieContainer exposes no enumeration, so its private domain table is read by
			// reflection. This depends on the framework's internal field name.
			var table = (Hashtable)container.GetType().InvokeMember(Resources.Reflection_Table, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.GetField, null, container, new object[0]);
			var list = new List<Cookie>();
			foreach (var key in table.Keys)
			{
				var domain = key.ToString();
				// Domain keys can start with a dot for domain-wide cookies; the dot is stripped so
				// a valid host URI can be built.
				if (domain.StartsWith(Resources.Dot, StringComparison.Ordinal))
				{
					domain = key.ToString().Substring(1, domain.Length - 1);
				}
				// Only cookies sent to plain http at the root path are returned; Secure cookies
				// and cookies with narrower paths are left out.
				foreach (Cookie cookie in container.GetCookies(new Uri(string.Format("http://{0}", domain))))
				{
					list.Add(cookie);
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// Creates the content size detail.
		/// </summary>
		/// <param name="linkCheckArray">The link check array.</param>
		/// <param name="types">The types.</param>
		/// <returns>The detail instance.</returns>
		/// <exception cref="ArgumentNullException">linkCheckArray</exception>
		public static ContentSizeOverview CreateContentSizeDetail(LinkCheck[] linkCheckArray, params ResourceType[] types)
		{
			if (linkCheckArray == null)
			{
				throw new ArgumentNullException("linkCheckArray");
			}
			var result = new ContentSizeOverview();
			if (linkCheckArray.Length == 0)
			{
				return result;
			}
			var sizes = linkCheckArray.Where(i =>
				{
					if (types.Length == 0 || i.ResourceType.In(types))
					{
						// A negative length marks an unknown size and is left out of both the
						// totals and the cacheable sum.
						if (i.ContentLength.HasValue && i.ContentLength.Value >= 0L)
						{
							return i.ContentLength.HasValue;
						}
					}
					return false;
				}).Select(i => i.ContentLength.Value).ToArray();
			var cachedSizes = linkCheckArray.Where(i =>
				{
					if (types.Length == 0 || i.ResourceType.In(types))
					{
						if (i.ContentLength.HasValue && i.ContentLength.Value >= 0L)
						{
							TimeSpan? cacheDuration;
							// Building a dictionary from the headers throws on duplicate header
							// keys, which fails the whole overview.
							if (IsCached(ToDictionary(i.Headers), out cacheDuration))
							{
								return true;
							}
						}
					}
					return false;
				}).Select(i => i.ContentLength.Value).ToArray();
			SetProperties(result, sizes, cachedSizes);
			return result;
		}

		/// <summary>
		/// Creates the content size detail.
		/// </summary>
		/// <param name="pages">The pages.</param>
		/// <param name="type">The type.</param>
		/// <returns>The ContentSizeOverview.</returns>
		/// <exception cref="ArgumentNullException">pages</exception>
		public static ContentSizeOverview CreateContentSizeDetail(SitePage[] pages, SupportedContentType? type)
		{
			if (pages == null)
			{
				throw new ArgumentNullException("pages");
			}
			var result = new ContentSizeOverview();
			if (pages.Length == 0)
			{
				return result;
			}
			var sizes = pages.Where(i => (!type.HasValue || i.SupportedContentType == type.Value) && i.DownloadedContentLength >= 0L).Select(i => i.DownloadedContentLength).ToArray();
			var cachedSizes = pages.Where(i =>
				{
					if (!type.HasValue || i.SupportedContentType == type.Value)
					{
						if (i.DownloadedContentLength >= 0L)
						{
							TimeSpan? cacheDuration;
							if (IsCached(ToDictionary(i.Http.Headers), out cacheDuration))
							{
								return true;
							}
						}
					}
					return false;
				}).Select(i => i.DownloadedContentLength).ToArray();
			SetProperties(result, sizes, cachedSizes);
			return result;
		}

		private static void SetProperties(ContentSizeOverview overview, long[] sizes, long[] cachedSizes)
		{
			overview.Min = sizes.Length == 0 ? (long?)null : sizes.Min();
			overview.Max = sizes.Length == 0 ? (long?)null : sizes.Max();
			overview.Sum = sizes.Length == 0 ? (long?)null : sizes.Sum();
			// Integer division truncates. Example: sizes 1, 2 and 2 give Sum 5 and Avg 1.
			overview.Avg = sizes.Length == 0 ? (long?)null : overview.Sum.GetValueOrDefault() / sizes.Length;
			// Cacheable is the byte total of responses with caching headers, not a count of them.
			overview.Cacheable = cachedSizes.Length == 0 ? (long?)null : cachedSizes.Sum();
		}

		/// <summary>
		/// Toes the dictionary.
		/// </summary>
		/// <param name="headers">The headers.</param>
		/// <returns>IDictionary&lt;System.String, System.String&gt;.</returns>
		/// <exception cref="ArgumentNullException">headers</exception>
		public static IDictionary<string, string> ToDictionary<T>(this IEnumerable<T> headers) where T : IHeader
		{
			if (headers == null)
			{
				throw new ArgumentNullException("headers");
			}
			var dict = new Dictionary<string, string>();
			foreach (var header in headers)
			{
				// Add throws on a repeated key, and keys are compared case-sensitively, so "ETag"
				// and "etag" both survive.
				dict.Add(header.Key, header.Value);
			}
			return dict;
		}

		/// <summary>
		/// Determines whether the response is cached.
		/// </summary>
		/// <param name="headers">The headers.</param>
		/// <param name="cacheDuration">The cache duration.</param>
		/// <returns><c>true</c> if the specified headers is cached; otherwise, <c>false</c>.</returns>
		/// <exception cref="ArgumentNullException">headers</exception>
		public static bool IsCached(IDictionary<string, string> headers, out TimeSpan? cacheDuration)
		{
			cacheDuration = null;
			if (headers == null)
			{
				throw new ArgumentNullException("headers");
			}
			if (headers.Count == 0)
			{
				return false;
			}
			string cacheControlValue;
			if (headers.TryGetValue(CacheHeaders.CacheControl, out cacheControlValue))
			{
				// max-age is taken as the duration even when no-store follows, so the out value
				// can be set while the method returns false.
				var cc = CacheControl.Parse(cacheControlValue);
				cacheDuration = cc.MaxAge;
				if (cc.Directives.Contains(CacheResponseDirective.NoStore))
				{
					return false;
				}
				// An ETag with a Cache-Control header but no max-age still counts as cached; an
				// ETag alone without Cache-Control does not.
				if (cc.MaxAge.HasValue || headers.ContainsKey(CacheHeaders.ETag))
				{
					return true;
				}
			}
			string expiresValue;
			// Expires is considered only when max-age gave no duration. The date must be in exact
			// RFC 1123 form, and a past date means not cached.
			if (!cacheDuration.HasValue && headers.TryGetValue(CacheHeaders.Expires, out expiresValue))
			{
				DateTime expires;
				if (DateTime.TryParseExact(expiresValue, CultureHelper.UsCultureInfo.DateTimeFormat.RFC1123Pattern, CultureInfo.InvariantCulture, DateTimeStyles.None, out expires))
				{
					var cacheTimeLeft = expires - DateTime.UtcNow;
					if (cacheTimeLeft > TimeSpan.Zero)
					{
						cacheDuration = cacheTimeLeft;
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Validates the cache.
		/// </summary>
		/// <param name="linkCheck">The link check.</param>
		/// <returns><c>true</c> if the instance could be cached, <c>false</c> otherwise.</returns>
		/// <exception cref="System.ArgumentNullException">linkCheck</exception>
		public static bool ValidateCache(ILinkCheck linkCheck)
		{
			if (linkCheck == null)
			{
				throw new ArgumentNullException("linkCheck");
			}
			if (linkCheck.ResourceType == ResourceType.Embedded && ContentTypesHelper.IsHtml(linkCheck.ContentType))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Finds the duplicates.
		/// </summary>
		/// <typeparam name="TSource">The type of the t source.</typeparam>
		/// <typeparam name="TKey">The type of the t key.</typeparam>
		/// <param name="data">The data.</param>
		/// <param name="keySelector">The key selector.</param>
		/// <returns>The list of duplicates.</returns>
		/// <exception cref="ArgumentNullException">
		/// data
		/// or
		/// keySelector
		/// </exception>
		public static TSource[] FindDuplicates<TSource, TKey>(IEnumerable<TSource> data, Func<TSource, TKey> keySelector)
		{
			if (data == null)
			{
				throw new ArgumentNullException("data");
			}
			if (keySelector == null)
			{
				throw new ArgumentNullException("keySelector");
			}
			var result = data.GroupBy(keySelector);
			var list = new List<TSource>();
			foreach (var i in result)
			{
				// Count re-enumerates each group. Only groups with two or more members count, and
				// only the first item of each is returned.
				if (i.Count() > 1)
				{
					list.Add(i.First());
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// Finds the duplicates grouped.
		/// </summary>
		/// <typeparam name="TSource">The type of the t source.</typeparam>
		/// <typeparam name="TKey">The type of the t key.</typeparam>
		/// <param name="data">The data.</param>
		/// <param name="keySelector">The key selector.</param>
		/// <returns>The list of duplicates grouped.</returns>
		/// <exception cref="ArgumentNullException">
		/// data
		/// or
		/// keySelector
		/// </exception>
		public static TSource[][] FindDuplicatesGrouped<TSource, TKey>(IEnumerable<TSource> data, Func<TSource, TKey> keySelector)
		{
			if (data == null)
			{
				throw new ArgumentNullException("data");
			}
			if (keySelector == null)
			{
				throw new ArgumentNullException("keySelector");
			}
			var result = data.GroupBy(keySelector);
			var list = new List<TSource[]>();
			foreach (var i in result)
			{
				if (i.Count() > 1)
				{
					list.Add(i.ToArray());
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// Reports the duplicates.
		/// </summary>
		/// <typeparam name="TSource">The type of the t source.</typeparam>
		/// <typeparam name="TKey">The type of the t key.</typeparam>
		/// <param name="data">The data.</param>
		/// <param name="keySelector">The key selector.</param>
		/// <param name="context">The context.</param>
		public static void ReportDuplicates<TSource, TKey>(IEnumerable<TSource> data, Func<TSource, TKey> keySelector, IAnalysisContext context) where TSource : IHasSourcePosition
		{
			// Both the specific warning switch and the global warnings switch must be on before
			// grouping work is done.
			if (!context.Settings.IsEnabled(WarningCode.DuplicateTag))
			{
				return;
			}
			if (!context.Settings.IncludeWarnings)
			{
				return;
			}
			var list = FindDuplicatesGrouped(data, keySelector);
			foreach (var i in list)
			{
				var w = new AnalysisWarning(WarningCode.DuplicateTag, null);
				// Items with no position are dropped; the cast assumes every ISourcePosition here
				// is a SourcePosition.
				w.SourcePositions = i.Select(p => p.SourcePosition).Where(q => q != null).Cast<SourcePosition>().ToArray();
				context.OnWarning(w);
			}
		}

		/// <summary>
		/// Determines whether the specified html node is empty.
		/// </summary>
		/// <param name="node">The node.</param>
		/// <returns><c>true</c> if the specified node is empty; otherwise, <c>false</c>.</returns>
		/// <exception cref="ArgumentNullException">node</exception>
		public static bool IsEmpty(this IHtmlNode node)
		{
			if (node == null)
			{
				throw new ArgumentNullException("node");
			}
			return string.IsNullOrWhiteSpace(node.InnerHtml) && node.Attributes.Length == 0;
		}

		/// <summary>
		/// Gets outer HTML of the attribute.
		/// </summary>
		/// <param name="attribute">The attribute.</param>
		/// <returns>The attribute raw HTML.</returns>
		/// <exception cref="ArgumentNullException">attribute</exception>
		public static string GetOuterHtml(this IHtmlAttribute attribute)
		{
			if (attribute == null)
			{
				throw new ArgumentNullException("attribute");
			}
			return string.Format("{0}=\"{1}\"", attribute.Name, attribute.Value);
		}

		/// <summary>
		/// Determines whether the node has recursive parent by the specified parent name.
		/// </summary>
		/// <param name="node">The node.</param>
		/// <param name="parentName">Name of the parent.</param>
		/// <returns><c>true</c> if the specified node has the parent specified; otherwise, <c>false</c>.</returns>
		/// <exception cref="System.ArgumentNullException">node</exception>
		/// <exception cref="ArgumentNullOrWhiteSpaceException">parentName</exception>
		public static bool HasParent(this IHtmlNode node, string parentName)
		{
			if (node == null)
			{
				throw new ArgumentNullException("node");
			}
			if (string.IsNullOrWhiteSpace(parentName))
			{
				throw new ArgumentNullOrWhiteSpaceException(Resources.ArgumentCannotBeNullOrWhiteSpaceStringFormat);
			}
			var parent = node.ParentNode;
			while (parent != null)
			{
				if (string.Equals(parent.Name, parentName, StringComparison.OrdinalIgnoreCase))
				{
					return true;
				}
				parent = parent.ParentNode;
			}
			return false;
		}

		/// <summary>
		/// Determines whether the node has direct parent by the specified parent name.
		/// </summary>
		/// <param name="node">The node.</param>
		/// <param name="parentName">Name of the parent.</param>
		/// <returns><c>true</c> if the specified node has the parent specified; otherwise, <c>false</c>.</returns>
		/// <exception cref="ArgumentNullException">node</exception>
		/// <exception cref="ArgumentNullOrWhiteSpaceException">parentName</exception>
		public static bool HasDirectParent(this IHtmlNode node, string parentName)
		{
			if (node == null)
			{
				throw new ArgumentNullException("node");
			}
			if (string.IsNullOrWhiteSpace(parentName))
			{
				throw new ArgumentNullOrWhiteSpaceException(Resources.ArgumentCannotBeNullOrWhiteSpaceStringFormat);
			}
			var parent = node.ParentNode;
			return parent != null && string.Equals(parent.Name, parentName, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Skips.
		/// </summary>
		/// <param name="node">The node.</param>
		/// <returns><c>true</c> if the node is skipped, <c>false</c> otherwise.</returns>
		/// <exception cref="ArgumentNullException">node</exception>
		public static bool Skip(IHtmlNode node)
		{
			if (node == null)
			{
				throw new ArgumentNullException("node");
			}
			// Skip root nodes, excluded elements and text nodes
			if (node.ParentNode == null || ExcludedInlineTextElements.Contains(node.Name.ToLowerInvariant()) || ExcludedInlineTextElements.Contains(node.ParentNode.Name.ToLowerInvariant()) || string.Equals(node.Name, HtmlElements.Text, StringComparison.OrdinalIgnoreCase) || string.Equals(node.ParentNode.Name, HtmlElements.Text, StringComparison.OrdinalIgnoreCase))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Skips the not encoded chars.
		/// </summary>
		/// <param name="node">The node.</param>
		/// <returns><c>true</c> if the node is skipped, <c>false</c> otherwise.</returns>
		public static bool SkipNotEncodedChars(DomNode node)
		{
			if (node == null)
			{
				throw new ArgumentNullException("node");
			}
			// Skip root nodes, nodes within excluded elements and nodes with cdata
			if (node.Parent == null || (node.Parent.Name != null && ExcludedInlineTextElements.Contains(node.Parent.Name.ToLowerInvariant())) || node.Type == DomNodeType.CData)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Gets the position of html node.
		/// </summary>
		/// <param name="node">The node.</param>
		/// <returns>The stream position.</returns>
		/// <exception cref="ArgumentNullException">node</exception>
		public static StreamPosition GetPosition(this IHtmlNode node)
		{
			if (node == null)
			{
				throw new ArgumentNullException("node");
			}
			return new StreamPosition(node.StreamPosition, node.OuterLength);
		}

		/// <summary>
		/// Gets the position of the html attribute.
		/// </summary>
		/// <param name="attribute">The attribute.</param>
		/// <returns>The stream position.</returns>
		/// <exception cref="ArgumentNullException">attribute</exception>
		public static StreamPosition GetPosition(this IHtmlAttribute attribute)
		{
			if (attribute == null)
			{
				throw new ArgumentNullException("attribute");
			}
			// The 3 covers the '=' and two quotes around the value. Example: title="ab" gives 5 +
			// 2 + 3 = 10. Minimised attributes with an empty value have none of these, so they add
			// 0.
			var plus = 3;
			if (string.IsNullOrEmpty(attribute.Value))
			{
				var a = HtmlDefinitions.GetAttribute(attribute.ParentNode.Name, attribute.Name);
				if (a != null && a.MinimizationAllowed)
				{
					plus = 0;
				}
			}
			// Throws if Value is null, since the null check above only adjusts the padding.
			return new StreamPosition(attribute.StreamPosition, attribute.Name.Length + attribute.Value.Length + plus);
		}

		/// <summary>
		/// Gets the document-node by streamPosition.
		/// </summary>
		/// <param name="document">The document.</param>
		/// <param name="streamPosition">The stream position.</param>
		/// <returns>The founded node.</returns>
		public static IHtmlNode GetNodeByStreamPosition(IHtmlDocument document, int streamPosition)
		{
			// LastOrDefault over a document-order walk returns the deepest element that covers the
			// position. Boundaries are inclusive, so a position right at an element's end still
			// matches it.
			return document?.DocumentNode.DescendantsAndSelf().LastOrDefault(i => i.StreamPosition <= streamPosition && i.StreamPosition + i.OuterLength >= streamPosition && i.NodeType.In(HtmlNodeType.Element, HtmlNodeType.Document));
		}

		/// <summary>
		/// Gets the text(s).
		/// </summary>
		/// <param name="node">The node.</param>
		/// <param name="elementType">Type of the element.</param>
		/// <returns>The texts by stream positions.</returns>
		internal static TagText[] GetTexts(IHtmlNode node, ElementType elementType)
		{
			var texts = new List<TagText>();
			switch (elementType)
			{
				case ElementType.Unknown:
				case ElementType.Heading:
				case ElementType.Link:
				case ElementType.Text:
					texts.Add(new TagText(node, node.InnerText));
					// The title is read from the parent, because for text nodes the parent is the
					// element that owns it. A root node with no parent throws here.
					texts.Add(new TagText(node, node.ParentNode.GetAttributeValue(HtmlAttributes.Title, string.Empty), HtmlAttributes.Title));
					break;
				case ElementType.Meta:
					var name = node.GetAttributeValue(HtmlAttributes.Name, string.Empty);
					if (string.Equals(name, MetaNames.Description, StringComparison.OrdinalIgnoreCase) || string.Equals(name, MetaNames.Keywords, StringComparison.OrdinalIgnoreCase))
					{
						texts.Add(new TagText(node, node.GetAttributeValue(HtmlAttributes.Content, string.Empty), HtmlAttributes.Content));
					}
					break;
				case ElementType.Title:
					texts.Add(new TagText(node, node.InnerText)
						{
							DontHaveChildElements = true
						});
					break;
				case ElementType.Image:
					texts.Add(new TagText(node, node.GetAttributeValue(HtmlAttributes.Alt, string.Empty), HtmlAttributes.Alt));
					break;
				default:
					throw new ArgumentOutOfRangeException("elementType");
			}
			// Blank texts, including missing attributes that default to empty, are filtered out
			// here rather than at each case.
			return texts.Where(i => !string.IsNullOrWhiteSpace(i.Text)).ToArray();
		}

		/// <summary>
		/// Determines whether [is inline] [the specified tag name].
		/// </summary>
		/// <param name="tagName">Name of the tag.</param>
		/// <returns><c>true</c> if is inline tag; otherwise, <c>false</c>.</returns>
		public static bool IsInline(string tagName)
		{
			return InlineHtmlTags.Contains(tagName, StringComparer.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Gets the name of the tag. If tag is type of text, return parent tag name.
		/// </summary>
		/// <param name="node">The node.</param>
		/// <returns>The tag name.</returns>
		/// <exception cref="ArgumentNullException">node</exception>
		public static string GetTagName(this IHtmlNode node)
		{
			if (node == null)
			{
				throw new ArgumentNullException("node");
			}
			if (!node.Name.Equals(HtmlElements.Text))
			{
				return node.Name;
			}
			// A text node reports its parent's tag name in lowercase, so element checks compare
			// against lowercase names.
			return node.ParentNode.Name.ToLowerInvariant();
		}

		/// <summary>
		/// Gets the parent xp path.
		/// </summary>
		/// <param name="node">The node.</param>
		/// <returns>The xpath.</returns>
		/// <exception cref="ArgumentNullException">node</exception>
		public static string GetParentXPath(this IHtmlNode node)
		{
			if (node == null)
			{
				throw new ArgumentNullException("node");
			}
			var parent = node.Name.Equals(HtmlElements.Text) ? node.ParentNode : node;
			// Inline ancestors are skipped so the XPath points to the nearest block-level
			// container. This throws if the walk runs past the root.
			while (IsInline(parent.Name))
			{
				parent = parent.ParentNode;
			}
			return parent.XPath;
		}

		/// <summary>
		/// Gets the element.
		/// </summary>
		/// <param name="node">The node.</param>
		/// <returns>The HTML element.</returns>
		/// <exception cref="ArgumentNullException">node</exception>
		public static ElementType GetElement(this IHtmlNode node)
		{
			if (node == null)
			{
				throw new ArgumentNullException("node");
			}
			var name = GetTagName(node);
			if (name == HtmlElements.Heading1 || name == HtmlElements.Heading2 || name == HtmlElements.Heading3 || name == HtmlElements.Heading4 || name == HtmlElements.Heading5 || name == HtmlElements.Heading6)
			{
				return ElementType.Heading;
			}
			if (name == HtmlElements.Title)
			{
				return ElementType.Title;
			}
			if (name == HtmlElements.Text)
			{
				return ElementType.Text;
			}
			if (name == HtmlElements.Link)
			{
				return ElementType.Link;
			}
			if (name == HtmlElements.Meta)
			{
				return ElementType.Meta;
			}
			if (name == HtmlElements.Image)
			{
				return ElementType.Image;
			}
			return ElementType.Unknown;
		}

		/// <summary>
		/// Maps the HAP parse warning onto AP warning code.
		/// </summary>
		/// <param name="code">The code.</param>
		/// <returns>Warning code or null, if no equivalent exist.</returns>
		/// <exception cref="ArgumentOutOfRangeException">code;Unknown value</exception>
		public static WarningCode? ToWarningCode(HtmlParseErrorCode code)
		{
			switch (code)
			{
				case HtmlParseErrorCode.TagNotClosed:
					return WarningCode.CloseTagNotFound;
				case HtmlParseErrorCode.TagNotOpened:
					return WarningCode.OpenTagNotFound;
				case HtmlParseErrorCode.CharsetMismatch:
				case HtmlParseErrorCode.EndTagNotRequired:
				case HtmlParseErrorCode.EndTagInvalidHere:
					break;
				default:
					// Unmapped parse codes throw instead of returning null, so any new code must
					// be added here.
					throw new ArgumentOutOfRangeException("code");
			}
			return null;
		}

		/// <summary>
		/// Determines whether the node contains specific attribute.
		/// </summary>
		/// <param name="node">The node.</param>
		/// <param name="attribute">The attribute.</param>
		/// <returns><c>true</c> if the node contains attribute; otherwise, <c>false</c>.</returns>
		/// <exception cref="ArgumentNullException">node</exception>
		public static bool ContainsAttribute(this IHtmlNode node, string attribute)
		{
			if (node == null)
			{
				throw new ArgumentNullException("node");
			}
			return node.Attributes.Any(i => string.Equals(i.Name, attribute, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Gets the value of the attribute in the node. If the node doesn't contain this attribute, it retuns default value.
		/// </summary>
		/// <param name="node">The node.</param>
		/// <param name="name">The attribute.</param>
		/// <param name="defaultValue">The default value.</param>
		/// <returns>The attribute value or default value.</returns>
		public static string GetAttributeValue(this IBaseHtmlNode node, string name, string defaultValue)
		{
			var htmlNode = node as IHtmlNode;
			if (htmlNode == null)
			{
				return defaultValue;
			}
			return htmlNode.GetAttributeValue(name, defaultValue);
		}

		/// <summary>
		/// Gets all children (recursive select).
		/// </summary>
		/// <param name="node">The node to select children from.</param>
		/// <param name="nodeNames">The node names.</param>
		/// <returns>Array of child nodes.</returns>
		/// <exception cref="ArgumentNullException">node</exception>
		public static IHtmlNode[] SelectChildren(this IHtmlNode node, params string[] nodeNames)
		{
			if (node == null)
			{
				throw new ArgumentNullException("node");
			}
			var list = new List<IHtmlNode>();
			foreach (var child in node.ChildNodes)
			{
				if (nodeNames.Contains(child.Name, StringComparer.OrdinalIgnoreCase))
				{
					list.Add(child);
				}
				if (child.ChildNodes.Length != 0)
				{
					// Recursion is depth-first. A match is added before its own descendants, so
					// nested matches follow their ancestor in the result.
					list.AddRange(SelectChildren(child, nodeNames));
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// Determines whether the node contains file input.
		/// </summary>
		/// <param name="node">The node.</param>
		/// <returns><c>true</c> if the specified node contains file; otherwise, <c>false</c>.</returns>
		/// <exception cref="ArgumentNullException">node</exception>
		public static bool ContainsFileInputs(IHtmlNode node)
		{
			if (node == null)
			{
				throw new ArgumentNullException("node");
			}
			var inputs = SelectChildren(node, HtmlElements.Input);
			if (inputs.Length == 0)
			{
				return false;
			}
			foreach (var input in inputs)
			{
				if (string.Equals(input.GetAttributeValue(HtmlAttributes.Type, null), HtmlTypeAttribute.File, StringComparison.OrdinalIgnoreCase))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Determines whether the document is a valid HTML by the HTML specification.
		/// </summary>
		/// <param name="document">The document.</param>
		/// <returns><c>true</c> if is html post 4.1; otherwise, <c>false</c>.</returns>
		/// <exception cref="ArgumentNullException">document</exception>
		public static bool IsValidHtml(IHtmlDocument document)
		{
			if (document == null)
			{
				throw new ArgumentNullException("document");
			}
			foreach (var subNode in document.DocumentNode.ChildNodes)
			{
				if (string.Equals(subNode.Name, HtmlElements.Html, StringComparison.OrdinalIgnoreCase))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Determines whether the status code is success.
		/// </summary>
		/// <param name="statusCode">The status code.</param>
		/// <returns><c>true</c> if the status code is success; otherwise, <c>false</c>.</returns>
		public static bool IsStatusCodeSuccess(StatusCode statusCode)
		{
			// Redirects count as success. So do codes below 100, since everything non-zero under
			// 300 falls in Success.
			return StatusCodeToType(statusCode).In(StatusCodeCategory.Success, StatusCodeCategory.Redirect);
		}

		/// <summary>
		/// Casts the status code to status code type.
		/// </summary>
		/// <param name="statusCode">The status code.</param>
		/// <returns>The status code type.</returns>
		public static StatusCodeCategory StatusCodeToType(StatusCode statusCode)
		{
			var code = (int)statusCode;
			if (code == 0)
			{
				return StatusCodeCategory.NoResponse;
			}
			if (code < 300)
			{
				return StatusCodeCategory.Success;
			}
			if (code >= 300 && code < 400)
			{
				return StatusCodeCategory.Redirect;
			}
			if (code >= 400 && code < 500)
			{
				return StatusCodeCategory.ClientError;
			}
			if (code >= 500 && code < 600)
			{
				return StatusCodeCategory.ServerError;
			}
			return StatusCodeCategory.Unknown;
		}

		/// <summary>
		/// Copies the values of one source position into another.
		/// </summary>
		/// <param name="source">The source.</param>
		/// <param name="target">The target.</param>
		/// <exception cref="ArgumentNullException">source</exception>
		public static void CopyValues(this ISourcePosition source, SourcePosition target)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}
			target.ColumnNumber = source.ColumnNumber;
			target.LineNumber = source.LineNumber;
			target.StreamPosition = source.StreamPosition;
			target.XPath = source.XPath;
		}

		/// <summary>
		/// Check if the nodes parent contains do-not-validate element like script or style.
		/// </summary>
		/// <param name="node">The node.</param>
		/// <returns><c>true</c>, if has do not validate parent; otherwise <c>false</c>.</returns>
		/// <exception cref="ArgumentNullException">node</exception>
		public static bool HasDontValidateParent(IHtmlNode node)
		{
			if (node == null)
			{
				throw new ArgumentNullException("node");
			}
			var parentNode = node.ParentNode;
			while (parentNode != null)
			{
				if (parentNode.NodeType == HtmlNodeType.Element)
				{
					var tag = HtmlDefinitions.GetTag(parentNode.Name);
					if (tag != null && tag.DontValidate)
					{
						return true;
					}
				}
				parentNode = parentNode.ParentNode;
			}
			return false;
		}

		/// <summary>
		/// Gets the SitePage instance.
		/// </summary>
		/// <param name="requestUrl">The request url.</param>
		/// <param name="siteAnalyzer">The site analyzer.</param>
		/// <returns>The found page.</returns>
		/// <exception cref="ArgumentNullException">siteAnalyzer</exception>
		/// <exception cref="ArgumentNullOrWhiteSpaceException">requestUrl</exception>
		public static SitePage GetSitePage(string requestUrl, ISiteAnalyzer siteAnalyzer)
		{
			if (siteAnalyzer == null)
			{
				throw new ArgumentNullException("siteAnalyzer");
			}
			if (string.IsNullOrWhiteSpace(requestUrl))
			{
				throw new ArgumentNullOrWhiteSpaceException(Resources.ArgumentCannotBeNullOrWhiteSpaceStringFormat);
			}
			return siteAnalyzer.Data.GetByUrl(requestUrl);
		}

		/// <summary>
		/// Gets the SitePage instance.
		/// </summary>
		/// <param name="pageId">The page id.</param>
		/// <param name="siteAnalyzer">The site analyzer.</param>
		/// <returns>The found page.</returns>
		public static SitePage GetSitePage(int pageId, ISiteAnalyzer siteAnalyzer)
		{
			return siteAnalyzer.Data.GetById(pageId);
		}

		/// <summary>
		/// Sets the reference to site page.
		/// </summary>
		/// <param name="page">The page.</param>
		/// <exception cref="ArgumentNullException">page</exception>
		public static void SetReferenceToSitePage(SitePage page)
		{
			if (page == null)
			{
				throw new ArgumentNullException("page");
			}
			SetPageInstance(page, page.Errors);
			SetPageInstance(page, page.Warnings);
			// Only occurrences that belong to this page get the back reference; shared link-check
			// entries for other pages are left alone.
			SetPageInstance(page, page.LinksCheckerList.SelectMany(i => i.Occurrences).Where(i => i.PageId == page.Id));
			if (page.Load != null)
			{
				SetPageInstance(page, page.Load.Checksum);
				SetPageInstance(page, page.Load.ContentSize);
				SetPageInstance(page, page.Load.LoadingTime);
			}
			if (page.Http != null)
			{
				SetPageInstance(page, page.Http.Certificate);
				SetPageInstance(page, page.Http.Cookies);
				SetPageInstance(page, page.Http.Headers);
			}
			if (page.Seo != null)
			{
				SetPageInstance(page, page.Seo.Content);
				SetPageInstance(page, page.Seo.Keywords);
				SetPageInstance(page, page.Seo.SeoTips);
			}
			if (page.Content != null)
			{
				SetPageInstance(page, page.Content.Emails);
				SetPageInstance(page, page.Content.Headings);
				SetPageInstance(page, page.Content.Images);
				SetPageInstance(page, page.Content.Links);
				SetPageInstance(page, page.Content.Spellcheck);
				// Spellcheck must be non-null here, because SelectMany throws on a null source
				// even though SetPageInstance accepts null.
				SetPageInstance(page, page.Content.Spellcheck.SelectMany(i => i.Items));
				SetPageInstance(page, page.Content.DataExtraction);
				SetPageInstance(page, page.Content.Doctype);
			}
			if (page.Html != null)
			{
				SetPageInstance(page, page.Html.EmbeddedContent);
				SetPageInstance(page, page.Html.Forms);
				SetPageInstance(page, page.Html.MetaTags);
				SetPageInstance(page, page.Html.ResourceLinks);
				SetPageInstance(page, page.Html.Scripts);
				SetPageInstance(page, page.Html.Styles);
				SetPageInstance(page, page.Html.Dtd);
			}
		}

		private static void SetPageInstance<T>(SitePage page, IEnumerable<T> collection) where T : PageItem
		{
			if (collection == null) return;
			foreach (var item in collection)
			{
				item.Page = page;
			}
		}

		private static void SetPageInstance(SitePage page, PageSeoTip[] collection)
		{
			if (collection == null) return;
			foreach (var item in collection)
			{
				item.Page = page;
			}
		}

		private static void SetPageInstance(SitePage page, PageItem item)
		{
			if (item == null) return;
			item.Page = page;
		}

		/// <summary>
		/// Generates string from collection of line items.
		/// </summary>
		/// <param name="items">The collection of line items.</param>
		/// <returns>The string.</returns>
		/// <exception cref="ArgumentNullException">items</exception>
		public static string GenerateString(this IEnumerable<StringItem> items)
		{
			if (items == null)
			{
				throw new ArgumentNullException("items");
			}
			var sb = new StringBuilder();
			foreach (var item in items)
			{
				sb.AppendLine(item.Content);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Sorts the alphabetically.
		/// </summary>
		/// <param name="collection">The collection.</param>
		/// <exception cref="ArgumentNullException">collection</exception>
		public static void SortAlphabetically(this IList<StringItem> collection)
		{
			if (collection == null)
			{
				throw new ArgumentNullException("collection");
			}
			CollectionsHelper.Sort(collection, i => i.Content);
		}

		/// <summary>
		/// Shows the certificate.
		/// </summary>
		/// <param name="netProvider">The net provider.</param>
		/// <param name="taskWorkerFactory">The task worker factory.</param>
		/// <param name="url">The URL.</param>
		/// <param name="settings">The settings.</param>
		public static void ShowCertificate(INetProvider netProvider, ITaskWorkerFactory taskWorkerFactory, Uri url, ProjectSettings settings)
		{
			if (netProvider == null)
			{
				throw new ArgumentNullException("netProvider");
			}
			if (taskWorkerFactory == null)
			{
				throw new ArgumentNullException("taskWorkerFactory");
			}
			if (url == null)
			{
				throw new ArgumentNullException("url");
			}
			if (settings == null)
			{
				throw new ArgumentNullException("settings");
			}
			// The certificate is fetched on a worker; the dialog opens in OnFinish and only when a
			// certificate was obtained. Failures are silent.
			var worker = taskWorkerFactory.Create<X509Certificate>(CommonResources.Title_Certificate, TaskWorkerAction.None).SetQuiet().DoWork((w, p) => GetCertificate(netProvider, url, settings)).OnFinish(args =>
				{
					if (args.Result != null)
					{
						ShowCertificate(args.Result);
					}
				});
			worker.Run();
		}

		/// <summary>
		/// Shows the certificate.
		/// </summary>
		/// <param name="certificate">The certificate.</param>
		/// <exception cref="System.ArgumentNullException">certificate</exception>
		public static void ShowCertificate(X509Certificate certificate)
		{
			if (certificate == null)
			{
				throw new ArgumentNullException("certificate");
			}
			X509Certificate2UI.DisplayCertificate(new X509Certificate2(certificate));
		}

		/// <summary>
		/// Saves the certificate.
		/// </summary>
		/// <param name="netProvider">The net provider.</param>
		/// <param name="fileManager">The file manager.</param>
		/// <param name="taskWorkerFactory">The task worker factory.</param>
		/// <param name="appHub">The application hub.</param>
		/// <param name="optionsManager">The options manager.</param>
		/// <param name="dialogHelper">The dialog helper.</param>
		/// <param name="url">The URL.</param>
		/// <param name="settings">The settings.</param>
		public static void SaveCertificate(INetProvider netProvider, IFileManager fileManager,  ITaskWorkerFactory taskWorkerFactory, IAppHub appHub, IOptionsManager optionsManager, IDialogHelper dialogHelper, Uri url, ProjectSettings settings)
		{
			if (netProvider == null)
			{
				throw new ArgumentNullException("netProvider");
			}
			if (fileManager == null)
			{
				throw new ArgumentNullException("fileManager");
			}
			if (taskWorkerFactory == null)
			{
				throw new ArgumentNullException("taskWorkerFactory");
			}
			if (appHub == null)
			{
				throw new ArgumentNullException("appHub");
			}
			if (optionsManager == null)
			{
				throw new ArgumentNullException("optionsManager");
			}
			if (dialogHelper == null)
			{
				throw new ArgumentNullException("dialogHelper");
			}
			if (url == null)
			{
				throw new ArgumentNullException("url");
			}
			if (settings == null)
			{
				throw new ArgumentNullException("settings");
			}
			var worker = taskWorkerFactory.Create<X509Certificate>(CommonResources.Title_Certificate, TaskWorkerAction.None).DoWork((w, p) =>
				{
					var cert = GetCertificate(netProvider, url, settings);
					if (cert == null)
					{
						return;
					}
					// The call runs on the worker thread, and the file dialog is shown from there.
					SaveCertificate(new X509Certificate(cert), appHub, optionsManager, fileManager, dialogHelper);
				});
			worker.Run();
		}

		/// <summary>
		/// Saves the certificate.
		/// </summary>
		/// <param name="certificate">The certificate.</param>
		/// <param name="appHub">The application hub.</param>
		/// <param name="optionsManager">The options manager.</param>
		/// <param name="fileManager">The file manager.</param>
		/// <param name="dialogHelper">The dialog helper.</param>
		/// <exception cref="ArgumentNullException">
		/// certificate
		/// or
		/// appHub
		/// or
		/// optionsManager
		/// or
		/// fileManager
		/// or
		/// dialogHelper
		/// </exception>
		public static void SaveCertificate(X509Certificate certificate, IAppHub appHub, IOptionsManager optionsManager, IFileManager fileManager, IDialogHelper dialogHelper)
		{
			if (certificate == null)
			{
				throw new ArgumentNullException("certificate");
			}
			if (appHub == null)
			{
				throw new ArgumentNullException("appHub");
			}
			if (optionsManager == null)
			{
				throw new ArgumentNullException("optionsManager");
			}
			if (fileManager == null)
			{
				throw new ArgumentNullException("fileManager");
			}
			if (dialogHelper == null)
			{
				throw new ArgumentNullException("dialogHelper");
			}
			try
			{
				var filter = FileSystemHelper.CombineDialogFilters(DialogFilters.SavePfx, DialogFilters.SaveCer, DialogFilters.SaveP12);
				string fileName;
				int filterIndex;
				if (!fileManager.SaveFile(LocationGroup.Certificate, CommonResources.FileDialog_ExportCertificate, filter, null, out fileName, out filterIndex))
				{
					return;
				}
				X509ContentType type;
				switch (filterIndex)
				{
					// These cases follow the order of the filters combined above: PFX, CER, P12.
					// Both PFX and P12 export as PKCS#12. Reordering the filters breaks this
					// mapping.
					case 1:
						type = X509ContentType.Pfx;
						break;
					case 2:
						type = X509ContentType.Cert;
						break;
					case 3:
						type = X509ContentType.Pfx;
						break;
					default:
						throw new IndexOutOfRangeException();
				}
				// Export of a certificate without a private key to PFX may throw; the catch below
				// reports that to the user.
				var output = certificate.Export(type);
				File.WriteAllBytes(fileName, output);
				// This gives the written file time to appear before Explorer is asked to select
				// it.
				Thread.Sleep(200);
				FileSystemHelper.SelectInFileExplorer(fileName);
				UIHelper.DataWasExportedDialog(dialogHelper, appHub, optionsManager, null, CommonResources.DialogText_CertificateExported);
			}
			catch (Exception e)
			{
				// The inner exception message is preferred when there is one, because it carries
				// the underlying cause.
				dialogHelper.ShowError(e.InnerException?.Message ?? e.Message);
			}
		}

		/// <summary>
		/// Gets the certificate.
		/// </summary>
		/// <param name="netProvider">The net provider.</param>
		/// <param name="url">The URL.</param>
		/// <param name="settings">The settings.</param>
		/// <returns>The X509Certificate.</returns>
		/// <exception cref="ArgumentNullException">
		/// netProvider
		/// or
		/// url
		/// or
		/// settings
		/// </exception>
		private static X509Certificate GetCertificate(INetProvider netProvider, Uri url, ProjectSettings settings)
		{
			if (netProvider == null)
			{
				throw new ArgumentNullException("netProvider");
			}
			if (url == null)
			{
				throw new ArgumentNullException("url");
			}
			if (settings == null)
			{
				throw new ArgumentNullException("settings");
			}
			try
			{
				var req = netProvider.CreateWebRequest(url, RequestCacheLevel.BypassCache);
				var resp = netProvider.GetWebResponse(UrlLogSource.Analyzer, req);
				// Reading up to 10 bytes makes the TLS handshake finish, so the ServicePoint then
				// holds the server certificate.
				GetBytesData(resp, 10, settings.DownloadSpeedLimit);
				resp.Dispose();
				// ServicePoint is shared per host, so this is the certificate of the last
				// connection to that host. Any failure yields null.
				return req.ServicePoint.Certificate;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Determines whether the cert is self signed.
		/// </summary>
		/// <param name="cert">The cert.</param>
		/// <returns><c>true</c> if the specified cert is self signed; otherwise, <c>false</c>.</returns>
		/// <exception cref="ArgumentNullException">cert</exception>
		public static bool IsSelfSigned(X509Certificate2 cert)
		{
			if (cert == null)
			{
				throw new ArgumentNullException("cert");
			}
			string authorityKeyIdentifierHash = null;
			string subjectKeyIdentifierHash = null;
			foreach (var ext in cert.Extensions)
			{
				if (string.Equals(ext.Oid.FriendlyName, Resources.CertificateExtension_AuthorityId, StringComparison.Ordinal))
				{
					// The key identifier is the optional [0] field right after the SEQUENCE header.
					var raw = ext.RawData;
					var at = raw[1] > 0x80 ? 2 + (raw[1] & 0x7F) : 2;
					authorityKeyIdentifierHash = raw.Length > at + 1 && raw[at] == 0x80 ? SecurityHelper.CreateChecksum(raw.Skip(at + 2).Take(raw[at + 1]).ToArray(), HashAlgorithms.SHA256) : null;
				}
				else if (string.Equals(ext.Oid.FriendlyName, Resources.CertificateExtension_SubjectIdentifier, StringComparison.Ordinal))
				{
					// The key identifier is the OCTET STRING's content, after its two header bytes.
					subjectKeyIdentifierHash = SecurityHelper.CreateChecksum(ext.RawData.Skip(2).ToArray(), HashAlgorithms.SHA256);
				}
			}
			// When both key identifiers exist, their equality decides the result. Only the
			// identifier values are hashed, not the two extensions' differing encodings.
			if (authorityKeyIdentifierHash != null && subjectKeyIdentifierHash != null)
			{
				return string.Equals(authorityKeyIdentifierHash, subjectKeyIdentifierHash, StringComparison.Ordinal);
			}
			var issuer = cert.Issuer;
			var subject = cert.Subject;
			// Without both identifiers, an issuer equal to the subject, ignoring case, counts as
			// self-signed.
			if (string.Equals(issuer, subject, StringComparison.OrdinalIgnoreCase))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Merges the styles.
		/// </summary>
		/// <param name="page">The page.</param>
		/// <param name="styles">The styles.</param>
		/// <param name="htmlDocumentService">The HTML document service.</param>
		/// <returns>Merged styles by stylesheet type.</returns>
		/// <exception cref="ArgumentNullException">
		/// page
		/// or
		/// styles
		/// or
		/// htmlDocumentService
		/// </exception>
		public static string MergeStyles(SitePage page, PageStyle[] styles, IHtmlDocumentService htmlDocumentService)
		{
			if (page == null)
			{
				throw new ArgumentNullException("page");
			}
			if (styles == null)
			{
				throw new ArgumentNullException("styles");
			}
			if (htmlDocumentService == null)
			{
				throw new ArgumentNullException("htmlDocumentService");
			}
			if (styles.Length == 0)
			{
				return string.Empty;
			}
			var sb = new StringBuilder();
			foreach (var style in styles)
			{
				sb.AppendFormat(Resources.Pattern_StylePosition, style.SourcePosition);
				sb.AppendLine();
				sb.AppendLine(page.GetText(htmlDocumentService, style.SourcePosition));
				sb.AppendLine();
			}
			// Trim removes the trailing blank lines left by the last style block.
			return sb.ToString().Trim();
		}

		/// <summary>
		/// Converts to sourcecodelanguage.
		/// </summary>
		/// <param name="language">The language.</param>
		/// <returns>The SourceCodeLanguage.</returns>
		/// <exception cref="ArgumentOutOfRangeException">language</exception>
		public static SourceCodeLanguage ToSourceCodeLanguage(CodeMinifyLanguage language)
		{
			switch (language)
			{
				case CodeMinifyLanguage.Unknown:
					return SourceCodeLanguage.None;
				case CodeMinifyLanguage.Html:
					return SourceCodeLanguage.Html;
				case CodeMinifyLanguage.JavaScript:
					return SourceCodeLanguage.JavaScript;
				case CodeMinifyLanguage.Css:
					return SourceCodeLanguage.CSS;
				default:
					throw new ArgumentOutOfRangeException("language");
			}
		}

		/// <summary>
		/// Gets the language by content type.
		/// </summary>
		/// <param name="contentType">Type of the content.</param>
		/// <param name="throwOnNotSupported">if set to <c>true</c> throws <see cref="NotSupportedException"/>.</param>
		/// <returns>The AcCodeMinificationLanguage.</returns>
		/// <exception cref="ArgumentNullException">contentType</exception>
		/// <exception cref="NotSupportedException">Content type unknown</exception>
		public static CodeMinifyLanguage GetLanguageByContentType(string contentType, bool throwOnNotSupported)
		{
			if (contentType == null)
			{
				throw new ArgumentNullException("contentType");
			}
			contentType = contentType.ToLowerInvariant();
			if (ContentTypesHelper.IsHtml(contentType))
			{
				return CodeMinifyLanguage.Html;
			}
			if (contentType == ContentType.Css)
			{
				return CodeMinifyLanguage.Css;
			}
			if (contentType == ContentType.JavaScriptApplication || contentType == ContentType.JavaScript || contentType == ContentType.XJavaScript)
			{
				return CodeMinifyLanguage.JavaScript;
			}
			if (throwOnNotSupported)
			{
				throw new NotSupportedException(string.Format(Resources.NotSupportedContentTypeFormat, contentType));
			}
			return CodeMinifyLanguage.Unknown;
		}

		/// <summary>
		/// Returns a CodeMinificationResult by code minifier.
		/// </summary>
		/// <param name="codeMinifier">The code minifier.</param>
		/// <param name="url">The article URL.</param>
		/// <param name="sourceCode">The source code.</param>
		/// <param name="lang">The source code lang.</param>
		/// <param name="encoding">The encoding.</param>
		/// <returns>The code minification result.</returns>
		public static MinificationResult CreateMinificationResult(ICodeMinifier codeMinifier, string url, string sourceCode, CodeMinifyLanguage lang, Encoding encoding)
		{
			var result = new MinificationResult();
			var minifierResult = codeMinifier.Minify(url, CodeMinifierSourceType.Url, null, sourceCode, lang);
			// More than 90% of the code already minified counts as minified. A null percent with
			// IsAlreadyMinified set is reported as 1.0.
			if (minifierResult.IsAlreadyMinified || minifierResult.MinifiedPercent > 0.9)
			{
				result.IsMinified = true;
				result.MinifiedPercent = minifierResult.MinifiedPercent ?? 1.0;
			}
			else if (minifierResult.Success)
			{
				result.IsMinified = false;
				// This assumes a successful result always carries a percent; a null would throw
				// here.
				result.MinifiedPercent = minifierResult.MinifiedPercent.Value;
				result.MinifiedLength = encoding.GetBytes(minifierResult.Result).LongLength;
			}
			return result;
		}

		/// <summary>
		/// Parses the response into array of strings.
		/// </summary>
		/// <param name="response">The response.</param>
		/// <param name="settings">The settings.</param>
		/// <returns>The data instance.</returns>
		/// <exception cref="ArgumentNullException">settings</exception>
		public static BytesData GetBytesData(IWebResponse response, ProjectSettings settings)
		{
			if (settings == null)
			{
				throw new ArgumentNullException("settings");
			}
			return GetBytesData(response, settings.DownloadBytesLimit, settings.DownloadSpeedLimit);
		}

		/// <summary>
		/// Parses the response into array of strings.
		/// </summary>
		/// <param name="response">The response.</param>
		/// <param name="downloadBytesLimit">The downloadBytesLimit value.</param>
		/// <param name="downloadSpeedLimit">The downloadSpeedLimit value.</param>
		/// <returns>The data instance.</returns>
		public static BytesData GetBytesData(IWebResponse response, int? downloadBytesLimit, int? downloadSpeedLimit)
		{
			var result = new BytesData();
			if (response != null)
			{
				using (var stream = response.GetResponseStream())
				{
					if (stream != null)
					{
						var contentBytes = StreamHelper.ReadStream(stream, downloadBytesLimit, downloadSpeedLimit);
						// The downloaded length is the raw, possibly compressed byte count, taken
						// before decompression.
						result.DownloadedContentLength = contentBytes.Length;
						result.ContentBytes = NetHelper.Decompress(response.ContentEncoding, contentBytes);
						result.UncompressedContentLength = result.ContentBytes.Length;
						result.Success = true;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Gets the text data.
		/// </summary>
		/// <param name="contentBytes">The content bytes.</param>
		/// <param name="responseContentType">Type of the response content.</param>
		/// <returns>The data instance.</returns>
		/// <exception cref="ArgumentNullException">contentBytes</exception>
		public static TextData GetTextData(byte[] contentBytes, string responseContentType)
		{
			if (contentBytes == null)
			{
				throw new ArgumentNullException("contentBytes");
			}
			var result = new TextData();
			result.Encoding = StreamHelper.DetectEncoding(contentBytes);
			result.ContentType = ParseContentType(responseContentType);
			// Try to guess content type, when the response don't contain the content type.
			if (string.IsNullOrWhiteSpace(result.ContentType) && contentBytes.Length > 0)
			{
				result.ContentType = FileSystemHelper.GetMimeTypeFromBytes(contentBytes);
			}
			result.SupportedContentType = ContentTypesHelper.GetSupportedType(result.ContentType, contentBytes, result.Encoding);
			// Success stays false when no encoding was detected, so binary content gets no source
			// text.
			if (result.Encoding != null)
			{
				int byteOrderMarkLength;
				result.SourceCode = GetSourceCode(contentBytes, result.Encoding, out byteOrderMarkLength);
				result.ByteOrderMarkLength = byteOrderMarkLength;
				result.Success = true;
			}
			return result;
		}

		/// <summary>
		/// Gets the text data.
		/// </summary>
		/// <param name="response">The response.</param>
		/// <param name="downloadBytesLimit">The downloadBytesLimit value.</param>
		/// <param name="downloadSpeedLimit">The downloadSpeedLimit value.</param>
		/// <returns>The data instance.</returns>
		public static TextData GetTextData(IWebResponse response, int? downloadBytesLimit, int? downloadSpeedLimit)
		{
			var result = GetBytesData(response, downloadBytesLimit, downloadSpeedLimit);
			if (result.Success)
			{
				return GetTextData(result.ContentBytes, response.ContentType);
			}
			return new TextData
				{
					Success = false
				};
		}

		/// <summary>
		/// Gets the source code.
		/// </summary>
		/// <param name="contentBytes">The content bytes.</param>
		/// <param name="encoding">The encoding.</param>
		/// <param name="byteOrderMarkLength">Length of the byte order mark.</param>
		/// <returns>The source code.</returns>
		/// <exception cref="ArgumentNullException">
		/// contentBytes
		/// or
		/// encoding
		/// </exception>
		public static string GetSourceCode(byte[] contentBytes, Encoding encoding, out int byteOrderMarkLength)
		{
			if (contentBytes == null)
			{
				throw new ArgumentNullException("contentBytes");
			}
			if (encoding == null)
			{
				throw new ArgumentNullException("encoding");
			}
			return encoding.GetString(StreamHelper.StripByteOrderMark(contentBytes, encoding, out byteOrderMarkLength));
		}

		/// <summary>
		/// Determines whether the URL is landing page.
		/// </summary>
		/// <param name="urlInfo">The URL info.</param>
		/// <returns><c>true</c> if the instance is landing page; otherwise, <c>false</c>.</returns>
		public static bool IsLandingPage(UrlInfo urlInfo)
		{
			if (urlInfo == null)
			{
				throw new ArgumentNullException("urlInfo");
			}
			// Only the bare domain or its www host with an empty or root path counts as a landing
			// page. Other subdomains never do.
			return ((string.IsNullOrEmpty(urlInfo.PathAndQuery) || urlInfo.PathAndQuery == Resources.Text_Slash) && (urlInfo.Host == urlInfo.DomainName || urlInfo.Host == Resources.Text_Www + urlInfo.DomainName));
		}

		/// <summary>
		/// Determines whether two URLs have same domain.
		/// </summary>
		/// <param name="domainHelper">The domain helper.</param>
		/// <param name="a">The first url.</param>
		/// <param name="b">The second url.</param>
		/// <returns><c>true</c> if the specified urls have same domains; otherwise, <c>false</c>.</returns>
		/// <exception cref="ArgumentNullException">
		/// domainHelper
		/// or
		/// a
		/// or
		/// b
		/// </exception>
		/// <exception cref="ArgumentNotValidException">
		/// a
		/// or
		/// b
		/// </exception>
		public static bool AreSameDomain(IDomainHelper domainHelper, Uri a, Uri b)
		{
			if (domainHelper == null)
			{
				throw new ArgumentNullException("domainHelper");
			}
			if (a == null)
			{
				throw new ArgumentNullException("a");
			}
			if (!a.IsAbsoluteUri)
			{
				throw new ArgumentNotValidException("a");
			}
			if (b == null)
			{
				throw new ArgumentNullException("b");
			}
			if (!b.IsAbsoluteUri)
			{
				throw new ArgumentNotValidException("b");
			}
			var domainA = domainHelper.GetDomainName(a.Host);
			var domainB = domainHelper.GetDomainName(b.Host);
			return domainA == domainB;
		}

		/// <summary>
		/// Converts to formattedstring.
		/// </summary>
		/// <param name="data">The data.</param>
		/// <returns>System.String.</returns>
		public static string ToFormattedString(this DnsRecordGroup[] data)
		{
			var text = CommonResources.DnsLookupPane_Text_Header.Replace(Resources.RegEx_VariablesPattern, Resources.Text_Dns) + Environment.NewLine;
			var result = data != null && data.Length > 0 ? string.Join(Environment.NewLine, data.Select(i => i.ToString())) : CommonResources.DnsLookup_Text_NoRecords;
			return text + result;
		}

		/// <summary>
		/// Parses the public suffix list.
		/// </summary>
		/// <param name="content">The content.</param>
		/// <returns>The array of domain suffixes.</returns>
		public static DomainSuffix[] ParsePublicSuffixList(string content)
		{
			// Lines are split on '\n' only, so Trim strips any trailing '\r'. Comment lines are
			// skipped, but an indented comment line is not recognised as one.
			var rows = content.Split(new[]
				{
					'\n'
				}, StringSplitOptions.RemoveEmptyEntries);
			var list = new List<DomainSuffix>();
			foreach (var row in rows)
			{
				if (!row.StartsWith(Resources.Slashes))
				{
					list.Add(new DomainSuffix(row.Trim()));
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// Checks the options.
		/// </summary>
		/// <param name="options">The options.</param>
		/// <exception cref="System.ArgumentException"></exception>
		public static void CheckOptions(SitemapParsingOptions options)
		{
			if (options.HasFlag(SitemapParsingOptions.OnlyLocation) && options.HasFlag(SitemapParsingOptions.Strict))
			{
				throw new ArgumentException(string.Format(Resources.FormatThe0ParameterCannotBeUsedWith1, SitemapParsingOptions.OnlyLocation, SitemapParsingOptions.Strict), nameof(options));
			}
		}

		/// <summary>
		/// Gets the system idle time.
		/// </summary>
		/// <param name="optionsManager">The options manager.</param>
		/// <returns>The idle time.</returns>
		public static int GetSystemIdleTime(IOptionsManager optionsManager)
		{
			if (optionsManager == null)
			{
				throw new ArgumentNullException("optionsManager");
			}
			// A configured idle time below 300 ms is raised to the minimum.
			return Math.Max(optionsManager.GetInt(ApplicationOptions.RequestIdleTimeSettingKey), MinimumIdleTime);
		}
	}
}
