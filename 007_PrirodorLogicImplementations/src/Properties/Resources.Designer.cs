// The texts of this part (file and column names and messages). The product's own table is not in
// the repository; each entry holds the plain text its name gives.
namespace Prirodor.Logic.Properties
{
    using System.Globalization;
    using System.Resources;

    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Prirodor.Logic.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string AnalysisExtensionWorker_ReportExtensionProgress_Progress___0_ => ResourceManager.GetString("AnalysisExtensionWorker_ReportExtensionProgress_Progress___0_", Culture);

        internal static string Column_Id => ResourceManager.GetString("Column_Id", Culture);

        internal static string Column_Value => ResourceManager.GetString("Column_Value", Culture);

        internal static string Error_AnalysisOfSourceFailed => ResourceManager.GetString("Error_AnalysisOfSourceFailed", Culture);

        internal static string Error_LoadingSitemapFailed => ResourceManager.GetString("Error_LoadingSitemapFailed", Culture);

        internal static string ToolWorkFailed => ResourceManager.GetString("ToolWorkFailed", Culture);

        internal static string UnsupportedDataType => ResourceManager.GetString("UnsupportedDataType", Culture);

        internal static string xml_file_name => ResourceManager.GetString("xml_file_name", Culture);
    }
}
