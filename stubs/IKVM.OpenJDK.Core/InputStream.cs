// Stand-in for IKVM's java.io.InputStream: a source of bytes read in blocks.
namespace java.io
{
    public abstract class InputStream
    {
        /// <summary>
        /// Reads up to len bytes into b from off on; the number read, or -1 at the end.
        /// </summary>
        public abstract int read(byte[] b, int off, int len);
    }
}
