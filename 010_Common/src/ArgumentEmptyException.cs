/*
 * Argument exception for a parameter that was supplied but empty, marked Serializable and
 * providing the usual exception constructor set, including the protected serialization one.
 */
using CommonServiceLocator;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Common
{
    [Serializable]
    public class ArgumentEmptyException : ArgumentException
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArgumentEmptyException()
        {
        }

        /// <summary>
        /// Passing a null message lets ArgumentException use its default text together with the
        /// given parameter name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArgumentEmptyException(string paramName) : base(null, paramName)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArgumentEmptyException(string message, Exception inner) : base(message, inner)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ArgumentEmptyException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
