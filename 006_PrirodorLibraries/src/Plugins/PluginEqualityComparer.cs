/*
 * Treats both arguments as PluginMetadata and calls them equal when their Identifier values match.
 * A value that is not PluginMetadata counts as null, so two such values are equal. GetHashCode
 * always throws, so the comparer supports only direct Equals calls.
 */
using Prirodor.API;
using System;

namespace Prirodor.Libraries.Plugins
{
	public class PluginEqualityComparer : System.Collections.IEqualityComparer
    {
        public static readonly PluginEqualityComparer Instance = new PluginEqualityComparer();

        public new bool Equals(object? x, object? y)
        {
            PluginMetadata? a = x as PluginMetadata;
            PluginMetadata? b = y as PluginMetadata;

            // Covers the same instance and both arguments being null or non-metadata.
            if (Object.ReferenceEquals(a, b))
            {
                return true;
            }
            if (a is null || b is null)
            {
                return false;
            }
            return a!.Identifier == b!.Identifier;
        }
        public int GetHashCode(object obj)
        {
            throw new NotSupportedException();
        }
    }
}
