using Prirodor.Base.Model;
using Prirodor.Libraries.Web.Whois;

namespace Prirodor.Libraries.Interfaces
{
    /// <summary>
    /// Represents a tool that can be used to perform the WHOIS lookup test.
    /// </summary>
    public interface IWhoisWorker : IStringToolWorker
    {
        /// <summary>
        /// Gets the last result of the worker.
        /// </summary>
        /// <value>The last result of the worker.</value>
        WhoisRecord Result { get; }
        /// <summary>
        /// Occurs when the worker finishes its work, no matter whether it is cancelled or not.
        /// </summary>
        event WorkerFinishEventHandler<WhoisRecord> WorkerFinish;
    }
}
