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
    /// Describes certificate information used during the TLS/SSL session.
    /// </summary>
    public class SiteCertificate : SiteItem, ISiteCertificate
    {
        #region Members

        /// <summary>
        /// Stores the certificate.
        /// </summary>
        private Certificate certificate;
        #endregion

        /// <summary>
        /// Gets or sets the certificate.
        /// </summary>
        /// <value>
        /// The certificate.
        /// </value>
        [ExportProperty]
        [Display(Name = nameof(CommonResources.SiteCertificate_Certificate), ResourceType = typeof(CommonResources))]
        [XmlElement("certificate")]
        public Certificate Certificate
        {
            get { return certificate; }
            set { certificate = value; }
        }

        /// <summary>
        /// The explicit interface property is hidden from the serializer, so the certificate is
        /// written once, through the public Certificate element.
        /// </summary>
        [XmlIgnore]
        ICertificate ISiteCertificate.Certificate
        {
            get
            {
                return this.Certificate;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SiteCertificate"/> class.
        /// </summary>
        public SiteCertificate()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SiteCertificate"/> class.
        /// </summary>
        /// <param name="certificate">The certificate.</param>
        public SiteCertificate(Certificate certificate)
        {
            // The certificate is kept as given and may be null.
            this.Certificate = certificate;
        }

        /// <summary>
        /// Returns a value indicating whether the item has the same serial number as this certificate.
        /// </summary>
        /// <param name="item">The item.</param>
        public Boolean Matches(Certificate item)
        {
            // Serial numbers are compared ordinally and ignoring case, so "0a1F" matches "0A1f".
            // Both this.Certificate and item must be non-null. Two null serial numbers count as a
            // match.
            return String.Equals(
                this.Certificate.SerialNumber, item.SerialNumber, StringComparison.OrdinalIgnoreCase);
        }
    }
}
