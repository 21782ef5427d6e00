/*
 * Adapts UrlNormalization into equality comparers for strings and Uri objects. Two addresses are
 * equal when their normalized strings match ordinally, and hashes come from that same normalized
 * string, so equal addresses hash alike in dictionaries and sets. Every call goes through
 * NormalizeUrl and its cache.
 */
namespace Prirodor.Libraries.Urls
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public class UrlNormalizationComparer : IEqualityComparer<string>, IEqualityComparer<Uri>
    {
        private readonly UrlNormalization _normalization;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UrlNormalizationComparer(UrlNormalization normalization)
        {
            _normalization = normalization ?? throw new ArgumentNullException(nameof(normalization));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(string x, string y)
        {
            // Null or blank strings, and strings that are not absolute URIs, throw instead of
            // comparing unequal.
            var normalizedX = _normalization.NormalizeUrl(x);
            var normalizedY = _normalization.NormalizeUrl(y);

            return string.Equals(normalizedX, normalizedY, StringComparison.Ordinal);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(Uri x, Uri y)
        {
            var normalizedX = _normalization.NormalizeUrl(x);
            var normalizedY = _normalization.NormalizeUrl(y);

            return string.Equals(normalizedX, normalizedY, StringComparison.Ordinal);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetHashCode(string obj)
        {
            return _normalization.NormalizeUrl(obj).GetHashCode();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetHashCode(Uri obj)
        {
            return _normalization.NormalizeUrl(obj).GetHashCode();
        }
    }
}
