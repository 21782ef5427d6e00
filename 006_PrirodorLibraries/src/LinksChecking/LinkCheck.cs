/*
 * LinkCheck holds the result of checking one link: its address, HTTP status, timing, content,
 * headers, caching and minification data, and the pages on which the link occurs. XmlSerializer
 * attributes control how it is saved and loaded. ExportProperty and Display attributes control how
 * it is exported and labelled. Most setters raise PropertyChanged only when the value really
 * changes. Derived display properties such as Valid, ValidStatus and CacheStatus are computed on
 * each read, and the setters of the values they depend on raise notifications for them too. Add
 * records one occurrence per page under a lock, and CalculateChecksum hashes the loaded content.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows.Threading;
using System.Xml.Serialization;

using Prirodor.API.Analysis;
using Prirodor.API.Content;
using Prirodor.API.Export;
using Prirodor.API.Http;
using Prirodor.API.LinksChecking;
using Prirodor.Base.App;
using Prirodor.Libraries.Load;

using Common;
using Common.Res;
using Common.WPF.Converters;

using AC = Prirodor.Libraries.Analysis.AnalysisHelper;

namespace Prirodor.Libraries.LinksChecking
{
	using SP = Prirodor.Libraries.Analysis.SourcePosition;
	using SitePage = Prirodor.Libraries.Analysis.SitePage;

	public sealed class LinkCheck : ILinkCheck, Prirodor.API.IExportable, INotifyPropertyChanged
	{
		/// <summary>
		/// Set only by the ILink constructor. Uri is excluded from XML, so an instance built
		/// through the parameterless constructor, as XmlSerializer does, has a Url but a null Uri.
		/// </summary>
		private readonly Uri m_objUri;
		/// <summary>
		/// Guards the find-or-add in Add so that two concurrent calls for the same page cannot both
		/// create an occurrence.
		/// </summary>
		private readonly object m_objLock = new object();
		/// <summary>
		/// Raw numeric code, stored as-is. The StatusCode setter raises no notification; only
		/// StatusDescription's setter does.
		/// </summary>
		private int m_intStatusCode;

		[ExportProperty]
		[Display(Name = "LinkCheck_Url", ResourceType = typeof(CommonResources))]
		[XmlElement("url")]
		public string Url { get; set; }

		[XmlIgnore]
		public Uri Uri
		{
			get { return m_objUri; }
		}

		[ExportProperty(typeof(EnumLocalizationConverter))]
		[XmlElement("destination-type")]
		[Display(Name = "LinkCheck_DestinationType", ResourceType = typeof(CommonResources))]
		public DestinationType DestinationType { get; set; }

		[XmlIgnore]
		public string DestinationTypeName
		{
			get { return EnumHelper.GetDisplayName(DestinationType); }
		}

		[Display(Name = "LinkCheck_ResourceType", ResourceType = typeof(CommonResources))]
		[XmlElement("resource-type")]
		[ExportProperty(typeof(EnumLocalizationConverter))]
		public ResourceType ResourceType { get; set; }

		[XmlIgnore]
		public string ResourceTypeName
		{
			get { return EnumHelper.GetDisplayName(ResourceType); }
		}

		[XmlArrayItem("i")]
		[ExportProperty]
		[Display(Name = "LinkCheck_Occurrences", ResourceType = typeof(CommonResources))]
		[XmlArray("occurrences")]
		public ObservableCollection<LinkOccurrence> Occurrences { get; set; }

		[XmlIgnore]
		ILinkOccurrence[] ILinkCheck.Occurrences
		{
			// Builds a new array on each read, so later additions to Occurrences are not reflected
			// in an array already returned.
			get { return Occurrences.Cast<ILinkOccurrence>().ToArray(); }
		}

		[ExportProperty(typeof(EnumLocalizationConverter), Identifier = "status-code-description")]
		[XmlIgnore]
		[Display(Name = "LinkCheck_StatusDescription", ResourceType = typeof(CommonResources))]
		public StatusCode StatusDescription
		{
			get
			{
				// A code with no matching enum member maps to Undefined instead of an unnamed enum
				// value, so Valid and the display names always see a known member.
				if (!Enum.IsDefined(typeof(StatusCode), StatusCode))
					return Prirodor.API.Http.StatusCode.Undefined;

				return (StatusCode)StatusCode;
			}
			set
			{
				// Writes through to the int field and notifies both names, because the two
				// properties are views of one value.
				StatusCode = (int)value;
				RaisePropertyChanged();
				RaisePropertyChanged(() => StatusCode);
			}
		}

		[ExportProperty]
		[Display(Name = "LinkCheck_StatusCode", ResourceType = typeof(CommonResources))]
		[XmlElement("status-code")]
		public int StatusCode
		{
			get { return m_intStatusCode; }
			set { m_intStatusCode = value; }
		}

		private ExceptionStatus? m_objExceptionStatus;

		[Display(Name = "LinkCheck_ExceptionStatus", ResourceType = typeof(CommonResources))]
		[ExportProperty(typeof(EnumLocalizationConverter))]
		[XmlElement("exception-status")]
		public ExceptionStatus? ExceptionStatus
		{
			get { return m_objExceptionStatus; }
			set
			{
				if (value != m_objExceptionStatus)
				{
					m_objExceptionStatus = value;
					RaisePropertyChanged();
				}
			}
		}

		private string m_strErrorMessage;

		[Display(Name = "LinkCheck_ErrorMessage", ResourceType = typeof(CommonResources))]
		[XmlElement("error-message")]
		[ExportProperty(typeof(HtmlDecodeConverter))]
		public string ErrorMessage
		{
			get { return m_strErrorMessage; }
			set
			{
				if (value != m_strErrorMessage)
				{
					m_strErrorMessage = value;
					RaisePropertyChanged();
				}
			}
		}

		[ExportProperty(Identifier = "valid")]
		[Display(Name = "LinkCheck_Valid", ResourceType = typeof(CommonResources))]
		[XmlIgnore]
		public bool? Valid
		{
			get
			{
				// An unfinished check is neither valid nor invalid. Once Status is Finished,
				// success is judged on the enum view, so an unknown code is tested as Undefined.
				if (Status != LinkCheckStatus.Finished)
					return null;

				return AC.IsStatusCodeSuccess(StatusDescription);
			}
		}

		private TimeSpan m_tsLoadTime;

		[ExportProperty(Identifier = "load-timespan")]
		[Display(Name = "LinkCheck_LoadTime", ResourceType = typeof(CommonResources))]
		[XmlIgnore]
		public TimeSpan LoadTime
		{
			get { return m_tsLoadTime; }
			set
			{
				if (value != m_tsLoadTime)
				{
					m_tsLoadTime = value;
					RaisePropertyChanged();
				}
			}
		}

		/// <summary>
		/// LoadTime itself is excluded from XML and is stored as a tick count instead; for example,
		/// 1.5 seconds is saved as 15000000. Loading goes through the LoadTime setter, so it raises
		/// the change notification.
		/// </summary>
		[XmlElement("load-time")]
		public long LoadTimeTicks
		{
			get { return LoadTime.Ticks; }
			set { LoadTime = TimeSpan.FromTicks(value); }
		}

		private long? m_lngContentLength;

		[ExportProperty]
		[XmlElement("content-length")]
		[Display(Name = "LinkCheck_ContentLength", ResourceType = typeof(CommonResources))]
		public long? ContentLength
		{
			get { return m_lngContentLength; }
			set
			{
				if (value != m_lngContentLength)
				{
					m_lngContentLength = value;
					RaisePropertyChanged();
				}
			}
		}

		private string m_strContentType;

		[ExportProperty]
		[Display(Name = "LinkCheck_ContentType", ResourceType = typeof(CommonResources))]
		[XmlElement("content-type")]
		public string ContentType
		{
			get { return m_strContentType; }
			set
			{
				if (value != m_strContentType)
				{
					m_strContentType = value;
					RaisePropertyChanged();
				}
			}
		}

		private DateTime? m_dtCheckDateTime;

		[XmlElement("check-date-time")]
		[Display(Name = "LinkCheck_CheckDateTime", ResourceType = typeof(CommonResources))]
		[ExportProperty]
		public DateTime? CheckDateTime
		{
			get { return m_dtCheckDateTime; }
			set
			{
				if (m_dtCheckDateTime != value)
				{
					m_dtCheckDateTime = value;
					RaisePropertyChanged();
				}
			}
		}

		[ExportProperty(typeof(EnumLocalizationConverter))]
		[XmlElement("status")]
		[Display(Name = "LinkCheck_Status", ResourceType = typeof(CommonResources))]
		public LinkCheckStatus Status
		{
			get { return m_statStatus; }
			set
			{
				if (value != m_statStatus)
				{
					m_statStatus = value;
					RaisePropertyChanged();

					// Valid and ValidStatus depend on Status, so they are notified here and
					// StatusChanged is raised, only when Status really changes.
					RaiseValidityPropertiesChanged();
				}
			}
		}

		[XmlIgnore]
		public string StatusName
		{
			get { return EnumHelper.GetDisplayName(Status); }
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public event EventHandler StatusChanged;

		[XmlIgnore]
		public string ValidStatus
		{
			get
			{
				// Gives an empty string while unfinished and the localized "yes" text when valid.
				// Otherwise it gives the localized name of the status description, so the failure
				// reason is shown in place of a plain "no".
				if (!Valid.HasValue)
					return String.Empty;

				return Valid.Value ? CommonResources.Title_Yes : EnumHelper.GetDisplayName(StatusDescription);
			}
		}

		[XmlIgnore]
		public string SourceCode
		{
			get { return m_strSourceCode; }
			set
			{
				if (value != m_strSourceCode)
				{
					m_strSourceCode = value;
					RaisePropertyChanged();
				}
			}
		}

		private byte[] m_arrbtContentBytes = new byte[0];

		[XmlIgnore]
		public byte[] ContentBytes
		{
			get { return m_arrbtContentBytes; }
			set
			{
				// This is a reference comparison. Assigning a different array with the same bytes
				// still notifies, while changing the current array in place does not. The field
				// starts as an empty array, not null.
				if (value != m_arrbtContentBytes)
				{
					m_arrbtContentBytes = value;
					RaisePropertyChanged();
				}
			}
		}

		[XmlArrayItem("i")]
		[ExportProperty]
		[Display(Name = "LinkCheck_Headers", ResourceType = typeof(CommonResources))]
		[XmlArray("headers")]
		public LinkCheckHeader[] Headers
		{
			get { return m_arrheaHeaders; }
			set
			{
				if (value != m_arrheaHeaders)
				{
					m_arrheaHeaders = value;
					RaisePropertyChanged();
				}
			}
		}

		[XmlIgnore]
		ILinkCheckHeader[] ILinkCheck.Headers
		{
			// Headers may be null, for example on a new instance; an empty array is returned then.
			get { return (Headers ?? new LinkCheckHeader[0]).Cast<ILinkCheckHeader>().ToArray(); }
		}

		[Display(Name = "LinkCheck_IsCacheable", ResourceType = typeof(CommonResources))]
		[ExportProperty]
		[XmlElement("cacheable")]
		public bool? IsCacheable
		{
			get { return m_blnIsCacheable; }
			set
			{
				if (value != m_blnIsCacheable)
				{
					m_blnIsCacheable = value;
					RaisePropertyChanged();
					// CacheStatus is built from both IsCacheable and CacheDuration, so both
					// setters notify it.
					RaisePropertyChanged(() => CacheStatus);
				}
			}
		}

		[ExportProperty]
		[XmlElement("cache-duration")]
		[Display(Name = "LinkCheck_CacheDuration", ResourceType = typeof(CommonResources))]
		public TimeSpan? CacheDuration
		{
			get { return m_tsCacheDuration; }
			set
			{
				if (value != m_tsCacheDuration)
				{
					m_tsCacheDuration = value;
					RaisePropertyChanged();
					RaisePropertyChanged(() => CacheStatus);
				}
			}
		}

		[XmlIgnore]
		public string CacheStatus
		{
			get
			{
				// Gives null when cacheability is unknown, the "no" text when the link is not
				// cacheable, and plain "yes" when there is no duration. Otherwise it gives "yes",
				// the "for" conjunction and TextHelper's rendering of the duration, joined by
				// single spaces.
				if (!IsCacheable.HasValue)
					return null;

				if (!IsCacheable.Value)
					return CommonResources.Title_No;

				if (!CacheDuration.HasValue)
					return CommonResources.Title_Yes;

				return String.Format(
					"{0} {1} {2}",
					CommonResources.Title_Yes,
					CommonResources.Conjunction_For,
					TextHelper.ToTimeString(CacheDuration.Value)
					);
			}
		}

		[Display(Name = "LinkCheck_Minification", ResourceType = typeof(CommonResources))]
		[XmlElement("minification")]
		[ExportProperty]
		public MinificationResult Minification
		{
			get { return m_objMinification; }
			set
			{
				if (value != m_objMinification)
				{
					m_objMinification = value;
					RaisePropertyChanged();
				}
			}
		}

		[XmlIgnore]
		Prirodor.API.Load.IMinificationResult ILinkCheck.Minification
		{
			get { return Minification; }
		}

		[XmlIgnore]
		public string MinifiedStatus
		{
			get
			{
				// Text appears only when the result says the content is not minified. It is null
				// when there is no result, when minification is unknown, or when the content is
				// already minified. MinifiedLength.Value is read, so it must be set whenever
				// IsMinified is false.
				if (Minification == null || Minification.IsMinified == null || Minification.IsMinified.Value)
					return null;

				return String.Format(
					CommonResources.Format_MinifiedStatus,
					TextHelper.ToSizeString(Minification.MinifiedLength.Value),
					Minification.MinifiedPercent
					);
			}
		}

		[XmlIgnore]
		internal string Checksum { get; private set; }

		[XmlIgnore]
		internal bool IsTextType { get; set; }
		
		#region Construction

		/// <summary>
		/// Occurrences is created here, so Add and the interface view never meet a null collection.
		/// Headers stays null until it is set.
		/// </summary>
		public LinkCheck()
		{
			Occurrences = new ObservableCollection<LinkOccurrence>();
		}

		public LinkCheck(ILink entity)
			: this()
		{
			if (entity == null)
				throw new ArgumentNullException(nameof(entity));

			ResourceType = entity.ResourceType;
			Url = entity.AbsoluteUrl;
			// The Uri comes from the entity and is not parsed from Url.
			m_objUri = entity.Uri;
			DestinationType = entity.DestinationType;
		}

		#endregion

		public void Add(SitePage page, ILink entity, ISourcePosition position, IAppHub appHub)
		{
			if (page == null)
				throw new ArgumentNullException(nameof(page));

			if (entity == null)
				throw new ArgumentNullException(nameof(entity));

			if (appHub == null)
				throw new ArgumentNullException(nameof(appHub));

			LinkOccurrence occurence;

			lock (m_objLock)
			{
				// SingleOrDefault would throw if two occurrences shared a page id. Doing the find
				// and the add under one lock keeps the count at one or zero per page.
				occurence = Occurrences.SingleOrDefault(i => (i.PageId == page.Id));
				if (occurence == null)
				{
					occurence = new LinkOccurrence(page);
					// The collection is bound to the UI, so the add is passed to the dispatcher.
					// AppHub.Invoke waits until the dispatcher has run it, so the occurrence is in
					// Occurrences before the lock is released and a later call finds it.
					appHub.Invoke(() => Occurrences.Add(occurence), DispatcherPriority.Background);
				}
			}
			// Runs after the lock is released and on every call, not only when a new occurrence
			// was created.
			page.AddLinkCheck(this);

			// Each call adds one position, so a link that appears twice on one page gives one
			// occurrence with two positions. A position that is not a SourcePosition reaches the
			// constructor as null.
			occurence.Add(new LinkOccurrencePosition(position as SP));
		}

		internal void CalculateChecksum()
		{
			// SHA-512 of the loaded content. When ContentBytes is null, Checksum keeps its
			// previous value, null if it was never set. It is excluded from XML, so it is not
			// persisted.
			if (ContentBytes != null)
				Checksum = SecurityHelper.CreateChecksum(ContentBytes, HashAlgorithms.SHA512);
		}

		#region Property changed

		private void RaisePropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		private void RaisePropertyChanged<T>(System.Linq.Expressions.Expression<Func<T>> property)
		{
			// Lets setters notify other properties by lambda instead of a string literal;
			// ReflectionHelper extracts the property name.
			RaisePropertyChanged(ReflectionHelper.GetPropertyName(property));
		}

		private void RaiseValidityPropertiesChanged()
		{
			RaisePropertyChanged(() => Valid);
			RaisePropertyChanged(() => ValidStatus);

			if (StatusChanged != null)
				StatusChanged(this, EventArgs.Empty);
		}

		#endregion

		private string m_strSourceCode;
		private LinkCheckHeader[] m_arrheaHeaders;

		private MinificationResult m_objMinification;
		private bool? m_blnIsCacheable;
		private TimeSpan? m_tsCacheDuration;

		private LinkCheckStatus m_statStatus;
	}
}
