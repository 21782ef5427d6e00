/*
 * Compares objects as enums for use where a non-generic IEqualityComparer is required, with a
 * shared stateless Instance.
 */
using System.Collections;
using System.Runtime.CompilerServices;

namespace Common
{
    public class EnumEqualityComparer : IEqualityComparer
    {
        public static readonly EnumEqualityComparer Instance = new EnumEqualityComparer();

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool Equals(object x, object y)
        {
            var leftInput  = x as System.Enum;
            var rightInput = y as System.Enum;
            // Any non-enum argument becomes null, so it matches only another non-enum or null; two
            // enums match when Enum.Equals finds the same type and value.
            return object.Equals(leftInput, rightInput);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public int GetHashCode(object obj)
        {
 	       throw new System.NotSupportedException();
        }
    }
}
