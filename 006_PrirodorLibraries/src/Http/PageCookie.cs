namespace Prirodor.Libraries.Http
{
    using System;
    using Prirodor.API.Export;
    using Prirodor.API.Http;
    using Prirodor.Libraries.Analysis;
    using Common.Res;
    using System.ComponentModel.DataAnnotations;
    using System.Xml.Serialization;

    /// <summary>
    /// Describes a cookie sent by a web page.
    /// </summary>
    public class PageCookie : PageItem, IPageCookie
    {
        #region Members
        /// <summary>
        /// Stores the name.
        /// </summary>
        private string name;

        /// <summary>
        /// Stores the value.
        /// </summary>
        private string value;

        /// <summary>
        /// Stores whether the cookie is expired.
        /// </summary>
        private bool expired;

        /// <summary>
        /// Stores the expiration information.
        /// </summary>
        private DateTime expires;

        /// <summary>
        /// Stores the domain.
        /// </summary>
        private string domain;

        /// <summary>
        /// Stores the path.
        /// </summary>
        private string path;

        /// <summary>
        /// Stores whether the cookie is HTTP-only.
        /// </summary>
        private bool httpOnly;

        /// <summary>
        /// Stores the discard.
        /// </summary>
        private bool discard;

        /// <summary>
        /// Stores the secure property.
        /// </summary>
        private bool secure;

        /// <summary>
        /// Stores the comment.
        /// </summary>
        private string comment;

        /// <summary>
        /// Stores the comment URL.
        /// </summary>
        private string commentUrl;

        /// <summary>
        /// Stores the time stamp.
        /// </summary>
        private DateTime timestamp;

        /// <summary>
        /// Stores the version.
        /// </summary>
        private int version;

        /// <summary>
        /// Stores the port
        /// </summary>
        private string port;

        #endregion

        /// <summary>
        /// Gets or sets the name of the cookie.
        /// </summary>
        /// <value>
        /// The name of the cookie.
        /// </value>
        [ExportProperty]
        [XmlAttribute("name")]
        [Display(Name = nameof(CommonResources.PageCookie_Name), ResourceType = typeof(CommonResources))]
        public string Name
        {
            // The name is stored as given; nothing here trims it or checks it for null or empty.
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the value of the cookie.
        /// </summary>
        /// <value>
        /// The value of the cookie.
        /// </value>
        [XmlAttribute("value")]
        [Display(Name = nameof(CommonResources.PageCookie_Value), ResourceType = typeof(CommonResources))]
        [ExportProperty]
        public string Value
        {
            // In the getter, "value" is the field, because only a setter has the implicit value
            // parameter.
            get { return value; }
            // "this." is required because the setter's value parameter hides the field of the same
            // name. Without it, the assignment would write the parameter to itself and the field
            // would stay null.
            set { this.value = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="PageCookie"/> is expired.
        /// </summary>
        /// <value>
        /// <c>true</c> if expired; otherwise, <c>false</c>.
        /// </value>
        [XmlAttribute("expired")]
        [ExportProperty]
        [Display(Name = nameof(CommonResources.PageCookie_Expired), ResourceType = typeof(CommonResources))]
        public bool Expired
        {
            // This holds whatever was assigned or deserialized. It is never recomputed from
            // Expires or the current time.
            get { return expired; }
            set { expired = value; }
        }

        /// <summary>
        /// Gets or sets the time to live of a cookie.
        /// </summary>
        /// <value>
        /// The time to live.
        /// </value>
        [ExportProperty]
        [XmlAttribute("expires")]
        [Display(Name = nameof(CommonResources.PageCookie_Expires), ResourceType = typeof(CommonResources))]
        public DateTime Expires 
        {
            get { return expires; }
            set { expires = value; }
        }

        /// <summary>
        /// Gets or sets the URI for which the <see cref="PageCookie"/> is valid.
        /// </summary>
        /// <value>
        /// The URI for which the <see cref="PageCookie"/> is valid.
        /// </value>
        [ExportProperty]
        [XmlAttribute("domain")]
        [Display(Name = nameof(CommonResources.PageCookie_Domain), ResourceType = typeof(CommonResources))]
        public string Domain 
        {
            get { return domain; }
            set { domain = value; }
        }

        /// <summary>
        /// Gets or sets the path for the cookie.
        /// </summary>
        /// <value>
        /// The path for the cookie.
        /// </value>
        [ExportProperty]
        [XmlAttribute("path")]
        [Display(Name = nameof(CommonResources.PageCookie_Path), ResourceType = typeof(CommonResources))]
        public string Path 
        {
            get { return path; }
            set { path = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="PageCookie"/> is HTTP-only.
        /// </summary>
        /// <value>
        /// <c>true</c> if HTTP-only; otherwise, <c>false</c>.
        /// </value>
        [ExportProperty]
        [XmlAttribute("http-only")]
        [Display(Name = nameof(CommonResources.PageCookie_HttpOnly), ResourceType = typeof(CommonResources))]
        public bool HttpOnly
        {
            get { return httpOnly; }
            set { httpOnly = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="PageCookie"/> is discarded at the end of a session.
        /// </summary>
        /// <value>
        /// <c>true</c> if discarded at the end of a session; otherwise, <c>false</c>.
        /// </value>
        [XmlAttribute("discard")]
        [ExportProperty]
        [Display(Name = nameof(CommonResources.PageCookie_Discard), ResourceType = typeof(CommonResources))]
        public bool Discard 
        {
            get { return discard; }
            set { discard = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="PageCookie"/> should be transmitted over
        /// HTTPS only.
        /// </summary>
        /// <value>
        /// <c>true</c> if this <see cref="PageCookie"/> should be transmitted via the encryption channel 
        /// only; otherwise, <c>false</c>.
        /// </value>
        [XmlAttribute("secure")]
        [ExportProperty]
        [Display(Name = nameof(CommonResources.PageCookie_Secure), ResourceType = typeof(CommonResources))]
        public bool Secure
        {
            get { return secure; }
            set { secure = value; }
        }

        /// <summary>
        /// Gets or sets the comment that the server can add to a <see cref="PageCookie"/>.
        /// </summary>
        /// <value>
        /// The comment.
        /// </value>
        [ExportProperty]
        [XmlAttribute("comment")]
        [Display(Name = nameof(CommonResources.PageCookie_Comment), ResourceType = typeof(CommonResources))]
        public string Comment 
        {
            get { return comment; }
            set { comment = value; }
        }

        /// <summary>
        /// Gets or sets the URI specified by the server for the cookie.
        /// </summary>
        /// <value>
        /// The comment URL.
        /// </value>
        [ExportProperty]
        [XmlAttribute("comment-url")]
        [Display(Name = nameof(CommonResources.PageCookie_CommentUrl), ResourceType = typeof(CommonResources))]
        public string CommentUrl 
        {
            get { return commentUrl; }
            set { commentUrl = value; }
        }

        /// <summary>
        /// Gets or sets the time the cookie was issued.
        /// </summary>
        /// <value>
        /// The time the cookie was issued.
        /// </value>
        [ExportProperty]
        [XmlAttribute("timestamp")]
        [Display(Name = nameof(CommonResources.PageCookie_Timestamp), ResourceType = typeof(CommonResources))]
        public DateTime Timestamp 
        {
            get { return timestamp; }
            set { timestamp = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="PageCookie"/> version number.
        /// </summary>
        /// <value>
        /// The cookie version.
        /// </value>
        [ExportProperty]
        [Display(Name = nameof(CommonResources.PageCookie_Version), ResourceType = typeof(CommonResources))]
        [XmlAttribute("version")]
        public int Version 
        {
            get { return version; }
            set { version = value; }
        }

        /// <summary>
        /// Gets or sets a comma-separated list of ports that the cookie applies to.
        /// </summary>
        /// <value>
        /// The list of ports that the cookie applies to.
        /// </value>
        [Display(Name = nameof(CommonResources.PageCookie_Port), ResourceType = typeof(CommonResources))]
        [XmlAttribute("port")]
        [ExportProperty]
        public string Port 
        {
            get { return port; }
            set { port = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PageCookie"/> class.
        /// </summary>
        public PageCookie()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PageCookie"/> class.
        /// </summary>
        /// <param name="cookie">The cookie.</param>
        public PageCookie(System.Net.Cookie cookie)
        {
            // A null cookie is rejected before any property is copied, so a partly filled instance
            // is never created.
            if (cookie == null)
            {
                throw new ArgumentNullException("cookie");
            }

            this.Name = cookie.Name;
            this.Value = cookie.Value;
            this.Comment = cookie.Comment;
            // CommentUri is a Uri and may be null. A null maps to a null CommentUrl, which leaves
            // the comment-url attribute out of the XML instead of writing an empty string.
            this.CommentUrl = cookie.CommentUri != null ? cookie.CommentUri.ToString() : null;
            this.HttpOnly = cookie.HttpOnly;
            this.Discard = cookie.Discard;
            this.Domain = cookie.Domain;
            // System.Net.Cookie works out Expired at the time it is read. The copy records the
            // state at construction and keeps it fixed afterwards, even after Expires has passed.
            this.Expired = cookie.Expired;
            // System.Net.Cookie reports DateTime.MinValue when no expiry was set. That value is
            // copied as is, so it also appears in the XML and export.
            this.Expires = cookie.Expires;
            this.Path = cookie.Path;
            this.Secure = cookie.Secure;
            // This is when the source cookie was created, not when this record was made.
            this.Timestamp = cookie.TimeStamp;
            // Version 0 is the default for cookies that do not state a version.
            this.Version = cookie.Version;
            this.Port = cookie.Port;
        }
    }
}
