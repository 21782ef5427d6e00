using System;
using System.Net;
using System.Reflection;
using Prirodor.API.Domains;
using Prirodor.Base.App;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Web.Whois;
using Common;

namespace Prirodor.Logic.Implementations.Domains.Whois
{
    /// <summary>
    /// Performs lookups on an global whois database.
    /// </summary>
    public sealed class WhoisLookup : IWhoisLookup
    {
        private readonly IDomainHelper _domainHelper;

        /// <summary>
        /// Initializes a new instance of the <see cref="WhoisLookup"/> class.
        /// </summary>
        /// <param name="domainHelper">The domain helper.</param>
        /// <exception cref="System.ArgumentNullException">Thrown if <c>domainHelper</c> is <c>null</c>.</exception>
        public WhoisLookup(IDomainHelper domainHelper) =>
            _domainHelper = domainHelper ?? throw new ArgumentNullException(nameof(domainHelper));

        /// <inheritdoc />
        /// <exception cref="ArgumentNullOrWhiteSpaceException">Thrown if <c>hostnameOrIpAddress</c> is <c>null</c> or white space.</exception>
        public WhoisRecord Lookup(string hostnameOrIpAddress)
        {
            if (string.IsNullOrWhiteSpace(hostnameOrIpAddress)) { throw new ArgumentNullOrWhiteSpaceException(nameof(hostnameOrIpAddress)); }
            // Null and blank input is checked first so that a more specific exception is raised
            // before the format check.
            if (!NetHelper.IsHostnameOrIpAddress(hostnameOrIpAddress)) { throw new ArgumentNotValidException(nameof(hostnameOrIpAddress)); }

            WhoisRecord whoisRecord = CreateWhoisRecord(hostnameOrIpAddress);

            IWhoisStep[] steps = CreateSteps();

            try
            {
                foreach (IWhoisStep step in steps)
                {
                    step.Process(whoisRecord);
                }
            }
            catch (Exception ex)
            {
                // Only reflection invocation errors carrying the framework's generic message are
                // turned into a UserException; all other exceptions are rethrown with their stack
                // trace intact.
                if (ex.GetType() == typeof(TargetInvocationException) && ex.Message.StartsWith("Exception has been thrown by the target of an invocation"))
                {
                    throw new UserException(ex.Message, ex);
                }

                throw;
            }

            return whoisRecord;
        }

        /// <summary>
        /// Creates the whois record.
        /// </summary>
        /// <param name="hostnameOrIpAddress">Hostname or IP address</param>
        /// <returns>A whois record instance.</returns>
        private WhoisRecord CreateWhoisRecord(string hostnameOrIpAddress)
        {
            // Trimming and lowercasing first means that "Example.COM " and "example.com" build the
            // same record.
            hostnameOrIpAddress = hostnameOrIpAddress.Trim().ToLowerInvariant();

            // The parsed address is discarded, so IP input is kept as the lowercased text.
            WhoisQueryType type = IPAddress.TryParse(hostnameOrIpAddress, out _) ? WhoisQueryType.IpAddress : WhoisQueryType.Domain;
            if (type == WhoisQueryType.Domain)
            {
                hostnameOrIpAddress = _domainHelper.GetDomainName(hostnameOrIpAddress);
            }

            // The top-level domain is taken after the reduction and stays null for IP queries.
            string topLevelDomain = (type == WhoisQueryType.Domain) ? NetHelper.GetTld(hostnameOrIpAddress) : null;

            return new WhoisRecord(hostnameOrIpAddress, type, topLevelDomain);
        }

        /// <summary>
        /// Creates the lookup steps.
        /// </summary>
        /// <returns>The steps in processing order.</returns>
        private static IWhoisStep[] CreateSteps()
        {
            // The order matters: the secondary step runs after the primary step on the same
            // record.
            return new IWhoisStep[]
            {
                new PrimaryWhoisServerStep(),
                new SecondaryWhoisServerStep()
            };
        }
    }
}
