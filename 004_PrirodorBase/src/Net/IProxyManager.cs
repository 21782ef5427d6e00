/*
 * Supplies an IWebProxy for outgoing requests through one factory method.
 */
using System.Net;

namespace Prirodor.Base.Net {
    public interface IProxyManager {
        IWebProxy CreateProxy();
    }
}
