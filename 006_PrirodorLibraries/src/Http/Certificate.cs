namespace Prirodor.Libraries.Http
{
  using System;
  using System.ComponentModel.DataAnnotations;
  using System.Security.Cryptography.X509Certificates;
  using System.Xml.Serialization;

  using Prirodor.API;
  using Prirodor.API.Export;
  using Prirodor.API.Http;
  using Prirodor.Libraries.Analysis;
  using Common.Res;
  using Prirodor.Libraries.Properties;

  /// <summary>
  /// A class representing an X.509 certificate.
  /// </summary>
  public class Certificate : PageItem, ICertificate, IExportable
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="Certificate" /> class.
    /// </summary>
    public Certificate()
    {
    }

    /// <summary>
    /// The format.
    /// </summary>
    private string _format;
    /// <summary>
    /// The issued by.
    /// </summary>
    private string _issuedByString;
    /// <summary>
    /// The issued by.
    /// </summary>
    private CertificateName _issuedBy;
    /// <summary>
    /// The serial number.
    /// </summary>
    private string _serialNumber;
    /// <summary>
    /// The subject.
    /// </summary>
    private string _subjectString;
    /// <summary>
    /// The subject.
    /// </summary>
    private CertificateName _subject;
    /// <summary>
    /// The version.
    /// </summary>
    private int _version;
    /// <summary>
    /// The valid.
    /// </summary>
    private bool _valid;
    /// <summary>
    /// The public key algorithm.
    /// </summary>
    private string _publicKeyAlgorithm;
    /// <summary>
    /// The public key size.
    /// </summary>
    private int _publicKeySize;
    /// <summary>
    /// The signature algorithm.
    /// </summary>
    private string _signatureAlgorithm;
    /// <summary>
    /// The thumbprint.
    /// </summary>
    private string _thumbprint;
    /// <summary>
    /// The valid from.
    /// </summary>
    private DateTime _beginsOn;
    /// <summary>
    /// The valid to.
    /// </summary>
    private DateTime _expiresOn;
    /// <summary>
    /// The parent.
    /// </summary>
    private Certificate _parent;
    /// <summary>
    /// The self signed.
    /// </summary>
    private bool _selfSigned;

    /// <summary>
    /// Gets or sets the format.
    /// </summary>
    /// <value>
    /// The format.
    /// </value>
    [XmlElement("format")]
    [ExportProperty]
    [Display(ResourceType = typeof(CommonResources), Name = "Certificate_Format")]
    public string Format
    {
      get { return this._format; }
      set { this._format = value; }
    }

    /// <summary>
    /// Gets or sets the issued by certificate.
    /// </summary>
    /// <value>
    /// The issued by.
    /// </value>
    [XmlElement("issued-by")]
    [ExportProperty]
    [Display(ResourceType = typeof(CommonResources), Name = "Certificate_IssuedByString")]
    public string IssuedByString
    {
      get { return this._issuedByString; }
      set
      {
        this._issuedByString = value;
        // Setting the raw issuer string always re-parses it, so IssuedBy stays in step with
        // IssuedByString. IssuedBy is XmlIgnore and its setter is private, so after XML
        // deserialization it is rebuilt only through this setter.
        this.IssuedBy = CertificateName.Parse(value);
      }
    }

    /// <summary>
    /// Gets or sets the issued by certificate.
    /// </summary>
    /// <value>
    /// The issued by.
    /// </value>
    [XmlIgnore]
    [ExportProperty(Identifier = "issued-by-parsed")]
    [Display(ResourceType = typeof(CommonResources), Name = "Certificate_IssuedBy")]
    public CertificateName IssuedBy
    {
      get { return this._issuedBy; }
      private set { this._issuedBy = value; }
    }

    /// <summary>
    /// Gets or sets the issued by.
    /// </summary>
    /// <value>
    /// The issued by.
    /// </value>
    [XmlIgnore]
    ICertificateName ICertificate.IssuedBy
    {
      get { return this.IssuedBy; }
    }

    /// <summary>
    /// Gets or sets the serial number.
    /// </summary>
    /// <value>
    /// The serial number.
    /// </value>
    [XmlElement("serial-number")]
    [ExportProperty]
    [Display(ResourceType = typeof(CommonResources), Name = "Certificate_SerialNumber")]
    public string SerialNumber
    {
      get { return this._serialNumber; }
      set { this._serialNumber = value; }
    }

    /// <summary>
    /// Gets or sets the subject certificate.
    /// </summary>
    /// <value>
    /// The subject.
    /// </value>
    [XmlElement("subject")]
    [ExportProperty]
    [Display(ResourceType = typeof(CommonResources), Name = "Certificate_SubjectString")]
    public string SubjectString
    {
      get { return this._subjectString; }
      set
      {
        this._subjectString = value;
        // Same rule as the issuer: Subject is rebuilt from SubjectString on every set, including
        // during XML deserialization.
        this.Subject = CertificateName.Parse(value);
      }
    }

    /// <summary>
    /// Gets or sets the subject certificate.
    /// </summary>
    /// <value>
    /// The subject.
    /// </value>
    [XmlIgnore]
    [ExportProperty(Identifier = "subject-parsed")]
    [Display(ResourceType = typeof(CommonResources), Name = "Certificate_Subject")]
    public CertificateName Subject
    {
      get { return this._subject; }
      private set { this._subject = value; }
    }

    /// <summary>
    /// Gets or sets the subject.
    /// </summary>
    /// <value>
    /// The subject.
    /// </value>
    [XmlIgnore]
    ICertificateName ICertificate.Subject
    {
      get { return this.Subject; }
    }

    /// <summary>
    /// Gets or sets the version.
    /// </summary>
    /// <value>
    /// The version.
    /// </value>
    [XmlElement("version")]
    [ExportProperty]
    [Display(ResourceType = typeof(CommonResources), Name = "Certificate_Version")]
    public int Version
    {
      get { return this._version; }
      set { this._version = value; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [valid].
    /// </summary>
    /// <value>
    ///   <c>true</c> if [valid]; otherwise, <c>false</c>.
    /// </value>
    [XmlElement("valid")]
    [ExportProperty]
    [Display(ResourceType = typeof(CommonResources), Name = "Certificate_Valid")]
    public bool Valid
    {
      get { return this._valid; }
      set { this._valid = value; }
    }

    /// <summary>
    /// Gets or sets the public key algorithm.
    /// </summary>
    /// <value>
    /// The public key algorithm.
    /// </value>
    [XmlElement("public-key-alg")]
    [ExportProperty]
    [Display(ResourceType = typeof(CommonResources), Name = "Certificate_PublicKeyAlgorithm")]
    public string PublicKeyAlgorithm
    {
      get { return this._publicKeyAlgorithm; }
      set { this._publicKeyAlgorithm = value; }
    }

    /// <summary>
    /// Gets or sets the public key size.
    /// </summary>
    /// <value>
    /// The size of the public key.
    /// </value>
    [XmlElement("public-key-size")]
    [ExportProperty]
    [Display(ResourceType = typeof(CommonResources), Name = "Certificate_PublicKeySize")]
    public int PublicKeySize
    {
      get { return this._publicKeySize; }
      set { this._publicKeySize = value; }
    }

    /// <summary>
    /// Gets or sets the signature algorithm.
    /// </summary>
    /// <value>
    /// The signature algorithm.
    /// </value>
    [XmlElement("signature-alg")]
    [ExportProperty]
    [Display(ResourceType = typeof(CommonResources), Name = "Certificate_SignatureAlgorithm")]
    public string SignatureAlgorithm
    {
      get { return this._signatureAlgorithm; }
      set { this._signatureAlgorithm = value; }
    }

    /// <summary>
    /// Gets or sets the thumbprint.
    /// </summary>
    /// <value>
    /// The thumbprint.
    /// </value>
    [XmlElement("thumbprint")]
    [ExportProperty]
    [Display(ResourceType = typeof(CommonResources), Name = "Certificate_Thumbprint")]
    public string Thumbprint
    {
      get { return this._thumbprint; }
      set { this._thumbprint = value; }
    }

    /// <summary>
    /// Gets or sets the valid from.
    /// </summary>
    /// <value>
    /// The valid from.
    /// </value>
    [XmlElement("begin")]
    [ExportProperty]
    [Display(ResourceType = typeof(CommonResources), Name = "Certificate_BeginsOn")]
    public DateTime BeginsOn
    {
      get { return this._beginsOn; }
      set { this._beginsOn = value; }
    }

    /// <summary>
    /// Gets or sets the valid to.
    /// </summary>
    /// <value>
    /// The valid to.
    /// </value>
    [XmlElement("expiration")]
    [ExportProperty]
    [Display(ResourceType = typeof(CommonResources), Name = "Certificate_ExpiresOn")]
    public DateTime ExpiresOn
    {
      get { return this._expiresOn; }
      set { this._expiresOn = value; }
    }

    /// <summary>
    /// Gets or sets the parent.
    /// </summary>
    /// <value>
    /// The parent.
    /// </value>
    [XmlElement("parent")]
    [Display(ResourceType = typeof(CommonResources), Name = "Certificate_Parent")]
    public Certificate Parent
    {
      // Parent is written to XML as a nested element, so a chain of three certificates nests two
      // levels deep. It carries no ExportProperty, so exports list only this certificate's own
      // fields.
      get { return this._parent; }
      set { this._parent = value; }
    }

    /// <summary>
    /// Gets or sets the parent.
    /// </summary>
    /// <value>
    /// The parent.
    /// </value>
    [XmlIgnore]
    ICertificate ICertificate.Parent
    {
      get { return this.Parent; }
    }

    /// <summary>
    /// Gets or sets a value indicating whether [self signed].
    /// </summary>
    /// <value>
    /// <c>true</c> if [self signed]; otherwise, <c>false</c>.
    /// </value>
    [XmlElement("self-signed")]
    [ExportProperty]
    [Display(ResourceType = typeof(CommonResources), Name = "Certificate_SelfSigned")]
    public bool SelfSigned
    {
      get { return this._selfSigned; }
      set { this._selfSigned = value; }
    }

    /// <summary>
    /// Clones a certificate instance, including it's entire tree right up to the last certificate.
    /// </summary>
    /// <returns>
    /// The duplicated certificate.
    /// </returns>
    public ICertificate Clone()
    {
      var cloned = new Certificate();
      cloned.Format = this.Format;
      // The string setters are used rather than copying the parsed names, so the clone gets its
      // own CertificateName instances from CertificateName.Parse.
      cloned.IssuedByString = this.IssuedByString;
      cloned.SerialNumber = this.SerialNumber;
      cloned.Thumbprint = this.Thumbprint;
      cloned.SubjectString = this.SubjectString;
      cloned.PublicKeyAlgorithm = this.PublicKeyAlgorithm;
      cloned.PublicKeySize = this.PublicKeySize;
      cloned.SignatureAlgorithm = this.SignatureAlgorithm;
      cloned.Version = this.Version;
      cloned.Valid = this.Valid;
      cloned.BeginsOn = this.BeginsOn;
      cloned.ExpiresOn = this.ExpiresOn;
      cloned.SelfSigned = this.SelfSigned;
      // Both cursors walk in parallel, one up the original chain and one up the clone's chain, so
      // the clone never links to a Certificate instance from the original.
      var oldParent = this;
      var newParent = cloned;

      while (oldParent.Parent != null)
      {
        newParent.Parent = (Certificate)oldParent.Parent.Clone();
        oldParent = oldParent.Parent;
        newParent = newParent.Parent;
      }

      return cloned;
    }

    /// <summary>
    /// Parses the specified x 509 certificate2.
    /// </summary>
    /// <param name="cert">
    /// The cert.
    /// </param>
    /// <param name="buildChain">
    /// If true, this method builds all certificates upward to the last certificate.
    /// </param>
    public void Parse(X509Certificate2 cert, bool buildChain)
    {
      if (cert == null)
      {
        // A null certificate is rejected before any field is changed, so this instance keeps its
        // earlier state.
        throw new ArgumentNullException(Resources.X509NullReference);
      }

      this.Format = cert.GetFormat();
      this.IssuedByString = cert.Issuer;
      this.SerialNumber = cert.SerialNumber;
      this.Thumbprint = cert.Thumbprint;
      this.SubjectString = cert.Subject;
      this.PublicKeyAlgorithm = cert.PublicKey.Oid.FriendlyName;

      try
      {
        // Reading the key can throw for some key types. In that case PublicKeySize keeps its
        // previous value, which is 0 on a new instance, while all other fields are still filled.
        this.PublicKeySize = cert.PublicKey.Key.KeySize;
      }
      catch
      {
        // Do nothing here.
      }

      this.SignatureAlgorithm = cert.SignatureAlgorithm.FriendlyName;
      this.Version = cert.Version;
      // Verify checks the certificate against the machine's default chain policy at parse time.
      // The stored flag is a snapshot and is not recomputed later, including after XML
      // deserialization.
      this.Valid = cert.Verify();
      this.BeginsOn = cert.NotBefore;
      this.ExpiresOn = cert.NotAfter;
      // Self-signed status is stored separately from Valid, so a self-signed certificate can be
      // recorded as not valid and as self-signed at once.
      this.SelfSigned = AnalysisHelper.IsSelfSigned(cert);

      if (buildChain)
      {
        var chain = new X509Chain();
        // The result of Build is not checked. The elements it produced are recorded even when
        // validation fails, so a partial chain can still be linked.
        chain.Build(cert);

        Certificate parent = this;

        for (var i = 0; i < chain.ChainElements.Count; i++)
        {
          X509ChainElement c = chain.ChainElements[i];

          // Element 0 is the certificate itself, which was already parsed into this instance
          // above, so it is skipped.
          if (i > 0)
          {
            var newCert = new Certificate();
            // Issuers are parsed with buildChain false, so each one is parsed once and no nested
            // chain is built for it.
            newCert.Parse(c.Certificate, false);
            // Links run from leaf towards root. Three chain elements give this → intermediate →
            // root, with Parent of the last left null.
            parent.Parent = newCert;
            parent = newCert;
          }
        }
      }
    }
  }
}
