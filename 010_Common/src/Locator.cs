using CommonServiceLocator;
using System.Runtime.CompilerServices;
namespace Common
{
	/// <summary>
	/// Global holder for the service locator. Instance returns null until a value is assigned.
	/// </summary>
	public sealed class Locator
	{
		private static IServiceLocator instance;
		public static IServiceLocator Instance
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Locator.instance;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				Locator.instance = value;
			}
		}
	}
}
