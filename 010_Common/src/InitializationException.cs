using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System;
namespace Common
{
	/// <summary>
	/// Thrown when startup fails. The protected constructor lets the exception be deserialized.
	/// </summary>
	public class InitializationException : Exception
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public InitializationException()
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public InitializationException(string message) : base(message)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public InitializationException(string message, Exception inner) : base(message, inner)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected InitializationException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
