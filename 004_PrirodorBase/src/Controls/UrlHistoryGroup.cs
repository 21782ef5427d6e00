/*
 * Groups URL history entries by input kind; implicit values start at Url = 0.
 */
namespace Prirodor.Base.Controls
{
    public enum UrlHistoryGroup
    {
        Url,

        UrlOrFile,

        TextFilePath,

        Sitemap,

        RobotStartPage,

        Hex,

        Hostname,
    }
}
