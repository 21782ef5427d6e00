/*
 * Supplies product defaults whose version is read from the entry assembly and whose remaining
 * trial days are fixed at construction.
 */
#region Using Directives

using Prirodor.Base.App;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

#endregion

namespace Prirodor.Logic.Implementations.Core
{
    public class SoftwareDefaults : BaseSoftwareDefaults
    {
        public override Version ProductVersion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                Assembly assembly = Assembly.GetEntryAssembly();

                // GetEntryAssembly returns null when the process was started from unmanaged code;
                // the base class's MinVersion is used then.
                if (assembly == null)
                    return MinVersion;

                Version assemblyVersion = assembly.GetName().Version;

                return new Version(assemblyVersion.Major, assemblyVersion.Minor, assemblyVersion.Build);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SoftwareDefaults(int trialExpirationDaysLeft)
        {
            TrialExpirationDaysLeft = trialExpirationDaysLeft;
        }
    }
}
