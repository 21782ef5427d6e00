/*
 * Lists spelling findings using the BaseDocument template. For each site entry in the summary's
 * spellcheck data, it adds a heading with the entry's text and a table of the distinct page URLs
 * among its results.
 */
using System.ComponentModel.Composition;
using System.Linq;
using Common.Res;
using Prirodor.API;
using Prirodor.API.Reports;
using Prirodor.Libraries.Content;

namespace Prirodor.Logic.Implementations.Reports.Builtin
{
    [PluginMetadata( "SpellcheckReport", @"Spellcheck Report", Description = @"Provides a summary of identified spelling errors.")]
    [Export( typeof(ReportPlugin) )]
    public sealed class SpellcheckReport : ReportPlugin
    {
        #region Overrides

        public override ReportPluginResult Execute( ReportPluginContext context )
        {
            var reportSettings = context.ReportSettings;

            var generator = new MigraDocReportGenerator( "Prirodor.Logic.Templates.BaseDocument.pdf", reportSettings );

            foreach ( var siteSpellcheck in context.Data.Summary.Spellcheck )
            {
                // The cast assumes every spellcheck entry is a SiteSpellcheck; any other element
                // type throws InvalidCastException.
                var page = (SiteSpellcheck)siteSpellcheck;
                generator.AddHeading( page.Text );
                // Distinct gives a page one row even when several results point to it.
                generator.AddUrlsTable( page.Results.Select( i => i.PageUrl ).Distinct().ToArray() );
            }

            // The notice is added only for an empty array, so either sections or the notice
            // appear, never both.
            if ( context.Data.Summary.Spellcheck.Length == 0 )
                generator.AddNoRecords( CommonResources.SpellcheckReport_Text_NoRecords );

            return generator.ToResult();
        }

        #endregion

    }
}
