/*
 * Argument exception for a parameter whose value is not acceptable, constructed with a parameter
 * name and optionally a message.
 */
using JetBrains.Annotations;
using CommonServiceLocator;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Common
{
    public class ArgumentNotValidException : ArgumentException
    {
        /// <summary>
        /// InvokerParameterName lets JetBrains tooling check that the string names a parameter of
        /// the calling method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArgumentNotValidException([InvokerParameterName] string paramName) : base(null, paramName)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArgumentNotValidException(string message, [InvokerParameterName] string paramName) : base(message, paramName)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ArgumentNotValidException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
