/*
 * Resolves analyzer extensions by runtime type from a SimpleInjector container captured at
 * construction, and returns them through the common extension interface.
 */
using System;
using System.Runtime.CompilerServices;
using Prirodor.Libraries.Extensions;
using Prirodor.Libraries.Interfaces;

using SimpleInjector;

namespace Prirodor.CompositionRoot
{
    public class AnalyzerExtensionsFactory : IAnalyzerExtensionsFactory
    {
        private readonly Container _container;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AnalyzerExtensionsFactory(Container container)
        {
            _container = container ?? throw new ArgumentNullException(nameof(container));
        }

        #region Implementation of IAnalyzerExtensionsFactory

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IAnalyzerExtension GetExtension(Type type)
        {
            // The type is chosen only at run time, so a resolved object that does not implement
            // IAnalyzerExtension throws InvalidCastException at this cast.
            return (IAnalyzerExtension)_container.GetInstance(type);
        }

        #endregion
    }
}
