using System.Linq;

namespace Prirodor.Logic.Implementations.Domains.Whois
{
    internal static class Bits
    {
        public static byte[] Not(byte[] bytes)
        {
            return bytes.Select(b => (byte)~b).ToArray();
        }

        public static byte[] And(byte[] A, byte[] B)
        {
            return A.Zip(B, (b, a) => (byte)(b & a)).ToArray();
        }

        public static byte[] Or(byte[] A, byte[] B)
        {
            return A.Zip(B, (b, a) => (byte)(b | a)).ToArray();
        }

        /* greater-than-or-equals */
        public static bool GE(byte[] A, byte[] B)
        {
            // True when A sorts at or below B at the first differing byte, so equal arrays also
            // give true. Zip compares only up to the shorter length.
            return A.Zip(B, (a, b) => a == b ? 0 : a < b ? 1 : -1)
                .SkipWhile(c => c == 0)
                .FirstOrDefault() >= 0;
        }

        /* less-than-or-equals */
        public static bool LE(byte[] A, byte[] B)
        {
            // True when A sorts at or above B at the first differing byte; equal arrays also give
            // true.
            return A.Zip(B, (a, b) => a == b ? 0 : a < b ? 1 : -1)
                .SkipWhile(c => c == 0)
                .FirstOrDefault() <= 0;
        }

        /* byte[] of 1\'s then 0\'s carved to be of sizeOfBuff octets and
             * bitLen in length. */
        public static byte[] GetBitMask(int sizeOfBuff, int bitLen)
        {
            // bitLen must lie in 0..8*sizeOfBuff. Example: (4, 20) gives FF FF F0 00.
            var result = new byte[sizeOfBuff];

            // set the octets (byte == octet) that will be all 1's
            var len = bitLen / 8;
            for (var i = 0; i < len; i++)
            {
                result[i] = 0xFF;
            }

            if (len < sizeOfBuff)
            {
                // get the bit mask for the last non-zero octet
                var mask = Enumerable
                    .Range(1, 8 - bitLen % 8)
                    .Select(n => 1 << n - 1)
                    .Aggregate((a, b) => a | b);
                // Clears the low 8 - bitLen%8 bits, so a whole-octet length writes 00 into this
                // octet.
                result[len] = (byte)~mask;
            }

            // set the rest to zero
            return result;
        }
    }
}
