using System;

namespace Prirodor.Libraries.Projects
{
    /// <summary>
    /// Informs the caller about the given project.
    /// This argument can be used to identify the project.
    /// </summary>
    public class ProjectEventArgs : EventArgs
    {
        private readonly Project _project;

        public Project Project => _project;


        public ProjectEventArgs(Project project)
        {
            if (project == null)
            {
                throw new ArgumentNullException(nameof(project));
            }

            _project = project;
        }
    }
}
