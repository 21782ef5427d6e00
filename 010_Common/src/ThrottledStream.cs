using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Common
{
  /// <summary>
  /// Reads another stream no faster than the given number of bytes per second; zero means no
  /// limit. The time is counted from Start.
  /// </summary>
  internal sealed class ThrottledStream : Stream
  {
    private readonly Stream stream;
    private readonly int bytesPerSecond;
    private readonly Stopwatch watch = new Stopwatch();
    private long bytesRead;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ThrottledStream(Stream stream, int bytesPerSecond)
    {
      this.stream = stream ?? throw new ArgumentNullException(nameof(stream));
      this.bytesPerSecond = bytesPerSecond;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Start()
    {
      bytesRead = 0;
      watch.Restart();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override int Read(byte[] buffer, int offset, int count)
    {
      int read = stream.Read(buffer, offset, count);
      bytesRead += read;
      if (bytesPerSecond > 0)
      {
        // Waits until the bytes read so far fit the rate.
        long wait = bytesRead * 1000 / bytesPerSecond - watch.ElapsedMilliseconds;
        if (wait > 0)
        {
          Thread.Sleep((int)wait);
        }
      }
      return read;
    }

    public override bool CanRead => stream.CanRead;
    public override bool CanSeek => false;
    public override bool CanWrite => false;
    public override long Length => stream.Length;

    public override long Position
    {
      get => stream.Position;
      set => throw new NotSupportedException();
    }

    public override void Flush()
    {
    }

    public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
    public override void SetLength(long value) => throw new NotSupportedException();
    public override void Write(byte[] buffer, int offset, int count) => throw new NotSupportedException();
  }
}
