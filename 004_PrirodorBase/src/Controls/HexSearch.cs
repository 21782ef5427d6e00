/*
 * Holds a start and end index narrowed to fit inside a BytesChunk. Create is the only way to build
 * an instance, and the setters are private, so the indexes can't change afterward.
 */
using Common;
using System.Runtime.CompilerServices;

namespace Prirodor.Base.Controls
{
    public sealed class HexSearch
    {
        private readonly BytesChunk _chunk;
        private int _startIndex;
        private int _endIndex;

        public BytesChunk Chunk
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _chunk; }
        }

        public int StartIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _startIndex; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { _startIndex = value; }
        }

        public int EndIndex
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _endIndex; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { _endIndex = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private HexSearch(BytesChunk chunk)
        {
            _chunk = chunk;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static HexSearch Create(BytesChunk chunk, int offsetStart, int offsetEnd)
        {
            var hs = new HexSearch(chunk);
            // A start below the chunk's offset is raised to Offset, and any other start is kept. For
            // example, with Offset 100, a start of 50 gives 100 and a start of 150 stays 150.
            hs.StartIndex = offsetStart < chunk.Offset ? chunk.Offset : offsetStart;
            // An end above the chunk's EndOffset is lowered to EndOffset, and any other end is
            // kept. For example, with EndOffset 200, an end of 250 gives 200 and an end of 180
            // stays 180.
            hs.EndIndex = offsetEnd > chunk.EndOffset ? chunk.EndOffset : offsetEnd;
            return hs;
        }
    }
}
