/*
 * Declares URL normalization from a Uri or a string, together with equality comparison of URLs
 * given as strings or Uri objects.
 */
using System;
using System.Collections.Generic;
using SG = System.Collections.Generic;

namespace Prirodor.Libraries.Urls
{
    public interface IUrlNormalizer : SG.IEqualityComparer<string>, SG.IEqualityComparer<Uri>
    {
        string NormalizeUrl(Uri uri);
        string NormalizeUrl(string url);
    }
}
