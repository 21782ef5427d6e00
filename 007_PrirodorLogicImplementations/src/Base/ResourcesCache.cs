/*
 * Keeps four in-memory lookups for fetched resources: source text, raw bytes and MIME type keyed
 * by URL, and certificates keyed by thumbprint. Every Get and Add rejects a null, empty or
 * whitespace key with an exception. Adds overwrite any existing entry for the same key, and Gets
 * return false with a default out value on a miss. Certificates and byte arrays are copied both on
 * the way in and on the way out, so callers and the cache never share those objects. Strings are
 * stored as given. ClearCache empties all four lookups together.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Prirodor.API.Http;
using Prirodor.Base.AnalysisBase;
using Common;

namespace Prirodor.Logic.Implementations.Base
{
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible")]
    public sealed class ResourcesCache : IResourcesCache
    {
        #region Fields

        /// <summary>
        /// The dictionaries use the default ordinal string comparer, so keys that differ only in
        /// case are separate entries.
        /// </summary>
        private readonly Dictionary<string, string> sourceCodes;
        private readonly Dictionary<string, byte[]> contentBytes;
        private readonly Dictionary<string, string> mimeTypes;
        private readonly Dictionary<string, ICertificate> certificates;

        #endregion

        #region Constructors

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ResourcesCache()
        {
            sourceCodes = new Dictionary<string, string>();
            contentBytes = new Dictionary<string, byte[]>();
            mimeTypes = new Dictionary<string, string>();
            certificates = new Dictionary<string, ICertificate>();
        }

        #endregion

        #region Methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetCertificate(string thumbprint, out ICertificate result)
        {
            if (string.IsNullOrWhiteSpace(thumbprint))
                throw new ArgumentNullOrWhiteSpaceException("thumbprint");

            // On a miss TryGetValue sets result to null, and the method returns false without
            // cloning.
            bool found = certificates.TryGetValue(thumbprint, out result);
            // A hit hands back a clone, so changes the caller makes do not reach the cached
            // certificate.
            if (found)
                result = result.Clone();
            return found;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddCertificate(ICertificate certificate)
        {
            if (certificate == null)
                throw new ArgumentNullException("certificate");
            if (string.IsNullOrWhiteSpace(certificate.Thumbprint))
                throw new ArgumentNullOrWhiteSpaceException("certificate.Thumbprint");

            // The key comes from the certificate's own thumbprint, and a second certificate with
            // the same thumbprint replaces the first.
            certificates[certificate.Thumbprint] = certificate.Clone();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetSourceCode(string url, out string result)
        {
            if (string.IsNullOrWhiteSpace(url))
                throw new ArgumentNullOrWhiteSpaceException("url");

            // A URL stored with null content returns true with a null result, which differs from a
            // miss only in the return value.
            return sourceCodes.TryGetValue(url, out result);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddSourceCode(string url, string content)
        {
            if (string.IsNullOrWhiteSpace(url))
                throw new ArgumentNullOrWhiteSpaceException("url");

            // Content is not checked, so null or empty text is cached and later reported as found.
            sourceCodes[url] = content;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetContentBytes(string url, out byte[] result)
        {
            if (string.IsNullOrWhiteSpace(url))
                throw new ArgumentNullOrWhiteSpaceException("url");

            bool success = contentBytes.TryGetValue(url, out result);
            // A stored null comes back as a hit with a null result and is not copied.
            if (success && result != null)
                result = result.ToArray();
            return success;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddContentBytes(string url, byte[] content)
        {
            if (string.IsNullOrWhiteSpace(url))
                throw new ArgumentNullOrWhiteSpaceException("url");

            // The array is copied on entry, so later writes to the caller's array do not change
            // the cached bytes. Null is kept as null.
            contentBytes[url] = content != null ? content.ToArray() : null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool GetMimeType(string url, out string result)
        {
            if (string.IsNullOrWhiteSpace(url))
                throw new ArgumentNullOrWhiteSpaceException("url");

            return mimeTypes.TryGetValue(url, out result);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddMimeType(string url, string content)
        {
            if (string.IsNullOrWhiteSpace(url))
                throw new ArgumentNullOrWhiteSpaceException("url");

            mimeTypes[url] = content;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ClearCache()
        {
            // All four lookups are emptied, and there is no way to clear just one kind of
            // resource.
            sourceCodes.Clear();
            contentBytes.Clear();
            mimeTypes.Clear();
            certificates.Clear();
        }

        #endregion
    }
}
