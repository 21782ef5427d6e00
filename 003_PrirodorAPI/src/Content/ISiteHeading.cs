/*
 * Site-wide heading entry: its text, level, count and the URLs of the pages that contain it.
 */
namespace Prirodor.API.Content
{
    public interface ISiteHeading : IExportable
    {
        string Text { get; }
        HeadingLevel HeadingLevel { get; }
        int Count { get; }
        string[] Urls { get; }
    }
}
