using System;
using System.Collections.ObjectModel;
using Prirodor.Libraries.Projects;

namespace Prirodor.Libraries.Interfaces
{
    /// <summary>
    /// The project templates: saved sets of project settings.
    /// </summary>
    public interface IProjectTemplates
    {
        event EventHandler Changed;

        ObservableCollection<ProjectTemplate> Items { get; }

        void Initialize();
        void Save(ProjectTemplate template);
        void Export(ProjectTemplate template);
        void Import(Action<ProjectTemplate> finishAction);
        void Remove(ProjectTemplate template);
        ProjectTemplate GetByName(string templateName);
        void Reload(ProjectTemplate template);
        void ApplyTemplateDialog(ProjectTemplate template);
        ProjectSettingsProperty[] GetSettingsProperties();
    }
}
