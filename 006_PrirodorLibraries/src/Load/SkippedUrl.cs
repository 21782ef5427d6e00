using System;
using Prirodor.API.Load;

namespace Prirodor.Libraries.Load
{
    public class SkippedUrl : ISkippedUrl
    {
        public Uri Url { get; private set; }
        public string SkipReason { get; private set; }

        public SkippedUrl(Uri url, string skipReason)
        {
            Url = url;
            SkipReason = skipReason;
        }

        public override string ToString()
        {
            return string.Format("Source: {0}, Reason: {1}", Url, SkipReason);
        }
    }
}
