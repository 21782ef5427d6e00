using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Web;
using Prirodor.Logic.Resources;
using Common;
using System;
using System.Collections;
using System.Linq;

namespace Prirodor.Logic.Implementations.Domains
{
    /// <summary>
    /// Provides useful methods for working with domain names.
    /// </summary>
    public class DomainHelper : IDomainHelper
    {
        /// <summary>
        /// Keyed by the trimmed, lower-cased hostname, so each host is cached once whatever its
        /// casing; a stored null is a real result and is still found through ContainsKey.
        /// </summary>
        private readonly Hashtable domainNamesByHostname = new Hashtable();
        private readonly Hashtable domainSuffixesByHostname = new Hashtable();
        /// <summary>
        /// Two separate locks let suffix lookups run while a domain-name lookup waits; ClearCache
        /// always takes them in the order names then suffixes.
        /// </summary>
        private readonly object lockDomainNames = new object();
        private readonly object lockDomainSuffixes = new object();
        private readonly IPublicSuffixList publicSuffixList;

        /// <summary />
        public DomainHelper(IPublicSuffixList publicSuffixList)
        {
            this.publicSuffixList = publicSuffixList ?? throw new ArgumentNullException(nameof(publicSuffixList));
            // Every reload of the list raises Updated, which empties both caches so no result
            // computed from the old rules is served.
            this.publicSuffixList.Updated += PublicSuffixListUpdated;
        }

        /// <summary>Gets the domain name, including its suffix, represented by the current URI.</summary>
        /// <param name="uri"></param>
        /// <returns>(i.e. https://www.example.com/page?r=7 => example.com; https://x.news.co.lf/page?r=7 => news.co.lf).</returns>
        public string GetDomainName(Uri uri)
        {
            ValidateUri(uri);
            return GetDomainName(uri.Host);
        }

        /// <summary>Gets the domain name, including its suffix, represented by the given hostname.</summary>
        /// <param name="hostname"></param>
        /// <returns>(i.e. www.example.com => example.com; x.news.co.lf => news.co.lf).</returns>
        public string GetDomainName(string hostname)
        {
            // Validates and formats the hostname
            hostname = ToValidHostname(hostname);

            // Locks to ensure this is the only thread working at the object
            lock (lockDomainNames)
            {
                // Checks if the result is already cached
                if (domainNamesByHostname.ContainsKey(hostname))
                {
                    // The cast keeps a cached null, since a hostname that is itself a suffix maps
                    // to null.
                    return (string)domainNamesByHostname[hostname];
                }

                // Checks if it's local or a localhost
                if (IsLocalDomain(hostname))
                {
                    return CachedDomainName(hostname, hostname);
                }

                // Nope, gets the suffix
                var suffix = GetDomainSuffix(hostname);

                // Looks like the hostname doesn't have a known suffix
                if (suffix == null)
                {
                    // Returns the first part of the hostname, considering its second level
                    // (i.e. x.google.com => google.com, led.com => led.com, etc)
                    return CachedDomainName(hostname, GetFirstPartOfSecondLevelDomain(hostname));
                }

                // There's no without-suffix domain
                if (string.Equals(suffix, hostname, StringComparison.Ordinal))
                {
                    // A hostname that is entirely a public suffix, such as co.lf, has no
                    // registrable domain, so null is cached.
                    return CachedDomainName(hostname, null);
                }

                // Removes suffix
                var prefix = hostname.Substring(0, hostname.Length - suffix.Length);

                // Nothing is left before the suffix
                if (prefix.Length == 0)
                {
                    // Reached when the suffix is longer than the hostname's leading part allows;
                    // the substring would otherwise leave nothing to split.
                    throw new Exception(string.Format(LogicResources.Exception_CurrentHostMatchesHostSuffix, hostname, suffix));
                }

                // Gets the domain name
                var items = prefix.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);

                // Returns the last item
                return CachedDomainName(
                         hostname,
                         string.Join(".", new[] { items.Last(), suffix })
                       );
            }
        }

        /// <summary>Gets the domain suffix represented by the current URI.</summary>
        /// <param name="uri"></param>
        /// <returns>(i.e. https://www.example.com/page?r=7 => com; https://x.news.co.lf/page?r=7 => co.lf).</returns>
        public string GetDomainSuffix(Uri uri)
        {
            ValidateUri(uri);
            return GetDomainSuffix(uri.Host);
        }

        /// <summary>Gets the domain suffix represented by the given hostname.</summary>
        /// <param name="hostname"></param>
        /// <returns>(i.e. www.example.com => com; x.news.co.lf => co.lf).</returns>
        public string GetDomainSuffix(string hostname)
        {
            // Formats the hostname
            hostname = ToValidHostname(hostname);

            // Locks to ensure this is the only thread working at the object
            lock (lockDomainSuffixes)
            {
                // Checks if the result is already cached
                if (domainSuffixesByHostname.ContainsKey(hostname))
                {
                    return (string)domainSuffixesByHostname[hostname];
                }

                // Gets the known suffixes
                var suffixes = publicSuffixList.Suffixes;

                // Checks the exceptions before, in case they are repeated in other rules
                var suffix = suffixes.FirstOrDefault(i => i.IsExceptionRule(hostname));

                // Found an exception
                if (suffix != null)
                {
                    // Finds domain in case of exception
                    return CacheResult(hostname, suffix.GetSuffix(hostname));
                }

                // Checks if it's a match in the list
                suffix = suffixes.FirstOrDefault(i => i.IsExactMatch(hostname));

                // Found an exact match
                if (suffix != null)
                {
                    // Returns the exact match
                    return CacheResult(hostname, suffix.GetSuffix(hostname));
                }

                // Nope, gets the list of matches
                var matches = suffixes
                             .Where(i => i.EndsFor(hostname))
                             .Select(i => i.GetSuffix(hostname));

                // Gets the most similar match
                var foundSuffix = matches
                                 .OrderByDescending(i => i.Length)
                                 .FirstOrDefault();

                // Returns
                return CacheResult(hostname, foundSuffix);
            }
        }

        /// <summary>
        /// Parses the host as an absolute https URI only to read IsLoopback; a host that does not
        /// parse throws UriFormatException.
        /// </summary>
        private bool IsLocalDomain(string hostname)
        {
            hostname = ToValidHostname(hostname);
            var uri = new Uri("https://" + hostname);
            return uri.IsLoopback;
        }

        /// <summary>
        /// Takes the name lock first, matching GetDomainName, which holds it and then enters the
        /// suffix lock through GetDomainSuffix; the opposite order could deadlock.
        /// </summary>
        private void ClearCache()
        {
            lock (lockDomainNames)
            {
                lock (lockDomainSuffixes)
                {
                    domainNamesByHostname.Clear();
                    domainSuffixesByHostname.Clear();
                }
            }
        }

        private void PublicSuffixListUpdated(object sender, EventArgs args)
        {
            ClearCache();
        }

        /// <summary>
        /// Must run inside lockDomainNames. Hashtable.Add throws on a duplicate key, which the
        /// ContainsKey check under the same lock rules out.
        /// </summary>
        private string CachedDomainName(string hostname, string result)
        {
            domainNamesByHostname.Add(hostname, result);
            return result;
        }

        /// <summary>
        /// Must run inside lockDomainSuffixes for the same reason as CachedDomainName.
        /// </summary>
        private string CacheResult(string hostname, string result)
        {
            domainSuffixesByHostname.Add(hostname, result);
            return result;
        }

        private static string ToValidHostname(string hostname)
        {
            if (string.IsNullOrWhiteSpace(hostname))
            {
                throw new ArgumentNullOrWhiteSpaceException(nameof(hostname));
            }

            return hostname.Trim().ToLowerInvariant();
        }

        private static void ValidateUri(Uri uri)
        {
            if (uri == null)
            {
                throw new ArgumentNullException(nameof(uri));
            }

            if (!uri.IsAbsoluteUri)
            {
                throw new ArgumentNotValidException(nameof(uri));
            }
        }

        /// <summary>
        /// With no known suffix, keeps the last two labels: a.b.example.com gives example.com, and
        /// a single label such as intranet gives null.
        /// </summary>
        private static string GetFirstPartOfSecondLevelDomain(string hostname)
        {
            // Splits the domains
            var items = hostname.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);

            // Checks the count, at least 2 items to return x.x
            if (items.Length <= 1)
            {
                // A one-label host cannot form name.suffix.
                return null;
            }

            // Returns
            return string.Join(".", items.TakeLast(2));
        }
    }
}
