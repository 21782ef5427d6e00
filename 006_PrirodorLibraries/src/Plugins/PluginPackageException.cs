/*
 * Exception for plugin package failures, with the usual message, inner-exception and serialization
 * constructors.
 */
using System;
using System.Runtime.Serialization;

namespace Prirodor.Libraries.Plugins
{
	public class PluginPackageException : Exception
	{
        public PluginPackageException()
        {
        }

        public PluginPackageException(string message)
			: base(message)
		{
		}

		public PluginPackageException(string message, Exception inner)
			: base(message, inner)
		{
		}

		/// <summary>
		/// Used when the exception is rebuilt from serialized data.
		/// </summary>
		protected PluginPackageException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
