/*
 * Contract for a cache of certificates keyed by thumbprint, and of source code, content bytes and
 * MIME types keyed by URL. Each Get returns a bool and hands back its value through an out
 * parameter.
 */
using System;
using Prirodor.API.Http;

namespace Prirodor.Base.AnalysisBase
{
    public interface IResourcesCache
    {
        bool GetCertificate(string thumbprint, out ICertificate result);
        void AddCertificate(ICertificate certificate);
        bool GetSourceCode(string url, out string result);
        void AddSourceCode(string url, string content);
        bool GetContentBytes(string url, out Byte[] result);
        void AddContentBytes(string url, Byte[] content);
        bool GetMimeType(string url, out string result);
        void AddMimeType(string url, string content);
        void ClearCache();
    }
}
