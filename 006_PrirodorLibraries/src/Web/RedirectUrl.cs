/*
 * Holds one numbered URL entry with its request method, HTTP status code, load time and error
 * text, prepared for XML serialization, export and data binding. The property setters raise no
 * change events. After the status, timing or error values are written, Update must be called so
 * bound views refresh those six properties. Some values have two forms: Uri is serialized through
 * the Url string, LoadTime as ticks, and StatusDescription reads and writes the numeric
 * StatusCode.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Prirodor.API;
using Prirodor.API.Export;
using Prirodor.API.Http;
using Prirodor.Libraries.Http;
using Common;
using Common.Res;
using Common.WPF.Converters;
// ReSharper disable MemberCanBePrivate.Global
// ReSharper disable AutoPropertyCanBeMadeGetOnly.Global
// ReSharper disable UnusedMember.Global

namespace Prirodor.Libraries.Web
{
    public class RedirectUrl : IExportable, INotifyPropertyChanged
    {
        private Uri _uri;
        private int _number;
        private RequestMethod _requestMethod;
        private int _statusCode;
        private TimeSpan _loadTime;
        private string _errorMessage;

        /// <summary>
        /// Excluded from XML; the same value travels as the Url string.
        /// </summary>
        [XmlIgnore]
        public Uri Uri => _uri;

        [ExportProperty]
        [XmlElement("num")]
        [Display(Name = "RedirectUrl_Number", ResourceType = typeof(CommonResources))]
        public int Number
        {
            get { return _number; }
            set { _number = value; }
        }

        [ExportProperty]
        [XmlElement("url")]
        [Display(Name = "RedirectUrl_Url", ResourceType = typeof(CommonResources))]
        public string Url
        {
            get { return Uri != null ? Uri.ToString() : null; }
            // Accepts relative or absolute text. Null clears the Uri, and text the Uri constructor
            // rejects throws.
            set { _uri = value != null ? new Uri(value, UriKind.RelativeOrAbsolute) : null; }
        }

        [ExportProperty]
        [XmlElement("request-method")]
        [Display(Name = "RedirectUrl_RequestMethod", ResourceType = typeof(CommonResources))]
        public RequestMethod RequestMethod
        {
            get { return _requestMethod; }
            // Assigned only by the constructor.
            private set { _requestMethod = value; }
        }

        [ExportProperty(typeof(EnumLocalizationConverter), Identifier = "status-code-description")]
        [XmlIgnore]
        [Display(Name = "RedirectUrl_StatusDescription", ResourceType = typeof(CommonResources))]
        public StatusCode StatusDescription
        {
            get
            {
                // The property StatusCode hides the enum type here, hence the full name. A code
                // with no enum member, say 999, reads as Undefined.
                return Enum.IsDefined(typeof(StatusCode), StatusCode) ? (StatusCode) StatusCode : Prirodor.API.Http.StatusCode.Undefined;
            }
            // Writes through to the numeric code, so both properties always agree.
            set { StatusCode = (int) value; }
        }

        [ExportProperty]
        [XmlElement("status-code")]
        [Display(Name = "RedirectUrl_StatusCode", ResourceType = typeof(CommonResources))]
        public int StatusCode
        {
            get { return _statusCode; }
            set { _statusCode = value; }
        }

        /// <summary>
        /// When the description's value is 0, this shows the no-result text; otherwise it joins
        /// number and display name, e.g. "404 " plus the name of member 404.
        /// </summary>
        [XmlIgnore]
        public string StatusCodeString => StatusDescription == 0
            ? CommonResources.Brackets_NoResult
            : $@"{StatusCode} {EnumHelper.GetDisplayName(StatusDescription)}";

        [ExportProperty(Identifier = "load-timespan")]
        [XmlIgnore]
        [Display(Name = "RedirectUrl_LoadTime", ResourceType = typeof(CommonResources))]
        public TimeSpan LoadTime
        {
            get { return _loadTime; }
            set { _loadTime = value; }
        }

        /// <summary>
        /// LoadTime is excluded from XML; its value is stored and restored as ticks through this
        /// property.
        /// </summary>
        [XmlElement("load-time")]
        public long LoadTimeTicks
        {
            get { return LoadTime.Ticks; }
            set { LoadTime = TimeSpan.FromTicks(value); }
        }

        [ExportProperty]
        [XmlElement("error-message")]
        [Display(Name = "RedirectUrl_ErrorMessage", ResourceType = typeof(CommonResources))]
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }

        [method: MethodImpl(MethodImplOptions.NoInlining)]
        public event PropertyChangedEventHandler PropertyChanged;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RedirectUrl(int number, Uri uri, RequestMethod requestMethod, string errorMessage)
        {
            Number = number;
            _uri = uri;
            RequestMethod = requestMethod;
            ErrorMessage = errorMessage;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Update()
        {
            OnPropertyChanged(() => StatusCode);
            OnPropertyChanged(() => StatusDescription);
            OnPropertyChanged(() => StatusCodeString);
            OnPropertyChanged(() => LoadTime);
            OnPropertyChanged(() => LoadTimeTicks);
            OnPropertyChanged(() => ErrorMessage);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Without subscribers the null check makes this a no-op.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPropertyChanged<T>(Expression<Func<T>> e)
        {
            // The name comes from the lambda, so a renamed property fails to compile instead of
            // raising a stale name.
            OnPropertyChanged(ReflectionHelper.GetPropertyName(e));
        }
    }
}
