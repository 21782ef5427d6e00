namespace Prirodor.Extensions.JsCssExport
{
    /// <summary>
    /// Names of the <see cref="JsCssExportSetup"/> properties, raised in its change notifications.
    /// </summary>
    internal static class Res
    {
        public const string P_InPageCss = nameof(JsCssExportSetup.InPageCss);
        public const string P_ImportedCss = nameof(JsCssExportSetup.ImportedCss);
        public const string P_InPageJs = nameof(JsCssExportSetup.InPageJs);
        public const string P_ImportedJs = nameof(JsCssExportSetup.ImportedJs);
    }
}
