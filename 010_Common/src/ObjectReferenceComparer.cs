/*
 * Compares objects by reference identity and exposes one shared Instance for callers that need
 * such a comparer.
 */
using System.Collections;
using System.Collections.Generic;

namespace Common
{
    public class ObjectReferenceComparer : IEqualityComparer
    {
        public static readonly ObjectReferenceComparer Instance = new ObjectReferenceComparer();

        #region Implementation of IEqualityComparer

        public bool Equals(object x, object y)
        {
            // Both operands are typed object, so == compares references even when the runtime type
            // overloads the operator or Equals.
            return x == y;
        }

        public int GetHashCode(object obj)
        {
            return obj.GetHashCode();
        }

        #endregion Implementation of IEqualityComparer
    }
}
