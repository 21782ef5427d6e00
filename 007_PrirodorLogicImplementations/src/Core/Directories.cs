/*
 * Holds shared string constants for directory names, so every caller uses the same spelling.
 */
namespace Prirodor.Logic.Implementations.Core
{
	public static class Directories
	{
		public const string Dictionaries = "Dictionaries";

		public const string Recovery = "Recovery";

		public const string PublicSuffixList = "PublicSuffixList";
		public const string UrlHistory = "UrlHistory";

		public const string Plugins = "Plugins";
		public const string ReportsHistory = "ReportsHistory";
		public const string Temp = "Temp";

		public const string InitFiles = "InitFiles";
		public const string Logs = "Logs";
		public const string Export = "Export";
        public const string DataFilters = "DataFilters";
        public const string DetailedFilters = "DetailedFilters";
		public const string DNSLists = "DNSLists";
		public const string Templates = "Templates";
		public const string SearchEngines = "SearchEngines";
		public const string Articles = "Articles";

		/// <summary>
		/// Holds the lowercase names of the analysis-data subfolders, kept apart from the top-level
		/// directory names.
		/// </summary>
		public static class AnalysisDataDirectories
		{
			public const string Items = "items";
			public const string Warnings = "warnings";
			public const string Domains = "domains";
			public const string Linkcheck = "linkcheck";
		}
	}
}
