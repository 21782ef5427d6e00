/*
 * Exception type with the usual constructor set: no arguments, a message, a message with an inner
 * exception, and the protected serialization constructor, which passes its state to the base
 * class.
 */
using System;
using System.Runtime.Serialization;

namespace Prirodor.Base.App {
    public class TasksException : Exception {
        public TasksException() { }

        public TasksException(string message) : base(message) { }

        public TasksException(string message, Exception inner)
            : base(message, inner) {}

        protected TasksException(SerializationInfo info, StreamingContext context)
            : base(info, context) {}
    }
}
