/*
 * Routes an analysis plugin result to the export path that matches its runtime type. Collection
 * results open the collection export dialog over their data table rows. Text results run a task
 * worker that asks for a save location and writes the text. Export checks all three arguments
 * before dispatching, and any other result type raises NotSupportedException. CanExport rejects
 * only a null result, so a result it accepts can still fail in Export.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using Prirodor.API;
using Prirodor.Base.IO;
using Prirodor.Base.Model;
using Prirodor.API.Analysis;
using Prirodor.Base.Export;
using Common.Res;
using System.ComponentModel;

namespace Prirodor.Logic.Implementations.Plugins
{
    /// <summary>
    /// Supports exporting of plugin execution results
    /// </summary>
    [LicenseProvider(typeof(LicenseCore.LicenseEngineProvider))]
    public static class PluginsExport
    {
        /// <summary>
        /// Whether the export operation is available for the given plugin execution
        /// </summary>
        /// <param name="result">The analysis plugin result</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CanExport(AnalysisPluginResult result)
        {
            if (result == null)
            {
                throw new ArgumentNullException("result");
            }

            // Any non-null result passes here, whatever its type; the type check happens only in
            // Export.
            return true;
        }

        /// <summary>
        /// Exports the given plugin execution data
        /// </summary>
        /// <param name="taskWorkerFactory">The task worker factory</param>
        /// <param name="plugin">The executed plugin metadata</param>
        /// <param name="result">The analysis plugin result</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Export(ITaskWorkerFactory taskWorkerFactory, PluginMetadata plugin, AnalysisPluginResult result)
        {
            // Every argument is validated up front, so a null factory throws even for a collection
            // result, whose path does not use it.
            if (taskWorkerFactory == null)
            {
                throw new ArgumentNullException("taskWorkerFactory");
            }

            if (plugin == null)
            {
                throw new ArgumentNullException("plugin");
            }

            if (result == null)
            {
                throw new ArgumentNullException("result");
            }

            // Pattern matching picks the path by runtime type, trying collection first; a result
            // that is neither collection nor text reaches the exception.
            if (result is CollectionAnalysisPluginResult collectionResult)
            {
                ExportCollection(collectionResult);
            }
            else if (result is TextAnalysisPluginResult textResult)
            {
                ExportText(taskWorkerFactory, textResult);
            }
            else
            {
                throw new NotSupportedException(string.Format("Results of type '{0}' are currently not supported for export purposed", result.GetType()));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ExportCollection(CollectionAnalysisPluginResult collectionResult)
        {
            // The dialog receives the rows of the result's DataTable through AsEnumerable rather
            // than the table itself, with null as the second argument.
            CollectionExportDialog.Open(collectionResult.Data.DataTable.AsEnumerable(), null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ExportText(ITaskWorkerFactory taskWorkerFactory, TextAnalysisPluginResult textResult)
        {
            string text = textResult.Text;

            // The worker is configured in order: a save dialog filtered for text in the export
            // location group, saving the captured text, then the exported confirmation; Run is
            // called last.
            taskWorkerFactory.Create(CommonResources.Title_Plugin, TaskWorkerAction.Export)
                .SaveFileDialog(LocationGroup.Export, CommonResources.FileDialog_SaveAs, DialogFilters.SaveText)
                .DoSaveWork(text)
                .ShowExportedDialog()
                .Run();
        }
    }
}
