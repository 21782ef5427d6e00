using System.Xml.Serialization;

namespace Prirodor.API.Domains
{
    /// <summary>
    /// One WHOIS lookup for a domain or an IP address. Requests can hold more than one server
    /// exchange for a single Query.
    /// </summary>
    public interface IWhoisRecord : IExportable
    {
        /// <summary>
        /// Gets the original query.
        /// </summary>
        /// <value>The query.</value>
        string Query { get; }

        /// <summary>
        /// Gets the top level domain.
        /// </summary>
        /// <value>The TLD.</value>
        string Tld { get; }

        /// <summary>
        /// Gets the query type.
        /// </summary>
        /// <value>The query type.</value>
        WhoisQueryType QueryType { get; }

        /// <summary>
        /// Gets the requests.
        /// </summary>
        /// <value>The requests.</value>
        [XmlArray]
        IWhoisRequest[] Requests { get; }
    }
}
