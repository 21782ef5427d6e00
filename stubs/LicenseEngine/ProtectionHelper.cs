// Stand-in for the hash helper of the protection runtime that DataUtility and HardwareId call
// (namespace Protection): it hashes through the framework's MD5, which gives the 16 bytes the
// callers index. It holds no key and validates nothing.
using System.Security.Cryptography;

namespace Protection
{
    public static class ProtectionHelper
    {
        public static byte[] ComputeHash(byte[] data)
        {
            using (var md5 = MD5.Create())
            {
                return md5.ComputeHash(data);
            }
        }
    }
}
