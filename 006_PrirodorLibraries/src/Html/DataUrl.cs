using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml.Serialization;
using Prirodor.API;
using Prirodor.API.Export;
using Prirodor.API.Html;
using Common;
using Common.Res;

namespace Prirodor.Libraries.Html
{
	/// <summary>
	/// Defines a data URL.
	/// </summary>
	public class DataUrl : IDataUrl, IExportable
	{
		/// <summary>
		/// Gets/sets the data URL.
		/// </summary>
		[Display(Name = "DataUrl_Definition", ResourceType = typeof(CommonResources))]
		[XmlElement("definition")]
		public string Definition { get; set; }
		/// <summary>
		/// Gets the media type of the data URL.
		/// </summary>
		[Display(Name = "DataUrl_MediaType", ResourceType = typeof(CommonResources))]
		[ExportProperty]
		[XmlElement("type")]
		public string MediaType { get; set; }
		/// <summary>
		/// Gets/sets the data.
		/// </summary>
		[Display(Name = "DataUrl_Data", ResourceType = typeof(CommonResources))]
		[XmlElement("data")]
		public byte[] Data { get; set; }
		/// <summary>
		/// Gets/sets the data encoding.
		/// </summary>
		[Display(Name = "DataUrl_DataEncoding", ResourceType = typeof(CommonResources))]
		[ExportProperty]
		[XmlElement("encoding")]
		public string DataEncoding
		{
			get
			{
				// Returns the encoding's web name, such as "utf-8", which the setter reads back as
				// the same encoding, or null when no encoding is set.
				return Encoding?.WebName;
			}
			set
			{
				// Encoding.GetEncoding throws for a null or unknown name, so XML with an invalid
				// encoding element fails while the object is being deserialized.
				Encoding = Encoding.GetEncoding(value);
			}
		}
		/// <summary>
		/// Gets/sets data encoding.
		/// </summary>
		[XmlIgnore]
		public Encoding Encoding { get; set; }
		/// <summary>
		/// Gets the length of the data URL.
		/// </summary>
		[Display(Name = "DataUrl_ContentLength", ResourceType = typeof(CommonResources))]
		[ExportProperty(Identifier = "content-length")]
		[XmlIgnore]
		public long ContentLength
		{
			get
			{
				// This counts the UTF-8 bytes of the whole Definition text, not of Data. For
				// example, "data:,é" has 7 characters but gives 8, because "é" takes two bytes.
				return Encoding.UTF8.GetBytes(Definition ?? string.Empty).Length;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string DataToString()
		{
			// Keeps null and empty data apart: no data returns null, and zero bytes return an
			// empty string.
			if (Data == null)
				return null;
			if (Data.Length == 0)
				return string.Empty;
			// Needs Encoding to be set before the bytes are decoded.
			return Encoding.GetString(Data);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
			// Requires the exact same runtime type, so a subclass instance is never equal to a
			// DataUrl.
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}
			DataUrl other = (DataUrl)obj;
			// Only the media type (compared case-insensitively) and the data bytes count.
			// Definition and Encoding are ignored. Two null arrays are equal, but a null array and
			// an empty one are not.
			return string.Equals(MediaType, other.MediaType, StringComparison.OrdinalIgnoreCase) &&
					(Data == other.Data || (Data != null && other.Data != null && Data.SequenceEqual(other.Data)));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			// Combines only the two fields that Equals compares.
			return unchecked((MediaType == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(MediaType)) +
				   (Data == null ? 0 : Data.Aggregate(17, (h, b) => h * 31 + b)));
		}
	}
}
