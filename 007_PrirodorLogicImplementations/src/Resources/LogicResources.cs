// The texts and bundled files of this part. The product's own table is not in the repository;
// each text holds the plain text its name gives, and the files are plain copies of public data
// (the public suffix list) or their plainest working form.
namespace Prirodor.Logic.Resources
{
    using System.Globalization;
    using System.IO;
    using System.Resources;

    internal class LogicResources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Prirodor.Logic.Resources.LogicResources", typeof(LogicResources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string Exception_CurrentHostMatchesHostSuffix => ResourceManager.GetString("Exception_CurrentHostMatchesHostSuffix", Culture);

        internal static string HttpStatus_StatusDescription => ResourceManager.GetString("HttpStatus_StatusDescription", Culture);

        internal static string OverviewReport => ResourceManager.GetString("OverviewReport", Culture);

        internal static string PagesOverviewReport => ResourceManager.GetString("PagesOverviewReport", Culture);

        internal static string SeoTipsReport => ResourceManager.GetString("SeoTipsReport", Culture);

        internal static byte[] articles => GetFile("articles.xml");

        internal static byte[] effective_tld_names => GetFile("effective_tld_names.dat");

        private static byte[] GetFile(string name)
        {
            using (var stream = typeof(LogicResources).Assembly.GetManifestResourceStream("Prirodor.Logic.Resources." + name))
            using (var memory = new MemoryStream())
            {
                stream.CopyTo(memory);
                return memory.ToArray();
            }
        }
    }
}
