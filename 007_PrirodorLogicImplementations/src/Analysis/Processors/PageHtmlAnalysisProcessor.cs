/*
 * Analyzes one HTML page. Analyze runs a fixed sequence of steps, and each step reads the parsed
 * document from the analysis context, fills one part of the PageHtml target, hands extracted links
 * to the context's link-check manager, and raises warnings through context.OnWarning. The target
 * is held in the Result field and shared by the instance steps, while the static steps only raise
 * warnings. Each step returns early when its Include setting is off, and every warning also needs
 * IncludeWarnings plus its own code enabled. CheckSecuredConnections reads lists that earlier
 * steps stored in Result, so the call order in Analyze matters, and an instance accepts only one
 * Analyze call.
 */
using Prirodor.API.Html;
using Prirodor.API.LinksChecking;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Content;
using Prirodor.Libraries.Html;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Interfaces.Html;
using Prirodor.Libraries.Interfaces.Processors;
using Prirodor.Libraries.LinksChecking;
using Prirodor.Libraries.Warnings;
using Prirodor.Libraries.Web;
using Prirodor.Libraries.Web.Html;
using Common;
using Common.Res;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Schema;

namespace Prirodor.Logic.Implementations.Analysis.Processors
{
	/// <summary>
	/// Represents an object that processes page HTML analysis.
	/// </summary>
	public class PageHtmlAnalysisProcessor : BaseAnalysisProcessor, IPageHtmlAnalysisProcessor
	{
		/// <summary>
		/// Represents a page HTML result.
		/// </summary>
		private PageHtml Result;

		/// <summary>
		/// Represents the DTD files catalog.
		/// </summary>
		private readonly IDtdFilesCatalog DtdFilesCatalog;

		/// <summary>
		/// Represents a safe domain helper.
		/// </summary>
		private readonly IDomainHelper DomainHelper;

		/// <summary>
		/// Represents MIME types of plug-in content.
		/// </summary>
		private static readonly string[] PluginMimeTypes = { @"application/x-shockwave-flash" };

		/// <summary>
		/// Represents the expected relations of resource links.
		/// </summary>
		private static readonly string[] ExpectedRels = { @"canonical" };

		/// <summary>
		/// Initializes a new instance of the <see cref="PageHtmlAnalysisProcessor"/> class.
		/// </summary>
		/// <param name="dtdFilesCatalog">The DTD files catalog.</param>
		/// <param name="domainHelper">The safe domain helper.</param>
		public PageHtmlAnalysisProcessor(IDtdFilesCatalog dtdFilesCatalog, IDomainHelper domainHelper)
		{
			// A null catalog or helper fails here, at construction, instead of later inside
			// ValidateDtd or the Link.Create calls that receive these instances.
			DtdFilesCatalog = dtdFilesCatalog ?? throw new ArgumentNullException(@"dtdFilesCatalog");
			DomainHelper = domainHelper ?? throw new ArgumentNullException(@"domainHelper");
		}

		/// <summary>
		/// Analyzes the specified HTML result.
		/// </summary>
		/// <param name="target">The target object.</param>
		/// <param name="context">The context.</param>
		/// <exception cref="System.InvalidOperationException">This processor is already called.</exception>
		public void Analyze(PageHtml target, IAnalysisContext context)
		{
			// Result doubles as the used flag. Once a first call has set it, any further Analyze
			// call on the same instance throws, so each processor serves exactly one page.
			if (Result != null)
				throw new InvalidOperationException(@"This processor is already called.");

			// Result is assigned before context is checked, so a call that then throws for a null
			// context still counts as the single allowed call.
			Result = target ?? throw new ArgumentNullException(@"target");

			if (context == null)
				throw new ArgumentNullException(@"context");

			// For a non-HTML page nothing is extracted or reported, and the target keeps whatever
			// values it already held.
			if (!context.Page.IsHtml)
				return;

			// ParseContent only raises warnings and stores nothing in Result, so its position in
			// the sequence affects only the order in which warnings are reported.
			ParseContent(context);
			ExtractMetaTags(context);
			ExtractForms(context);
			ExtractResourceLinks(context);
			ExtractScripts(context);
			ExtractStyles(context);
			ExtractEmbeddedContent(context);
			// This step must follow the Extract steps because it gathers links from
			// Result.ResourceLinks, Result.Scripts and Result.EmbeddedContent, which those steps
			// fill.
			CheckSecuredConnections(context);
			ValidateDtd(context);
		}

		/// <summary>
		/// Validates the DTD.
		/// </summary>
		/// <param name="context">The context.</param>
		private void ValidateDtd(IAnalysisContext context)
		{
			// DTD validation is opt-in. When it is off, DtdValidationError and Dtd on the result
			// are left untouched.
			if (!context.Settings.IncludeDtd)
				return;

			var DtdPublic = context.Page.Content.Doctype;

			// Together with the next two guards, this limits validation to pages whose doctype
			// exists, was parsed, and is not HTML5.
			if (DtdPublic == null)
				return;
			if (!DtdPublic.Parsed)
				return;
			if (DtdPublic.IsHtml5)
				return;

			// A doctype whose FPI appears in the catalog's ignore list, compared
			// case-insensitively, is also skipped.
			if (DtdFilesCatalog.IgnoredDoctypeFPI.Contains(DtdPublic.FPI, StringComparer.OrdinalIgnoreCase))
				return;

			// The validator receives the raw page bytes rather than the parsed document, together
			// with the DTD catalog.
			var Validator = new DtdValidator(DtdFilesCatalog, context.Page.ContentBytes);
			Validator.Validate(out string GeneralError);

			// GeneralError is stored even when it is null or empty, so the field always reflects
			// this run. A non-empty value also feeds the CantValidateDtd warning.
			Result.DtdValidationError = GeneralError;

			if ((context.Settings.IncludeWarnings) && (!string.IsNullOrEmpty(GeneralError)))
			{
				if (context.Settings.IsEnabled(WarningCode.CantValidateDtd))
					context.OnWarning(new AnalysisWarning(WarningCode.CantValidateDtd, GeneralError));
			}

			foreach (var ValidatorResult in Validator.Results)
			{
				// Stream positions are computed for every result before the warning settings are
				// consulted, so the list stored in Result.Dtd carries them even when no warnings
				// are raised.
				ValidatorResult.SourcePosition?.ComputeStreamPosition(context);

				if ((context.Settings.IncludeWarnings))
				{
					AnalysisWarning w = null;

					// Exception results map to DtdValidationException. Other results map by
					// severity: Warning gives DtdValidationWarning and Error gives
					// DtdValidationError. Each mapping applies only when its code is enabled;
					// otherwise w stays null and nothing is reported for that result.
					if (ValidatorResult.Exception)
					{
						if (context.Settings.IsEnabled(WarningCode.DtdValidationException))
							w = new AnalysisWarning(WarningCode.DtdValidationException, ValidatorResult.Message);
					}
					else
					{
						if ((ValidatorResult.Severity == XmlSeverityType.Warning) && (context.Settings.IsEnabled(WarningCode.DtdValidationWarning)))
							w = new AnalysisWarning(WarningCode.DtdValidationWarning, ValidatorResult.Message);
						else if ((ValidatorResult.Severity == XmlSeverityType.Error) && (context.Settings.IsEnabled(WarningCode.DtdValidationError)))
							w = new AnalysisWarning(WarningCode.DtdValidationError, ValidatorResult.Message);
					}

					if (w != null)
					{
						// A position is attached only when the validator supplied one, so a
						// warning may carry no location.
						if (ValidatorResult.SourcePosition != null)
							w.SourcePositions = new[] { ValidatorResult.SourcePosition };

						context.OnWarning(w);
					}
				}
			}

			// The full result list is stored whether or not any warnings were raised.
			Result.Dtd = Validator.Results;
		}

		/// <summary>
		/// Checks the secured connections.
		/// </summary>
		/// <param name="context">The context.</param>
		private void CheckSecuredConnections(IAnalysisContext context)
		{
			// This method produces nothing except a warning, so it returns at once when warnings
			// are disabled.
			if (!context.Settings.IncludeWarnings)
				return;

			// The check applies only when the page's final response URL is secured, so a page
			// served over plain http never triggers it.
			if ((context.Settings.IsEnabled(WarningCode.SecuredPageContainsUnsecuredResources)) && (context.Page.Http.ResponseUrl.IsSecured))
			{
				// This local list shadows the Result field, which is why the following lines write
				// this.Result.
				var Result = new List<Link>();

				Result.AddRange(this.Result.ResourceLinks.Select(i => i.Link));
				Result.AddRange(this.Result.Scripts.Select(i => i.Link));
				// Image links come from the page content model rather than from this processor's
				// result.
				Result.AddRange(context.Page.Content.Images.Select(i => i.Link));
				Result.AddRange(this.Result.EmbeddedContent.SelectMany(i => i.Links));

				// The null-conditional chain drops entries that have a null link or a null URI.
				// Only an exact http scheme counts, so https and data links are not listed.
				var Unsecured = Result
					.Where(i => i?.Uri?.Scheme == Uri.UriSchemeHttp)
					.ToArray();

				if (Unsecured.Length != 0)
				{
					var Items = new StringBuilder();

					// Groups are ordered by the numeric value of the resource type. Each group
					// adds its display name, then one absolute URL per line, then a blank line;
					// for example, two unsecured scripts give the script type name followed by
					// their two URLs.
					foreach (var g in Unsecured
						.GroupBy(i => i.ResourceType)
						.OrderBy(i => (int)i.Key))
					{
						Items.AppendLine(EnumHelper.GetDisplayName(g.Key));

						foreach (var v in g)
							Items.AppendLine(v.AbsoluteUrl);

						Items.AppendLine();
					}

					// The last two characters are removed so the text does not end with the
					// separator appended after the final group.
					Items.Remove(Items.Length - 2, 2);

					context.OnWarning(new AnalysisWarning(WarningCode.SecuredPageContainsUnsecuredResources, Items.ToString()));
				}
			}
		}

		/// <summary>
		/// Extracts the embedded content.
		/// </summary>
		/// <param name="context">The context.</param>
		private void ExtractEmbeddedContent(IAnalysisContext context)
		{
			// When embedded content is disabled, Result.EmbeddedContent is not assigned here.
			if (!context.Settings.IncludeEmbeddedContent)
				return;

			var EmbeddedContent = new List<PageEmbeddedContent>();

			// IFrame
			IEnumerable<IBaseHtmlNode> Nodes = context.Document.DocumentNode.SelectNodes(@"//" + HtmlElements.Iframe);
			// Each element block treats a null SelectNodes result as no matches and skips straight
			// to the next element kind.
			if (Nodes != null)
			{
				// The loop casts each IBaseHtmlNode to IHtmlNode. The three filters below are
				// repeated unchanged for all five element kinds.
				foreach (IHtmlNode Node in Nodes)
				{
					// Ignore not valid.
					if (EmptyTag(context, Node))
						continue;
					// Ignore templates.
					if (!Node.HasParent(HtmlElements.Body))
						continue;
					// Ignore text areas.
					if (Node.HasParent(HtmlElements.Textarea))
						continue;

					var Resource = new PageEmbeddedContent();
					Resource.Tag = EmbeddedContentTag.Iframe;
					// The iframe URL is the decoded src value. A missing src, or a URL for which
					// Link.Create returns null, drops the element entirely, so every recorded
					// iframe has exactly one link.
					Resource.Url = NetHelper.DecodeHtmlLink(Node.GetAttributeValue(HtmlAttributes.Src, null));
					if (Resource.Url == null)
						continue;
					var Link = Prirodor.Libraries.LinksChecking.Link.Create(context, DomainHelper, ResourceType.Embedded, Resource.Url);
					if (Link == null)
						continue;
					Resource.Links = new[] { Link };

					var rWidth = Node.GetAttributeValue(HtmlAttributes.Width, null);
					// Width and height stay null when the attribute is missing or empty; any other
					// text goes through MathHelper.IntParse, so width="640" gives 640.
					Resource.Width = string.IsNullOrEmpty(rWidth) ? (int?)null : MathHelper.IntParse(rWidth);
					var rHeight = Node.GetAttributeValue(HtmlAttributes.Height, null);
					Resource.Height = string.IsNullOrEmpty(rHeight) ? (int?)null : MathHelper.IntParse(rHeight);

					Resource.SourcePosition = SourcePosition.Create(Node, context);
					EmbeddedContent.Add(Resource);
				}
			}

			// Embed
			Nodes = context.Document.DocumentNode.SelectNodes(@"//" + HtmlElements.Embed);
			if (Nodes != null)
			{
				foreach (IHtmlNode Node in Nodes)
				{
					// Ignore not valid.
					if (EmptyTag(context, Node))
						continue;
					// Ignore templates.
					if (!Node.HasParent(HtmlElements.Body))
						continue;
					// Ignore text areas.
					if (Node.HasParent(HtmlElements.Textarea))
						continue;

					var Resource = new PageEmbeddedContent();
					// An embed element is handled like an iframe, except that its type attribute
					// is also kept as MimeType, which the Flash check below reads.
					Resource.Tag = EmbeddedContentTag.Embed;
					Resource.Url = NetHelper.DecodeHtmlLink(Node.GetAttributeValue(HtmlAttributes.Src, null));
					if (Resource.Url == null)
						continue;
					var Link = Prirodor.Libraries.LinksChecking.Link.Create(context, DomainHelper, ResourceType.Embedded, Resource.Url);
					if (Link == null)
						continue;
					Resource.Links = new[] { Link };

					string rWidth = Node.GetAttributeValue(HtmlAttributes.Width, null);
					Resource.Width = string.IsNullOrEmpty(rWidth) ? (int?)null : MathHelper.IntParse(rWidth);
					string rHeight = Node.GetAttributeValue(HtmlAttributes.Height, null);
					Resource.Height = string.IsNullOrEmpty(rHeight) ? (int?)null : MathHelper.IntParse(rHeight);

					Resource.MimeType = Node.GetAttributeValue(HtmlAttributes.Type, null);

					Resource.SourcePosition = SourcePosition.Create(Node, context);
					EmbeddedContent.Add(Resource);
				}
			}

			// Object
			Nodes = context.Document.DocumentNode.SelectNodes(@"//" + HtmlElements.Object);
			if (Nodes != null)
			{
				foreach (IHtmlNode Node in Nodes)
				{
					// Ignore not valid.
					if (EmptyTag(context, Node))
						continue;
					// Ignore templates.
					if (!Node.HasParent(HtmlElements.Body))
						continue;
					// Ignore text areas.
					if (Node.HasParent(HtmlElements.Textarea))
						continue;

					var Resource = new PageEmbeddedContent();
					Resource.Tag = EmbeddedContentTag.Object;
					// An object element takes its URL from the data attribute instead of src.
					Resource.Url = NetHelper.DecodeHtmlLink(Node.GetAttributeValue(HtmlAttributes.Data, null));
					if (Resource.Url == null)
						continue;
					var Link = Prirodor.Libraries.LinksChecking.Link.Create(context, DomainHelper, ResourceType.Embedded, Resource.Url);
					if (Link == null)
						continue;
					Resource.Links = new[] { Link };

					string rWidth = Node.GetAttributeValue(HtmlAttributes.Width, null);
					Resource.Width = string.IsNullOrEmpty(rWidth) ? (int?)null : MathHelper.IntParse(rWidth);
					string rHeight = Node.GetAttributeValue(HtmlAttributes.Height, null);
					Resource.Height = string.IsNullOrEmpty(rHeight) ? (int?)null : MathHelper.IntParse(rHeight);

					Resource.MimeType = Node.GetAttributeValue(HtmlAttributes.Type, null);

					Resource.SourcePosition = SourcePosition.Create(Node, context);
					EmbeddedContent.Add(Resource);
				}
			}

			// Video
			Nodes = context.Document.DocumentNode.SelectNodes(@"//" + HtmlElements.Video);
			if (Nodes != null)
			{
				foreach (IHtmlNode Node in Nodes)
				{
					// Ignore not valid.
					if (EmptyTag(context, Node))
						continue;
					// Ignore templates.
					if (!Node.HasParent(HtmlElements.Body))
						continue;
					// Ignore text areas.
					if (Node.HasParent(HtmlElements.Textarea))
						continue;

					var Resource = new PageEmbeddedContent();
					Resource.Tag = EmbeddedContentTag.Video;
					// Video carries no URL of its own in this code. Each source child that has a
					// src attribute contributes one link.
					IEnumerable<IBaseHtmlNode> Sources = Node.SelectNodes(@"source") ?? Enumerable.Empty<IBaseHtmlNode>();

					var Links = new List<Link>();

					// When no source children are found, Sources is an empty sequence.
					foreach (IHtmlNode Source in Sources)
					{
						string Href = Source.GetAttributeValue(HtmlAttributes.Src, null);
						string MimeType = Source.GetAttributeValue(HtmlAttributes.Type, null);

						if (Href == null)
							continue;

						var Link = Prirodor.Libraries.LinksChecking.Link.Create(context, DomainHelper, ResourceType.Embedded, Href);
						if (Link == null)
							continue;

						Links.Add(Link);

						// The first source that produced a link supplies Url and MimeType. For
						// example, sources a.webm (video/webm) and b.mp4 give Url a.webm, MimeType
						// video/webm, and two Links. Unlike the iframe branch, this src is not
						// passed through DecodeHtmlLink.
						if (Resource.Url == null)
						{
							Resource.Url = Href;
							Resource.MimeType = MimeType;
						}
					}

					Resource.Links = Links.ToArray();
					// A media element with no usable source is skipped, so a src set directly on
					// the video element itself is never read.
					if (Resource.Links.Length == 0)
						continue;

					string aWidth = Node.GetAttributeValue(HtmlAttributes.Width, null);
					Resource.Width = string.IsNullOrEmpty(aWidth) ? (int?)null : MathHelper.IntParse(aWidth);
					string aHeight = Node.GetAttributeValue(HtmlAttributes.Height, null);
					Resource.Height = string.IsNullOrEmpty(aHeight) ? (int?)null : MathHelper.IntParse(aHeight);

					Resource.SourcePosition = SourcePosition.Create(Node, context);
					EmbeddedContent.Add(Resource);
				}
			}

			// Audio
			Nodes = context.Document.DocumentNode.SelectNodes(@"//" + HtmlElements.Audio);
			if (Nodes != null)
			{
				foreach (IHtmlNode Node in Nodes)
				{
					// Ignore not valid.
					if (EmptyTag(context, Node))
						continue;
					// Ignore templates.
					if (!Node.HasParent(HtmlElements.Body))
						continue;
					// Ignore text areas.
					if (Node.HasParent(HtmlElements.Textarea))
						continue;

					var Resource = new PageEmbeddedContent();
					Resource.Tag = EmbeddedContentTag.Audio;
					// Audio follows the same source-child logic as video: the first usable source
					// sets Url and MimeType, and an element without one is dropped.
					IEnumerable<IBaseHtmlNode> Sources = Node.SelectNodes(@"source") ?? Enumerable.Empty<IBaseHtmlNode>();

					var Links = new List<Link>();

					foreach (IHtmlNode Source in Sources)
					{
						string Href = Source.GetAttributeValue(HtmlAttributes.Src, null);
						string MimeType = Source.GetAttributeValue(HtmlAttributes.Type, null);

						if (Href == null)
							continue;

						var Link = Prirodor.Libraries.LinksChecking.Link.Create(context, DomainHelper, ResourceType.Embedded, Href);
						if (Link == null)
							continue;

						Links.Add(Link);

						if (Resource.Url == null)
						{
							Resource.Url = Href;
							Resource.MimeType = MimeType;
						}
					}

					Resource.Links = Links.ToArray();
					if (Resource.Links.Length == 0)
						continue;

					string aWidth = Node.GetAttributeValue(HtmlAttributes.Width, null);
					Resource.Width = string.IsNullOrEmpty(aWidth) ? (int?)null : MathHelper.IntParse(aWidth);
					string aHeight = Node.GetAttributeValue(HtmlAttributes.Height, null);
					Resource.Height = string.IsNullOrEmpty(aHeight) ? (int?)null : MathHelper.IntParse(aHeight);

					Resource.SourcePosition = SourcePosition.Create(Node, context);
					EmbeddedContent.Add(Resource);
				}
			}

			if (context.Settings.IncludeWarnings)
			{
				if (context.Settings.IsEnabled(WarningCode.PageContainsFlash))
				{
					// Only embed and object items are checked for plug-in content; iframe, video
					// and audio items never raise PageContainsFlash.
					var pluginEmbeddedContents = EmbeddedContent
						.Where(i => CollectionsHelper.In(i.Tag, new[] { EmbeddedContentTag.Embed, EmbeddedContentTag.Object }))
						.ToArray();
					// An item matches when it has a MIME type equal to a PluginMimeTypes entry,
					// compared case-insensitively. An item without a type never matches this
					// filter.
					var swfEmbeddedContents = pluginEmbeddedContents
						.Where(i => (!string.IsNullOrEmpty(i.MimeType)) && (PluginMimeTypes.Any(e => string.Equals(e, i.MimeType, StringComparison.OrdinalIgnoreCase))));
					// Embed and object items also match when any of their link paths ends with the
					// text bmp, compared case-insensitively, whatever their MIME type.
					var otherEmbeddedContents = pluginEmbeddedContents
						.Where(i => i.Links.Any(e => e.Uri.AbsolutePath.EndsWith(@"bmp", StringComparison.OrdinalIgnoreCase)));

					// Distinct leaves one warning per item even when both filters select it. Each
					// warning carries the item's source position and its absolute URL.
					foreach (var Ec in swfEmbeddedContents.Concat(otherEmbeddedContents).Distinct().ToArray())
						context.OnWarning(new AnalysisWarning(Ec.SourcePosition, WarningCode.PageContainsFlash) { CustomUrl = Ec.GetAbsoluteUrl() });
				}
			}

			// The collected items are registered for link checking against this page before the
			// data-URL check runs and before the array is stored.
			context.LinkCheckManager.Add(EmbeddedContent, context.Page);

			CheckDataUrls(context, EmbeddedContent);

			// CheckSecuredConnections later reads this array to find unsecured embedded links.
			Result.EmbeddedContent = EmbeddedContent.ToArray();
		}

		/// <summary>
		/// Extracts the styles.
		/// </summary>
		/// <param name="context">The context.</param>
		private void ExtractStyles(IAnalysisContext context)
		{
			// When styles are disabled, Result.Styles is not assigned.
			if (!context.Settings.IncludeStyles)
				return;

			var Styles = new List<PageStyle>();

			// Styles
			IEnumerable<IBaseHtmlNode> AStyles = context.Document.DocumentNode.SelectNodes(@"//" + HtmlElements.Style);
			if (AStyles != null)
			{
				// Style elements are not required to sit inside body, so styles in head are
				// collected as well. Only EmptyTag and an enclosing textarea exclude them.
				foreach (IHtmlNode AStyle in AStyles)
				{
					// Ignore not valid.
					if (EmptyTag(context, AStyle))
						continue;
					// Ignore text areas.
					if (AStyle.HasParent(HtmlElements.Textarea))
						continue;

					var Style = new PageStyle();
					Style.Type = AStyle.GetAttributeValue(HtmlAttributes.Type, null);
					Style.Media = AStyle.GetAttributeValue(HtmlAttributes.Media, null);
					// Scoped only tests whether the attribute is present, so both scoped and
					// scoped="" give true.
					Style.Scoped = AStyle.ContainsAttribute(HtmlAttributes.Scoped);
					Style.SourcePosition = SourcePosition.Create(AStyle, context);
					Styles.Add(Style);
				}
			}

			// Styles carry no links, so nothing is registered with the link-check manager for
			// them.
			Result.Styles = Styles.ToArray();
		}

		/// <summary>
		/// Extracts the scripts.
		/// </summary>
		/// <param name="context">The context.</param>
		private void ExtractScripts(IAnalysisContext context)
		{
			// When scripts are disabled, Result.Scripts is not assigned, and
			// CheckSecuredConnections reads that field later.
			if (!context.Settings.IncludeScripts)
				return;

			var Scripts = new List<PageScript>();

			// Scripts
			IEnumerable<IBaseHtmlNode> AScripts = context.Document.DocumentNode.SelectNodes(@"//" + HtmlElements.Script);
			if (AScripts != null)
			{
				// As with styles, scripts in head and in body are both collected; only EmptyTag
				// and textarea ancestry exclude them.
				foreach (IHtmlNode AScript in AScripts)
				{
					// Ignore not valid.
					if (EmptyTag(context, AScript))
						continue;
					// Ignore text areas.
					if (AScript.HasParent(HtmlElements.Textarea))
						continue;

					var Script = new PageScript();
					Script.Type = AScript.GetAttributeValue(HtmlAttributes.Type, null);
					// Async and Defer only record whether the attribute is present, not its value.
					Script.Async = AScript.ContainsAttribute(HtmlAttributes.Async);
					Script.Defer = AScript.ContainsAttribute(HtmlAttributes.Defer);
					// An inline script has no src, so its Source is null. Every script element is
					// still recorded, and Link.Create receives that null value.
					Script.Source = NetHelper.DecodeHtmlLink(AScript.GetAttributeValue(HtmlAttributes.Src, null));
					Script.Charset = AScript.GetAttributeValue(HtmlAttributes.Charset, null);
					Script.Link = Prirodor.Libraries.LinksChecking.Link.Create(context, DomainHelper, ResourceType.Script, Script.Source);
					Script.SourcePosition = SourcePosition.Create(AScript, context);
					Scripts.Add(Script);
				}
			}

			// Script links are registered for checking against this page before the array is
			// stored for CheckSecuredConnections.
			context.LinkCheckManager.Add(Scripts, context.Page);

			CheckDataUrls(context, Scripts);

			Result.Scripts = Scripts.ToArray();
		}

		/// <summary>
		/// Extracts the resource links.
		/// </summary>
		/// <param name="context">The context.</param>
		private void ExtractResourceLinks(IAnalysisContext context)
		{
			// When resource links are disabled, no canonical warning or duplicate report is
			// produced, and Result.ResourceLinks is not assigned.
			if (!context.Settings.IncludeResourceLinks)
				return;

			var ResourceLinks = new List<PageResourceLink>();

			// Resource links
			IEnumerable<IBaseHtmlNode> Links = context.Document.DocumentNode.SelectNodes(@"//" + HtmlElements.Link);

			if (Links != null)
			{
				// Only link elements that HasDirectParent accepts for head are recorded, which is
				// stricter than the HasParent ancestor checks used for embedded content.
				foreach (IHtmlNode Link in Links)
				{
					// Ignore not valid.
					if (EmptyTag(context, Link))
						continue;
					// Ignore not in head.
					if (!Link.HasDirectParent(HtmlElements.Head))
						continue;

					var ResourceLink = new PageResourceLink();
					ResourceLink.Type = Link.GetAttributeValue(HtmlAttributes.Type, null);
					ResourceLink.Href = NetHelper.DecodeHtmlLink(Link.GetAttributeValue(HtmlAttributes.Href, null));
					ResourceLink.Rel = Link.GetAttributeValue(HtmlAttributes.Rel, null);
					ResourceLink.Media = Link.GetAttributeValue(HtmlAttributes.Media, null);
					ResourceLink.HrefLang = Link.GetAttributeValue(HtmlAttributes.HrefLang, null);
					// The link is built from the decoded href and typed as ResourceLink, which is
					// also the grouping key in the unsecured-resources message.
					ResourceLink.Link = Prirodor.Libraries.LinksChecking.Link.Create(context, DomainHelper, ResourceType.ResourceLink, ResourceLink.Href);
					ResourceLink.SourcePosition = SourcePosition.Create(Link, context);
					ResourceLinks.Add(ResourceLink);
				}
			}

			if (context.Settings.IncludeWarnings)
			{
				if (context.Settings.IsEnabled(WarningCode.ResourceLinksNotFound))
				{
					// A warning is raised when no recorded link has a rel exactly equal to an
					// ExpectedRels entry, ignoring case. rel="Canonical" matches, but
					// rel="canonical nofollow" does not, and a page with no head links always
					// warns.
					if (!ResourceLinks.Any(i => ExpectedRels.Any(e => string.Equals(e, i.Rel, StringComparison.OrdinalIgnoreCase))))
						context.OnWarning(new AnalysisWarning(WarningCode.ResourceLinksNotFound));
				}
			}

			context.LinkCheckManager.Add(ResourceLinks, context.Page);

			CheckDataUrls(context, ResourceLinks);

			Result.ResourceLinks = ResourceLinks.ToArray();

			// Duplicates are reported after the array is stored, keyed on absolute URL, type and
			// rel together, and links without a built Link are excluded. For example, two
			// stylesheet links to the same absolute URL with equal type and rel form one group
			// even if their media differs.
			Prirodor.Libraries.Analysis.AnalysisHelper.ReportDuplicates(ResourceLinks.Where(e => e.Link != null),
				i => new { i.Link.AbsoluteUrl, i.Type, i.Rel }, context);
		}

		/// <summary>
		/// Extracts the meta tags.
		/// </summary>
		/// <param name="context">The context.</param>
		private void ExtractMetaTags(IAnalysisContext context)
		{
			if (!context.Settings.IncludeMetaTags)
				return;

			IEnumerable<IBaseHtmlNode> MetaTags = context.Document.DocumentNode.SelectNodes(@"//" + HtmlElements.Meta);
			// With no meta elements at all, the method returns before any assignment.
			// Result.MetaTags then keeps its previous value instead of becoming an empty array,
			// and no encoding check runs.
			if (MetaTags == null)
				return;

			var List = new List<PageMetaTag>();

			foreach (IHtmlNode MetaTag in MetaTags)
			{
				// Ignore not valid.
				if (EmptyTag(context, MetaTag))
					continue;
				// Ignore not in head.
				if (!MetaTag.HasDirectParent(HtmlElements.Head))
					continue;

				// All four attributes are read raw and may be null. A tag is recorded whatever
				// combination of them it has.
				string Name = MetaTag.GetAttributeValue(HtmlAttributes.Name, null);
				string Content = MetaTag.GetAttributeValue(HtmlAttributes.Content, null);
				string HttpEquiv = MetaTag.GetAttributeValue(HtmlAttributes.HttpEquiv, null);
				string Charset = MetaTag.GetAttributeValue(HtmlAttributes.Charset, null);
				var Tag = new PageMetaTag(Name, Content, HttpEquiv, Charset);
				Tag.SourcePosition = SourcePosition.Create(MetaTag, context);
				List.Add(Tag);
			}

			Result.MetaTags = List.ToArray();

			// The key compares name, charset and http-equiv as anonymous-type members, which uses
			// default case-sensitive string equality. Content is not part of the key, so two
			// description meta tags with different content still count as duplicates.
			Prirodor.Libraries.Analysis.AnalysisHelper.ReportDuplicates(List,
				i => new { i.Name, i.Charset, i.HttpEquiv }, context);

			// The encoding comparison needs a known page encoding and only considers meta tags
			// that passed the head filter above.
			if ((context.Page.Encoding != null) && (context.Settings.IncludeWarnings) && (context.Settings.IsEnabled(WarningCode.DeclaredAndStreamEncodingDontMatch)))
			{
				// A charset attribute takes priority, and only the first one is compared.
				// charset=" UTF-8 " trims to UTF-8 and matches WebName utf-8 ignoring case, so no
				// warning is raised, while charset=windows-1251 against utf-8 warns with both
				// names.
				var Charset = Result.MetaTags.FirstOrDefault(i => !string.IsNullOrEmpty(i.Charset));
				if (Charset != null)
				{
					if (!string.Equals(context.Page.Encoding.WebName, Charset.Charset.Trim(), StringComparison.OrdinalIgnoreCase))
						context.OnWarning(new AnalysisWarning(WarningCode.DeclaredAndStreamEncodingDontMatch, CommonResources.WarningText_DeclaredEncoding, Charset.Charset.Trim(), context.Page.Encoding.WebName));
				}
				else
				{
					// If no charset attribute exists, the fallback is the first http-equiv
					// content-type tag whose content contains charset=, ignoring case.
					// ParseMetaEncoding extracts the name, and a null result means no warning.
					Charset = Result.MetaTags.FirstOrDefault(i =>
						(string.Equals(i.HttpEquiv, @"content-type", StringComparison.OrdinalIgnoreCase)) &&
						(!string.IsNullOrEmpty(i.Content)) &&
						(!(i.Content.IndexOf(@"charset=", StringComparison.OrdinalIgnoreCase) == -1)));
					if (Charset != null)
					{
						string Enc = TextHelper.ParseMetaEncoding(Charset.Content);
						if ((Enc != null) && (!string.Equals(context.Page.Encoding.WebName, Enc, StringComparison.OrdinalIgnoreCase)))
							context.OnWarning(new AnalysisWarning(WarningCode.DeclaredAndStreamEncodingDontMatch, CommonResources.WarningText_DeclaredEncoding, Enc, context.Page.Encoding.WebName));
					}
				}
			}
		}

		/// <summary>
		/// Extracts the forms.
		/// </summary>
		/// <param name="context">The context.</param>
		private void ExtractForms(IAnalysisContext context)
		{
			// When forms are disabled, no form warnings are raised and Result.Forms is not
			// assigned.
			if (!context.Settings.IncludeForms)
				return;

			var ResultForms = new List<PageForm>();

			// Forms
			IEnumerable<IBaseHtmlNode> Forms = context.Document.DocumentNode.SelectNodes(@"//" + HtmlElements.Form);
			if (Forms != null)
			{
				// The body and textarea filters run before EmptyTag. A form that EmptyTag rejects
				// is still checked for warnings below; it is only left out of the result list.
				foreach (IHtmlNode Form in Forms)
				{
					// Ignore template/unused forms.
					if (!Form.HasParent(HtmlElements.Body))
						continue;
					// Ignore text areas.
					if (Form.HasParent(HtmlElements.Textarea))
						continue;

					if (!EmptyTag(context, Form))
					{
						var ResultForm = new PageForm();
						// Only a null action triggers the fallback to the page's response URL.
						// Method falls back to GET through the default argument of
						// GetAttributeValue.
						ResultForm.Action = Form.GetAttributeValue(HtmlAttributes.Action, null) ?? context.Page.ResponseUrl;
						ResultForm.Method = Form.GetAttributeValue(HtmlAttributes.Method, @"GET");
						ResultForm.Enctype = Form.GetAttributeValue(HtmlAttributes.Enctype, null);
						ResultForm.Target = Form.GetAttributeValue(HtmlAttributes.Target, null);
						ResultForm.Name = Form.GetAttributeValue(HtmlAttributes.Name, null);
						ResultForm.SourcePosition = SourcePosition.Create(Form, context);
						// The form's link is typed as an ordinary link, and it resolves the
						// action, which may be the page URL itself.
						ResultForm.Link = Prirodor.Libraries.LinksChecking.Link.Create(context, DomainHelper, ResourceType.Link, ResultForm.Action);
						ResultForms.Add(ResultForm);
					}

					if (context.Settings.IncludeWarnings)
					{
						if (context.Settings.IsEnabled(WarningCode.FileUploadFormHasIncorrectEncoding))
						{
							// This warning fires when the form contains file inputs but its
							// enctype is not multipart/form-data, ignoring case. The enctype is
							// read straight from the node, so forms that EmptyTag rejected are
							// covered too.
							if (Prirodor.Libraries.Analysis.AnalysisHelper.ContainsFileInputs(Form) && !string.Equals(Form.GetAttributeValue(HtmlAttributes.Enctype, null), @"multipart/form-data", StringComparison.OrdinalIgnoreCase))
								context.OnWarning(new AnalysisWarning(Form, WarningCode.FileUploadFormHasIncorrectEncoding));
						}

						if (context.Settings.IsEnabled(WarningCode.FormHasNoInputs))
						{
							// A form gets this warning when SelectChildren finds none of input,
							// button, select or textarea.
							if (Form.SelectChildren(@"input", @"button", @"select", @"textarea").Length == 0)
								context.OnWarning(new AnalysisWarning(Form, WarningCode.FormHasNoInputs));
						}
					}
				}
			}

			Result.Forms = ResultForms.ToArray();
		}

		/// <summary>
		/// Parses the content.
		/// </summary>
		/// <param name="context">The context.</param>
		private static void ParseContent(IAnalysisContext context)
		{
			// All three checks depend on IncludeHtmlSource. Each one also returns early without
			// IncludeWarnings, because they only raise warnings and store nothing.
			if (context.Settings.IncludeHtmlSource)
			{
				FindForgottenId(context);
				ParseErrors(context);
				ValidateTags(context);
			}
		}

		/// <summary>
		/// Finds the forgotten identifier.
		/// </summary>
		/// <param name="context">The context.</param>
		private static void FindForgottenId(IAnalysisContext context)
		{
			if (!context.Settings.IncludeWarnings)
				return;

			var Doc = context.Document;
			var KnownTags = new List<PageTag>();

			// Every node with an id attribute is collected, including id="" and ids that are only
			// whitespace, which feed the EmptyId check below.
			foreach (IHtmlNode n in Doc.DocumentNode.DescendantsAndSelf())
			{
				var Id = n.GetAttributeValue(HtmlAttributes.Id, null);

				if (Id == null)
					continue;

				var Tag = new PageTag();
				Tag.TagName = n.Name;
				Tag.Id = Id;
				Tag.SourcePosition = SourcePosition.Create(n, context);
				KnownTags.Add(Tag);
			}

			// Whitespace ids are kept out of the duplicate search so that they are reported only
			// as EmptyId. The {Id} key uses case-sensitive string equality, so two elements with
			// id=main form a group, while main and Main do not.
			if (context.Settings.IsEnabled(WarningCode.DuplicateId))
			{
				// Check for duplicates.
				var Duplicates = Prirodor.Libraries.Analysis.AnalysisHelper.FindDuplicatesGrouped(
					KnownTags.Where(i => !string.IsNullOrWhiteSpace(i.Id)), 
					i => new { i.Id });

				foreach (var Group in Duplicates)
				{
					// One warning is raised per group. Its text gets the id, a newline, and each
					// tag's string form on its own line, and its positions list every member
					// position that is not null.
					var Warning = new AnalysisWarning(WarningCode.DuplicateId, CommonResources.WarningText_DuplicateId,
						Group[0].Id,
						Environment.NewLine,
						string.Join(Environment.NewLine, Group.Select(i => i.ToString())));
					Warning.SourcePositions = Group
						.Select(i => i.SourcePosition)
						.Where(i => i != null)
						.ToArray();
					context.OnWarning(Warning);
				}
			}

			if (context.Settings.IsEnabled(WarningCode.EmptyId))
			{
				// Each id that is empty or only whitespace gets its own warning at that tag's
				// position.
				foreach (var Tag in KnownTags.Where(i => string.IsNullOrWhiteSpace(i.Id)))
					context.OnWarning(new AnalysisWarning(Tag.SourcePosition, WarningCode.EmptyId));
			}
		}

		/// <summary>
		/// Validates the tags.
		/// </summary>
		/// <param name="context">The context.</param>
		private static void ValidateTags(IAnalysisContext context)
		{
			if (!context.Settings.IncludeWarnings)
				return;

			// The doctype is read once and may be null. Only the HTML-version checks below depend
			// on it.
			var Doctype = context.Page.Content.Doctype;

			foreach (IHtmlNode Node in context.Document.DocumentNode.DescendantsAndSelf())
			{
				// Only element nodes that have a name are checked; text, comments and nameless
				// nodes are skipped.
				if (Node.NodeType != HtmlNodeType.Element)
					continue;
				if (string.IsNullOrEmpty(Node.Name))
					continue;

				// Check if tag exists.
				HtmlTagDefinition Tag = HtmlDefinitions.GetTag(Node.Name);
				// An unknown tag warns unless settings ignore it or HasDontValidateParent is true.
				// Every later check needs a definition, so the loop continues here either way.
				if (Tag == null)
				{
					if ((context.Settings.IsEnabled(WarningCode.UnknownTag)) && (!context.Settings.IsIgnoredTag(Node.Name)) && (!AnalysisHelper.HasDontValidateParent(Node)))
						context.OnWarning(new AnalysisWarning(Node, WarningCode.UnknownTag, CommonResources.WarningText_TagUnknownInHtml, Node.Name));

					continue;
				}

				// The HTML5 new and unsupported checks run only for a parsed doctype. The IsHtml5
				// flag then decides which of the two can apply.
				if ((Doctype != null) && (Doctype.Parsed))
				{
					if ((context.Settings.IsEnabled(WarningCode.TagIsNotSupportedInHtml5)) && (Doctype.IsHtml5) && (Tag.NotSupportedInHtml5))
					{
						var Warning = new AnalysisWarning(Node, WarningCode.TagIsNotSupportedInHtml5, CommonResources.WarningText_TagNotSupportedInHtml5, Node.Name);
						if (!string.IsNullOrEmpty(Tag.ReferenceLink))
							Warning.HelpLink = Tag.ReferenceLink;
						context.OnWarning(Warning);
					}

					if ((context.Settings.IsEnabled(WarningCode.TagIsNewInHtml5)) && (!Doctype.IsHtml5) && (Tag.NewInHtml5))
					{
						var Warning = new AnalysisWarning(Node, WarningCode.TagIsNewInHtml5, CommonResources.WarningText_TagNewInHtml5, Node.Name);
						if (!string.IsNullOrEmpty(Tag.ReferenceLink))
							Warning.HelpLink = Tag.ReferenceLink;
						context.OnWarning(Warning);
					}
				}

				// BrowserSupport is a flag set. None raises the all-browsers warning, and because
				// None contains no flags, every enabled per-browser check below fires as well. A
				// tag that lists only Chrome and Firefox raises the Internet Explorer, Safari and
				// Opera warnings.
				if (context.Settings.IsEnabled(WarningCode.TagIsNotSupportedInAllBrowsers))
				{
					if (Tag.BrowserSupport == WebBrowsers.None)
					{
						var Warning = new AnalysisWarning(Node, WarningCode.TagIsNotSupportedInAllBrowsers, CommonResources.WarningText_TagNotSupportedInAllBrowsers, Node.Name);
						if (!string.IsNullOrEmpty(Tag.ReferenceLink))
							Warning.HelpLink = Tag.ReferenceLink;
						context.OnWarning(Warning);
					}
				}

				if (context.Settings.IsEnabled(WarningCode.TagAttributeOrEventIsNotSupportedInGoogleChrome))
				{
					if (!Tag.BrowserSupport.HasFlag(WebBrowsers.Chrome))
					{
						var Warning = new AnalysisWarning(Node, WarningCode.TagAttributeOrEventIsNotSupportedInGoogleChrome, CommonResources.WarningText_TagNotSupportedInChrome, Node.Name);
						if (!string.IsNullOrEmpty(Tag.ReferenceLink))
							Warning.HelpLink = Tag.ReferenceLink;
						context.OnWarning(Warning);
					}
				}

				if (context.Settings.IsEnabled(WarningCode.TagAttributeOrEventIsNotSupportedInInternetExplorer))
				{
					if (!Tag.BrowserSupport.HasFlag(WebBrowsers.InternetExplorer))
					{
						var Warning = new AnalysisWarning(Node, WarningCode.TagAttributeOrEventIsNotSupportedInInternetExplorer, CommonResources.WarningText_TagNotSupportedInIE, Node.Name);
						if (!string.IsNullOrEmpty(Tag.ReferenceLink))
							Warning.HelpLink = Tag.ReferenceLink;
						context.OnWarning(Warning);
					}
				}

				if (context.Settings.IsEnabled(WarningCode.TagAttributeOrEventIsNotSupportedInFirefox))
				{
					if (!Tag.BrowserSupport.HasFlag(WebBrowsers.Firefox))
					{
						var Warning = new AnalysisWarning(Node, WarningCode.TagAttributeOrEventIsNotSupportedInFirefox, CommonResources.WarningText_TagNotSupportedInFirefox, Node.Name);
						if (!string.IsNullOrEmpty(Tag.ReferenceLink))
							Warning.HelpLink = Tag.ReferenceLink;
						context.OnWarning(Warning);
					}
				}

				if (context.Settings.IsEnabled(WarningCode.TagAttributeOrEventIsNotSupportedInSafari))
				{
					if (!Tag.BrowserSupport.HasFlag(WebBrowsers.Safari))
					{
						var Warning = new AnalysisWarning(Node, WarningCode.TagAttributeOrEventIsNotSupportedInSafari, CommonResources.WarningText_TagNotSupportedInSafari, Node.Name);
						if (!string.IsNullOrEmpty(Tag.ReferenceLink))
							Warning.HelpLink = Tag.ReferenceLink;
						context.OnWarning(Warning);
					}
				}

				if (context.Settings.IsEnabled(WarningCode.TagAttributeOrEventIsNotSupportedInOpera))
				{
					if (!Tag.BrowserSupport.HasFlag(WebBrowsers.Opera))
					{
						var Warning = new AnalysisWarning(Node, WarningCode.TagAttributeOrEventIsNotSupportedInOpera, CommonResources.WarningText_TagNotSupportedInOpera, Node.Name);
						if (!string.IsNullOrEmpty(Tag.ReferenceLink))
							Warning.HelpLink = Tag.ReferenceLink;
						context.OnWarning(Warning);
					}
				}

				// A DontValidate tag skips the parent and attribute checks, but it has already
				// gone through the version and browser checks above.
				if (Tag.DontValidate)
					continue;

				// An empty ValidInTags list allows any parent. Otherwise the parent element's name
				// must appear in that list.
				if ((context.Settings.IsEnabled(WarningCode.TagCannotBeInsideParent)) && (Tag.ValidInTags.Length != 0) && (!Tag.ValidInTags.Contains(Node.ParentNode.Name)))
				{
					var Warning = new AnalysisWarning(Node, WarningCode.TagCannotBeInsideParent, CommonResources.WarningText_TagNotInvalidInsideTag, Node.Name, Node.ParentNode.Name);
					if (!string.IsNullOrEmpty(Tag.ReferenceLink))
						Warning.HelpLink = Tag.ReferenceLink;
					context.OnWarning(Warning);
				}

				IHtmlAttribute[] Attributes = Node.Attributes.ToArray();
				// ProcessedAttributes holds names that were already reported as duplicates, so
				// each repeated name warns once. For example, class, CLASS and class on one tag
				// give a single DuplicateAttribute warning because names are matched ignoring
				// case.
				var ProcessedAttributes = new List<string>();

				foreach (IHtmlAttribute Att in Attributes)
				{
					// Search duplicates.
					if ((!ProcessedAttributes.Contains(Att.Name, StringComparer.OrdinalIgnoreCase)) && (Attributes.Where(i => string.Equals(i.Name, Att.Name, StringComparison.OrdinalIgnoreCase)).ToArray().Length > 1))
					{
						if (context.Settings.IsEnabled(WarningCode.DuplicateAttribute))
						{
							var Warning = new AnalysisWarning(Node, WarningCode.DuplicateAttribute, CommonResources.WarningText_DuplicateAttribute, Att.Name, Node.Name);
							context.OnWarning(Warning);
						}

						ProcessedAttributes.Add(Att.Name);
					}

					// The lookup tries the tag's own definitions first and then the global ones. A
					// single name can resolve to both an attribute and an event.
					HtmlAttributeDefinition TagAttribute = Tag.GetAttribute(Att.Name) ?? HtmlDefinitions.GetAttribute(Att.Name);
					HtmlEventDefinition TagEvent = Tag.GetEvent(Att.Name) ?? HtmlDefinitions.GetEvent(Att.Name);

					// A name counts as unknown only when it matches neither an attribute nor an
					// event and settings ignore it neither for this tag nor globally.
					if ((TagAttribute == null) && (TagEvent == null) && (!context.Settings.IsIgnoredTagAndAttribute(Node.Name, Att.Name)) && (!context.Settings.IsIgnoredGlobalAttributeOrEvent(Att.Name)))
					{
						if (context.Settings.IsEnabled(WarningCode.UnknownAttribute))
						{
							var Warning = new AnalysisWarning(Att, WarningCode.UnknownAttribute, CommonResources.WarningText_AttributeIsUnknownForTag, Att.Name, Node.Name);
							if (!string.IsNullOrEmpty(Tag.ReferenceLink))
								Warning.HelpLink = Tag.ReferenceLink;
							context.OnWarning(Warning);
						}
					}
					else
					{
						// Value validation applies only to names that resolved to an attribute
						// definition; events are checked only for an empty value.
						if ((context.Settings.IsEnabled(WarningCode.InvalidAttributeValue) && (TagAttribute != null) && (!TagAttribute.IsValidValue(Att.Value))))
						{
							var Warning = new AnalysisWarning(Att, WarningCode.InvalidAttributeValue, CommonResources.WarningText_AttributeValueIsNotValid, Att.Value, Node.Name, Att.Name);
							if (!string.IsNullOrEmpty(TagAttribute.ReferenceLink))
								Warning.HelpLink = TagAttribute.ReferenceLink;
							context.OnWarning(Warning);
						}
						// Error for events without value.
						if ((context.Settings.IsEnabled(WarningCode.EmptyEventValue)) && (TagEvent != null) && (string.IsNullOrWhiteSpace(Att.Value)))
						{
							var Warning = new AnalysisWarning(Att, WarningCode.EmptyEventValue, CommonResources.WarningText_EmptyValueForEvent, Att.Name);
							if (!string.IsNullOrEmpty(TagEvent.ReferenceLink))
								Warning.HelpLink = TagEvent.ReferenceLink;
							context.OnWarning(Warning);
						}

						// Version checks for attributes and events run independently, so a name
						// that resolves to both can raise one warning of each kind.
						if ((Doctype != null) && (Doctype.Parsed))
						{
							if (TagAttribute != null)
							{
								if ((context.Settings.IsEnabled(WarningCode.AttributeIsNotSupportedInHtml5)) && (Doctype.IsHtml5) && (TagAttribute.NotSupportedInHtml5))
								{
									var Warning = new AnalysisWarning(Att, WarningCode.AttributeIsNotSupportedInHtml5, CommonResources.WarningText_AttributeNotSupportedInHtml5, Att.Name);
									if (!string.IsNullOrEmpty(TagAttribute.ReferenceLink))
										Warning.HelpLink = TagAttribute.ReferenceLink;
									context.OnWarning(Warning);
								}
								if ((context.Settings.IsEnabled(WarningCode.AttributeIsNewInHtml5)) && (!Doctype.IsHtml5) && (TagAttribute.NewInHtml5))
								{
									var Warning = new AnalysisWarning(Att, WarningCode.AttributeIsNewInHtml5, CommonResources.WarningText_AttributeNewInHtml5, Att.Name);
									if (!string.IsNullOrEmpty(TagAttribute.ReferenceLink))
										Warning.HelpLink = TagAttribute.ReferenceLink;
									context.OnWarning(Warning);
								}
							}
							if (TagEvent != null)
							{
								if ((context.Settings.IsEnabled(WarningCode.EventIsNotSupportedInHtml5)) && (Doctype.IsHtml5) && (TagEvent.NotSupportedInHtml5))
								{
									var Warning = new AnalysisWarning(Att, WarningCode.EventIsNotSupportedInHtml5, CommonResources.WarningText_EventNotSupportedInHtml5, Att.Name);
									if (!string.IsNullOrEmpty(TagEvent.ReferenceLink))
										Warning.HelpLink = TagEvent.ReferenceLink;
									context.OnWarning(Warning);
								}
								if ((context.Settings.IsEnabled(WarningCode.EventIsNewInHtml5)) && (!Doctype.IsHtml5) && (TagEvent.NewInHtml5))
								{
									var Warning = new AnalysisWarning(Att, WarningCode.EventIsNewInHtml5, CommonResources.WarningText_EventNewInHtml5, Att.Name);
									if (!string.IsNullOrEmpty(TagEvent.ReferenceLink))
										Warning.HelpLink = TagEvent.ReferenceLink;
									context.OnWarning(Warning);
								}
							}
						}

						// When a name resolves to both an attribute and an event, only the
						// attribute's browser support is checked, because the event branch is an
						// else-if.
						if (TagAttribute != null)
						{
							if (context.Settings.IsEnabled(WarningCode.AttributeIsNotSupportedInAllBrowsers))
							{
								// The same flag rule applies as for tags: None also fails each
								// per-browser HasFlag test below.
								if (TagAttribute.BrowserSupport == WebBrowsers.None)
								{
									var Warning = new AnalysisWarning(Att, WarningCode.AttributeIsNotSupportedInAllBrowsers,
										CommonResources.WarningText_AttributeNotSupportedInAllBrowsers, Att.Name);
									if (!string.IsNullOrEmpty(TagAttribute.ReferenceLink))
										Warning.HelpLink = TagAttribute.ReferenceLink;
									context.OnWarning(Warning);
								}
							}

							if (context.Settings.IsEnabled(WarningCode.TagAttributeOrEventIsNotSupportedInGoogleChrome))
							{
								if (!TagAttribute.BrowserSupport.HasFlag(WebBrowsers.Chrome))
								{
									var Warning = new AnalysisWarning(Att, WarningCode.TagAttributeOrEventIsNotSupportedInGoogleChrome,
										CommonResources.WarningText_AttributeNotSupportedInChrome, Att.Name);
									if (!string.IsNullOrEmpty(TagAttribute.ReferenceLink))
										Warning.HelpLink = TagAttribute.ReferenceLink;
									context.OnWarning(Warning);
								}
							}

							if (context.Settings.IsEnabled(WarningCode.TagAttributeOrEventIsNotSupportedInInternetExplorer))
							{
								if (!TagAttribute.BrowserSupport.HasFlag(WebBrowsers.InternetExplorer))
								{
									var Warning = new AnalysisWarning(Att, WarningCode.TagAttributeOrEventIsNotSupportedInInternetExplorer,
										CommonResources.WarningText_AttributeNotSupportedInIE, Att.Name);
									if (!string.IsNullOrEmpty(TagAttribute.ReferenceLink))
										Warning.HelpLink = TagAttribute.ReferenceLink;

									context.OnWarning(Warning);
								}
							}

							if (context.Settings.IsEnabled(WarningCode.TagAttributeOrEventIsNotSupportedInFirefox))
							{
								if (!TagAttribute.BrowserSupport.HasFlag(WebBrowsers.Firefox))
								{
									var Warning = new AnalysisWarning(Att, WarningCode.TagAttributeOrEventIsNotSupportedInFirefox,
										CommonResources.WarningText_AttributeNotSupportedInFirefox, Att.Name);
									if (!string.IsNullOrEmpty(TagAttribute.ReferenceLink))
										Warning.HelpLink = TagAttribute.ReferenceLink;

									context.OnWarning(Warning);
								}
							}

							if (context.Settings.IsEnabled(WarningCode.TagAttributeOrEventIsNotSupportedInSafari))
							{
								if (!TagAttribute.BrowserSupport.HasFlag(WebBrowsers.Safari))
								{
									var Warning = new AnalysisWarning(Att, WarningCode.TagAttributeOrEventIsNotSupportedInSafari,
										CommonResources.WarningText_AttributeNotSupportedInSafari, Att.Name);
									if (!string.IsNullOrEmpty(TagAttribute.ReferenceLink))
										Warning.HelpLink = TagAttribute.ReferenceLink;
									context.OnWarning(Warning);
								}
							}

							if (context.Settings.IsEnabled(WarningCode.TagAttributeOrEventIsNotSupportedInOpera))
							{
								if (!TagAttribute.BrowserSupport.HasFlag(WebBrowsers.Opera))
								{
									var Warning = new AnalysisWarning(Att, WarningCode.TagAttributeOrEventIsNotSupportedInOpera,
										CommonResources.WarningText_AttributeNotSupportedInOpera, Att.Name);
									if (!string.IsNullOrEmpty(TagAttribute.ReferenceLink))
										Warning.HelpLink = TagAttribute.ReferenceLink;
									context.OnWarning(Warning);
								}
							}
						}
						else if (TagEvent != null)
						{
							// Event browser checks mirror the attribute checks, with the event's
							// own texts and help link.
							if (context.Settings.IsEnabled(WarningCode.EventIsNotSupportedInAllBrowsers))
							{
								if (TagEvent.BrowserSupport == WebBrowsers.None)
								{
									var Warning = new AnalysisWarning(Att, WarningCode.EventIsNotSupportedInAllBrowsers,
										CommonResources.WarningText_EventNotSupportedInAllBrowsers, Att.Name);
									if (!string.IsNullOrEmpty(TagEvent.ReferenceLink))
										Warning.HelpLink = TagEvent.ReferenceLink;
									context.OnWarning(Warning);
								}
							}

							if (context.Settings.IsEnabled(WarningCode.TagAttributeOrEventIsNotSupportedInGoogleChrome))
							{
								if (!TagEvent.BrowserSupport.HasFlag(WebBrowsers.Chrome))
								{
									var Warning = new AnalysisWarning(Att, WarningCode.TagAttributeOrEventIsNotSupportedInGoogleChrome,
										CommonResources.WarningText_EventNotSupportedInChrome, Att.Name);
									if (!string.IsNullOrEmpty(TagEvent.ReferenceLink))
										Warning.HelpLink = TagEvent.ReferenceLink;
									context.OnWarning(Warning);
								}
							}

							if (context.Settings.IsEnabled(WarningCode.TagAttributeOrEventIsNotSupportedInInternetExplorer))
							{
								if (!TagEvent.BrowserSupport.HasFlag(WebBrowsers.InternetExplorer))
								{
									var Warning = new AnalysisWarning(Att, WarningCode.TagAttributeOrEventIsNotSupportedInInternetExplorer,
										CommonResources.WarningText_EventNotSupportedInIE, Att.Name);
									if (!string.IsNullOrEmpty(TagEvent.ReferenceLink))
										Warning.HelpLink = TagEvent.ReferenceLink;

									context.OnWarning(Warning);
								}
							}

							if (context.Settings.IsEnabled(WarningCode.TagAttributeOrEventIsNotSupportedInFirefox))
							{
								if (!TagEvent.BrowserSupport.HasFlag(WebBrowsers.Firefox))
								{
									var Warning = new AnalysisWarning(Att, WarningCode.TagAttributeOrEventIsNotSupportedInFirefox,
										CommonResources.WarningText_EventNotSupportedInFirefox, Att.Name);
									if (!string.IsNullOrEmpty(TagEvent.ReferenceLink))
										Warning.HelpLink = TagEvent.ReferenceLink;

									context.OnWarning(Warning);
								}
							}

							if (context.Settings.IsEnabled(WarningCode.TagAttributeOrEventIsNotSupportedInSafari))
							{
								if (!TagEvent.BrowserSupport.HasFlag(WebBrowsers.Safari))
								{
									var Warning = new AnalysisWarning(Att, WarningCode.TagAttributeOrEventIsNotSupportedInSafari,
										CommonResources.WarningText_EventNotSupportedInSafari, Att.Name);
									if (!string.IsNullOrEmpty(TagEvent.ReferenceLink))
										Warning.HelpLink = TagEvent.ReferenceLink;
									context.OnWarning(Warning);
								}
							}

							if (context.Settings.IsEnabled(WarningCode.TagAttributeOrEventIsNotSupportedInOpera))
							{
								if (!TagEvent.BrowserSupport.HasFlag(WebBrowsers.Opera))
								{
									var Warning = new AnalysisWarning(Att, WarningCode.TagAttributeOrEventIsNotSupportedInOpera,
										CommonResources.WarningText_EventNotSupportedInOpera, Att.Name);
									if (!string.IsNullOrEmpty(TagEvent.ReferenceLink))
										Warning.HelpLink = TagEvent.ReferenceLink;
									context.OnWarning(Warning);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Parses the errors.
		/// </summary>
		/// <param name="context">The context.</param>
		private static void ParseErrors(IAnalysisContext context)
		{
			if (!context.Settings.IncludeWarnings)
				return;

			// Each parser error is converted by CreateParseWarning. A null result is skipped, and
			// each warning is filtered by its own code, so disabling that code hides it.
			foreach (IHtmlParsingError Error in context.Document.ParseErrors)
			{
				AnalysisWarning Warning = AnalysisWarning.CreateParseWarning(context.Page.Id, Error);

				if ((Warning != null) && (context.Settings.IsEnabled(Warning.Code)))
					context.OnWarning(Warning);
			}
		}
	}
}
