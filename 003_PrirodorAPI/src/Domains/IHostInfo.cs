using System.Xml.Serialization;

namespace Prirodor.API.Domains
{
    /// <summary>
    /// One hostname seen during the crawl. Domain refers back to the IDomainInfo whose Hosts holds
    /// this entry, so a recursive export must stop on one side. Count and Urls both describe the
    /// pages that link to this host.
    /// </summary>
    public interface IHostInfo : IExportable
    {
        /// <summary>
        /// Gets the parent domain information.
        /// </summary>
        /// <value>The domain information.</value>
        IDomainInfo Domain { get; }

        /// <summary>
        /// Gets the hostname.
        /// </summary>
        /// <value>The hostname.</value>
        string Name { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is localhost.
        /// </summary>
        /// <value><c>true</c> if this instance is localhost; otherwise, <c>false</c>.</value>
        bool IsLocalhost { get; }

        /// <summary>
        /// Gets the IP addresses.
        /// </summary>
        /// <value>The IP addresses.</value>
        [XmlArray]
        IIPInfo[] IPAddresses { get; }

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
        /// Gets the number of pages linking to this host.
        /// </summary>
        /// <value>The hit count.</value>
        int Count { get; }

        /// <summary>
        /// Gets the URLs of the pages linking to this host.
        /// </summary>
        /// <value>The URLs.</value>
        [XmlArray]
        string[] Urls { get; }
    }
}
