using System;
using System.Xml.Serialization;

namespace Prirodor.API.Domains
{
    /// <summary>
    /// A registered domain with its hosts, DNS data and WHOIS result. Each entry in Hosts points
    /// back here through IHostInfo.Domain, so a recursive walk or export must stop on one side. The
    /// three dates are nullable, and null means the value is unavailable, which is distinct from
    /// any real date.
    /// </summary>
    public interface IDomainInfo : IExportable
    {
        string Name { get; }

        /// <summary>
        /// Gets the domain suffix.
        /// </summary>
        /// <value>The suffix.</value>
        string Suffix { get; }
        
        /// <summary>
        /// Gets the page domains.
        /// </summary>
        /// <value>The domains.</value>
        [XmlArray]
        IHostInfo[] Hosts { get; }

        /// <summary>
        /// Gets the DNS records.
        /// </summary>
        /// <value>The DNS records.</value>
        [XmlArray]
        IDnsRecordGroup[] DnsRecords { get; }

        /// <summary>
        /// Gets the DNS lists referrals.
        /// </summary>
        /// <value>The DNS lists referrals.</value>
        [XmlArray]
        IDnsListLookupResult[] DnsListLookups { get; }

        /// <summary>
        /// Gets the whois query result.
        /// </summary>
        /// <value>The whois query result.</value>
        IWhoisRecord Whois { get; }
        /// <summary>
        /// Gets the domain WHOIS updated date or <c>null</c> if the information is unavailable.
        /// </summary>
        /// <value>The updated date.</value>
        DateTime? UpdatedDate { get; }

        /// <summary>
        /// Gets the domain WHOIS creation date or <c>null</c> if the information is unavailable.
        /// </summary>
        /// <value>The creation date.</value>
        DateTime? CreationDate { get; }

        /// <summary>
        /// Gets the domain expiration date or <c>null</c> if the information is unavailable.
        /// </summary>
        /// <value>The expiration date.</value>
        DateTime? ExpirationDate { get; }
    }
}
