using System;

namespace Common
{
    /// <summary>
    /// The exception that is thrown when an object that is already initialized is initialized again.
    /// </summary>
    [Serializable]
    public class DuplicateInitializationException : InitializationException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DuplicateInitializationException"/> class.
        /// </summary>
        public DuplicateInitializationException()
        {
        }
    }
}
