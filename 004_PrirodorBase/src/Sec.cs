/*
 * Checks code-signing identity against a certificate stored in this assembly as the manifest
 * resource "<assembly name>.cert". IsSignedByMe compares that certificate with a given one and
 * returns false if the resource cannot be loaded. Check requires that the calling assembly's
 * public key hashes to a fixed SHA512 value, and that this assembly's file is signed with the
 * embedded certificate; any failure throws SecurityException.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using Common;
// ReSharper disable InconsistentNaming

namespace Prirodor.Base;

/// <summary>
/// Внутренний класс проверки подписи
/// </summary>
internal static class Sec {
    /// <summary>
    /// Возвращает значение, указывающее, подписан ли сертификат мною
    /// </summary>
    /// <param name="certificate">Сертификат</param>
	[MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool IsSignedByMe(X509Certificate certificate) {
        X509Certificate embeddedCertificate;
        try {
            var assembly = Assembly.GetExecutingAssembly();
            // For an assembly named Prirodor.Base the resource name becomes "Prirodor.Base.cert".
            // A missing or unreadable resource is caught below and yields false.
            embeddedCertificate = new X509Certificate(StreamHelper.StreamToBytes(assembly.GetManifestResourceStream(string.Join(".", assembly.GetName().Name, "cert"))));
        }
        catch {
            return false;
        }
        // X509Certificate.Equals compares the issuer and serial number.
        return embeddedCertificate.Equals(certificate);
    }
    /// <summary>
    /// Выполняет проверку
    /// </summary>
    /// <param name="callingAssembly">Сборка</param>
	[MethodImpl(MethodImplOptions.NoInlining)]
    internal static void Check(Assembly callingAssembly) {
        X509Certificate embeddedCertificate;
        X509Certificate signerCertificate;
        try {
            var assembly = Assembly.GetExecutingAssembly();
            embeddedCertificate = new X509Certificate(StreamHelper.StreamToBytes(assembly.GetManifestResourceStream(string.Join(".", assembly.GetName().Name, "cert"))));
            // The match is ordinal, so letter case in the hex text matters. The SecurityException
            // thrown here is caught just below and rethrown with the current stack trace, like
            // every other failure in this block.
            if (!string.Equals(SecurityHelper.CreateChecksum(callingAssembly.GetName().GetPublicKey(), HashAlgorithms.SHA512), "18cb2373102f21bc892c92cdb04ec3812f47ef75d827c4f224a4c72bc66f4c48740096442894c294261a434f863fece690de994365880935d634e5a239deb76e", StringComparison.Ordinal)) throw new SecurityException();
            // Reads the signer certificate of the file at assembly.Location. An unsigned or
            // unreadable file makes this throw, and that exception ends up as a SecurityException
            // too.
            signerCertificate = X509Certificate.CreateFromSignedFile(assembly.Location);
        }
        catch {
            throw new SecurityException(Environment.StackTrace);
        }
        // This check runs after the try block, so a null signer certificate is reported here
        // rather than through the catch.
        if (signerCertificate == null) throw new SecurityException(Environment.StackTrace);
        if (!embeddedCertificate.Equals(signerCertificate)) throw new SecurityException(Environment.StackTrace);
    }
}
