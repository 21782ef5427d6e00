/*
 * Runs a change callback either through the application hub at background dispatcher priority or
 * directly on the calling thread, depending on the processor's _invoke flag.
 */
namespace Prirodor.Logic.Implementations.Analysis.Processors
{
    using System;

    using Prirodor.API;
    using Prirodor.API.SEO;
    using Prirodor.Base.App;
    using Prirodor.Libraries.Analysis;
    using Prirodor.Libraries.Interfaces.Processors;
    using Prirodor.Libraries.Warnings;
    using Prirodor.Libraries.SEO;
    using Prirodor.Libraries.Http;

    using Common;
    using System.Windows.Threading;
    using Prirodor.Libraries.Load;
    using System.Runtime.CompilerServices;
    using Common.Res;

    #region - Class AnalysisDataSummaryProcessor -

    /// <summary>
    /// Analysis Data Summary Processor
    /// </summary>
    public partial class AnalysisDataSummaryProcessor
        : IAnalysisDataSummaryProcessor
    {
        #region - Methods -

        #region + Private +

        /// <summary>
        /// Invokes the action, through the hub when processing in the background.
        /// </summary>
        /// <param name="action">The action.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChangedAction(Action action)
        {
            // The _invoke field is read on every call, so changing it affects only callbacks made
            // afterwards.
            if (this._invoke)
            {
                // The hub gets the action together with DispatcherPriority.Background; when and on
                // which thread it runs is left to the hub.
                this._appHub.Invoke(action, DispatcherPriority.Background);
            }
            else
            {
                // The action runs synchronously on the current thread, and any exception it throws
                // passes straight to the caller.
                action.Invoke();
            }
        }
        #endregion

        #endregion
    }

    #endregion
}
