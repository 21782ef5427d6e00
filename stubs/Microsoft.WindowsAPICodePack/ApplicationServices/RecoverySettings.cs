// Stand-in for the Windows API Code Pack (Microsoft.WindowsAPICodePack.ApplicationServices): the
// recovery callback, its state, and the ping interval (milliseconds; 0 lets Windows take its
// default).
namespace Microsoft.WindowsAPICodePack.ApplicationServices
{
    public delegate int RecoveryCallback(object state);

    public class RecoveryData
    {
        public RecoveryData(RecoveryCallback callback, object state)
        {
            Callback = callback;
            State = state;
        }

        public RecoveryCallback Callback { get; }

        public object State { get; }
    }

    public class RecoverySettings
    {
        public RecoverySettings(RecoveryData data, uint interval)
        {
            RecoveryData = data;
            PingInterval = interval;
        }

        public RecoveryData RecoveryData { get; }

        public uint PingInterval { get; }
    }
}
