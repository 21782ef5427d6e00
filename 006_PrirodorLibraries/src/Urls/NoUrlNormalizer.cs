using System;
using System.Collections.Generic;

namespace Prirodor.Libraries.Urls
{
    /// <summary>
    ///     A no-op URL normalizer. The URL remains unchanged.
    /// </summary>
    public sealed class NoUrlNormalizer : IUrlNormalizer, IEqualityComparer<string>, IEqualityComparer<Uri>
    {
        /// <inheritdoc />
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string NormalizeUrl(string url)
        {
            // Returns the same reference; a null input comes back as null.
            return url;
        }

        /// <inheritdoc />
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string NormalizeUrl(Uri url)
        {
            // Uri.ToString() returns the Uri's canonical form, which may not match the exact text
            // the Uri was built from.
            return url.ToString();
        }

        /// <inheritdoc />
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Equals(string x, string y)
        {
            // Ordinal comparison is exact and case-sensitive, with no culture rules; two nulls are
            // equal.
            return StringComparer.Ordinal.Equals(x, y);
        }

        /// <inheritdoc />
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Equals(Uri x, Uri y)
        {
            // Uri arguments bind to StringComparer's object overload, not the string one; the same
            // Uri reference on both sides compares equal.
            return StringComparer.Ordinal.Equals(x, y);
        }

        /// <inheritdoc />
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetHashCode(string obj)
        {
            // Strings that are ordinally equal have the same hash code, so this agrees with the
            // string Equals above.
            return obj.GetHashCode();
        }

        /// <inheritdoc />
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetHashCode(Uri obj)
        {
            return obj.GetHashCode();
        }

        /// <summary>
        ///     A singleton instance of the no-op URL normalizer.
        /// </summary>
        public static readonly NoUrlNormalizer Instance;

        /// <summary>
        /// The runtime runs this once, before Instance is first read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static NoUrlNormalizer()
        {
            Instance = new NoUrlNormalizer();
        }
    }
}
