using Prirodor.Libraries.Analysis;

namespace Prirodor.Libraries.Interfaces
{
    /// <summary>
    /// Saves the project and the analysis data for recovery and recovers them after a crash.
    /// </summary>
    public interface IDataRecovery
    {
        bool RecoveryRequired { get; }
        void SaveData(IEngine engine);
        void DeleteOldRecovery();
        DataRecoveryStatus RecoverData(IEngine engine);
    }
}
