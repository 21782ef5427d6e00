/*
 * Exception that carries a message and an inner exception, and can be restored from serialized
 * data through the protected constructor.
 */
using System;

namespace Prirodor.Libraries.Parsing
{
    [Serializable]
    public class ContentParsingException : Exception
    {
        public ContentParsingException(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected ContentParsingException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
