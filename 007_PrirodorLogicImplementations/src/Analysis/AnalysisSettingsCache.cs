/*
 * Holds one process-wide copy of the analysis thresholds: SEO length limits, URL rules and
 * connection-error options. The instance is created lazily under double-checked locking. Every
 * property keeps its default (zero, false or null) until Reinitialize copies values from a project
 * settings object and from two application options. Each later Reinitialize call overwrites all of
 * them.
 */
using System.Linq;

using Prirodor.Base.Options;

namespace Prirodor.Logic.Implementations.Analysis
{
    internal sealed class AnalysisSettingsCache
    {
        /// <summary>
        /// Marked volatile so that the unlocked null check in Instance sees a fully constructed
        /// object once another thread has published it.
        /// </summary>
        private static volatile AnalysisSettingsCache _instance;
        private static readonly object _syncRoot = new object();

        public static AnalysisSettingsCache Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_syncRoot)
                    {
                        // Checked again inside the lock because two threads can both pass the
                        // first check; only the first one to take the lock creates the instance.
                        if (_instance == null)
                            _instance = new AnalysisSettingsCache();
                    }
                }
                return _instance;
            }
        }

        public int MinMetaDescriptionLength { get; private set; }
        public int MaxMetaDescriptionLength { get; private set; }

        public int MinTitleLength { get; private set; }
        public int MaxTitleLength { get; private set; }

        public int MinH1Length { get; private set; }
        public int MaxH1Length { get; private set; }

        public int MinH2Length { get; private set; }
        public int MaxH2Length { get; private set; }

        public int MinH3Length { get; private set; }
        public int MaxH3Length { get; private set; }

        public int MaxUrlLength { get; private set; }

        public bool CheckSemanticUrl { get; private set; }
        public char[] SemanticUrlValidCharacters { get; private set; }
        public bool SemanticUrlDisallowUpperCase { get; private set; }
        public int SemanticUrlMaxDirectoryLevels { get; private set; }

        public string[] SemanticUrlDisallowedStatements { get; private set; }

        public bool NotifyOnConnectionErrors { get; private set; }
        public int ConnectionErrorsLimit { get; private set; }

        /// <summary>
        /// Replaces every cached value in turn, with no lock. Callers must run this before analysis
        /// reads the properties, or they will see defaults.
        /// </summary>
        public void Reinitialize(
            IOptionsManager optionsManager,
            Libraries.Projects.ProjectSettings settings)
        {
            MinMetaDescriptionLength = settings.MinMetaDescriptionLength;
            MaxMetaDescriptionLength = settings.MaxMetaDescriptionLength;

            MinTitleLength = settings.MinTitleLength;
            MaxTitleLength = settings.MaxTitleLength;

            MinH1Length = settings.MinH1Length;
            MaxH1Length = settings.MaxH1Length;

            MinH2Length = settings.MinH2Length;
            MaxH2Length = settings.MaxH2Length;

            MinH3Length = settings.MinH3Length;
            MaxH3Length = settings.MaxH3Length;

            MaxUrlLength = settings.MaxUrlLength;

            CheckSemanticUrl = settings.CheckSemanticUrl;
            SemanticUrlDisallowUpperCase = settings.SemanticUrlDisallowUpperCase;
            // A null source string becomes an empty array, so readers can iterate without a null
            // check.
            SemanticUrlValidCharacters = settings.SemanticUrlValidCharacters?.ToCharArray() ?? new char[0];
            // Keeps only each entry's Content text, in the source order.
            SemanticUrlDisallowedStatements = settings.SemanticUrlDisallowedStatements.Select(i => i.Content).ToArray();
            SemanticUrlMaxDirectoryLevels = settings.SemanticUrlMaxDirectoryLevels;

            // These two values come from application-wide options rather than from the project
            // settings.
            NotifyOnConnectionErrors = optionsManager.GetBool(ApplicationOptions.NotifyOnConnectionErrorsSettingKey);
            ConnectionErrorsLimit = optionsManager.GetInt(ApplicationOptions.ConnectionErrorsLimitSettingKey);
        }
    }
}
