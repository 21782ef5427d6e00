using System;
using System.Runtime.CompilerServices;

namespace Common.Res.Runtime
{
    internal class MetadataTokenResolver
    {
        /// <summary>
        /// Captured once at type initialization from the first module of this assembly, so every
        /// token passed in must belong to that module; tokens from other modules resolve to the
        /// wrong entity or throw.
        /// </summary>
        internal static ModuleHandle Module = typeof(MetadataTokenResolver).Assembly.GetModules()[0].ModuleHandle;

        public MetadataTokenResolver()
        {
        }

        /// <summary>
        /// Resolves a type handle from a metadata token of this module.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeTypeHandle GetTypeHandle(int token)
        {
            // Throws if the token is not a valid type token in this module.
            return Module.GetRuntimeTypeHandleFromMetadataToken(token);
        }

        /// <summary>
        /// Resolves a field handle from a metadata token of this module.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static RuntimeFieldHandle GetFieldHandle(int token)
        {
            return Module.GetRuntimeFieldHandleFromMetadataToken(token);
        }
    }
}
