// Stand-in for the licence providers of the outside licence service that the parts name: it grants
// no licence and refuses every key.
using System;
using System.ComponentModel;

namespace LicenseCore
{
    public class LicenseEngineProvider : LicenseProvider
    {
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            if (allowExceptions)
            {
                throw new LicenseException(type);
            }

            return null;
        }
    }
}
