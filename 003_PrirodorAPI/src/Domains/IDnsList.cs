using System.Xml.Serialization;

namespace Prirodor.API.Domains
{
    /// <summary>
    /// A DNS list that hosts are looked up in, such as a blacklist or whitelist. Hostname is the
    /// list's own domain, not the host being checked. InputType tells which lookups the list
    /// accepts: IPv4, Hostname or both.
    /// </summary>
    public interface IDnsList : IExportable
    {
        /// <summary>
        /// Gets the list domain.
        /// </summary>
        /// <value>The list domain.</value>
        string Hostname { get; }

        /// <summary>
        /// Gets the list name.
        /// </summary>
        /// <value>The list name.</value>
        string Name { get; }

        /// <summary>
        /// Gets the DNS list type.
        /// </summary>
        /// <value>The type of the list.</value>
        DnsListType ListType { get; }

        /// <summary>
        /// Gets the DNS list input type.
        /// </summary>
        /// <value>The type of the input.</value>
        DnsListInputType InputType { get; }

        /// <summary>
        /// Gets the return code.
        /// </summary>
        /// <value>The return code.</value>
        string ReturnCode { get; }

        /// <summary>
        /// Gets the operator.
        /// </summary>
        /// <value>The operator.</value>
        string Operator { get; }

        /// <summary>
        /// Gets the page web site.
        /// </summary>
        /// <value>The website.</value>
        string Website { get; }

        /// <summary>
        /// Gets a value indicating whether [allows TXT record].
        /// </summary>
        /// <value><c>true</c> if [allows TXT record]; otherwise, <c>false</c>.</value>
        bool AllowsTxtRecord { get; }
    }
}
