/*
 * Fills one PageContent object with the links, images, email addresses, unrecognised words,
 * headings, extracted data and doctype found in a fetched page, and reports problems through the
 * analysis context. Analyze stores the target in a field and then runs each step in a fixed order.
 * Each step writes its own property of that object, and most return early, leaving it unset, when
 * their settings flags are off. HTML pages are read from the parsed document, and other content
 * types fall back on the page's parser, an XML reader or the raw text. Links and images are also
 * handed to context.LinkCheckManager, and every warning goes out through context.OnWarning.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel.Syndication;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.XPath;
using Prirodor.API.Content;
using Prirodor.API.LinksChecking;
using Prirodor.Base.Controls;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Content;
using Prirodor.Libraries.Html;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Interfaces.Html;
using Prirodor.Libraries.Interfaces.Processors;
using Prirodor.Libraries.LinksChecking;
using Prirodor.Libraries.Parsing;
using Prirodor.Libraries.SEO;
using Prirodor.Libraries.Web.Html;
using Prirodor.Libraries.Warnings;
using Prirodor.Logic.Implementations.Parsing;
using Prirodor.Logic.Implementations.Xsd;
using Common;
using Common.Res;
using MoreLinq;

namespace Prirodor.Logic.Implementations.Analysis.Processors
{
    /// <summary>
    /// Each instance serves one page only, because Analyze refuses a second call once _pageContent
    /// is set, so a new processor is needed per page.
    /// </summary>
    public class PageContentAnalysisProcessor : BaseAnalysisProcessor, IPageContentAnalysisProcessor
    {
        #region Fields

        /// <summary>
        /// Set once by Analyze and never cleared. A non-null value marks the instance as used, and
        /// every Analyze* step that stores results writes into it, so those steps can only run
        /// after Analyze has assigned it.
        /// </summary>
        private PageContent _pageContent;
        /// <summary>
        /// Passed to every Link.Create call for links and images. The constructor rejects null, so
        /// later calls never need to check it.
        /// </summary>
        private readonly IDomainHelper _domainHelper;

        #endregion

        #region Construction

        /// <summary>
        /// The domain helper is the only dependency, and it is stored as given.
        /// </summary>
        public PageContentAnalysisProcessor(IDomainHelper domainHelper)
        {
            _domainHelper = domainHelper ?? throw new ArgumentNullException(nameof(domainHelper));
        }

        #endregion

        #region Overrides

        /// <summary>
        /// The target is stored before the context is checked, so the instance counts as used even
        /// if the context check then throws. When the page cannot be parsed, no step runs and no
        /// warning is raised.
        /// </summary>
        public void Analyze(PageContent target, IAnalysisContext context)
        {
            if (_pageContent != null)
                throw new InvalidOperationException();

            _pageContent = target ?? throw new ArgumentNullException(nameof(target));

            if (context == null)
                throw new ArgumentNullException(nameof(context));

            if (!context.Page.CanParse)
                return;

            // Each step fills a separate PageContent property. The XSD and XSS steps at the end
            // only raise warnings and write nothing to _pageContent.
            AnalyzeEmails(context);
            AnalyzeLinks(context);
            AnalyzeImages(context);
            AnalyzeSpellcheck(context);
            AnalyzeHeadings(context);
            AnalyzeDataExtraction(context);
            AnalyzeDoctypes(context);

            AnalyzeXsdSchema(context);
            AnalyzeXssIssues(context);
        }

        #endregion

        #region Analyze links

        /// <summary>
        /// Picks exactly one source by page type, in this order: the HTML document, the page's
        /// parser hyperlinks, an XML reader over the raw bytes, and plain-text lines. An XML page
        /// that also has a Parser therefore uses the parser's hyperlinks, and its XML branch does
        /// not run.
        /// </summary>
        private void AnalyzeLinks(IAnalysisContext context)
        {
            if (!context.Settings.IncludeLinks)
                return;

            if (!context.Settings.CollectLinks(context.Page.SupportedContentType))
                return;

            List<PageLink> links = new List<PageLink>();

            if (context.Page.IsHtml)
            {
                // Matches anchors, image-map areas and link elements that carry an href.
                // SelectNodes can return null when nothing matches, hence the null check below.
                IEnumerable<IBaseHtmlNode> nodes = context.Document.DocumentNode.SelectNodes("//a[@href] | //area[@href] | //link[@href]");

                if (nodes != null)
                {
                    foreach (IHtmlNode node in nodes)
                    {
                        // Drops nodes for which EmptyTag holds, nodes outside body and nodes
                        // inside a textarea. For example, a <link href> in head is skipped by the
                        // body check even though the XPath selected it.
                        if (EmptyTag(context, node) || !AnalysisHelper.HasParent(node, HtmlElements.Body) || AnalysisHelper.HasParent(node, HtmlElements.Textarea))
                            continue;

                        PageLink link = new PageLink();
                        link.Text = node.InnerText.InnerTrim();
                        // The decoded href is kept as Url. A null result from Link.Create means
                        // the URL could not be turned into a link, and the node is dropped without
                        // any record.
                        link.Url = NetHelper.DecodeHtmlLink(node.GetAttributeValue(HtmlAttributes.Href, null));
                        link.Link = Link.Create(context, _domainHelper, ResourceType.Link, link.Url);

                        if (link.Link != null)
                        {
                            // OnInitialization runs only once Link is known to be non-null. The
                            // attributes and the position are copied after it.
                            link.OnInitialization();

                            link.Rel = node.GetAttributeValue(HtmlAttributes.Rel, null);
                            link.HrefLang = node.GetAttributeValue(HtmlAttributes.HrefLang, null);
                            link.Media = node.GetAttributeValue(HtmlAttributes.Media, null);
                            link.Target = node.GetAttributeValue(HtmlAttributes.Target, null);
                            link.Type = node.GetAttributeValue(HtmlAttributes.Type, null);
                            link.SourcePosition = SourcePosition.Create(node, context);

                            links.Add(link);
                        }
                    }
                }
            }
            else if (context.Page.Parser != null)
            {
                // Each parser hyperlink gives its key as the link text and its value as the URL.
                // These links get no source position because there is no DOM node to point at.
                foreach (KeyValuePair<string, string> kvp in context.Page.Parser.Hyperlinks)
                {
                    PageLink link = new PageLink();
                    link.Text = kvp.Key;
                    link.Url = kvp.Value;
                    link.Link = Link.Create(context, _domainHelper, ResourceType.Link, link.Url);

                    if (link.Link == null)
                        continue;

                    link.OnInitialization();

                    links.Add(link);
                }
            }
            else if (context.Page.IsXml)
            {
                try
                {
                    // The raw bytes are read rather than the source string. Any exception while
                    // reading, such as malformed XML, is swallowed by the catch below, and the
                    // links gathered before the failure are kept.
                    using (Stream stream = StreamHelper.CreateStream(context.Page.ContentBytes))
                    using (XmlTextReader xml = new XmlTextReader(stream))
                    {
                        while (xml.Read())
                        {
                            switch (xml.NodeType)
                            {
                                case XmlNodeType.Element:
                                    if (!xml.HasAttributes)
                                        break;

                                    // Only attributes are visited on elements. Each attribute
                                    // value is scanned for links, and the reader is left on the
                                    // last attribute before the next Read.
                                    while (xml.MoveToNextAttribute())
                                    {
                                        // Namespace declarations (xmlns and xmlns:prefix) are
                                        // skipped because their values are namespace names rather
                                        // than page links. Without this check, every namespaced
                                        // document would report those URIs as links.
                                        if (string.Equals(xml.Name, "xmlns", StringComparison.OrdinalIgnoreCase) || xml.Name.StartsWith("xmlns:", StringComparison.OrdinalIgnoreCase))
                                            continue;

                                        // While the reader sits on an attribute, xml.Value is that
                                        // attribute's value.
                                        links.AddRange(ValueLinks(context, xml));
                                    }

                                    break;
                                // Text and CDATA content are scanned the same way as attribute
                                // values.
                                case XmlNodeType.Text:
                                case XmlNodeType.CDATA:
                                    links.AddRange(ValueLinks(context, xml));
                                    break;
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            else if (context.Page.IsTextType)
            {
                // Every string that ParseLinks finds in the whole source is used as both the text
                // and the URL, with no HTML decoding and no source position.
                List<string> lines = AnalysisHelper.ParseLinks(context.Page.SourceCode).ToList();

                foreach (string line in lines)
                {
                    PageLink link = new PageLink();
                    link.Text = line;
                    link.Url = line;
                    link.Link = Link.Create(context, _domainHelper, ResourceType.Link, line);

                    if (link.Link == null)
                        continue;

                    link.OnInitialization();

                    links.Add(link);
                }
            }

            // The nofollow setting only narrows what goes to the link checker, and
            // _pageContent.Links still holds every link. The Rel test compares the whole attribute
            // ignoring case, so rel="NoFollow" is excluded while rel="nofollow noopener" is not.
            IEnumerable<PageLink> linksToCheck = context.Settings.LinksCheckerExcludeNoFollowLinks ? links.Where(i => !string.Equals(i.Rel, "nofollow", StringComparison.OrdinalIgnoreCase)) : links;
            context.LinkCheckManager.Add(linksToCheck, context.Page);

            // The data-URL check and the stored array both use the full list, not the filtered
            // one.
            CheckDataUrls(context, links);
            _pageContent.Links = links.ToArray();
        }

        /// <summary>
        /// Turns one reader value into any number of links. Every link found in the same value gets
        /// the reader's current position, so two URLs inside one text node share a SourcePosition.
        /// </summary>
        private PageLink[] ValueLinks(IAnalysisContext context, XmlTextReader reader)
        {
            List<PageLink> links = new List<PageLink>();

            foreach (string s in AnalysisHelper.ParseLinks(reader.Value))
            {
                PageLink link = new PageLink();
                link.Url = NetHelper.DecodeHtmlLink(s);
                link.Text = link.Url;
                link.Link = Link.Create(context, _domainHelper, ResourceType.Link, link.Url);

                if (link.Link == null)
                    continue;

                link.OnInitialization();
                link.SourcePosition = SourcePosition.Create(reader, context);

                links.Add(link);
            }

            return links.ToArray();
        }

        #endregion

        #region Analyze images

        /// <summary>
        /// Only HTML pages produce images. For any other type the empty list is still passed to the
        /// link checker and stored, so Images becomes an empty array rather than staying unset.
        /// </summary>
        private void AnalyzeImages(IAnalysisContext context)
        {
            if (!context.Settings.IncludeImages)
                return;

            List<PageImage> images = new List<PageImage>();

            if (context.Page.IsHtml)
            {
                IEnumerable<IBaseHtmlNode> nodes = context.Document.DocumentNode.SelectNodes("//" + HtmlElements.Img);

                if (nodes != null)
                {
                    foreach (IHtmlNode node in nodes)
                    {
                        // Uses the same filter as links: EmptyTag, the body ancestor and no
                        // textarea ancestor.
                        if (EmptyTag(context, node) || !AnalysisHelper.HasParent(node, HtmlElements.Body) || AnalysisHelper.HasParent(node, HtmlElements.Textarea))
                            continue;

                        PageImage img = new PageImage();
                        img.Url = NetHelper.DecodeHtmlLink(node.GetAttributeValue(HtmlAttributes.Src, null));
                        img.AlternateText = node.GetAttributeValue(HtmlAttributes.Alt, null);
                        img.Link = Link.Create(context, _domainHelper, ResourceType.Image, img.Url);

                        if (img.Link == null)
                            continue;

                        img.OnInitialization();

                        string w = node.GetAttributeValue(HtmlAttributes.Width, null);
                        // A missing or empty width or height leaves the property null. Otherwise
                        // the value is whatever MathHelper.IntParse returns for the attribute
                        // text.
                        img.Width = string.IsNullOrEmpty(w) ? null : (int?)MathHelper.IntParse(w);
                        string h = node.GetAttributeValue(HtmlAttributes.Height, null);
                        img.Height = string.IsNullOrEmpty(h) ? null : (int?)MathHelper.IntParse(h);
                        img.SourcePosition = SourcePosition.Create(node, context);

                        images.Add(img);

                        // The alt check runs only on images that produced a link.
                        // IsNullOrWhiteSpace treats alt="" and alt=" " like a missing attribute,
                        // so each of them raises the warning.
                        if (context.Settings.IncludeWarnings && context.Settings.IsEnabled(WarningCode.ImageTagMissingAltAttribute))
                        {
                            if (string.IsNullOrWhiteSpace(img.AlternateText))
                                context.OnWarning(new AnalysisWarning(img.SourcePosition, WarningCode.ImageTagMissingAltAttribute));
                        }
                    }
                }
            }

            // Raises a DataUrlParseException warning for each image that is not a data URL and
            // whose path ends in .svg. AbsolutePath excludes the query string, so /logo.svg?v=2
            // still matches.
            if (context.Settings.IncludeWarnings && context.Settings.IsEnabled(WarningCode.DataUrlParseException))
            {
                foreach (PageImage img in images.Where(i => !i.Link.IsDataUrl && i.Link.Uri.AbsolutePath.EndsWith(".svg", StringComparison.OrdinalIgnoreCase)).ToArray())
                    context.OnWarning(new AnalysisWarning(img.SourcePosition, WarningCode.DataUrlParseException) { CustomUrl = img.GetAbsoluteUrl() });
            }

            // All images go to the link checker; the nofollow setting does not apply to them.
            context.LinkCheckManager.Add(images, context.Page);

            CheckDataUrls(context, images);
            _pageContent.Images = images.ToArray();
        }

        #endregion

        #region Analyze emails

        /// <summary>
        /// HTML pages are scanned twice: first the source as written, then the entity-decoded
        /// source, to find addresses that appear only in encoded form.
        /// </summary>
        private void AnalyzeEmails(IAnalysisContext context)
        {
            if (!context.Settings.IncludeEmails)
                return;

            List<PageEmail> emails = new List<PageEmail>();

            string source = AnalysisHelper.ClearDataUrl(context.Page.SourceCode);
            // Text and HTML pages are scanned as raw source. Other pages are scanned as extracted
            // plain text.
            string scanText = context.Page.IsTextType || context.Page.IsHtml ? source : context.Page.PlainText;

            // Only this first pass records source positions. Match offsets in scanText are looked
            // up as positions in context.Document.
            emails.AddRange(PlainToEmails(scanText, context, true));

            if (context.Page.IsHtml)
            {
                scanText = WebUtility.HtmlDecode(source);
                PageEmail[] encodedEmails = PlainToEmails(scanText, context, false).Where(i => !emails.Any(e => e.Email.Equals(i.Email))).DistinctBy(e => e.Email).ToArray();
                encodedEmails.ForEach(i => i.Encrypted = true);
                emails.AddRange(encodedEmails);
            }

            // Warnings apply to HTML pages only. Pass one does not de-duplicate, so an address
            // written openly three times raises three warnings.
            if (context.Page.IsHtml && context.Settings.IncludeWarnings && context.Settings.IsEnabled(WarningCode.PageContainsUnencryptedEmailAddress))
            {
                foreach (PageEmail email in emails.Where(i => !i.Encrypted))
                    context.OnWarning(new AnalysisWarning(email.SourcePosition, WarningCode.PageContainsUnencryptedEmailAddress, CommonResources.WarningText_PageContainsUnencryptedEmailAddress, email.Email));
            }

            _pageContent.Emails = emails.ToArray();
        }

        /// <summary>
        /// FastEmailRegex finds candidates in the text, and EmailRegex must then match inside each
        /// candidate. The value stored is EmailRegex's match, which may be shorter than the
        /// candidate. A regex timeout ends the scan, and the addresses found before it are
        /// returned.
        /// </summary>
        private static PageEmail[] PlainToEmails(string text, IAnalysisContext context, bool includeSourcePosition)
        {
            List<PageEmail> emails = new List<PageEmail>();

            try
            {
                MatchCollection mc = TextHelper.FastEmailRegex.Matches(text);

                foreach (Match match in mc)
                {
                    Match email = TextHelper.EmailRegex.Match(match.Value);

                    if (!email.Success) continue;
                    PageEmail pageEmail = new PageEmail(email.Value);

                    // AtSameDomain is set when the address domain equals either the response URL's
                    // DomainName or its Host, ignoring case, so either form of the page's domain
                    // counts.
                    if (string.Equals(context.Page.Http.ResponseUrl.DomainName, pageEmail.DomainName, StringComparison.OrdinalIgnoreCase) ||
                        string.Equals(context.Page.Http.ResponseUrl.Host, pageEmail.DomainName, StringComparison.OrdinalIgnoreCase))
                    {
                        pageEmail.AtSameDomain = true;
                    }

                    if (includeSourcePosition)
                    {
                        // match.Index is the candidate's offset in the scanned text. A text node
                        // is replaced by its parent element so that the position points at an
                        // element, and with no node found, SourcePosition stays unset.
                        IHtmlNode node = AnalysisHelper.GetNodeByStreamPosition(context.Document, match.Index);

                        if (node != null)
                        {
                            if (node.NodeType == HtmlNodeType.Text)
                                node = node.ParentNode;

                            pageEmail.SourcePosition = SourcePosition.Create(node, context);
                        }
                    }

                    emails.Add(pageEmail);
                }
            }
            catch (RegexMatchTimeoutException)
            {
            }

            return emails.ToArray();
        }

        #endregion

        #region Analyze spellcheck

        /// <summary>
        /// Runs only when spellcheck is on, at least one dictionary is configured and spellcheck is
        /// collected for this content type. Words that context.WordsCache accepts are ignored, and
        /// the rest are grouped by exact spelling, each with its occurrences.
        /// </summary>
        private void AnalyzeSpellcheck(IAnalysisContext context)
        {
            if (!context.Settings.IncludeSpellcheck)
                return;

            if (!context.Settings.SpellcheckDictionaries.Any())
                return;

            if (!context.Settings.CollectSpellcheck(context.Page.SupportedContentType))
                return;

            List<PageSpellcheck> spellchecks = new List<PageSpellcheck>();

            if (context.Page.IsHtml)
            {
                foreach (IHtmlNode node in context.Document.DocumentNode.DescendantsAndSelf())
                {
                    // Only leaf nodes are checked, so an element's text is reached through its
                    // child nodes and is not counted twice.
                    if (AnalysisHelper.Skip(node) || node.HasChildNodes)
                        continue;

                    ElementType elementType = AnalysisHelper.GetElement(node);

                    // Inside head, only title and meta nodes are kept. Any other node type is kept
                    // only outside head.
                    if (AnalysisHelper.HasParent(node, HtmlElements.Head))
                    {
                        if (elementType != ElementType.Title && elementType != ElementType.Meta)
                            continue;
                    }

                    // Of the meta tags, only description and keywords are checked. A missing name
                    // attribute gives the empty string, which matches neither, so the node is
                    // skipped.
                    if (elementType == ElementType.Meta)
                    {
                        string metaname = node.GetAttributeValue(HtmlAttributes.Name, string.Empty);
                        if (!string.Equals(metaname, MetaNames.Description, StringComparison.OrdinalIgnoreCase) && !string.Equals(metaname, MetaNames.Keywords, StringComparison.OrdinalIgnoreCase))
                            continue;
                    }

                    // GetTexts may return several texts for one node. Each text is tested
                    // separately against SpellcheckTagExclusions, so an exclusion can skip one
                    // text and keep the others.
                    TagText[] tagTexts = AnalysisHelper.GetTexts(node, elementType);

                    for (int i = 0; i < tagTexts.Length; i++)
                    {
                        TagText tagText = tagTexts[i];

                        if (context.Settings.SpellcheckTagExclusions.Any(x => x.IsMatch(tagText)))
                            continue;

                        foreach (string minWord in AnalysisHelper.ParseKeywords(AnalysisHelper.CleanPlainText(tagText.Text)))
                        {
                            if (context.WordsCache.IsValid(minWord))
                                continue;

                            PageSpellcheck spellcheck = GetSpellcheck(minWord, spellchecks);
                            spellcheck.Items.Add(new PageSpellcheckItem(tagText, TextHelper.GetContext(tagText.Text, minWord, 3, "[<>]", "[<>]", StringComparison.OrdinalIgnoreCase)));
                        }
                    }
                }
            }
            else
            {
                // Non-HTML pages are checked line by line on the plain text. Tag exclusions do not
                // apply here, and items carry no TagText.
                string[] lines = TextHelper.ToLines(context.Page.PlainText, true);

                foreach (string line in lines)
                {
                    foreach (string minWord in AnalysisHelper.ParseKeywords(AnalysisHelper.CleanPlainText(line)))
                    {
                        if (context.WordsCache.IsValid(minWord))
                            continue;

                        PageSpellcheck spellcheck = GetSpellcheck(minWord, spellchecks);
                        spellcheck.Items.Add(new PageSpellcheckItem(TextHelper.GetContext(line, minWord, 3, "[<>]", "[<>]", StringComparison.OrdinalIgnoreCase)));
                    }
                }
            }

            // Entries are ordered by Count, highest first. OrderByDescending is stable, so entries
            // with equal counts stay in the order they were first seen.
            _pageContent.Spellcheck = spellchecks.OrderByDescending(i => i.Count).ToArray();
        }

        /// <summary>
        /// Finds or adds the entry for a word, comparing ordinally. "Teh" and "teh" therefore
        /// become separate entries. SingleOrDefault cannot see duplicates, because this method is
        /// the only place entries are added.
        /// </summary>
        private static PageSpellcheck GetSpellcheck(string word, List<PageSpellcheck> spellchecks)
        {
            PageSpellcheck spellcheck = spellchecks.SingleOrDefault(i => string.Equals(i.Text, word, StringComparison.Ordinal));

            if (spellcheck == null)
            {
                spellcheck = new PageSpellcheck(word);
                spellchecks.Add(spellcheck);
            }

            return spellcheck;
        }

        #endregion

        #region Analyze headings

        /// <summary>
        /// Headings come from h1–h6 elements on HTML pages, from the Word parser's heading list, or
        /// from RSS titles. Any other content type gives an empty array.
        /// </summary>
        private void AnalyzeHeadings(IAnalysisContext context)
        {
            if (!context.Settings.IncludeHeadings)
                return;

            List<PageHeading> headings = new List<PageHeading>();

            if (context.Page.IsHtml)
            {
                IEnumerable<IBaseHtmlNode> nodes = context.Document.DocumentNode.SelectNodes("//h1 | //h2 | //h3 | //h4 | //h5 | //h6");

                if (nodes != null)
                {
                    foreach (IHtmlNode node in nodes)
                    {
                        if (EmptyTag(context, node) || !AnalysisHelper.HasParent(node, HtmlElements.Body) || AnalysisHelper.HasParent(node, HtmlElements.Textarea))
                            continue;

                        PageHeading pageHeading = new PageHeading();
                        pageHeading.Text = node.InnerText.InnerTrim();
                        // The tag name is upper-cased and parsed case-sensitively as a
                        // HeadingLevel, so "h3" becomes "H3" and then HeadingLevel.H3. The XPath
                        // above only selects h1 to h6, so the parse only ever sees those names.
                        pageHeading.HeadingLevel = (HeadingLevel)Enum.Parse(typeof(HeadingLevel), node.Name.ToUpperInvariant(), false);
                        pageHeading.SourcePosition = SourcePosition.Create(node, context);

                        headings.Add(pageHeading);
                    }
                }
            }
            else if (context.Page.SupportedContentType == SupportedContentType.Word)
            {
                // A direct cast: a null Parser gives null and is skipped below, while a Parser of
                // another type throws InvalidCastException.
                WordParser wordParser = (WordParser)context.Page.Parser;

                if (wordParser != null)
                {
                    foreach (KeyValuePair<HeadingLevel, string> kvp in wordParser.Headings)
                    {
                        PageHeading pageHead = new PageHeading();
                        pageHead.HeadingLevel = kvp.Key;
                        // Word headings are trimmed and have no source position.
                        pageHead.Text = kvp.Value.Trim();
                        headings.Add(pageHead);
                    }
                }
            }
            else if (context.Page.SupportedContentType == SupportedContentType.Rss)
            {
                // The feed title becomes one H1 and each item title an H2. Blank titles are
                // skipped, and RSS headings carry no source position.
                RssParser rssParser = (RssParser)context.Page.Parser;

                if (rssParser?.Feed != null)
                {
                    if (!string.IsNullOrWhiteSpace(rssParser.Feed.Title?.Text))
                    {
                        PageHeading title = new PageHeading();
                        title.Text = rssParser.Feed.Title.Text;
                        title.HeadingLevel = HeadingLevel.H1;
                        headings.Add(title);
                    }

                    foreach (SyndicationItem item in rssParser.Feed.Items)
                    {
                        if (!string.IsNullOrWhiteSpace(item.Title?.Text))
                        {
                            PageHeading title = new PageHeading();
                            title.Text = item.Title.Text;
                            title.HeadingLevel = HeadingLevel.H2;
                            headings.Add(title);
                        }
                    }
                }
            }

            _pageContent.Headings = headings.ToArray();
        }

        #endregion

        #region Analyze data extraction

        /// <summary>
        /// Regex extraction runs on any page. Tag and XPath extraction both need the page's DomTree
        /// and are skipped without it. Results are appended in the order regex, tag, XPath.
        /// </summary>
        private void AnalyzeDataExtraction(IAnalysisContext context)
        {
            if (!context.Settings.IncludeRegexDataExtraction && !context.Settings.IncludeTagDataExtraction && !context.Settings.IncludeXPathDataExtraction)
                return;

            List<PageDataExtraction> dataExtraction = new List<PageDataExtraction>();
            dataExtraction.AddRange(ProcessDataExtractionRegex(context));

            if (context.Page.DomTree != null)
            {
                dataExtraction.AddRange(ProcessDataExtractionTag(context));
                dataExtraction.AddRange(ProcessDataExtractionXPath(context));
            }

            _pageContent.DataExtraction = dataExtraction.ToArray();
        }

        private static PageDataExtraction[] ProcessDataExtractionRegex(IAnalysisContext context)
        {
            if (!context.Settings.IncludeRegexDataExtraction)
                return new PageDataExtraction[0];

            List<PageDataExtraction> extractions = new List<PageDataExtraction>();
            // Empty definitions are dropped up front. A definition whose RegexObj is null is
            // skipped inside the loop.
            RegexDataExtractionDefinition[] definitions = context.Settings.DataExtractionRegexDefinitions.Where(i => !i.IsEmpty).ToArray();

            foreach (RegexDataExtractionDefinition definition in definitions)
            {
                Regex regex = definition.RegexObj;

                if (regex == null)
                    continue;

                // Each definition picks either the source code or the plain text as its input. An
                // empty input yields nothing for that definition.
                string target = definition.Target == RegexDataExtractionTarget.SourceCode ? context.Page.SourceCode : context.Page.PlainText;

                if (string.IsNullOrEmpty(target))
                    continue;

                foreach (Match match in regex.Matches(target))
                {
                    PageDataExtraction extraction = new PageDataExtraction(definition);
                    extraction.Content = match.Value;
                    // The target enum is cast straight to DataExtractionContentType, so the two
                    // enums' numeric values must keep lining up.
                    extraction.ContentType = (DataExtractionContentType)definition.Target;

                    // Only source-code matches get a position, because match offsets in plain text
                    // do not map into the DOM. A text node is replaced by its parent element, as
                    // in the email scan.
                    if (definition.Target == RegexDataExtractionTarget.SourceCode && context.Page.DomTree != null)
                    {
                        DomNode node = context.Page.DomTree.SearchByPosition(match.Index);

                        if (node != null)
                        {
                            if (node.Type == DomNodeType.Text)
                                node = node.Parent;

                            extraction.SourcePosition = SourcePosition.Create(node, context);
                        }
                    }

                    extractions.Add(extraction);
                }
            }

            return extractions.ToArray();
        }

        /// <summary>
        /// For each valid definition that CheckTarget does not skip, the HTML branch and the XML
        /// branch are separate ifs, so a page that is both HTML and XML is queried both ways.
        /// </summary>
        private static PageDataExtraction[] ProcessDataExtractionXPath(IAnalysisContext context)
        {
            if (!context.Settings.IncludeXPathDataExtraction)
                return new PageDataExtraction[0];

            List<PageDataExtraction> extractions = new List<PageDataExtraction>();
            XPathDataExtractionDefinition[] definitions = context.Settings.DataExtractionXPathDefinitions.Where(i => i.IsValid).ToArray();

            if (definitions.Length == 0)
                return new PageDataExtraction[0];

            foreach (XPathDataExtractionDefinition definition in definitions)
            {
                if (CheckTarget(context, definition))
                    continue;

                if (context.Page.IsHtml)
                {
                    // An XPath result can be an element or an attribute (for example, an
                    // expression ending in /@href), and the two are handled separately below.
                    IEnumerable<IBaseHtmlNode> nodes = context.Document.DocumentNode.SelectNodes(definition.Definition);

                    if (nodes != null)
                    {
                        foreach (IBaseHtmlNode node in nodes)
                        {
                            PageDataExtraction extraction = new PageDataExtraction(definition);

                            if (node is IHtmlNode)
                            {
                                IHtmlNode n = (IHtmlNode)node;
                                extraction.SourcePosition = SourcePosition.Create(n, context);

                                switch (definition.DataFormat)
                                {
                                    case SgmlDataExtractionDataFormat.Outer:
                                        // Outer cuts the exact source text at the node's position
                                        // instead of re-serialising the node, so the original
                                        // formatting is kept.
                                        extraction.Content = context.Page.GetSourceCode(extraction.SourcePosition);
                                        extraction.ContentType = DataExtractionContentType.SourceCode;
                                        break;
                                    case SgmlDataExtractionDataFormat.Inner:
                                        extraction.Content = n.InnerHtml;
                                        extraction.ContentType = DataExtractionContentType.SourceCode;
                                        break;
                                    case SgmlDataExtractionDataFormat.Value:
                                        extraction.Content = n.InnerText;
                                        extraction.ContentType = DataExtractionContentType.PlainText;
                                        break;
                                    default:
                                        throw new ArgumentOutOfRangeException();
                                }
                            }
                            else
                            {
                                // Any result that is not an IHtmlNode is cast to IHtmlAttribute,
                                // and a result of any other type would throw here.
                                IHtmlAttribute n = (IHtmlAttribute)node;
                                extraction.SourcePosition = SourcePosition.Create(n, context);

                                switch (definition.DataFormat)
                                {
                                    case SgmlDataExtractionDataFormat.Outer:
                                        extraction.Content = AnalysisHelper.GetOuterHtml(n);
                                        extraction.ContentType = DataExtractionContentType.SourceCode;
                                        break;
                                    case SgmlDataExtractionDataFormat.Inner:
                                        // An attribute has no inner markup, so Inner and Value
                                        // both return its value as plain text.
                                        extraction.Content = n.Value;
                                        extraction.ContentType = DataExtractionContentType.PlainText;
                                        break;
                                    case SgmlDataExtractionDataFormat.Value:
                                        extraction.Content = n.Value;
                                        extraction.ContentType = DataExtractionContentType.PlainText;
                                        break;
                                    default:
                                        throw new ArgumentOutOfRangeException();
                                }
                            }

                            // Positions are cleared only after Content is filled, because Outer
                            // needs the position to cut the source.
                            if (!context.Settings.DataExtractionPosition)
                                extraction.SourcePosition.ClearPositionData();

                            extractions.Add(extraction);
                        }
                    }
                }

                if (context.Page.IsXml)
                {
                    // XML pages are queried over the source text through XPathHelper.
                    XPathNavigator[] nodes = XPathHelper.Select(context.Page.SourceCode, definition.Definition);

                    if (nodes != null)
                    {
                        foreach (XPathNavigator node in nodes)
                        {
                            PageDataExtraction extraction = new PageDataExtraction(definition);
                            extraction.SourcePosition = SourcePosition.Create(node, context);

                            switch (definition.DataFormat)
                            {
                                case SgmlDataExtractionDataFormat.Outer:
                                    // Outer prefers the exact source slice when a stream position
                                    // could be computed, and falls back to the navigator's
                                    // serialised OuterXml otherwise.
                                    extraction.Content = extraction.SourcePosition.StreamPosition != null ? extraction.SourcePosition.StreamPosition.GetSubstring(context.Page.SourceCode) : node.OuterXml;
                                    extraction.ContentType = DataExtractionContentType.SourceCode;
                                    break;
                                case SgmlDataExtractionDataFormat.Inner:
                                    extraction.Content = node.InnerXml;
                                    // Inner on an attribute node is its value, so it is marked as
                                    // plain text; on an element it is markup.
                                    extraction.ContentType = node.NodeType == XPathNodeType.Attribute ? DataExtractionContentType.PlainText : DataExtractionContentType.SourceCode;
                                    break;
                                case SgmlDataExtractionDataFormat.Value:
                                    extraction.Content = node.Value;
                                    extraction.ContentType = DataExtractionContentType.PlainText;
                                    break;
                                default:
                                    throw new ArgumentOutOfRangeException();
                            }

                            if (!context.Settings.DataExtractionPosition)
                                extraction.SourcePosition.ClearPositionData();

                            extractions.Add(extraction);
                        }
                    }
                }
            }

            return extractions.ToArray();
        }

        /// <summary>
        /// Walks the DomTree once and tests each named element against every tag-only definition,
        /// then against each attribute definition whose Tag fits. Results come out in document
        /// order, grouped by element.
        /// </summary>
        private static PageDataExtraction[] ProcessDataExtractionTag(IAnalysisContext context)
        {
            if (!context.Settings.IncludeTagDataExtraction)
                return new PageDataExtraction[0];

            TagDataExtractionDefinition[] definitions = context.Settings.DataExtractionTagDefinitions.Where(i => i.IsValid).ToArray();

            if (definitions.Length == 0)
                return new PageDataExtraction[0];

            // Definitions with an attribute are matched per attribute below, and the others per
            // element.
            TagDataExtractionDefinition[] tagDefinitions = definitions.Where(i => !i.HasAttribute).ToArray();
            TagDataExtractionDefinition[] attributeDefinitions = definitions.Where(i => i.HasAttribute).ToArray();
            List<PageDataExtraction> extractions = new List<PageDataExtraction>();

            foreach (DomNode node in context.Page.DomTree.GetChildrenRecursively())
            { //process also tag extractors with attribute
                // Only element nodes with a name are considered, so text, comments and nameless
                // elements are skipped.
                if (node.Type != DomNodeType.Element || string.IsNullOrEmpty(node.Name))
                    continue;

                foreach (TagDataExtractionDefinition definition in tagDefinitions)
                {
                    if (CheckTarget(context, definition))
                        continue;

                    if (!definition.IsMatch(node))
                        continue;

                    PageDataExtraction extraction = new PageDataExtraction(definition);
                    extraction.SourcePosition = SourcePosition.Create(node, context);

                    switch (definition.DataFormat)
                    {
                        case SgmlDataExtractionDataFormat.Outer:
                            // As with XPath, Outer takes the source slice at the node's position,
                            // which must still be set at this point.
                            extraction.Content = context.Page.GetSourceCode(extraction.SourcePosition);
                            extraction.ContentType = DataExtractionContentType.SourceCode;
                            break;
                        case SgmlDataExtractionDataFormat.Inner:
                            extraction.Content = node.InnerHtml;
                            extraction.ContentType = DataExtractionContentType.SourceCode;
                            break;
                        case SgmlDataExtractionDataFormat.Value:
                            extraction.Content = node.InnerText;
                            extraction.ContentType = DataExtractionContentType.PlainText;
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }

                    if (!context.Settings.DataExtractionPosition)
                        extraction.SourcePosition.ClearPositionData();

                    extractions.Add(extraction);
                }

                // An empty Tag matches every element. The comparison ignores case, so Tag "IMG"
                // matches an img node.
                foreach (TagDataExtractionDefinition definition in attributeDefinitions.Where(i => string.IsNullOrEmpty(i.Tag) || string.Equals(i.Tag, node.Name, StringComparison.OrdinalIgnoreCase)))
                {
                    if (CheckTarget(context, definition))
                        continue;

                    foreach (DomNodeAttribute atr in node.Attributes)
                    {
                        if (!definition.IsMatch(node, atr))
                            continue;

                        PageDataExtraction extraction = new PageDataExtraction(definition);

                        // Unlike the other extractors, attribute results get a position only when
                        // DataExtractionPosition is on, instead of being created and then cleared.
                        if (context.Settings.DataExtractionPosition)
                            extraction.SourcePosition = SourcePosition.Create(atr, context);

                        switch (definition.DataFormat)
                        {
                            case SgmlDataExtractionDataFormat.Outer:
                                extraction.Content = atr.OuterXml;
                                extraction.ContentType = DataExtractionContentType.SourceCode;
                                break;
                            case SgmlDataExtractionDataFormat.Inner:
                                extraction.Content = atr.Value;
                                extraction.ContentType = DataExtractionContentType.PlainText;
                                break;
                            case SgmlDataExtractionDataFormat.Value:
                                extraction.Content = atr.Value;
                                extraction.ContentType = DataExtractionContentType.PlainText;
                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                        }

                        extractions.Add(extraction);
                    }
                }
            }

            return extractions.ToArray();
        }

        /// <summary>
        /// Returns true when the definition should be skipped for this page. A definition with both
        /// Html and Xml targets is never skipped. One with only Html is skipped on XML pages; for
        /// example, Targets = Html on a page whose IsXml is true returns true.
        /// </summary>
        private static bool CheckTarget(IAnalysisContext context, SgmlDataExtractionDefinition definition)
        {
            if (definition.Targets != (SgmlDataExtractionTargets.Html | SgmlDataExtractionTargets.Xml))
            {
                if (!definition.Targets.HasFlag(SgmlDataExtractionTargets.Html) && context.Page.IsHtml)
                    return true;

                if (!definition.Targets.HasFlag(SgmlDataExtractionTargets.Xml) && context.Page.IsXml)
                    return true;
            }

            return false;
        }

        #endregion

        #region Analyze Doctypes

        /// <summary>
        /// The doctype is parsed when any of the doctype, HTML-source or DTD flags is on. Its
        /// warnings are forwarded only when both warnings and doctypes are enabled.
        /// </summary>
        private void AnalyzeDoctypes(IAnalysisContext context)
        {
            if (!context.Settings.IncludeDoctypes && !context.Settings.IncludeHtmlSource && !context.Settings.IncludeDtd)
                return;

            _pageContent.Doctype = DoctypeParser.ParseDoctype(context, out List<AnalysisWarning> warnings);

            if (context.Settings.IncludeWarnings && context.Settings.IncludeDoctypes)
            {
                foreach (AnalysisWarning warning in warnings)
                    context.OnWarning(warning);
            }
        }

        #endregion

        #region Documents

        /// <summary>
        /// Only sitemap pages have a schema set; every other type returns before validation.
        /// Validation runs even when warnings are off, and its results are then left unused.
        /// </summary>
        private static void AnalyzeXsdSchema(IAnalysisContext context)
        {
            XsdSchemaSet schemaSet = null;

            if (context.Page.SupportedContentType == SupportedContentType.Sitemap)
                schemaSet = XsdSchemas.SitemapSet;

            if (schemaSet == null)
                return;

            XsdValidator xsdValidator = new XsdValidator(context.Page.ContentBytes, schemaSet);
            xsdValidator.Validate(out string errorMessage);

            if (!context.Settings.IncludeWarnings)
                return;

            foreach (XsdValidationResult result in xsdValidator.Results)
            {
                // Stream positions are computed before a result's position is attached to its
                // warning. The message reads "Severity: Message".
                result.SourcePosition?.ComputeStreamPosition(context);

                AnalysisWarning warning = null;

                if (context.Settings.IncludeWarnings && context.Page.SupportedContentType == SupportedContentType.Sitemap && context.Settings.IsEnabled(WarningCode.SitemapXsdValidationResult))
                    warning = new AnalysisWarning(WarningCode.SitemapXsdValidationResult, $"{result.Severity}: {result.Message}");

                if (warning == null)
                    continue;

                if (result.SourcePosition != null)
                    warning.SourcePositions = new[] { result.SourcePosition };

                context.OnWarning(warning);
            }
        }

        /// <summary>
        /// Walks every DomTree node to report unencoded markup characters. Nodes that
        /// AnalysisHelper.SkipNotEncodedChars selects, and all comments, are ignored.
        /// </summary>
        private static void AnalyzeXssIssues(IAnalysisContext context)
        {
            if (!context.Settings.IncludeWarnings)
                return;

            if (context.Page.DomTree == null)
                return;

            foreach (DomNode node in context.Page.DomTree.GetChildrenRecursively())
            {
                if (AnalysisHelper.SkipNotEncodedChars(node))
                    continue;

                if (node.Type == DomNodeType.Comment)
                    continue;

                // An element node with a blank name is reported under StartTagSignNotEncoded,
                // quoting the parent's trimmed inner HTML.
                if (context.Settings.IsEnabled(WarningCode.StartTagSignNotEncoded) && node.Type == DomNodeType.Element && string.IsNullOrWhiteSpace(node.Name))
                    context.OnWarning(new AnalysisWarning(node, WarningCode.StartTagSignNotEncoded, CommonResources.WarningText_TagSignNotEncoded, Environment.NewLine, node.Parent.InnerHtml.Trim()));

                // Nodes with children stop here, so the ampersand and end-tag checks below run
                // only on leaf nodes with non-blank text.
                if (node.HasChildren)
                    continue;

                string text = node.InnerText;

                if (string.IsNullOrWhiteSpace(text))
                    continue;

                if (context.Settings.IsEnabled(WarningCode.AmpersandNotEncoded))
                {
                    // One warning is raised for each string the inspector returns, so a text with
                    // three bad ampersands gives three warnings.
                    foreach (string warning in InvalidCharsInspector.GetAmpersandWarnings(text))
                        context.OnWarning(new AnalysisWarning(node, WarningCode.AmpersandNotEncoded, warning));
                }

                if (!context.Settings.IsEnabled(WarningCode.EndTagSignNotEncoded))
                    continue;

                foreach (string warning in InvalidCharsInspector.GetEndTagSignsWarnings(text))
                    context.OnWarning(new AnalysisWarning(node, WarningCode.EndTagSignNotEncoded, warning));
            }
        }

        #endregion
    }
}
