// Stand-in for IKVM's ikvm.io.InputStreamWrapper: a java.io.InputStream that reads a .NET stream.
using System;
using System.IO;

namespace ikvm.io
{
    public class InputStreamWrapper : java.io.InputStream
    {
        private readonly Stream stream;

        public InputStreamWrapper(Stream stream)
        {
            this.stream = stream ?? throw new ArgumentNullException(nameof(stream));
        }

        public override int read(byte[] b, int off, int len)
        {
            if (len == 0)
                return 0;

            var count = stream.Read(b, off, len);
            return count == 0 ? -1 : count;
        }
    }
}
