/*
 * Turns absolute http and https addresses into one canonical string, so that differently written
 * forms of the same page compare equal. NormalizeUrl starts from the Uri's escaped absolute form
 * and passes it through a fixed chain of string transforms. Each transform runs only when its flag
 * is set in the settings given to the constructor, and each reparses the string it receives.
 * Results are memoised in a shared table keyed by the Uri's display string and guarded by a lock,
 * so repeated lookups skip the chain. CreateSteps reports what each enabled transform does to the
 * input, ending with the chained, cached result.
 */
namespace Prirodor.Libraries.Urls
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Net;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Web;
    using Common;
    using Common.Res;

    /// <summary>
    /// Configuration is fixed after construction; only the cache and the lazily created comparer
    /// change afterwards.
    /// </summary>
    public class UrlNormalization
    {
        /// <summary>
        /// Default directory index names, used when the constructor receives null; each is matched
        /// case-sensitively against the whole last path segment, in this order.
        /// </summary>
        private static readonly string[] Indices = {"index.html", "index.htm", "index.php", "index.cgi", "index.shtml"};

        /// <summary>
        /// Flag set deciding which transforms run; because it never changes for an instance, cached
        /// results stay consistent with it.
        /// </summary>
        private readonly UrlNormalizationSettings _settings;
        /// <summary>
        /// Parameter names dropped by RemoveUnusedQueryVariables, compared case-insensitively; null
        /// becomes an empty array, so nothing is dropped.
        /// </summary>
        private readonly string[] _excludeParameters;
        /// <summary>
        /// Passing an empty array turns index removal off even when its flag is set.
        /// </summary>
        private readonly string[] _directoryIndexes;
        /// <summary>
        /// Maps the Uri.ToString() form of each input to its normalized string; entries are only
        /// added, never replaced or removed, and every access takes _cacheSync.
        /// </summary>
        private readonly Hashtable _cache = new Hashtable();
        private readonly object _cacheSync = new object();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UrlNormalization(UrlNormalizationSettings settings, string[] excludeParameters,
            string[] directoryIndexes = null)
        {
            _settings      = settings;
            _excludeParameters = excludeParameters ?? new string[0];
            _directoryIndexes = directoryIndexes ?? Indices;
        }

        private UrlNormalizationComparer _comparer;

        /// <summary>
        /// Created on first use and bound to this instance; two threads racing here can each build
        /// one, but both compare the same way.
        /// </summary>
        public UrlNormalizationComparer Comparer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]

            get => _comparer ?? (_comparer = new UrlNormalizationComparer(this));
        }

        /// <summary>
        ///     Normalizes the URL.
        /// </summary>
        /// <param name="uri">The URI.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string NormalizeUrl(Uri uri)
        {
            if (uri == null)
            {
                throw new ArgumentNullException(nameof(uri));
            }

            // The cache key is the display form from ToString, not AbsoluteUri, which is where the
            // transforms start.
            var absUrl = uri.ToString();

            // The lock covers only lookups and inserts; the transforms, including a possible DNS
            // lookup, run outside it, so two threads may compute the same address and the first
            // insert wins.
            lock (_cacheSync)
            {
                if (_cache.ContainsKey(absUrl))
                {
                    return (string) _cache[absUrl];
                }
            }

            var scheme = uri.GetLeftPart(UriPartial.Scheme);

            if (!string.Equals(scheme, Uri.UriSchemeHttps + Uri.SchemeDelimiter, StringComparison.Ordinal) &&
                !string.Equals(scheme, Uri.UriSchemeHttp + Uri.SchemeDelimiter, StringComparison.Ordinal))
            {
                lock (_cacheSync)
                {
                    // Another thread may have cached this address since the lookup.
                    if (!_cache.ContainsKey(absUrl))
                    {
                        _cache.Add(absUrl, absUrl);
                    }
                    return absUrl;
                }
            }

            var result = uri.AbsoluteUri;

            if (_settings.HasFlag(UrlNormalizationSettings.UsuallyPreserveSemantics))
            {
                result = AddingTrailingSlash(result);
            }

            if (_settings.HasFlag(UrlNormalizationSettings.RemoveDirectoryIndex))
            {
                result = RemoveDirectoryIndex(result);
            }

            if (_settings.HasFlag(UrlNormalizationSettings.RemoveTheFragment))
            {
                result = RemoveTheFragment(result);
            }

            if (_settings.HasFlag(UrlNormalizationSettings.ReplaceIpWithDomainName))
            {
                result = ReplaceIpWithDomainName(result);
            }

            if (_settings.HasFlag(UrlNormalizationSettings.LimitProtocols))
            {
                result = LimitProtocols(result);
            }

            if (_settings.HasFlag(UrlNormalizationSettings.RemoveDuplicateSlashes))
            {
                result = RemoveDuplicateSlashes(result);
            }

            if (_settings.HasFlag(UrlNormalizationSettings.AddWwwAsTheFirstDomainLabel))
            {
                result = AddWwwAsTheFirstDomainLabel(result);
            }

            if (_settings.HasFlag(UrlNormalizationSettings.SortTheQueryParameters))
            {
                result = SortTheQueryParameters(result);
            }

            if (_settings.HasFlag(UrlNormalizationSettings.RemoveUnusedQueryVariables))
            {
                result = RemoveUnusedQueryVariables(result);
            }

            if (_settings.HasFlag(UrlNormalizationSettings.RemoveTheQuestionMarkWhenTheQueryIsEmpty))
            {
                result = RemoveTheQuestionMarkWhenTheQueryIsEmpty(result);
            }

            // The result is stored only if no other thread stored one first; this thread still
            // returns its own result.
            lock (_cacheSync)
            {
                if (!_cache.ContainsKey(absUrl))
                {
                    _cache.Add(absUrl, result);
                }
            }

            return result;
        }

        /// <summary>
        ///     Normalizes the URL.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string NormalizeUrl(string url)
        {
            // Strings that are not absolute URIs make the Uri constructor throw
            // UriFormatException.
            if (string.IsNullOrWhiteSpace(url))
            {
                throw new ArgumentNullOrWhiteSpaceException(nameof(url));
            }

            var uri = new Uri(url);

            return NormalizeUrl(uri);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UrlNormalizationStep[] CreateSteps(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                throw new ArgumentNullOrWhiteSpaceException(nameof(url));
            }

            var uri = new Uri(url);

            return CreateSteps(uri);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UrlNormalizationStep[] CreateSteps(Uri uri)
        {
            if (uri == null)
            {
                throw new ArgumentNullException(nameof(uri));
            }

            var steps = new List<UrlNormalizationStep>();

            // Every enabled transform below receives this same unmodified string, not the previous
            // step's output. Each step therefore shows one transform in isolation, and only the
            // final entry reflects the full chain.
            var result = uri.AbsoluteUri;

            // Arguments are the label (resource text or setting flag), the transformed value, then
            // the input value.
            steps.Add(new UrlNormalizationStep(CommonResources.UrlNormalization_Text_DefaultNormalization,
                result,
                uri.ToString()));

            if (_settings.HasFlag(UrlNormalizationSettings.UsuallyPreserveSemantics))
            {
                steps.Add(new UrlNormalizationStep(UrlNormalizationSettings.UsuallyPreserveSemantics,
                    AddingTrailingSlash(result),
                    result));
            }

            if (_settings.HasFlag(UrlNormalizationSettings.RemoveDirectoryIndex))
            {
                steps.Add(new UrlNormalizationStep(UrlNormalizationSettings.RemoveDirectoryIndex,
                    RemoveDirectoryIndex(result),
                    result));
            }

            if (_settings.HasFlag(UrlNormalizationSettings.RemoveTheFragment))
            {
                steps.Add(new UrlNormalizationStep(UrlNormalizationSettings.RemoveTheFragment,
                    RemoveTheFragment(result),
                    result));
            }

            if (_settings.HasFlag(UrlNormalizationSettings.ReplaceIpWithDomainName))
            {
                steps.Add(new UrlNormalizationStep(UrlNormalizationSettings.ReplaceIpWithDomainName,
                    ReplaceIpWithDomainName(result),
                    result));
            }

            if (_settings.HasFlag(UrlNormalizationSettings.LimitProtocols))
            {
                steps.Add(new UrlNormalizationStep(UrlNormalizationSettings.LimitProtocols,
                    LimitProtocols(result),
                    result));
            }

            if (_settings.HasFlag(UrlNormalizationSettings.RemoveDuplicateSlashes))
            {
                steps.Add(new UrlNormalizationStep(UrlNormalizationSettings.RemoveDuplicateSlashes,
                    RemoveDuplicateSlashes(result),
                    result));
            }

            if (_settings.HasFlag(UrlNormalizationSettings.AddWwwAsTheFirstDomainLabel))
            {
                steps.Add(new UrlNormalizationStep(UrlNormalizationSettings.AddWwwAsTheFirstDomainLabel,
                    AddWwwAsTheFirstDomainLabel(result),
                    result));
            }

            if (_settings.HasFlag(UrlNormalizationSettings.SortTheQueryParameters))
            {
                steps.Add(new UrlNormalizationStep(UrlNormalizationSettings.SortTheQueryParameters,
                    SortTheQueryParameters(result),
                    result));
            }

            if (_settings.HasFlag(UrlNormalizationSettings.RemoveUnusedQueryVariables))
            {
                steps.Add(new UrlNormalizationStep(UrlNormalizationSettings.RemoveUnusedQueryVariables,
                    RemoveUnusedQueryVariables(result),
                    result));
            }

            if (_settings.HasFlag(UrlNormalizationSettings.RemoveTheQuestionMarkWhenTheQueryIsEmpty))
            {
                steps.Add(new UrlNormalizationStep(UrlNormalizationSettings.RemoveTheQuestionMarkWhenTheQueryIsEmpty,
                    RemoveTheQuestionMarkWhenTheQueryIsEmpty(result),
                    result));
            }

            // This entry goes through NormalizeUrl, so it reads and fills the cache, and it also
            // covers non-http schemes; it is the only step built with the trailing true argument.
            steps.Add(new UrlNormalizationStep(CommonResources.UrlNormalization_Text_FinalNormalizedUrl,
                NormalizeUrl(uri),
                uri.ToString(),
                true));

            return steps.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string AddingTrailingSlash(string url)
        {
            var uri = new Uri(url);

            // Only query-less paths whose last segment has no dot get a slash: "/docs" becomes
            // "/docs/", while "/a.html" and "/docs?x=1" stay unchanged. The slash goes before any
            // fragment: "/docs#top" becomes "/docs/#top".
            if (string.IsNullOrEmpty(uri.Query)
                && uri.Segments.Length > 0
                && !uri.AbsolutePath.EndsWith("/")
                && uri.Segments.Last().IndexOf('.') == -1)
            {
                // GetLeftPart(Path) stops before the query, which is empty here, and before the
                // fragment, which is appended again after the new slash.
                url = uri.GetLeftPart(UriPartial.Path) + "/" + UrlNormalization.PickTheFragment(uri);
            }

            return url;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string RemoveDirectoryIndex(string url)
        {
            var uri = new Uri(url);

            foreach (var index in _directoryIndexes)
            {
                var path = uri.GetLeftPart(UriPartial.Path);

                if (path.EndsWith("/" + index, StringComparison.Ordinal))
                {
                    // Only a whole last segment equal to the index name is cut: "/x/index.html"
                    // becomes "/x/", while "/myindex.html" stays.
                    url = path.Substring(0, path.Length - index.Length)
                        + uri.Query
                        + UrlNormalization.PickTheFragment(uri);

                    break;
                }
            }

            return url;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string RemoveTheFragment(string url)
        {
            // In the absolute string the first '#' starts the fragment, so everything from it is
            // cut, including a bare trailing "#".
            var hash = url.IndexOf('#');

            if (hash >= 0)
            {
                url = url.Substring(0, hash);
            }

            return url;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string ReplaceIpWithDomainName(string url)
        {
            var uri = new Uri(url);

            // Domain names and other host types pass through unchanged.
            if (uri.HostNameType != UriHostNameType.IPv6 && uri.HostNameType != UriHostNameType.IPv4)
            {
                return url;
            }

            // Any lookup failure, such as no reverse record or no network, is swallowed and the
            // input returned.
            try
            {
                // Given an IP address string, GetHostEntry does a reverse lookup; this blocking
                // network call happens for every uncached IP-host address.
                var host = Dns.GetHostEntry(IPAddress.Parse(uri.Host).ToString());

                if (host != null)
                {
                    // The host text in the scheme-and-authority prefix is swapped for the resolved
                    // name, then PathAndQuery is appended; PathAndQuery holds no fragment.
                    return uri.GetLeftPart(UriPartial.Authority).Replace(uri.Host, host.HostName) + uri.PathAndQuery;
                }
            }
            catch
            {
                // ignored
            }

            return url;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string LimitProtocols(string url)
        {
            var https = Uri.UriSchemeHttps + Uri.SchemeDelimiter;

            if (url.IndexOf(https, StringComparison.Ordinal) == 0)
            {
                url = Uri.UriSchemeHttp + Uri.SchemeDelimiter + url.Substring(https.Length, url.Length - https.Length);
            }

            return url;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string RemoveDuplicateSlashes(string url)
        {
            var uri = new Uri(url);
            var path = uri.AbsolutePath;

            if (path.IndexOf("//", StringComparison.Ordinal) >= 0)
            {
                var newPath = Regex.Replace(path, "/{2,}", "/");
                // The query and fragment follow the cleaned path unchanged.
                url = uri.GetLeftPart(UriPartial.Authority)
                    + newPath
                    + uri.Query
                    + UrlNormalization.PickTheFragment(uri);
            }

            return url;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string AddWwwAsTheFirstDomainLabel(string url)
        {
            var uri = new Uri(url);
            var host = uri.Host;
            if (!host.StartsWith("www.", StringComparison.Ordinal) && host.Split('.').Length == 2)
            {
                url = url.Insert(url.IndexOf(host, url.IndexOf(Uri.SchemeDelimiter, StringComparison.Ordinal) + Uri.SchemeDelimiter.Length + uri.UserInfo.Length, StringComparison.OrdinalIgnoreCase), "www.");
            }

            return url;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string SortTheQueryParameters(string url)
        {
            var uri = new Uri(url);

            // A missing query or a bare "?" leaves the URL as it is.
            if (string.IsNullOrEmpty(uri.Query) || string.Equals(uri.Query, "?", StringComparison.Ordinal))
            {
                return url;
            }

            // ParseQueryString decodes names and values and groups a repeated key into one entry
            // holding several values.
            var parameters = HttpUtility.ParseQueryString(uri.Query);

            return uri.GetLeftPart(UriPartial.Path)
                + UrlNormalization.BuildQueryStringFromParameters(parameters)
                + UrlNormalization.PickTheFragment(uri);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string PickTheFragment(Uri uri)
        {
            // Returns '#' and everything after it, taken from the escaped absolute form, or an
            // empty string when there is no '#'.
            var fragmentStart = uri.AbsoluteUri.IndexOf('#');
            if (fragmentStart == -1)
            {
                return string.Empty;
            }

            return uri.AbsoluteUri.Substring(fragmentStart, uri.AbsoluteUri.Length - fragmentStart);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string BuildQueryStringFromParameters(NameValueCollection parameters)
        {
            var stringBuilder = new StringBuilder("?");

            // Names and values are encoded again; a repeated key writes each of its values, and the
            // null key (parameters without '=') writes its values bare.
            foreach (var key in parameters.AllKeys.OrderBy(i => i))
            {
                foreach (var value in parameters.GetValues(key))
                {
                    // UrlEncode writes spaces as '+', so a "%20" in the input comes back as "+".
                    stringBuilder.AppendFormat("{0}{1}&", key == null ? null : HttpUtility.UrlEncode(key) + "=", HttpUtility.UrlEncode(value));
                }
            }

            // Drops the trailing '&'; if nothing was appended, it drops the '?' itself, leaving an
            // empty query.
            stringBuilder.Remove(stringBuilder.Length - 1, 1);

            return stringBuilder.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string RemoveUnusedQueryVariables(string url)
        {
            var uri = new Uri(url);
            if (string.IsNullOrEmpty(uri.Query) || string.Equals(uri.Query, "?", StringComparison.Ordinal))
            {
                return url;
            }

            var parameters = HttpUtility.ParseQueryString(uri.Query);

            return uri.GetLeftPart(UriPartial.Path)
                + UrlNormalization.BuildQueryStringExceptExcluded(parameters, _excludeParameters)
                + UrlNormalization.PickTheFragment(uri);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string BuildQueryStringExceptExcluded(NameValueCollection parameters, string[] excludeParameters)
        {
            var stringBuilder = new StringBuilder("?");

            // Keeps the original key order; excluded names match case-insensitively. Each value of a
            // key is written, and those of the null key (parameters without '=') bare.
            foreach (var key in parameters.AllKeys)
            {
                if (!excludeParameters.Contains(key, StringComparer.OrdinalIgnoreCase))
                {
                    foreach (var value in parameters.GetValues(key))
                    {
                        stringBuilder.AppendFormat("{0}{1}&", key == null ? null : HttpUtility.UrlEncode(key) + "=", HttpUtility.UrlEncode(value));
                    }
                }
            }

            stringBuilder.Remove(stringBuilder.Length - 1, 1);

            return stringBuilder.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string RemoveTheQuestionMarkWhenTheQueryIsEmpty(string url)
        {
            var uri = new Uri(url);

            if (string.Equals(uri.Query, "?", StringComparison.Ordinal))
            {
                url = uri.GetLeftPart(UriPartial.Query).TrimEnd('?') + uri.Fragment;
            }

            return url;
        }
    }
}
