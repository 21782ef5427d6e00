using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using Size = System.Windows.Size;
namespace Common
{
	public static class ImageHelper
	{
		private static readonly System.Collections.Generic.Dictionary<byte[], System.Func<BinaryReader, Size>> ImageFormatDecoders;
		//Dictionary in which the Key is a file signature and the Value reads the dimensions that follow it.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static byte[] ToByteArray(this Image image, ImageFormat format)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				image.Save(stream, format);
				return stream.ToArray();
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Size GetDimensions(Stream stream)
		{
			// Disposing the BinaryReader also closes the stream the caller passed in.
			using (BinaryReader reader = new BinaryReader(stream))
			{
				try
				{
					return GetDimensions(reader);
				}
				catch (ArgumentException e)
				{
					//this is needed in order to replace the unhelpful exception message surfaced by
					//BinaryReader when reading beyond the end of the stream, with something 
					//which is still an ArgumentException, but makes a bit more sense.
					if (e.Message.StartsWith(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3470))) throw new ArgumentException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3470), e);
					throw;
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Size GetDimensions(BinaryReader binaryReader)
		{
			// This reads up to the longest signature (8 bytes, for PNG) but tests after each byte.
			// So "BM" matches after 2 bytes, and the reader is left just past the signature, where
			// every decoder expects to start.
			int maxMagicBytesLength = ImageFormatDecoders.Keys
				.OrderByDescending((byte[] x) => x.Length)
				.First().Length;
			// Bytes not yet read stay 0, and StartsWith looks only at each key's length, so a
			// partly filled buffer can still match a shorter key.
			byte[] magicBytes = new byte[maxMagicBytesLength];
			for (int i = 0; i < maxMagicBytesLength; i++)
			{
				magicBytes[i] = binaryReader.ReadByte();
				foreach (KeyValuePair<byte[], System.Func<BinaryReader, Size>> kvPair in ImageFormatDecoders)
				{
					if (StartsWith(magicBytes, kvPair.Key))
					{
						return kvPair.Value(binaryReader);
					}
				}
			}
			//0,0 is never a valid response, so an exception is thrown; the caller has to
			//properly either constrain the input, or appropriately handle the exception.
			throw new ArgumentException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3470), MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3540));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool StartsWith(this byte[] thisBytes, byte[] thatBytes)
		{
			// thisBytes must be at least as long as thatBytes. Only thatBytes.Length bytes are
			// compared.
			for (int i = 0; i < thatBytes.Length; i++)
			{
				if (thisBytes[i] != thatBytes[i])
				{
					return false;
				}
			}
			return true;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static short ReadBigEndianInt16(this BinaryReader binaryReader)
		{
			byte[] bytes = new byte[2];
			for (int i = 0; i < 2; i++)
			{
				// The bytes are stored in reverse, so a little-endian BitConverter reads them as
				// big-endian. For example, 0x01 0x02 gives 258.
				bytes[1 - i] = binaryReader.ReadByte();
			}
			return System.BitConverter.ToInt16(bytes, 0);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static int ReadBigEndianInt32(this BinaryReader binaryReader)
		{
			byte[] bytes = new byte[4];
			for (int i = 0; i < 4; i++)
			{
				bytes[3 - i] = binaryReader.ReadByte();
			}
			return System.BitConverter.ToInt32(bytes, 0);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Size DecodeBitmap(BinaryReader binaryReader)
		{
			// The signature is 2 bytes, and 2 + 16 = 18 is the offset where width and then height
			// are stored as little-endian 32-bit values.
			binaryReader.ReadBytes(16);
			int width = binaryReader.ReadInt32();
			int height = binaryReader.ReadInt32();
			return new Size(width, height);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Size DecodeGif(BinaryReader binaryReader)
		{
			// Width and height are little-endian 16-bit values right after the 6-byte signature.
			short width = binaryReader.ReadInt16();
			int height = binaryReader.ReadInt16();
			return new Size(width, height);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Size DecodePng(BinaryReader binaryReader)
		{
			// Skips the chunk length and type (8 bytes), so with the 8-byte signature the width is
			// read at offset 16, as big-endian.
			binaryReader.ReadBytes(8);
			int width = binaryReader.ReadBigEndianInt32();
			int height = binaryReader.ReadBigEndianInt32();
			return new Size(width, height);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Size DecodeJfif(BinaryReader binaryReader)
		{
			// Walks the segments while each one starts with 0xFF. Reading stops at the first byte
			// that is not a marker.
			while (binaryReader.ReadByte() == 0xff)
			{
				byte marker = binaryReader.ReadByte();
				short chunkLength = binaryReader.ReadBigEndianInt16();
				// Only marker 0xC0 is recognised. After its one-byte precision field, height comes
				// before width.
				if (marker == 0xc0)
				{
					binaryReader.ReadByte();
					int height = binaryReader.ReadBigEndianInt16();
					int width = binaryReader.ReadBigEndianInt16();
					return new Size(width, height);
				}
				// chunkLength includes its own two length bytes, which have already been read;
				// hence the minus 2.
				binaryReader.ReadBytes(chunkLength - 2);
			}
			throw new ArgumentException(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG(3470));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		static ImageHelper()
		{
			ImageHelper.ImageFormatDecoders = new
				System.Collections.Generic.Dictionary<byte[], System.Func<BinaryReader, Size>>()
			{
				{
					new byte[] { 0x42, 0x4D }, DecodeBitmap
				},
				{
					new byte[] { 0x47, 0x49, 0x46, 0x38, 0x37, 0x61 }, DecodeGif
				},
				{
					new byte[] { 0x47, 0x49, 0x46, 0x38, 0x39, 0x61 }, DecodeGif
				},
				{
					new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, DecodePng
				},
				{
					new byte[] { 0xff, 0xd8 }, DecodeJfif
				}
				//Add more than one signature for the same format, accordingly.
			}
				;
		}
	}
}
