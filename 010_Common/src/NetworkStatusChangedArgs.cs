/*
 * Carries the new availability value to AvailabilityChanged subscribers; it is set once in the
 * constructor and is read-only afterwards.
 */
using System;

namespace Common 
{
    public class NetworkStatusChangedArgs : EventArgs
    {
        private readonly bool isAvailable;

        public bool IsAvailable {get {return this.isAvailable;}}

        public NetworkStatusChangedArgs(bool isAvailable) 
        {
            this.isAvailable = isAvailable;
        }	
    }
}
