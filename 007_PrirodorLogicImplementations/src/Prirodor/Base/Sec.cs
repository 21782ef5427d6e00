using System;
using System.Reflection;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.ComponentModel;
using Common;
using System.Runtime.CompilerServices;

namespace Prirodor.Base
{
	/// <summary>
	/// Loading this class runs the static constructor, which validates the licence through the
	/// provider named here before any member can be used.
	/// </summary>
	[LicenseProvider(typeof(LicenseCore.LicenseEngineProvider))]
	internal static class Sec
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Check(Assembly callingAssembly)
		{
			X509Certificate cert1;
			X509Certificate cert2;
			try
			{
				Assembly executingAssembly = Assembly.GetExecutingAssembly();
				// The expected certificate is read from a resource named after this assembly, so
				// renaming the assembly breaks the lookup.
				cert1 = new X509Certificate(StreamHelper.StreamToBytes(executingAssembly.GetManifestResourceStream(String.Join(".", new string[] { executingAssembly.GetName().Name, "c113f62ec8cd3997.cer" }))));
				// Compares the ordinal checksum of the caller's public key; an unsigned caller or
				// a different key ends in a SecurityException.
				if (!String.Equals(SecurityHelper.CreateChecksum(callingAssembly.GetName().GetPublicKey(), HashAlgorithms.SHA512), "5ba9f9dec25292b03f4cf905043d765b1d47486d26c2f3933b47f0b0bf1ea3ce", StringComparison.Ordinal))
				{
					throw new SecurityException();
				}
				cert2 = X509Certificate.CreateFromSignedFile(executingAssembly.Location);
			}
			catch
			{
				// Every failure, including a missing resource or an unsigned file, is rethrown as
				// SecurityException carrying the current stack trace.
				throw new SecurityException(Environment.StackTrace);
			}
			if (cert2 == null)
			{
				throw new SecurityException(Environment.StackTrace);
			}
			// Both certificates must match; a file signed by any other certificate is rejected.
			if (!cert1.Equals(cert2))
			{
				throw new SecurityException(Environment.StackTrace);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsSignedByMe(X509Certificate certificate)
		{
			try
			{
				Assembly executingAssembly = Assembly.GetExecutingAssembly();
				X509Certificate cert = new X509Certificate(StreamHelper.StreamToBytes(executingAssembly.GetManifestResourceStream(String.Join(".", new string[] { executingAssembly.GetName().Name, "c113f62ec8cd3997.cer" }))));
				return cert.Equals(certificate);
			}
			catch
			{
				// Any failure reads as not signed rather than throwing.
				return false;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static Sec()
		{
			LicenseManager.Validate(typeof(Sec));
		}
	}
}
