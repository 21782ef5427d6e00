/*
 * Wraps the HTTP response to a WebRequest in the app's response type. Any WebException becomes a
 * WebResponseException that keeps its message and status, plus the wrapped response when the
 * failure carried an HTTP reply; otherwise that response is null.
 */
using Prirodor.API.Http;
using Prirodor.Base.Net;
using System.Net;

namespace Prirodor.Logic.Implementations.Core
{
    public class WebResponseFactory : IWebResponseFactory
    {
        public IWebResponse GetResponse(WebRequest request)
        {
            try
            {
                return new Prirodor.Base.Net.WebResponse((HttpWebResponse)request.GetResponse());
            }
            catch(WebException we)
            {
                var response = we.Response as HttpWebResponse;
                throw new WebResponseException(we.Message, we.Status, response != null ? new Prirodor.Base.Net.WebResponse(response) : null);
            }
        }
    }
}
