using Prirodor.Libraries.Web.Whois;

namespace Prirodor.Logic.Implementations.Domains.Whois
{
    /// <summary>
    /// One step of a whois lookup; each step adds its requests to the record.
    /// </summary>
    internal interface IWhoisStep
    {
        void Process(WhoisRecord record);
    }
}
