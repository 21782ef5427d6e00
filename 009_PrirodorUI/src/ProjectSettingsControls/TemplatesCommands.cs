/*
 * Static commands for project templates: save the current project as a template, open the
 * templates window, apply a template given as the parameter, and import. Each property creates its
 * RelayCommand on the first get and caches it in a static field. Services are resolved through
 * Locator inside the lambdas, so each execution uses the instance current at that time. Save and
 * Apply get a can-execute check that requires the engine not to be busy, while Show and Import get
 * none.
 */
using Prirodor.Libraries.Interfaces;
using Common;
using Common.WPF;
using Prirodor.UI.Dialogs;
using Prirodor.Libraries.Projects;

namespace Prirodor.UI.ProjectSettingsControls
{
    public static class TemplatesCommands
    {
        static RelayCommand _saveCommand;
        static RelayCommand _showCommand;
        static RelayCommand _applyCommand;
        static RelayCommand _importCommand;
        public static RelayCommand Save 
        {
            get
            {
                return _saveCommand ?? (_saveCommand = new RelayCommand(
                    s => SaveTemplateDialog.SaveTemplate(Locator.Instance.GetInstance<ISiteAnalyzer>().Project),
                    a => !Locator.Instance.GetInstance<IEngine>().IsBusy));
            }
        }
        public static RelayCommand Show
        {
            get
            {
                return _showCommand ?? (_showCommand = new RelayCommand(
                    s => TemplatesWindow.Open()));
            }
        }

        public static RelayCommand Apply
        {
            get
            {
                // The parameter is cast to ProjectTemplate, so a non-null parameter of any other
                // type throws InvalidCastException when the command runs.
                return _applyCommand ?? (_applyCommand = new RelayCommand(
                    t => Locator.Instance.GetInstance<IProjectTemplates>().ApplyTemplateDialog((ProjectTemplate)t),
                    a => !Locator.Instance.GetInstance<IEngine>().IsBusy));
            }
        }
        public static RelayCommand Import
        {
            get
            {
                return _importCommand ?? (_importCommand = new RelayCommand(
                    t => Locator.Instance.GetInstance<IProjectTemplates>().Import(null)));
            }
        }
    }

}
