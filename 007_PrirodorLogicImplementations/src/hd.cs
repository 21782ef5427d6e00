using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

/// <summary>
/// Licence validation runs once, on first use of this type, through the static constructor.
/// </summary>
[LicenseProvider(typeof(LicenseCore.LicenseEngineProvider))]
internal sealed class hd
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	static hd()
	{
		LicenseManager.Validate(typeof(hd));
	}
}
