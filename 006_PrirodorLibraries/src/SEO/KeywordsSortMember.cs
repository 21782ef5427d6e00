/*
 * Lists the fields that keyword results can be sorted by: keyword, count or density.
 */
namespace Prirodor.Libraries.SEO
{
    public enum KeywordsSortMember
    {
        Keyword,
        Count,
        Density
    }
}
