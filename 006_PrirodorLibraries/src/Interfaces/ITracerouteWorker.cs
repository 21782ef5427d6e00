using Prirodor.Base.Model;
using Prirodor.Libraries.Web;

namespace Prirodor.Libraries.Interfaces
{
    /// <summary>
    /// Represents a tool that can be used to perform the traceroute test.
    /// </summary>
    public interface ITracerouteWorker : ICollectionStringToolWorker<TracerouteNode>
    {
        /// <summary>
        /// Gets or sets the number of milliseconds allowed for each hop.
        /// </summary>
        /// <value>The number of milliseconds allowed for each hop.</value>
        int Timeout { get; set; }
        /// <summary>
        /// Gets or sets the maximum number of hops before the test stops.
        /// </summary>
        /// <value>The maximum number of hops before the test stops.</value>
        int MaxHops { get; set; }
    }
}
