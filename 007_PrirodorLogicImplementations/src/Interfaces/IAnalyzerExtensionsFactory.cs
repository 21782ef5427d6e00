using System;
using Prirodor.Libraries.Extensions;

namespace Prirodor.Libraries.Interfaces
{
    /// <summary>
    /// Creates analyzer extensions by type.
    /// </summary>
    public interface IAnalyzerExtensionsFactory
    {
        IAnalyzerExtension GetExtension(Type type);
    }
}
