using System;
using System.Runtime.CompilerServices;
namespace Common
{
	/// <summary>
	/// Marks a field as one that can be filtered on; the attribute carries no data.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class FilterableAttribute : Attribute
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public FilterableAttribute()
		{
		}
	}
}
