/*
 * Declares an internal class whose static method, instance constructor and static constructor are
 * all empty and marked NoInlining.
 */
using System.Runtime.CompilerServices;
namespace Common.Res
{
    internal class ResourceAnchor
    {
        private static bool initialized;

        /// <summary>
        /// Calling this method makes the runtime run the static constructor first, as for any
        /// static member of the class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ResourceAnchor()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static ResourceAnchor()
        {
        }
    }
}
