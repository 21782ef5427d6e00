/*
 * Runs a WHOIS lookup on a hostname or IP string through the injected lookup service, then exposes
 * the record through a change-notifying property. DoWork sets the input state from whether the
 * lookup threw. Result is assigned only later, when the finish event arrives.
 */
using System.ComponentModel;
using Prirodor.Base.Model;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Web.Whois;
using Prirodor.Logic.Implementations.Core;
using Prirodor.Base.App;
using Prirodor.Base.UI;
using Prirodor.Base.Options;
using Prirodor.Base.IO;
using Common.Res;

namespace Prirodor.Logic.Implementations.Tools
{
    [LicenseProvider(typeof(LicenseCore.LicenseEngineProvider))]
    public class WhoisWorker : StringToolWorker<NoWorkerType, WhoisRecord>, IWhoisWorker
    {
        private WhoisRecord _result;
        private readonly IWhoisLookup _lookup;

        public WhoisWorker(IAppHub appHub, IErrorsManager errorsManager, IDialogHelper dialogHelper, IApplicationLog applicationLog, IOptionsManager optionsManager, IFileManager fileManager, IWhoisLookup lookup)
            : base(appHub, errorsManager, dialogHelper, applicationLog, optionsManager, fileManager, CommonResources.Title_Whois, UrlInputType.HostnameOrIp)
        {
            _lookup = lookup;
        }

        /// <summary>
        /// Runs once before the type is first used, so an invalid license stops every instance from
        /// being created.
        /// </summary>
        static WhoisWorker()
        {
            LicenseManager.Validate(typeof(WhoisWorker));
        }

        public WhoisRecord Result
        {
            get { return _result; }
            private set
            {
                // object.Equals treats two nulls as equal, so assigning the same record twice
                // raises no change notification.
                if (Equals(value, _result))
                {
                    return;
                }
                _result = value;
                OnPropertyChanged("Result");
            }
        }

        protected override WorkerResult<WhoisRecord> DoWork(WorkerStart<string, WhoisRecord> start)
        {
            try
            {
                var result = _lookup.Lookup(start.Parameter);
                UpdateUrlInput(true, null, null);
                return CreateResult(start, result);
            }
            catch
            {
                // Marks the input as failed on any exception, then rethrows the original exception
                // unchanged.
                UpdateUrlInput(false, null, null);
                throw;
            }
        }

        protected override void OnWorkerFinish(WorkerFinishEventArgs<WhoisRecord> args)
        {
            base.OnWorkerFinish(args);
            // Result changes only here, after the base finish handling, not inside DoWork.
            Result = args.Result;
        }
    }
}
