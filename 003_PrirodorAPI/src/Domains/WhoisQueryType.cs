/*
 * Says whether a WHOIS query targeted a domain or an IP address.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Prirodor.API.Domains
{
    public enum WhoisQueryType
    {
        Domain,
        IpAddress
    }
}
