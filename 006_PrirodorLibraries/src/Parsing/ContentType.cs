/*
 * Maps each SupportedContentType value to its MIME types, file extension and optional content
 * checker, all read from attributes on the enum fields, and answers classification questions about
 * content-type strings. The attribute classes mark the enum fields. The static constructor of
 * ContentTypesHelper reads them once into shared dictionaries, and every later call only reads
 * those dictionaries. When several types share a MIME string, GetSupportedType runs
 * IDetermineContent checkers, for example subclasses of DetermineXmlContent, on the raw bytes to
 * pick one. SitePageParsingError records parsing failures for a page.
 */
using Prirodor.API.Analysis;
using Prirodor.Libraries.Analysis;
using Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml;
using Prirodor.Libraries.Properties;

namespace Prirodor.Libraries.Parsing
{
    /// <summary>
    /// Names the checker class that ContentTypesHelper creates for the marked enum field. The
    /// checker is consulted only when that field's MIME type matches more than one field.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class DetermineByContentAttribute : Attribute
    {
        private readonly Type _determineContentType;
        public Type DetermineContentType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _determineContentType; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DetermineByContentAttribute(Type determineContentType)
        {
            if (determineContentType == null)
            {
                throw new ArgumentNullException(Resources.L_DetermineContentType);
            }

            // ContentTypesHelper casts the created instance to IDetermineContent, so a wrong type
            // fails here, when the attribute is read, rather than at the cast. A public
            // parameterless constructor, which Activator.CreateInstance needs, is not checked
            // here.
            if (!ReflectionHelper.Implements(determineContentType, typeof(IDetermineContent)))
            {
                throw new ArgumentException(Resources.L_DetermineContentNotValid + typeof(IDetermineContent));
            }

            _determineContentType = determineContentType;
        }
    }

    /// <summary>
    /// Accepts content when a top-level node of the parsed XML has the given name, compared
    /// ignoring case. Subclasses pass the tag and must offer a parameterless constructor, because
    /// ContentTypesHelper creates them through Activator.CreateInstance.
    /// </summary>
    public abstract class DetermineXmlContent : IDetermineContent
    {
        private readonly string _tagName;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected DetermineXmlContent(string tagName)
        {
            _tagName = tagName;
        }

        /// <summary>
        /// Malformed XML makes Load throw, and GetSupportedType catches that and moves on to the
        /// next candidate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsValidContent(byte[] contentBytes, Encoding encoding)
        {
            using (MemoryStream stream = new MemoryStream(contentBytes))
            {
                XmlDocument document = new XmlDocument();
                // With no resolver, DTDs and external entities named in the content are not
                // fetched while loading.
                document.XmlResolver = null;
                document.Load(stream);
                // Only the document's direct children are examined: the declaration, comments,
                // doctype and the root element. For a tag of "rss", a document whose root is rss
                // matches, but one with rss nested inside another root does not.
                foreach (XmlNode node in document.ChildNodes)
                {
                    if (string.Equals(node.Name, _tagName, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Supplies the extension that GetExtension returns for the marked field. Every field read by
    /// ContentTypesHelper needs one, and a blank value is rejected when the attribute is read.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class ExtensionAttribute : Attribute
    {
        private readonly string _extension;
        public string Extension
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _extension; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExtensionAttribute(string extension)
        {
            if (string.IsNullOrWhiteSpace(extension))
            {
                throw new ArgumentNullOrWhiteSpaceException(Resources.L_Extension);
            }

            _extension = extension;
        }
    }

    /// <summary>
    /// Its presence alone adds all of the field's MIME types to the list that IsTextType consults.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class IsTextTypeAttribute : Attribute
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IsTextTypeAttribute()
        {
        }
    }

    /// <summary>
    /// Lists the MIME strings that identify the marked field; GetSupportedType, IsHtml, IsXml and
    /// IsSitemap match only these. At least one string is required.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class MimeTypesAttribute : Attribute
    {
        private readonly string[] _types;
        public string[] MimeTypes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _types; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MimeTypesAttribute(params string[] types)
        {
            if (types.Length == 0)
            {
                throw new ArgumentEmptyException(Resources.L_MimeTypes);
            }

            _types = types;
        }
    }

    /// <summary>
    /// Extra MIME strings that only IsValidMimeType accepts for the field; GetSupportedType never
    /// maps them to it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class MimeValidationAttribute : Attribute
    {
        private readonly string[] _types;
        public string[] MimeTypes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _types; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MimeValidationAttribute(params string[] types)
        {
            if (types.Length == 0)
            {
                throw new ArgumentEmptyException(Resources.L_MimeTypes);
            }

            _types = types;
        }
    }

    /// <summary>
    /// Error of the parsing kind. When an exception is given, the stored text combines the caller's
    /// message with the exception message through the L_PageError format.
    /// </summary>
    public class SitePageParsingError : Http.SitePageError
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SitePageParsingError()
            : base(ErrorType.Parsing)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SitePageParsingError(SitePage page, string error, Exception exception)
            : base(ErrorType.Parsing, page)
        {
            ErrorText = exception == null ? error : string.Format(Resources.L_PageError, error, exception.Message);
        }
    }

    public static class ContentTypesHelper
    {
        /// <summary>
        /// Lookup tables filled by the static constructor and only read afterwards, keyed by the
        /// values that EnumHelper.GetAllValues yields.
        /// </summary>
        private static readonly Dictionary<SupportedContentType, string[]> _mimesList = new Dictionary<SupportedContentType, string[]>();
        private static readonly Dictionary<SupportedContentType, string[]> _mimesValidationList = new Dictionary<SupportedContentType, string[]>();
        private static readonly Dictionary<SupportedContentType, string> _extensionsList = new Dictionary<SupportedContentType, string>();
        private static readonly Dictionary<SupportedContentType, IDetermineContent> _determineMimesList = new Dictionary<SupportedContentType, IDetermineContent>();
        private static readonly List<string> _mimesTextList = new List<string>();
        /// <summary>
        /// IsTextType returns true for these two values as well.
        /// </summary>
        private static readonly string[] _excludeMimeTypes = new string[] { "application/octet-stream", "application/x-unknown-content-type" };

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ContentTypesHelper()
        {
            // Each value must carry MimeTypes and Extension, since both are dereferenced without a
            // null check. A missing attribute, or an invalid DetermineByContent type, throws here
            // and makes every later use of the class fail with TypeInitializationException.
            foreach (var value in EnumHelper.GetAllValues<SupportedContentType>(SupportedContentType.None))
            {
                string[] types = EnumHelper.GetAttribute<MimeTypesAttribute>(value).MimeTypes;
                _mimesList.Add(value, types);

                var validationTypes = EnumHelper.GetAttribute<MimeValidationAttribute>(value);
                if (validationTypes != null)
                {
                    _mimesValidationList.Add(value, validationTypes.MimeTypes);
                }

                string extension = EnumHelper.GetAttribute<ExtensionAttribute>(value).Extension;
                _extensionsList.Add(value, extension);

                var determine = EnumHelper.GetAttribute<DetermineByContentAttribute>(value);
                if (determine != null)
                {
                    // One checker instance per field is created here and reused on every call.
                    _determineMimesList.Add(value, (IDetermineContent)Activator.CreateInstance(determine.DetermineContentType));
                }

                if (EnumHelper.GetAttribute<IsTextTypeAttribute>(value) != null)
                {
                    foreach (var type in types)
                    {
                        // A MIME string listed under several text fields is stored once.
                        if (!_mimesTextList.Contains(type))
                        {
                            _mimesTextList.Add(type);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Matching is exact and ordinal. "text/html; charset=utf-8" still passes the "text/"
        /// prefix test, but a non-text value with parameters matches the list only if the whole
        /// string is listed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsTextType(string contentType)
        {
            if (string.IsNullOrEmpty(contentType))
            {
                return false;
            }

            if (contentType.StartsWith("text/", StringComparison.Ordinal))
            {
                return true;
            }

            if (_mimesTextList.Contains(contentType, StringComparer.Ordinal))
            {
                return true;
            }

            if (_excludeMimeTypes.Contains(contentType, StringComparer.Ordinal))
            {
                return true;
            }

            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsImage(string contentType)
        {
            if (string.IsNullOrWhiteSpace(contentType))
            {
                return false;
            }

            // Unlike IsTextType and IsHtml, these three methods normalise the value with
            // AnalysisHelper.ParseContentType before testing its prefix.
            contentType = AnalysisHelper.ParseContentType(contentType);

            return contentType.StartsWith("image/");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsAudio(string contentType)
        {
            if (string.IsNullOrWhiteSpace(contentType))
            {
                return false;
            }

            contentType = AnalysisHelper.ParseContentType(contentType);

            return contentType.StartsWith("audio/");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsVideo(string contentType)
        {
            if (string.IsNullOrWhiteSpace(contentType))
            {
                return false;
            }

            contentType = AnalysisHelper.ParseContentType(contentType);

            // 3GPP containers count as video under any top-level type except audio: "video/3gpp"
            // and "application/3gpp2" give true, while "audio/3gpp" gives false.
            return contentType.StartsWith("video/") || (!contentType.StartsWith("audio/") && (contentType.EndsWith("/3gpp") || contentType.EndsWith("/3gpp2")));
        }

        /// <summary>
        /// There is no normalisation here: the value must equal one of TextHtml's MIME strings
        /// exactly, including case.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsHtml(string contentType)
        {
            return _mimesList[SupportedContentType.TextHtml].Contains(contentType, StringComparer.Ordinal);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsXml(string contentType)
        {
            return _mimesList[SupportedContentType.TextXml].Contains(contentType, StringComparer.Ordinal) ||
                _mimesList[SupportedContentType.Sitemap].Contains(contentType, StringComparer.Ordinal) ||
                _mimesList[SupportedContentType.SitemapIndex].Contains(contentType, StringComparer.Ordinal) ||
                _mimesList[SupportedContentType.Rss].Contains(contentType, StringComparer.Ordinal);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsSitemap(string contentType)
        {
            return _mimesList[SupportedContentType.Sitemap].Contains(contentType, StringComparer.Ordinal);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsValidMimeType(SupportedContentType type, string detectedContentType)
        {
            if (string.IsNullOrWhiteSpace(detectedContentType))
            {
                throw new ArgumentNullOrWhiteSpaceException(Resources.L_DetectedContentType);
            }

            var mimes = _mimesList[type];
            // Validation types widen only this check. Concat builds a new array per call, so the
            // cached arrays stay unchanged.
            if (_mimesValidationList.TryGetValue(type, out var mimesValidation))
            {
                mimes = mimes.Concat(mimesValidation).ToArray();
            }

            // Case is ignored here, unlike the ordinal matches elsewhere in this class, so
            // "Text/HTML" passes if "text/html" is listed.
            return mimes.Contains(detectedContentType, StringComparer.OrdinalIgnoreCase);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetExtension(SupportedContentType type)
        {
            // None has no table entry, so it is answered before the lookup. Any other value absent
            // from the table throws KeyNotFoundException.
            if (type == SupportedContentType.None)
            {
                return null;
            }

            return _extensionsList[type];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SupportedContentType GetSupportedType(string contentType, byte[] contentBytes, Encoding encoding)
        {
            if (string.IsNullOrEmpty(contentType))
            {
                return SupportedContentType.None;
            }

            // Candidates are all types listing this exact MIME string. A single candidate is
            // returned without looking at the bytes.
            var findAll = _mimesList.Where(i => i.Value.Contains(contentType, StringComparer.Ordinal)).Select(i => i.Key).ToArray();

            if (findAll.Length == 0)
            {
                return SupportedContentType.None;
            }

            if (findAll.Length == 1)
            {
                return findAll[0];
            }
            else
            {
                // With several candidates, those with a checker are tried in the dictionary's
                // enumeration order, and the first checker that accepts the bytes wins; an
                // exception from a checker counts as a rejection. Failing that, the first
                // candidate without a checker is returned, or None if every candidate has a
                // checker. Example: if TextXml and Rss both list a string and only Rss has a
                // checker, well-formed RSS bytes give Rss and malformed bytes give TextXml.
                var findDetermine = findAll.Where(i => _determineMimesList.ContainsKey(i)).ToArray();
                var findRegular = findAll.Except(findDetermine).ToArray();
                foreach (var type in findDetermine)
                {
                    try
                    {
                        if (_determineMimesList[type].IsValidContent(contentBytes, encoding))
                        {
                            return type;
                        }
                    }
                    catch
                    {
                    }
                }

                return findRegular.Length > 0 ? findRegular[0] : SupportedContentType.None;
            }
        }
    }

    /// <summary>
    /// MIME types the analysis tells apart by name.
    /// </summary>
    public static class ContentType
    {
        public const string Css = "text/css";
        public const string JavaScript = "text/javascript";
        public const string JavaScriptApplication = "application/javascript";
        public const string XJavaScript = "application/x-javascript";
    }
}
