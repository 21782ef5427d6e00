/*
 * Reports first-run, after-update and latest-update state, with a call to record a run.
 */
using System;

namespace Prirodor.Base.Updates {
    public interface IRunHelper {
        DateTime? LatestUpdate { get; }
        bool IsFirstTimeRun { get; }
        bool IsAfterUpdate { get; }
        void UpdateRun();
    }
}
