namespace Prirodor.Libraries.Web.Minification
{
	using Prirodor.API;
	using Prirodor.API.Export;
	using Prirodor.Base.Net;
	using Common;
	using Common.Res;
	using System;
	using System.ComponentModel.DataAnnotations;
	using System.Runtime.CompilerServices;
	using System.Xml;
	using System.Xml.Serialization;

	/// <summary>
	/// Code minifier result.
	/// </summary>
	public class CodeMinifierResult : IExportable
	{
		/// <summary>
		/// Gets or sets the filename.
		/// </summary>
		/// <value>
		/// The filename.
		/// </value>
		[Display (Name = "CodeMinifierResult_FileName", ResourceType = typeof (CommonResources))]
		[XmlElement ("filename")]
		[ExportProperty]
		public string FileName
		{
			// FileName, Location, SourceType and Language are plain stored values written to XML
			// under the element names in their attributes.
			[MethodImpl (MethodImplOptions.NoInlining)]
			get;
			[MethodImpl (MethodImplOptions.NoInlining)]
			set;
		}

		/// <summary>
		/// Gets or sets the location.
		/// </summary>
		/// <value>
		/// The location.
		/// </value>
		[Display (Name = "CodeMinifierResult_Location", ResourceType = typeof (CommonResources))]
		[XmlElement ("location")]
		[ExportProperty]
		public string Location
		{
			[MethodImpl (MethodImplOptions.NoInlining)]
			get;
			[MethodImpl (MethodImplOptions.NoInlining)]
			set;
		}

		/// <summary>
		/// Gets or sets the type of the source.
		/// </summary>
		/// <value>
		/// The type of the source.
		/// </value>
		[Display (Name = "CodeMinifierResult_SourceType", ResourceType = typeof (CommonResources))]
		[XmlElement ("source-type")]
		[ExportProperty]
		public CodeMinifierSourceType SourceType
		{
			[MethodImpl (MethodImplOptions.NoInlining)]
			get;
			[MethodImpl (MethodImplOptions.NoInlining)]
			set;
		}

		/// <summary>
		/// Gets or sets the language.
		/// </summary>
		/// <value>
		/// The language.
		/// </value>
		[Display (Name = "CodeMinifierResult_Language", ResourceType = typeof (CommonResources))]
		[XmlElement ("lang")]
		[ExportProperty]
		public CodeMinifyLanguage Language
		{
			[MethodImpl (MethodImplOptions.NoInlining)]
			get;
			[MethodImpl (MethodImplOptions.NoInlining)]
			set;
		}

		/// <summary>
		/// Gets the original length.
		/// </summary>
		/// <value>
		/// The original length.
		/// </value>
		[Display (Name = "CodeMinifierResult_OriginalLength", ResourceType = typeof (CommonResources))]
		[XmlIgnore]
		[ExportProperty (Identifier = "original-length")]
		public int? OriginalLength
		{
			// Null when Original is null. This value is computed and marked XmlIgnore, so only the
			// code text itself is stored in XML.
			[MethodImpl (MethodImplOptions.NoInlining)]
			get
			{
				return Original?.Length;
			}
		}

		/// <summary>
		/// Gets the length of the minified.
		/// </summary>
		/// <value>
		/// The length of the minified.
		/// </value>
		[Display (Name = "CodeMinifierResult_MinifiedLength", ResourceType = typeof (CommonResources))]
		[XmlIgnore]
		[ExportProperty (Identifier = "minified-length")]
		public int? MinifiedLength
		{
			// Null when Result is null. Like OriginalLength it is derived from the stored text and
			// is never serialized on its own.
			[MethodImpl (MethodImplOptions.NoInlining)]
			get
			{
				return Result?.Length;
			}
		}

		/// <summary>
		/// Gets the size of the minified.
		/// </summary>
		/// <value>
		/// The size of the minified.
		/// </value>
		[Display (Name = "CodeMinifierResult_MinifiedPercent", ResourceType = typeof (CommonResources))]
		[XmlIgnore]
		[ExportProperty (Identifier = "minified-percent")]
		public double? MinifiedPercent
		{
			// Returns null whenever Success is false, so failed results export an empty value.
			// Otherwise the value is minified length over original length, e.g. 600 / 2000 gives
			// 0.3.
			[MethodImpl (MethodImplOptions.NoInlining)]
			get
			{
				double? minifiedLength;
				int originalLength;

				if (!Success)
				{
					return null;
				}

				minifiedLength = MinifiedLength;
				originalLength = OriginalLength.Value;

				// minifiedLength is a nullable double, so the division is done in floating point and a null
				// Result yields null. When Success is true, Original must be non-null because
				// OriginalLength.Value is read.
				return minifiedLength / originalLength;
			}
		}

		/// <summary>
		/// Gets or sets the execution time.
		/// </summary>
		/// <value>
		/// The execution time.
		/// </value>
		[Display (Name = "CodeMinifierResult_ExecutionTime", ResourceType = typeof (CommonResources))]
		[XmlIgnore]
		[ExportProperty]
		public TimeSpan ExecutionTime
		{
			// Stored through ExecutionTimeValue as an XML duration string, unlike the DNS records,
			// which store durations as tick counts.
			[MethodImpl (MethodImplOptions.NoInlining)]
			get;
			[MethodImpl (MethodImplOptions.NoInlining)]
			set;
		}

		/// <summary>
		/// Gets or sets the execution time as an XML duration string.
		/// </summary>
		[XmlElement ("execution-time")]
		public string ExecutionTimeValue
		{
			get
			{
				return XmlConvert.ToString (ExecutionTime);
			}
			set
			{
				ExecutionTime = string.IsNullOrEmpty (value) ? TimeSpan.Zero : XmlConvert.ToTimeSpan (value);
			}
		}

		/// <summary>
		/// Gets or sets the error.
		/// </summary>
		/// <value>
		/// The error.
		/// </value>
		[Display (Name = "CodeMinifierResult_Error", ResourceType = typeof (CommonResources))]
		[XmlElement ("error")]
		[ExportProperty]
		public string Error
		{
			[MethodImpl (MethodImplOptions.NoInlining)]
			get;
			[MethodImpl (MethodImplOptions.NoInlining)]
			set;
		}

		/// <summary>
		/// Gets or sets the web response exception.
		/// </summary>
		/// <value>
		/// The web response exception.
		/// </value>
		[XmlIgnore]
		public WebResponseException WebResponseException
		{
			// Kept out of XML, so this exception never survives a save and load cycle; only Error
			// is stored.
			[MethodImpl (MethodImplOptions.NoInlining)]
			get;
			[MethodImpl (MethodImplOptions.NoInlining)]
			set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether this file is already minified.
		/// </summary>
		/// <value>
		/// <c>true</c> if this file is already minified; otherwise, <c>false</c>.
		/// </value>
		[Display (Name = "CodeMinifierResult_IsAlreadyMinified", ResourceType = typeof (CommonResources))]
		[XmlElement ("already-minified")]
		[ExportProperty]
		public bool IsAlreadyMinified
		{
			// IsAlreadyMinified and Success are independent flags; Success alone decides whether
			// MinifiedPercent is computed.
			[MethodImpl (MethodImplOptions.NoInlining)]
			get;
			[MethodImpl (MethodImplOptions.NoInlining)]
			set;
		}

		/// <summary>
		/// Gets or sets a value indicating whether this instance is successful.
		/// </summary>
		/// <value>
		///   <c>true</c> if success; otherwise, <c>false</c>.
		/// </value>
		[Display (Name = "CodeMinifierResult_Success", ResourceType = typeof (CommonResources))]
		[XmlElement ("success")]
		[ExportProperty]
		public bool Success
		{
			[MethodImpl (MethodImplOptions.NoInlining)]
			get;
			[MethodImpl (MethodImplOptions.NoInlining)]
			set;
		}

		/// <summary>
		/// Gets or sets the original code.
		/// </summary>
		/// <value>
		/// The original code.
		/// </value>
		[Display (Name = "CodeMinifierResult_Original", ResourceType = typeof (CommonResources))]
		[XmlElement ("original")]
		[ExportProperty]
		public string Original
		{
			// Original and Result hold the full code text and are both serialized and exported, so
			// saved files grow with the size of the code.
			[MethodImpl (MethodImplOptions.NoInlining)]
			get;
			[MethodImpl (MethodImplOptions.NoInlining)]
			set;
		}

		/// <summary>
		/// Gets or sets the result.
		/// </summary>
		/// <value>
		/// The result.
		/// </value>
		[Display (Name = "CodeMinifierResult_Result", ResourceType = typeof (CommonResources))]
		[XmlElement ("result")]
		[ExportProperty]
		public string Result
		{
			[MethodImpl (MethodImplOptions.NoInlining)]
			get;
			[MethodImpl (MethodImplOptions.NoInlining)]
			set;
		}
	}
}
