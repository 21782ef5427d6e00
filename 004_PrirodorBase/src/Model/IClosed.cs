/*
 * Exposes a Closed event; NavigationEventHandler requires its type argument to implement it.
 */
using System;

namespace Prirodor.Base.Model
{
    public interface IClosed
    {
        event EventHandler Closed;
    }
}
