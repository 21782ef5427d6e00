/*
 * Turns a WebRequest into the API's IWebResponse through one method.
 */
using System.Net;
using Prirodor.API.Http;

namespace Prirodor.Base.Net {
    public interface IWebResponseFactory {
        IWebResponse GetResponse(WebRequest request);
    }
}
