/*
 * Custom Exception subclass that adds no members: each of its four constructors forwards straight
 * to the matching Exception constructor, including the protected one that rebuilds the exception
 * from SerializationInfo.
 */
using System;
using System.Runtime.Serialization;

namespace Prirodor.Base.Options
{
    public class InvalidOptionsFileException : Exception
    {
        public InvalidOptionsFileException()
        {
        }

        public InvalidOptionsFileException(string message)
            : base(message)
        {
        }
        
        public InvalidOptionsFileException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected InvalidOptionsFileException(
          SerializationInfo info,
          StreamingContext context)
            : base(info, context)
        {
        }
    }
}
