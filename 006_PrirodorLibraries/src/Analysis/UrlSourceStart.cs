using Prirodor.Libraries.Projects;

namespace Prirodor.Libraries.Analysis
{
    /// <summary>
    /// New URL source.
    /// </summary>
    public class UrlSourceStart
    {
        #region Fields

        /// <summary>
        /// Project and the append flag are fixed at construction; only the loaded URL list can be
        /// replaced afterwards.
        /// </summary>
        private readonly Project project;
        private readonly bool append;
        /// <summary>
        /// Starts as null until a caller assigns it, so readers must handle a missing list.
        /// </summary>
        private string[] loadedUrls;

        #endregion

        #region Accessors

        /// <summary>
        /// Project to append to.
        /// </summary>
        public Project Project { get { return project; } }
        /// <summary>
        /// Append results instead of starting fresh.
        /// </summary>
        public bool Append { get { return append; } }
        /// <summary>
        /// URLs loaded in the site pages.
        /// </summary>
        public string[] LoadedUrls { get { return loadedUrls; } set { loadedUrls = value; } }

        #endregion

        #region Methods

        /// <summary>
        /// Creates a new source.
        /// </summary>
        /// <param name="project">Project to append to.</param>
        /// <param name="append">Append results instead of starting fresh</param>
        public UrlSourceStart(Project project, bool append)
        {
            this.project = project;
            this.append = append;
        }

        #endregion
    }
}
