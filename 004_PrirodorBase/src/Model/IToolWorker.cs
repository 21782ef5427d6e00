/*
 * Tool worker with a running flag and Start and Stop commands.
 */
using Common.WPF;

namespace Prirodor.Base.Model
{
    public interface IToolWorker
    {
        bool IsRunning { get; }
        RelayCommand StartCommand { get; }
        RelayCommand StopCommand { get; }
    }
}
