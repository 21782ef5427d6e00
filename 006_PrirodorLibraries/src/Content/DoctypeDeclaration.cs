using Prirodor.API.Export;
using Prirodor.API.Html;
using Prirodor.Libraries.Analysis;
using System;
using Prirodor.API.Content;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Prirodor.Libraries.Content
{
    /// <summary>
    /// Holds one parsed DOCTYPE declaration for a page; every member is a plain settable property
    /// so XmlSerializer can round-trip it, with the raw declaration as element text and the parsed
    /// parts as attributes and child elements.
    /// </summary>
    public sealed class DoctypeDeclaration
            : PageItem, IDoctypeDeclaration
    {
        #region variables

        /// <summary>
        /// Stores the raw HTML source code for the DOCTYPE declaration.
        /// </summary>
        private string declaration;

        /// <summary>
        /// Stores whether the DOCTYPE declaration could be parsed.
        /// </summary>
        private bool parsed;

        /// <summary>
        /// Stores whether the DOCTYPE declaration is for an HTML5 page.
        /// </summary>
        private bool isHtml5;

        /// <summary>
        /// Stores the name of the root element of the HTML page.
        /// </summary>
        private string rootElement;

        /// <summary>
        /// Stores the DTD type of the DOCTYPE declaration.
        /// </summary>
        private DtdType? type;

        /// <summary>
        /// Stores the formal public identifier for the HTML page.
        /// </summary>
        private string fpi;

        /// <summary>
        /// Stores the URI of the DTD file.
        /// </summary>
        private string uri;

        /// <summary>
        /// Stores whether the owner is the W3C.
        /// </summary>
        private bool? registeredOwner;

        /// <summary>
        /// Stores the identifier of the owner of the DTD file.
        /// </summary>
        private string ownerIdentifier;

        /// <summary>
        /// Stores the class of HTML document.
        /// </summary>
        private string classProp;

        /// <summary>
        /// Stores the description of the specified HTML version.
        /// </summary>
        private string description;

        /// <summary>
        /// Stores the natural language that was used when developing the DTD.
        /// </summary>
        private string language;

        #endregion

        #region properties

        /// <summary>
        /// Gets or sets the raw HTML source code for the DOCTYPE declaration.
        /// </summary>
        /// <value>
        /// The raw HTML source code for the DOCTYPE declaration.
        /// </value>
        [ExportProperty(Identifier = "declaration")]
        [Display(Name = "DoctypeDeclaration_Declaration", ResourceType = typeof(Common.Res.CommonResources))]
        [XmlText]
        public string Declaration
        {
            // No validation here; the setter accepts null or blank text even though the
            // one-argument constructor rejects it, so deserialized or default-constructed
            // instances may hold no declaration.
            get { return declaration; }
            set { declaration = value; }
        }

        /// <summary>
        /// Gets or sets whether the DOCTYPE declaration could be parsed.
        /// </summary>
        /// <value>
        /// <c>true</c> if the DOCTYPE declaration could be parsed; otherwise <c>false</c>.
        /// </value>
        [ExportProperty]
        [XmlAttribute("parsed")]
        [Display(Name = "DoctypeDeclaration_Parsed", ResourceType = typeof(Common.Res.CommonResources))]
        public bool Parsed
        {
            // Set by whatever parses the declaration; when false, the parsed fields below keep
            // their defaults and should not be read as meaningful.
            get { return parsed; }
            set { parsed = value; }
        }

        /// <summary>
        /// Gets or sets whether the DOCTYPE declaration is for an HTML5 page.
        /// </summary>
        /// <value>
        /// <c>true</c> if the DOCTYPE declaration is for an HTML5 page; otherwise <c>false</c>.
        /// </value>
        [ExportProperty]
        [XmlAttribute("html5")]
        [Display(Name = "DoctypeDeclaration_IsHtml5", ResourceType = typeof(Common.Res.CommonResources))]
        public bool IsHtml5
        {
            // Serialized as the "html5" attribute; a plain bool, so an unparsed declaration reads
            // as false rather than unknown.
            get { return isHtml5; }
            set { isHtml5 = value; }
        }

        /// <summary>
        /// Gets or sets the name of the root element of the HTML page.
        /// </summary>
        /// <value>
        /// The name of the root element of the HTML page.
        /// </value>
        [ExportProperty]
        [XmlElement("root")]
        [Display(Name = "DoctypeDeclaration_RootElement", ResourceType = typeof(Common.Res.CommonResources))]
        public string RootElement
        {
            // Serialized as the "root" element; null when not set, in which case XmlSerializer
            // writes no element.
            get { return rootElement; }
            set { rootElement = value; }
        }

        /// <summary>
        /// Gets or sets the DTD type of the DOCTYPE declaration.
        /// </summary>
        /// <value>
        /// The DTD type of the DOCTYPE declaration.
        /// </value>
        [ExportProperty]
        [XmlElement("type")]
        [Display(Name = "DoctypeDeclaration_Type", ResourceType = typeof(Common.Res.CommonResources))]
        public DtdType? Type
        {
            // Nullable so that "not determined" stays distinct from any DtdType value;
            // XmlSerializer omits the element when null.
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Gets or sets the formal public identifier for the HTML page.
        /// </summary>
        /// <value>
        /// The formal public identifier for the HTML page.
        /// </value>
        [ExportProperty]
        [XmlElement("fpi")]
        [Display(Name = "DoctypeDeclaration_FPI", ResourceType = typeof(Common.Res.CommonResources))]
        public string FPI
        {
            // Serialized as "fpi"; kept as the raw identifier string with no splitting into owner,
            // class, description or language, which are stored separately below.
            get { return fpi; }
            set { fpi = value; }
        }

        /// <summary>
        /// Gets or sets the URI of the DTD file.
        /// </summary>
        /// <value>
        /// The URI of the DTD file.
        /// </value>
        [ExportProperty]
        [XmlElement("uri")]
        [Display(Name = "DoctypeDeclaration_Uri", ResourceType = typeof(Common.Res.CommonResources))]
        public string Uri
        {
            // Kept as a string rather than System.Uri, so a malformed or relative DTD location
            // still round-trips unchanged.
            get { return uri; }
            set { uri = value; }
        }

        /// <summary>
        /// Gets or sets whether the owner is the W3C.
        /// </summary>
        /// <value>
        /// <c>true</c> if the owner is the W3C; otherwise <c>false</c>.
        /// </value>
        [ExportProperty]
        [XmlElement("registered-owner")]
        [Display(Name = "DoctypeDeclaration_RegisteredOwner", ResourceType = typeof(Common.Res.CommonResources))]
        public bool? RegisteredOwner
        {
            // Nullable so that "owner not stated" stays distinct from false; the element is
            // omitted when null.
            get { return registeredOwner; }
            set { registeredOwner = value; }
        }

        /// <summary>
        /// Gets or sets the identifier of the owner of the DTD file.
        /// </summary>
        /// <value>
        /// The identifier of the owner of the DTD file.
        /// </value>
        [ExportProperty]
        [XmlElement("owner")]
        [Display(Name = "DoctypeDeclaration_OwnerIdentifier", ResourceType = typeof(Common.Res.CommonResources))]
        public string OwnerIdentifier
        {
            // Serialized as the "owner" element; null when the identifier had no owner part or was
            // never parsed.
            get { return ownerIdentifier; }
            set { ownerIdentifier = value; }
        }

        /// <summary>
        /// Gets or sets the class of HTML document.
        /// </summary>
        /// <value>
        /// The class of HTML document.
        /// </value>
        [ExportProperty]
        [XmlElement("class")]
        [Display(Name = "DoctypeDeclaration_Class", ResourceType = typeof(Common.Res.CommonResources))]
        public string Class
        {
            // Backing field is named classProp because "class" is a C# keyword; the XML element
            // name stays "class".
            get { return classProp; }
            set { classProp = value; }
        }

        /// <summary>
        /// Gets or sets the description of the specified HTML version.
        /// </summary>
        /// <value>
        /// The description of the specified HTML version.
        /// </value>
        [ExportProperty]
        [XmlElement("desc")]
        [Display(Name = "DoctypeDeclaration_Description", ResourceType = typeof(Common.Res.CommonResources))]
        public string Description
        {
            // Serialized as "desc"; holds only the description part and not the whole identifier.
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Gets or sets the natural language that was used when developing the DTD.
        /// </summary>
        /// <value>
        /// The natural language that was used when developing the DTD.
        /// </value>
        [ExportProperty]
        [XmlElement("lang")]
        [Display(Name = "DoctypeDeclaration_Language", ResourceType = typeof(Common.Res.CommonResources))]
        public string Language
        {
            // Serialized as "lang"; null when the identifier carried no language part.
            get { return language; }
            set { language = value; }
        }

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DoctypeDeclaration"/> class.
        /// </summary>
        public DoctypeDeclaration()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DoctypeDeclaration"/> class.
        /// </summary>
        /// <param name="declaration">The raw HTML source code for the DOCTYPE declaration.</param>
        public DoctypeDeclaration(string declaration)
            : this()
        {
            // Rejects null, empty and whitespace-only input, so an instance built this way always
            // has declaration text.
            if (string.IsNullOrWhiteSpace(declaration))
            {
                throw new Common.ArgumentNullOrWhiteSpaceException("declaration");
            }

            // Only the raw text is stored; no parsing happens here, so Parsed stays false until
            // something else sets it.
            this.Declaration = declaration;
        }

        #endregion

        /// <summary>
        /// Returns the raw declaration, which is null for instances made with the parameterless
        /// constructor.
        /// </summary>
        public override string ToString()
        {
            return this.Declaration;
        }
    }
}
