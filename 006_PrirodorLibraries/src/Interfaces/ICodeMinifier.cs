using Prirodor.Libraries.Web.Minification;

namespace Prirodor.Libraries.Interfaces
{
    /// <summary>
    /// Minifies HTML, JavaScript and CSS code.
    /// </summary>
    public interface ICodeMinifier
    {
        CodeMinifierResult Minify(string location, CodeMinifierSourceType type, string fileName, string source, CodeMinifyLanguage language);
        CodeMinifierResult Minify(string urlOrFile);
    }
}
