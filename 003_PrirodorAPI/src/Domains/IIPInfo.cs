/*
 * One resolved IP address of a host, with its notation and reverse name.
 */
using System.Net;

namespace Prirodor.API.Domains
{
    public interface IIPInfo : IExportable
    {
        string Notation { get; }

        IPAddress IPAddress { get; }

        string ReverseName { get; }
    }
}
