/*
 * Compares spellcheck dictionary infos by Identifier, ignoring case, through the non-generic
 * IEqualityComparer interface, with one shared Instance.
 */
using Prirodor.API.Content;
using System.Collections;
using System.Runtime.CompilerServices;

namespace Prirodor.Libraries.Content
{
    public class SpellcheckDictionaryEqualityComparer : IEqualityComparer
    {
        public static readonly SpellcheckDictionaryEqualityComparer Instance = new SpellcheckDictionaryEqualityComparer();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public new bool Equals(object x, object y)
        {
            // The as casts turn any argument of another type into null before the comparisons
            // below.
            var itemX = x as SpellcheckDictionaryInfo;
            var itemY = y as SpellcheckDictionaryInfo;
            if (itemX == itemY)
            {
                return true;
            }
            if (itemX == null || itemY == null)
            {
                return false;
            }
            // Identifiers "EN-us" and "en-US" count as equal.
            return string.Equals(itemX.Identifier, itemY.Identifier, System.StringComparison.OrdinalIgnoreCase);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetHashCode(object obj)
        {
            // Every call throws, so the comparer serves pairwise Equals checks but cannot act as
            // the key comparer of a hashed collection.
            throw new System.NotSupportedException();
        }
    }
}
