/*
 * Pairs a byte array with its starting position in a larger sequence; both are set once in the
 * constructor and cannot change afterwards.
 */
using System.Runtime.CompilerServices;

namespace Prirodor.Base.Controls
{
    public sealed class BytesChunk
    {
        public byte[] Bytes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public int Offset
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        public int EndOffset
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Offset + Bytes.Length; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BytesChunk(int offset, byte[] bytes)
        {
            Offset = offset;
            Bytes = bytes;
        }
    }
}
