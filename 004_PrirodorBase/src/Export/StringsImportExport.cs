/*
 * Moves lists of strings between text files and the application through task workers. Import shows
 * an open-file dialog, reads the chosen file in the worker and passes the resulting array to the
 * caller's callback. Export shows a save dialog, writes the items and then shows an exported
 * dialog. Both methods check their arguments before any worker or dialog is created.
 */
using Prirodor.Base.IO;
using Prirodor.Base.Model;
using Common;
using Common.Res;
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Prirodor.Base.Export
{
    public static class StringsImportExport
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Import(
            ITaskWorkerFactory taskWorkerFactory,
            string title,
            Action<string[]> finishAction)
        {
            if (taskWorkerFactory == null)
            {
                throw new ArgumentNullException(nameof(taskWorkerFactory));
            }

            if (finishAction == null)
            {
                throw new ArgumentNullException(nameof(finishAction));
            }

            taskWorkerFactory
                .Create<string[]>(title, TaskWorkerAction.Import)
                .OpenFileDialog(LocationGroup.Strings, CommonResources.FileDialog_OpenFile, FileSystemHelper.CombineDialogFilters(DialogFilters.All, DialogFilters.OpenText))
                .DoWork((w, p) =>
                {
                    var lines = File.ReadAllLines(p);
                    // Blank and whitespace-only lines are dropped and the rest trimmed before
                    // de-duplication, so the lines "a", " " and " a " yield the single entry "a".
                    var filtered = lines.Where(l => !string.IsNullOrWhiteSpace(l)).Select(l => l.Trim());
                    var distinct = filtered.Distinct();
                    return distinct.ToArray();
                })
                .OnFinish(args => finishAction(args.Result))
                .Run();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Export(
            ITaskWorkerFactory taskWorkerFactory,
            string title,
            string[] items,
            string exportedText = null)
        {
            if (taskWorkerFactory == null)
            {
                throw new ArgumentNullException(nameof(taskWorkerFactory));
            }

            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            // An empty array is rejected up front, so no save dialog opens when there is nothing
            // to write.
            if (items.Length == 0)
            {
                throw new ArgumentEmptyException(nameof(items));
            }

            // Duplicate items are removed before saving, and exportedText, which may be null, goes
            // unchanged to the dialog shown afterwards.
            taskWorkerFactory
                .Create(title, TaskWorkerAction.Export)
                .SaveFileDialog(LocationGroup.Strings, CommonResources.FileDialog_SaveToFile, DialogFilters.SaveText)
                .DoSaveWork(items.Distinct())
                .ShowExportedDialog(exportedText, true)
                .Run();
        }
    }
}
