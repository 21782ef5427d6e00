using System;

namespace Prirodor.Base.Model
{
    /// <summary>
    /// Argumenty události zavírání nodu
    /// </summary>
    public class NodeClosingEventArgs : EventArgs
    {
        /// <summary>
        /// Zrušit zavření
        /// </summary>
        public bool Cancel { get; set; }
    }
}
