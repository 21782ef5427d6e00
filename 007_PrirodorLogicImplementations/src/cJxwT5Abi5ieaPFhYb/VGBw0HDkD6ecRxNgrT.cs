// Stand-in for the obfuscator's runtime start-up call that the protected classes make first in
// their constructors; the obfuscator's runtime is not part of the source, so the call does nothing.
namespace cJxwT5Abi5ieaPFhYb
{
    internal static class VGBw0HDkD6ecRxNgrT
    {
        internal static void JDCPMDPGOJLCCBAHKKIFDNEEKBEGIAEIDFEE()
        {
        }
    }
}
