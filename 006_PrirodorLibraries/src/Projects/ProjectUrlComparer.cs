/*
 * Compares and normalizes URLs in one of two modes, fixed at construction by the normalize flag.
 * When the flag is set, every method hands its work to a UrlNormalization built from the settings,
 * directory indexes and excluded parameters. When it is clear, the methods fall back to raw
 * ordinal text and default hashing. Equals and GetHashCode pick the same branch, so the results
 * stay consistent when this comparer is used as a dictionary or set key comparer.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Prirodor.Libraries.Urls;

namespace Prirodor.Libraries.Projects
{
    public sealed class ProjectUrlComparer : IUrlNormalizer, IEqualityComparer<string>, IEqualityComparer<Uri>
    {
        private readonly bool normalize;
        private readonly UrlNormalization normalization;
        private readonly UrlNormalizationSettings urlNormalizationSettings;
        private readonly string[] directoryIndexes;
        private readonly string[] excludeParameters;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProjectUrlComparer(bool normalize, UrlNormalizationSettings settings, string[] directoryIndexes, string[] excludeParameters)
        {
            this.normalize = normalize;
            this.urlNormalizationSettings = settings;
            this.directoryIndexes = directoryIndexes;
            this.excludeParameters = excludeParameters;
            // The normalizer is built even when normalize is false. UrlNormalization takes
            // excludeParameters before directoryIndexes, the reverse of this constructor's order.
            this.normalization = new UrlNormalization(settings, excludeParameters, directoryIndexes);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string NormalizeUrl(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return null;
            }
            if (this.normalize == true)
            {
                return this.normalization.NormalizeUrl(url);
            }
            else
            {
                return url;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string NormalizeUrl(Uri url)
        {
            if (url == null)
            {
                return null;
            }
            if (this.normalize == true)
            {
                return this.normalization.NormalizeUrl(url);
            }
            else
            {
                // Without normalization the result is Uri.ToString(), the unescaped canonical
                // form, not necessarily the exact text the Uri was built from.
                return url.ToString();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(string x, string y)
        {
            if (this.normalize == true)
            {
                return this.normalization.Comparer.Equals(x, y);
            }
            else
            {
                return StringComparer.Ordinal.Equals(x, y);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(Uri x, Uri y)
        {
            if (this.normalize == true)
            {
                return this.normalization.Comparer.Equals(x, y);
            }
            else
            {
                return StringComparer.Ordinal.Equals(x, y);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetHashCode(string obj)
        {
            // Null hashes to 0 before either branch runs, so the normalizer's comparer is never
            // asked to hash null, although Equals does pass nulls through to it.
            if (obj == null)
            {
                return 0;
            }
            if (this.normalize == true)
            {
                return this.normalization.Comparer.GetHashCode(obj);
            }
            else
            {
                // The default string hash matches the ordinal equality used in Equals, so two
                // strings that are equal by that test also hash alike.
                return obj.GetHashCode();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetHashCode(Uri obj)
        {
            if (obj == null)
            {
                return 0;
            }
            if (this.normalize == true)
            {
                return this.normalization.Comparer.GetHashCode(obj);
            }
            else
            {
                return obj.GetHashCode();
            }
        }
    }
}
