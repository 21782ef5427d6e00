using Prirodor.Libraries.Web.Whois;
using System.Linq;

namespace Prirodor.Libraries.Interfaces
{
    /// <summary>
    /// Accepts a host name or an IPv4 address.
    /// </summary>
    public interface IWhoisLookup
    {
        /// <summary>
        /// Asks the registry for information associated with the specified host name or IP address.
        /// </summary>
        /// <param name="hostnameOrIpAddress">A host name or IPv4 address to lookup.</param>
        WhoisRecord Lookup(string hostnameOrIpAddress);
    }
}
