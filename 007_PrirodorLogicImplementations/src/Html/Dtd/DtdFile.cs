/*
 * Holds a DTD's identifier, location and raw bytes as read-only values set at construction; the
 * two-argument constructor leaves FPI null.
 */
using System;
using Common;

namespace Prirodor.Logic.Implementations.Html.Dtd
{
	internal sealed class DtdFile
	{
		private readonly string fpi;
		private readonly Uri uri;
		private readonly byte[] content;

		public string FPI { get { return fpi; } }
		public Uri Uri { get { return uri; } }
		public byte[] Content { get { return content; } }

		public DtdFile(Uri uri, byte[] content)
		{
			this.uri = uri;
			this.content = content;
		}

		public DtdFile(string fpi, Uri uri, byte[] content) : this(uri, content)
		{
			this.fpi = fpi;
		}
	}
}
