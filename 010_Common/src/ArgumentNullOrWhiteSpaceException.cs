/*
 * Argument exception for a string parameter that is null, empty or only white space, carrying the
 * parameter name and an optional message.
 */
using JetBrains.Annotations;
using CommonServiceLocator;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Common
{
    public class ArgumentNullOrWhiteSpaceException : ArgumentException
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArgumentNullOrWhiteSpaceException([InvokerParameterName] string paramName) : base(null, paramName)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArgumentNullOrWhiteSpaceException(string message, [InvokerParameterName] string paramName)
                   : base(message, paramName)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ArgumentNullOrWhiteSpaceException(SerializationInfo info, StreamingContext context)
                   : base(info, context)
        {
        }
    }
}
