/*
 * One WHOIS exchange: the server URL, the command sent, the raw response and the elapsed time.
 */
using System;

namespace Prirodor.API.Domains
{
    public interface IWhoisRequest : IExportable
    {
        string Url { get; }
        string Command { get; }
        string Response { get; }
        TimeSpan QueryTime { get; }
    }
}
