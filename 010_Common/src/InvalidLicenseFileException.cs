using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System;
namespace Common
{
	/// <summary>
	/// Thrown for a licence file that cannot be accepted. The protected constructor lets the
	/// exception be deserialized.
	/// </summary>
	public class InvalidLicenseFileException : Exception
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public InvalidLicenseFileException()
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public InvalidLicenseFileException(string message) : base(message)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public InvalidLicenseFileException(string message, Exception inner) : base(message, inner)
		{
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected InvalidLicenseFileException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
