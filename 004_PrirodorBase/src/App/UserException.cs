/*
 * Defines an exception type that adds no members to Exception, so catch blocks can pick it out by
 * type; every constructor only forwards to the base.
 */
namespace Prirodor.Base.App
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;

    [Serializable]
    public class UserException : Exception
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserException(string message) : base(message)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// Deserialization constructor that goes with [Serializable] and restores the base message
        /// and inner exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected UserException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
