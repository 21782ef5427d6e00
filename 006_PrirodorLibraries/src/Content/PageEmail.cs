using Prirodor.API.Analysis;
using Prirodor.API.Content;
using Prirodor.API.Export;
using Prirodor.Libraries.Analysis;
using Common;
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Prirodor.Libraries.Content
{
    /// <summary>
    /// One e-mail address found on a page, with its position; exports show a masked address, while
    /// XML keeps the full one.
    /// </summary>
    public class PageEmail : PageItem, IPageEmail
    {
        #region variables

        /// <summary>
        /// Stores the email address.
        /// </summary>
        private string email;

        /// <summary>
        /// Stores the domain name of the email address.
        /// </summary>
        private string domainName;

        /// <summary>
        /// Stores whether the email address is at the same domain name as the hyperlinked page.
        /// </summary>
        private bool atSameDomain;

        /// <summary>
        /// Stores whether the mailto: protocol was encrypted using HTML entities.
        /// </summary>
        private bool encrypted;

        /// <summary>
        /// Stores the position within the page document.
        /// </summary>
        private SourcePosition sourcePosition;

        #endregion

        #region properties

        /// <summary>
        /// Gets or sets the email address.
        /// </summary>
        /// <value>
        /// The email address.
        /// </value>
        [XmlElement("email")]
        [Display(Name = "PageEmail_Email", ResourceType = typeof(Common.Res.CommonResources))]
        public string Email
        {
            // Holds the full address; it has no ExportProperty, so only ExportEmail reaches
            // exports, while XML serialization stores this unmasked value.
            get { return this.email; }
            set { this.email = value; }
        }

        /// <summary>
        /// Gets the email address, partially hidden, for export purposes.
        /// </summary>
        /// <value>
        /// The email address, partially hidden, for export purposes.
        /// </value>
        [ExportProperty(Identifier = "email")]
        [Display(Name = "PageEmail_ExportEmail", ResourceType = typeof(Common.Res.CommonResources))]
        [XmlIgnore]
        public string ExportEmail
        {
            // Computed on every read and not serialized; the masking is done by
            // TextHelper.HideEmailAddress.
            get { return TextHelper.HideEmailAddress(this.Email); }
        }

        /// <summary>
        /// Gets or sets the domain name of the email address.
        /// </summary>
        /// <value>
        /// The domain name of the email address.
        /// </value>
        [XmlElement("domain")]
        [Display(Name = "PageEmail_DomainName", ResourceType = typeof(Common.Res.CommonResources))]
        [ExportProperty]
        public string DomainName
        {
            // Setting Email through this property does not refresh DomainName; only the
            // one-argument constructor derives it.
            get { return this.domainName; }
            set { this.domainName = value; }
        }

        /// <summary>
        /// Gets or sets whether the email address is at the same domain name as the hyperlinked page.
        /// </summary>
        /// <value>
        /// <c>true</c> if the email address is at the same domain name as the hyperlinked page; otherwise <c>false</c>.
        /// </value>
        [XmlAttribute("same-domain")]
        [Display(Name = "PageEmail_AtSameDomain", ResourceType = typeof(Common.Res.CommonResources))]
        public bool AtSameDomain
        {
            // Has no ExportProperty, so it appears in XML but not in exports.
            get { return this.atSameDomain; }
            set { this.atSameDomain = value; }
        }

        /// <summary>
        /// Gets or sets whether the mailto: protocol was encrypted using HTML entities.
        /// </summary>
        /// <value>
        /// <c>true</c> if the mailto: protocol was encrypted using HTML entities; otherwise <c>false</c>.
        /// </value>
        [ExportProperty]
        [XmlAttribute("encrypted")]
        [Display(Name = "PageEmail_Encrypted", ResourceType = typeof(Common.Res.CommonResources))]
        public bool Encrypted
        {
            get { return this.encrypted; }
            set { this.encrypted = value; }
        }

        /// <summary>
        /// Gets or sets the position within the page document.
        /// </summary>
        /// <value>
        /// The position within the page document.
        /// </value>
        [ExportProperty]
        [Display(Name = "PageEmail_SourcePosition", ResourceType = typeof(Common.Res.CommonResources))]
        [XmlElement("position")]
        public SourcePosition SourcePosition
        {
            get { return this.sourcePosition; }
            set { this.sourcePosition = value; }
        }

        /// <summary>
        /// Explicit interface members are marked XmlIgnore so the position is serialized once,
        /// through the public SourcePosition.
        /// </summary>
        [XmlIgnore]
        ISourcePosition IHasSourcePosition.SourcePosition
        {
            get { return this.SourcePosition; }
        }

        [XmlIgnore]
        ISourcePosition[] IHasSourcePositions.SourcePositions
        {
            // Built on each call from this item, so callers get a fresh array every time.
            get { return AnalysisHelper.GetPositions(this); }
        }

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PageEmail"/> class.
        /// </summary>
        public PageEmail()
            : base()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PageEmail"/> class.
        /// </summary>
        /// <param name="email">The email address.</param>
        public PageEmail(string email)
            : this()
        {
            // The address must not be null; the IndexOf call below would throw
            // NullReferenceException.
            this.Email = email;

            // parse the domain name from the email address
            int at = email.IndexOf('@');
            this.DomainName = email.Substring(at + 1, email.Length - at - 1);
        }

        #endregion
    }
}
