/*
 * Records first-run information for each product version in the registry settings. After a
 * security check on the calling assembly, UpdateRun decides whether this is a first-ever run by
 * checking whether the catalog has any keys. It then looks up a key named after the product
 * version. If that key is missing, UpdateRun stores the current time and sets IsAfterUpdate;
 * otherwise it loads the stored time. All three properties keep their defaults until UpdateRun is
 * called.
 */
using Prirodor.Base;
using Prirodor.Base.App;
using Prirodor.Base.Updates;
using Prirodor.Libraries;

using System;
using System.Reflection;

namespace Prirodor.Logic.Implementations.Core
{
	public class RunHelper : IRunHelper
    {
	    private readonly ISoftwareDefaults softwareDefaults;
        private readonly IRegistrySettings registrySettings;

        public DateTime? LatestUpdate { get; private set; }
        public bool IsFirstTimeRun { get; private set; }
        public bool IsAfterUpdate { get; private set; }

		public RunHelper(ISoftwareDefaults softwareDefaults, IRegistrySettings registrySettings)
		{
		    this.softwareDefaults = softwareDefaults ?? throw new ArgumentNullException(nameof(softwareDefaults));
		    this.registrySettings = registrySettings ?? throw new ArgumentNullException(nameof(registrySettings));
		}
		
		public void UpdateRun()
		{
			Sec.Check(Assembly.GetCallingAssembly());

            // The keys are counted before the version key is written below, so a new install reads
            // zero here.
            IsFirstTimeRun = registrySettings.GetKeysCount(Common.Constants.Catalog) == 0;

            string versionKeyName = GetVersionKeyName();
		    var lastRunTime = registrySettings.GetDateTime(versionKeyName, Common.Constants.Catalog);

		    // The first run of a version, including the very first install, stores the current
		    // time and sets IsAfterUpdate; later runs of that version leave IsAfterUpdate false.
		    if (!lastRunTime.HasValue)
		    {
		        var val = DateTime.Now;

		        registrySettings.SetKey(versionKeyName, val, Common.Constants.Catalog);
		        LatestUpdate = val;

		        IsAfterUpdate = true;
		        return;
		    }
            LatestUpdate = lastRunTime.Value;
		}

	    private string GetVersionKeyName()
	    {
	        return softwareDefaults.ProductVersion.ToString(3);
	    }
    }
}
