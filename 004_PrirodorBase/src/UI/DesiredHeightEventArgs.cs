/*
 * Carries one immutable height value to handlers of an event that reports a desired height.
 */
using System;

using Common;

namespace Prirodor.Base.UI
{
    public class DesiredHeightEventArgs : EventArgs
    {
        private readonly double desiredHeight;

        public double DesiredHeight { get { return desiredHeight; } }

        public DesiredHeightEventArgs(double desiredHeight)
        {
            this.desiredHeight = desiredHeight;
        }
    }
}
