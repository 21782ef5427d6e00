using System;

namespace Common
{
    /// <summary>
    /// Event data carrying one value.
    /// </summary>
    public class EventArgs<T> : EventArgs
    {
        private readonly T value;

        public T Value
        {
            get { return this.value; }
        }

        public EventArgs(T value)
        {
            this.value = value;
        }
    }
}
