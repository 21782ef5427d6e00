using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Common
{
	public static partial class CollectionsHelper
	{
		// gets an error text of this class from the resources of Common
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string GetStringResource(string name)
		{
			return Properties.Resources.ResourceManager.GetString(name, Properties.Resources.Culture);
		}

		// checks if both collections hold equal items in the same order
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool EqualsTo<T>(this IEnumerable<T> data, IEnumerable<T> other)
		{
			if (data == null || other == null)
				return data == null && other == null;

			return data.SequenceEqual(other);
		}
	}
}
