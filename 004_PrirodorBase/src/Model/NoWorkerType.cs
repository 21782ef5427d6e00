using System.Runtime.CompilerServices;

namespace Prirodor.Base.Model
{
	/// <summary>
	/// Placeholder for background worker event parameter
	/// </summary>
	public sealed class NoWorkerType
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NoWorkerType"/> class
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public NoWorkerType()
		{
		}
	}
}
