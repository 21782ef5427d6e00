/*
 * Keeps an observable list of every item a string tool worker reports, for binding to a view. A
 * run's start empties the list only once the base class accepts the start. Each progress report is
 * appended after the base class has handled it, so the list holds the current run's results in the
 * order they arrive.
 */
using Prirodor.Base.App;
using Prirodor.Base.IO;
using Prirodor.Base.Model;
using Prirodor.Base.Options;
using Prirodor.Base.UI;
using Prirodor.Libraries.Interfaces;
using Common;
using System.Collections.ObjectModel;

namespace Prirodor.Logic.Implementations.Core
{
    public abstract class CollectionStringToolWorker<TItemType> : StringToolWorker<TItemType, NoWorkerType>, ICollectionStringToolWorker<TItemType> where TItemType : class
    {
        private readonly ObservableCollection<TItemType> _collection = null;
        public ObservableCollection<TItemType> Collection
        {
            get
            {
                return _collection;
            }
        }

        protected CollectionStringToolWorker(IAppHub appHub, IErrorsManager errorsManager, IDialogHelper dialogHelper, IApplicationLog applicationLog, IOptionsManager optionsManager, IFileManager fileManager, string title, UrlInputType inputType)
            : base(appHub, errorsManager, dialogHelper, applicationLog, optionsManager, fileManager, title, inputType)
        {
            _collection = new Observable<TItemType>();
        }

        /// <summary>
        /// If the base start check fails, false is returned before clearing, so results from the
        /// previous run stay in the list.
        /// </summary>
        protected override bool OnWorkerStart(WorkerStart<string, NoWorkerType> start)
        { 
            if(!base.OnWorkerStart(start))
            {
                return false;
            }

            _collection.Clear();
            return true;
        }

        protected override void OnWorkerProgress(WorkerProgressEventArgs<TItemType> args)
        {      
            base.OnWorkerProgress(args);
            _collection.Add(args.Result);
        }
    }
}
