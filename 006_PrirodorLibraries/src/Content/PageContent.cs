/*
 * Holds the analysis results collected for one page: links, images, headings, spellcheck findings,
 * email addresses, extracted data and the doctype declaration. XmlSerializer writes each
 * collection as a concrete-typed array under its own element, with "i" items, and the export
 * attributes mark it for export. Beside each array sits a count that XML ignores and an explicit
 * interface property that gives API callers a new array of the interface type. The constructor
 * starts all six arrays empty, so the counts and interface views work on a new instance before any
 * results are assigned.
 */
namespace Prirodor.Libraries.Content
{
    using System.Linq;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using Common.Res;
    using Prirodor.API.Export;
    using System.ComponentModel.DataAnnotations;

    using IPageLinkAPI = global::Prirodor.API.Content.IPageLink;
    using IPageImageAPI = global::Prirodor.API.Content.IPageImage;
    using IPageHeadingAPI = global::Prirodor.API.Content.IPageHeading;
    using IPageSpellcheckAPI = global::Prirodor.API.Content.IPageSpellcheck;
    using IPageEmailAPI = global::Prirodor.API.Content.IPageEmail;
    using IDoctypeDeclarationAPI = global::Prirodor.API.Content.IDoctypeDeclaration;
    using IPageDataExtractionAPI = global::Prirodor.API.Content.IPageDataExtraction;

    /// <summary>
    /// Serves both as the XML record of a page's content and, through its explicit interface
    /// members, as the view API callers get. XmlSerializer reads and writes the public
    /// concrete-typed arrays.
    /// </summary>
    public class PageContent : Prirodor.API.Content.IPageContent, Prirodor.API.IExportable, INotifyPropertyChanged
    {
		/// <summary>
		/// Rozpoznané odkazy na stránce.
		/// </summary>
        [XmlArray("links")]
        [XmlArrayItem("i")]
		[Display(Name = "PageContent_Links", ResourceType = typeof(CommonResources))]
        
        
        
        [ExportProperty]
        public PageLink[] Links { get; set; }
        
        /// <summary>
        /// Reads Links directly, so it relies on Links not being null. The constructor makes it an
        /// empty array, giving 0 on a new instance. XML ignores it because it is derived.
        /// </summary>
        [XmlIgnore]
        public int LinksCount { get { return Links.Length; } }
        
        /// <summary>
        /// Cast followed by ToArray copies the references into a new interface-typed array on every
        /// access, so callers cannot replace items in Links through it. The images, headings,
        /// spellcheck, email and data-extraction views below use the same pattern.
        /// </summary>
        [XmlIgnore]
        IPageLinkAPI[] global::Prirodor.API.Content.IPageContent.Links { get { return Links.Cast<IPageLinkAPI>().ToArray(); } }

		/// <summary>
		/// Rozpoznané obrázky na stránce.
		/// </summary>
        [XmlArray("images")]
        [XmlArrayItem("i")]
		[Display(Name = "PageContent_Images", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        public PageImage[] Images { get; set; }
        
        [XmlIgnore]
        public int ImagesCount { get { return Images.Length; } }
        
        [XmlIgnore]
        IPageImageAPI[] global::Prirodor.API.Content.IPageContent.Images { get { return Images.Cast<IPageImageAPI>().ToArray(); } }

		/// <summary>
		/// Rozpoznané nadpisy stránky.
		/// </summary>
        [XmlArray("headings")]
        [XmlArrayItem("i")]
		[Display(Name = "PageContent_Headings", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        public PageHeading[] Headings { get; set; }
        
        [XmlIgnore]
        public int HeadingsCount { get { return Headings.Length; } }
        
        [XmlIgnore]
        IPageHeadingAPI[] global::Prirodor.API.Content.IPageContent.Headings { get { return Headings.Cast<IPageHeadingAPI>().ToArray(); } }

		/// <summary>
		/// Výsledky kontroly pravopisu na stránke.
		/// </summary>
        [XmlArray("spellcheck")]
        [XmlArrayItem("i")]
		[Display(Name = "PageContent_Spellcheck", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        public PageSpellcheck[] Spellcheck { get; set; }
        
        [XmlIgnore]
        public int SpellcheckCount { get { return Spellcheck.Length; } }
        
        [XmlIgnore]
        IPageSpellcheckAPI[] global::Prirodor.API.Content.IPageContent.Spellcheck { get { return Spellcheck.Cast<IPageSpellcheckAPI>().ToArray(); } }

		/// <summary>
		/// Email adresy nájdene na stránke.
		/// </summary>
        [XmlArray("emails")]
        [XmlArrayItem("i")]
		[Display(Name = "PageContent_Emails", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        public PageEmail[] Emails { get; set; }
        
        [XmlIgnore]
        public int EmailsCount { get { return Emails.Length; } }
        
        [XmlIgnore]
        IPageEmailAPI[] global::Prirodor.API.Content.IPageContent.Emails { get { return Emails.Cast<IPageEmailAPI>().ToArray(); } }

		/// <summary>
		/// Extrahované dáta zo stránky.
		/// </summary>
        [XmlArray("data-extraction")]
        [XmlArrayItem("i")]
		[Display(Name = "PageContent_DataExtraction", ResourceType = typeof(CommonResources))]
        
        
        [ExportProperty]
        public PageDataExtraction[] DataExtraction { get; set; }
        
        [XmlIgnore]
        public int DataExtractionCount { get { return DataExtraction.Length; } }
        
        [XmlIgnore]
        IPageDataExtractionAPI[] global::Prirodor.API.Content.IPageContent.DataExtraction { get { return DataExtraction.Cast<IPageDataExtractionAPI>().ToArray(); } }

		/// <summary>
		/// Deklarácia doctype.
		/// </summary>
		[Display(Name = "PageContent_Doctype", ResourceType = typeof(CommonResources))]
        [XmlElement("doctype")]
		[ExportProperty]
        public DoctypeDeclaration Doctype { get; set; }
        
        /// <summary>
        /// Returns the same object as Doctype, null included, because a single reference needs no
        /// conversion.
        /// </summary>
        [XmlIgnore]
        IDoctypeDeclarationAPI global::Prirodor.API.Content.IPageContent.Doctype { get { return Doctype; } }

        /// <summary>
        /// Counts the single doctype the same way the arrays are counted: a null Doctype gives 0
        /// and any set value gives 1.
        /// </summary>
        [XmlIgnore]
        public int DoctypesCount { get { return Doctype == null ? 0 : 1; } }


        public event PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// XmlSerializer creates instances through this parameterless constructor, so a collection
        /// missing from the XML keeps its empty array instead of staying null. Doctype is not set
        /// here and stays null until assigned.
        /// </summary>
        public PageContent()
        {
            Emails = new PageEmail[0];
            Images = new PageImage[0];
            Links = new PageLink[0];
            Spellcheck = new PageSpellcheck[0];
            Headings = new PageHeading[0];
            DataExtraction = new PageDataExtraction[0];
        }
    }
}
