namespace Prirodor.Logic.Implementations.Plugins
{
	using System;
	using System.Runtime.CompilerServices;
	using System.ComponentModel.Composition;
	using Prirodor.API;
	using System.IO.Compression;
	using Prirodor.Base;
	using Prirodor.Base.App;
	using Prirodor.Base.IO;
	using Prirodor.Libraries.Interfaces;
	using Prirodor.Libraries.Plugins;
	using Common;
	using Common.Res;

	/// <summary>
	/// Represents package validation exception.
	/// </summary>
	public class PackageValidationException : Exception
	{
		/// <summary>
		/// Initializes a new instance of the Prirodor.Logic.Implementations.Plugins.PackageValidationException class.
		/// </summary>
		public PackageValidationException()
		{
		}

		/// <summary>
		/// Initializes a new instance of the Prirodor.Logic.Implementations.Plugins.PackageValidationException class.
		/// with a specified error message.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		public PackageValidationException(string message) : base(message)
		{
		}

		/// <summary>
		/// Initializes a new instance of the Prirodor.Logic.Implementations.Plugins.PackageValidationException class.
		/// with a specified error message and a reference to the inner exception that is the cause of this exception.
		/// </summary>
		/// <param name="message">The error message that explains the reason for the exception.</param>
		/// <param name="inner">The exception that is the cause of the current exception.</param>
		public PackageValidationException(string message, Exception inner) : base(message, inner)
		{
		}

		/// <summary>
		/// Initializes a new instance of the Prirodor.Logic.Implementations.Plugins.PackageValidationException class.
		/// with serialized data.
		/// </summary>
		/// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
		/// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
		protected PackageValidationException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
