/*
 * Collects extension and static helpers that turn byte arrays and streams into each other,
 * optionally through a ThrottledStream, compress and decompress with GZip or Deflate, and handle
 * byte order marks. The static constructor builds a table of encodings with non-empty preambles,
 * longest first. GetEncodingOfByteOrderMark scans that table, and DetectEncoding uses it before
 * falling back to a StreamReader. Null arguments are rejected with ArgumentNullException, and
 * empty arrays mostly give an empty result without reaching the stream classes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace Common
{
  public static class StreamHelper
  {
    /// <summary>
    /// Encodings that have a byte order mark, each keyed to that mark; filled once in the static
    /// constructor and only read afterwards.
    /// </summary>
    private static readonly Dictionary<Encoding, byte[]> EncodingBOMs;

    [MethodImpl(MethodImplOptions.NoInlining)]
    static StreamHelper()
    {
      EncodingBOMs = new Dictionary<Encoding, byte[]>();
      var preambles = new Dictionary<Encoding, byte[]>();
      foreach (EncodingInfo ei in Encoding.GetEncodings())
      {
        var e = Encoding.GetEncoding(ei.CodePage);
        byte[] p = e.GetPreamble();
        if (p.Length > 0)
        {
          preambles.Add(e, p);
        }
      }
      // Entries are added longest preamble first so the scan tries a four-byte mark such as UTF-32
      // little endian, FF FE 00 00, before the two-byte UTF-16 mark FF FE that is its prefix.
      foreach (KeyValuePair<Encoding, byte[]> kv in preambles.OrderByDescending(i => i.Value.Length))
      {
        EncodingBOMs.Add(kv.Key, kv.Value);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Stream CreateStream(this byte[] content)
    {
      // Null and empty input both give an empty stream, so callers need no null check of their
      // own.
      if (content == null || content.Length == 0)
      {
        return new MemoryStream();
      }

      return new MemoryStream(content);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CopyStream(this Stream input, Stream output)
    {
      if (input == null)
      {
        throw new ArgumentNullException(nameof(input));
      }
      if (output == null)
      {
        throw new ArgumentNullException(nameof(output));
      }

      // Copies from the current position of input until Read returns zero; neither stream is
      // rewound or flushed here.
      var buffer = new byte[4096];
      while (true)
      {
        int read = input.Read(buffer, 0, buffer.Length);
        if (read <= 0)
        {
          return;
        }
        output.Write(buffer, 0, read);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static byte[] StreamToBytes(Stream stream)
    {
      if (stream == null)
      {
        throw new ArgumentNullException(nameof(stream));
      }

      using (var temp = new MemoryStream())
      {
        // Copies from the current position, so the caller must rewind first if the whole stream is
        // wanted.
        stream.CopyTo(temp);
        return temp.ToArray();
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static byte[] StreamToBytes(Stream stream, int? bps)
    {
      if (stream == null)
      {
        throw new ArgumentNullException(nameof(stream));
      }
      if (bps == null)
      {
        return StreamToBytes(stream);
      }

      using (var temp = new MemoryStream())
      {
        var buffer = new byte[1024];
        int bytesRead;
        // The throttled wrapper is started before the first Read, and bytes are collected until
        // its Read returns zero.
        var throttled = new ThrottledStream(stream, bps.GetValueOrDefault());
        throttled.Start();
        while ((bytesRead = throttled.Read(buffer, 0, buffer.Length)) > 0)
        {
          temp.Write(buffer, 0, bytesRead);
        }
        return temp.ToArray();
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ResetStream(this Stream stream)
    {
      if (stream == null)
      {
        throw new ArgumentNullException(nameof(stream));
      }

      stream.Position = 0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static byte[] ReadStream(this Stream stream, int? length, int? bps)
    {
      if (stream == null)
      {
        throw new ArgumentNullException(nameof(stream));
      }
      // Comparisons with a null int? are false, so a null length or bps passes these checks.
      if (length < 0)
      {
        throw new ArgumentException($"The length to read cannot be less than zero. [length={length}]");
      }
      if (bps < 0)
      {
        throw new ArgumentException($"The number of bytes per second cannot be less than zero. [length={length}]");
      }

      if (length == null)
      {
        // With no length the stream is read to its end, throttled or plain depending on bps.
        return StreamToBytes(stream, bps);
      }

      int toRead = length.Value;
      // The buffer shrinks so the last Read never asks for more than is left. For length 2500 with
      // full reads: 1024 (left 1476), 1024 (left 452), then the buffer becomes 452 and the third
      // read brings left to 0. A length of 0 skips the loop and gives an empty array; an early end
      // of stream gives fewer bytes than asked.
      int bufferLength = Math.Min(1024, toRead);
      byte[] buffer = new byte[bufferLength];
      int left = toRead;
      using (var temp = new MemoryStream())
      {
        int bytesRead;
        // A null bps is passed on as 0.
        var throttled = new ThrottledStream(stream, bps.GetValueOrDefault());
        throttled.Start();
        while (left > 0 && (bytesRead = throttled.Read(buffer, 0, bufferLength)) > 0)
        {
          left = left - bytesRead;
          temp.Write(buffer, 0, bytesRead);
          if (left == 0)
          {
            break;
          }
          else if (left < bufferLength)
          {
            bufferLength = left;
            buffer = new byte[bufferLength];
          }
        }
        return temp.ToArray();
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static byte[] CompressGzip(byte[] bytes)
    {
      if (bytes == null)
      {
        throw new ArgumentNullException(nameof(bytes));
      }
      if (bytes.Length == 0)
      {
        return new byte[0];
      }

      using (var ms = new MemoryStream())
      {
        // leaveOpen is true so disposing the GZipStream writes its final block without closing ms,
        // which must still be open for ToArray.
        using (var gz = new GZipStream(ms, CompressionMode.Compress, true))
        {
          gz.Write(bytes, 0, bytes.Length);
        }
        return ms.ToArray();
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static byte[] DecompressGzip(byte[] bytes)
    {
      if (bytes == null)
      {
        throw new ArgumentNullException(nameof(bytes));
      }
      if (bytes.Length == 0)
      {
        return new byte[0];
      }
      // Reads decompressed data in 4096-byte chunks until Read returns zero; disposing gz also
      // disposes the inner MemoryStream.
      using (var gz = new GZipStream(new MemoryStream(bytes), CompressionMode.Decompress))
      {
        var buffer = new byte[4096];
        int len;
        using (var ms = new MemoryStream())
        {
          do
          {
            if ((len = gz.Read(buffer, 0, 4096)) > 0)
            {
              ms.Write(buffer, 0, len);
            }
          }
          while (len > 0);
          return ms.ToArray();
        }
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static byte[] CompressDeflate(byte[] bytes)
    {
      if (bytes == null)
      {
        throw new ArgumentNullException(nameof(bytes));
      }
      if (bytes.Length == 0)
      {
        return new byte[0];
      }

      using (var ms = new MemoryStream())
      {
        // Same leaveOpen reasoning as CompressGzip: the deflate data is complete only after this
        // stream is disposed.
        using (var deflate = new DeflateStream(ms, CompressionMode.Compress, true))
        {
          deflate.Write(bytes, 0, bytes.Length);
        }
        return ms.ToArray();
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static byte[] DecompressDeflate(byte[] bytes)
    {
      if (bytes == null)
      {
        throw new ArgumentNullException(nameof(bytes));
      }
      if (bytes.Length == 0)
      {
        return new byte[0];
      }

      // Mirrors DecompressGzip for raw deflate data.
      using (var deflate = new DeflateStream(new MemoryStream(bytes), CompressionMode.Decompress))
      {
        var buffer = new byte[4096];
        int len;
        using (var ms = new MemoryStream())
        {
          do
          {
            if ((len = deflate.Read(buffer, 0, 4096)) > 0)
            {
              ms.Write(buffer, 0, len);
            }
          }
          while (len > 0);
          return ms.ToArray();
        }
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static byte[] StripByteOrderMark(byte[] bytes, Encoding encoding, out int stripedLength)
    {
      if (bytes == null)
      {
        throw new ArgumentNullException(nameof(bytes));
      }
      if (encoding == null)
      {
        throw new ArgumentNullException(nameof(encoding));
      }
      // Stays 0 unless a mark is actually removed.
      stripedLength = 0;

      if (bytes.Length == 0)
      {
        return new byte[0];
      }

      byte[] temp;
      byte[] bom = encoding.GetPreamble();
      if (bom.Length == 0)
      {
        temp = new byte[bytes.Length];
        Array.Copy(bytes, temp, bytes.Length);
        return bytes;
      }
      // When the input is shorter than the mark or does not start with it, the input array itself
      // is returned, not a copy.
      if (bom.Length > bytes.Length)
      {
        return bytes;
      }
      var test = new byte[bom.Length];
      Array.Copy(bytes, test, bom.Length);
      if (!test.SequenceEqual(bom))
      {
        return bytes;
      }
      // Example: a 10-byte input starting with the UTF-8 mark EF BB BF gives a 7-byte array and
      // stripedLength 3.
      temp = new byte[bytes.Length - bom.Length];
      Array.Copy(bytes, bom.Length, temp, 0, bytes.Length - bom.Length);
      stripedLength = bom.Length;
      return temp;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private static Encoding GetEncodingOfByteOrderMark(byte[] bytes)
    {
      if (bytes == null)
      {
        throw new ArgumentNullException(nameof(bytes));
      }
      if (bytes.Length == 0)
      {
        return null;
      }

      // Returns the first table entry whose whole preamble matches the start of bytes, or null
      // when none does.
      foreach (KeyValuePair<Encoding, byte[]> kv in EncodingBOMs)
      {
        byte[] preamble = kv.Value;
        int length = preamble.Length;
        if (length <= bytes.Length)
        {
          byte[] test = bytes.Take(length).ToArray();
          if (preamble.SequenceEqual(test))
          {
            return kv.Key;
          }
        }
      }
      return null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Encoding DetectEncoding(byte[] bytes)
    {
      if (bytes == null || bytes.Length == 0)
      {
        return null;
      }

      // A matching byte order mark decides the encoding; otherwise the StreamReader, created with
      // mark detection enabled, supplies its CurrentEncoding.
      Encoding enc = GetEncodingOfByteOrderMark(bytes);
      if (enc != null)
      {
        return enc;
      }

      using (var ms = new MemoryStream(bytes))
      using (var sr = new StreamReader(ms, true))
      {
        return sr.CurrentEncoding;
      }
    }
  }
}
