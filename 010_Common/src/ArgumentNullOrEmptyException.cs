using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Common
{
    /// <summary>
    /// Raised without a message or parameter name, so callers get only the exception type.
    /// </summary>
    public class ArgumentNullOrEmptyException : ArgumentException
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArgumentNullOrEmptyException()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ArgumentNullOrEmptyException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
