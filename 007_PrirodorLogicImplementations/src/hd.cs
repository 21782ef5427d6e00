using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

/// <summary>
/// Licence validation runs once, on first use of this type, through the static constructor.
/// </summary>
[LicenseProvider(typeof(sBfdEd01py3mQ0EETQn.ReVPW0zfUerpV9b3l8))]
internal sealed class hd
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	static hd()
	{
		LicenseManager.Validate(Type.GetTypeFromHandle(JIeEb4un8IMKPGyRAi.M3rVYw9C4dON5ByYfI.LOGBOEBGDCDEONPBPAHLIIBNMLCEIPFKMOIA(33554806)));
	}
}
