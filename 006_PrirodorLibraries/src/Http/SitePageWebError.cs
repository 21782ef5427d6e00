/*
 * Records a web failure for a site page: an integer status code, a typed view of that code, and an
 * exception status. The integer is what gets serialized, and StatusDescription is worked out from
 * it on each read.
 */
using Prirodor.Libraries.Analysis;
using Prirodor.API.Analysis;
using Prirodor.API.Export;
using Prirodor.API.Http;
using Common.Res;
using Common.WPF.Converters;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Prirodor.Libraries.Http
{
	public class SitePageWebError : SitePageError
	{
		private int statusCodeValue;

		private ExceptionStatus exceptionStatus;

		[XmlIgnore]
		[ExportProperty(typeof(EnumLocalizationConverter), null, Identifier = "status-code-description")]
		[Display(Name = "SitePageWebError_StatusDescription", ResourceType = typeof(CommonResources))]
		public StatusCode StatusDescription
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Any integer that is not a defined member of the StatusCode enum reads back as
				// StatusCode.Undefined; the stored integer itself stays unchanged.
				if (!Enum.IsDefined(typeof(StatusCode), StatusCode))
				{
					return Prirodor.API.Http.StatusCode.Undefined;
				}
				return (StatusCode)StatusCode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Writing the enum view stores its integer value, so both properties always read
				// from one field.
				StatusCode = (int)value;
			}
		}

		/// <summary>
		/// The plain integer is serialized and exported, while the XmlIgnore-marked description is
		/// rebuilt from it.
		/// </summary>
		[XmlElement("status-code")]
		[Display(Name = "SitePageWebError_StatusCode", ResourceType = typeof(CommonResources))]
		[ExportProperty]
		public int StatusCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return statusCodeValue;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				statusCodeValue = value;
			}
		}

		[XmlElement("exception-status")]
		[ExportProperty(typeof(EnumLocalizationConverter), null)]
		[Display(Name = "SitePageWebError_ExceptionStatus", ResourceType = typeof(CommonResources))]
		public ExceptionStatus ExceptionStatus
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return exceptionStatus;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				exceptionStatus = value;
			}
		}

		/// <summary>
		/// Parameterless constructor that lets XmlSerializer create instances; all fields keep
		/// their defaults.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SitePageWebError()
			: base(ErrorType.Web)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SitePageWebError(SitePage page, Exception exception)
			: base(ErrorType.Web, page)
		{
			// Uses the exception message if there is one, otherwise the load error message stored
			// on the page. The page must not be null, since it is used here and on the next lines.
			ErrorText = exception?.Message ?? page.Load.ErrorMessage;
			StatusDescription = page.StatusDescription;
			ExceptionStatus = page.Load.ExceptionStatus;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SitePageWebError(SitePage page, string errorText, StatusCode statusCode)
			: base(ErrorType.Web, page)
		{
			ErrorText = errorText;
			// ExceptionStatus is not set by this constructor, so it keeps its default value.
			StatusDescription = statusCode;
		}
	}
}
