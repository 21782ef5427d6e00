/*
 * Hands out analysis processors by resolving them from a SimpleInjector container held since
 * construction, so callers ask for a processor type without touching the container.
 */
using System;
using System.Runtime.CompilerServices;
using Prirodor.Libraries.Interfaces;
using SimpleInjector;

namespace Prirodor.CompositionRoot
{
    public class AnalysisProcessorFactory : IAnalysisProcessorFactory
    {
        private readonly Container _container;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AnalysisProcessorFactory(Container container)
        {
            // A null container fails here at construction rather than later, on the first resolve.
            _container = container ?? throw new ArgumentNullException(nameof(container));
        }

        #region Implementation of IAnalysisProcessorFactory

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T GetProcessor<T>() where T : class, IAnalysisProcessor
        {
            return _container.GetInstance<T>();
        }

        #endregion
    }
}
