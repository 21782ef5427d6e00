using Prirodor.Base;
using AnalysisBase = Prirodor.Base.AnalysisBase;

namespace Prirodor.Libraries.Interfaces
{
    /// <summary>
    /// Represents a factory that creates <see cref="IUrlSourceWorker"/> instances based on the specified parameters.
    /// </summary>
    public interface IUrlSourceWorkerFactory
    {
        /// <summary>
        /// Creates and returns a new <see cref="IUrlSourceWorker"/> instance for the specified type.
        /// </summary>
        /// <param name="type">The type of the URL source.</param>
        /// <returns>A new <see cref="IUrlSourceWorker"/> instance for the specified type.</returns>
        IUrlSourceWorker CreateWorker(AnalysisBase.UrlSourceType type);
    }
}
