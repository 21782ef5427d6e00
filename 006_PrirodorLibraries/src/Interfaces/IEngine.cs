using Common.WPF;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.Projects;

namespace Prirodor.Libraries.Interfaces
{
    /// <summary>
    /// The coordinator the user interface talks to: projects, analysis data and the commands that
    /// start, stop, save and load them.
    /// </summary>
    public interface IEngine
    {
        ISiteAnalyzer Analyzer { get; }
        bool IsBusy { get; }
        RelayCommand NewProjectCommand { get; }
        RelayCommand OpenProjectCommand { get; }
        RelayCommand ImportAnalysisCommand { get; }
        RelayCommand RunReportCommand { get; }

        Project CreateProject();
        void SaveProjectAs(string path);
        string SaveProject(Project project);
        void SaveProject();
        Project LoadProject(string path, out bool error);
        bool OpenProject(string path, bool quiet = false);
        bool UnloadProjectStopped();
        void SaveDataAs(string path);
        AnalysisData LoadData(string path);
        bool ClearAnalysisStopped();
        void Start();
    }
}
