using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Common
{
    /// <summary>
    /// Raised with the parameter name only, or without a message or parameter name.
    /// </summary>
    public class ArgumentNullOrEmptyException : ArgumentException
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArgumentNullOrEmptyException()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArgumentNullOrEmptyException(string paramName) : base(null, paramName)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ArgumentNullOrEmptyException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
