/*
 * License kinds with explicit values 0 to 3. Commercial and Personal are marked Obsolete, and the
 * explicit numbers keep Free at 2 and Premium at 3 whatever happens to those two.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Common.Res;

namespace Prirodor.Base.Licensing
{
    public enum LicenseType
    {
        [Obsolete]
        [Display(Name = "LicenseType_Commercial", ResourceType = typeof(CommonResources))]
        Commercial = 0,

        [Obsolete]
        [Display(Name = "LicenseType_Personal", ResourceType = typeof(CommonResources))]
        Personal = 1,

        [Display(Name = "LicenseType_Free", ResourceType = typeof(CommonResources))]
        Free = 2,

        [Display(Name = "LicenseType_Premium", ResourceType = typeof(CommonResources))]
        Premium = 3,
    }
}
