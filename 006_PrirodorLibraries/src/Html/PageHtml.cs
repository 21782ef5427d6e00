/*
 * Holds the meta tags, forms, scripts, styles, resource links, embedded content and DTD validation
 * results of one page, plus a DTD error string. XmlSerializer writes each array as a named element
 * whose entries are "i" items. Each array is also marked for export and given a display name,
 * looked up as a key in CommonResources. Each array has two companions: a count property and an
 * explicit IPageHtml view that exposes it as the interface element type. The constructor starts
 * every array empty, so counts and views work on a new instance before anything is assigned.
 */
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Web;
using System.Windows;
using System.Xml.Serialization;
using Prirodor.API;
using Prirodor.API.Analysis;
using Prirodor.API.Html;
using Prirodor.Libraries.Analysis;
using Common.Res;
using Common.WPF.Converters;
using Prirodor.API.Export;
using System.ComponentModel;

namespace Prirodor.Libraries.Html
{
	public class PageHtml : 
		IPageHtml,
		IExportable,
		INotifyPropertyChanged
	{
		/// <summary>
		/// The count getters and interface views read each array directly with no null check, so
		/// they depend on every array staying non-null. Seeding all seven arrays as length-zero
		/// arrays here meets that requirement until a setter replaces them.
		/// </summary>
		public PageHtml () : base()
		{
            Forms = new PageForm[0];
            MetaTags = new PageMetaTag[0];
            ResourceLinks = new PageResourceLink[0];
            Scripts = new PageScript[0];
            Styles = new PageStyle[0];
			EmbeddedContent = new PageEmbeddedContent [0];
			Dtd = new DtdValidationResult[0];
		}

        /// <summary>
        /// With XmlArrayItem("i"), each meta tag is written as an &lt;i&gt; child of a
        /// &lt;meta-tags&gt; element. The other arrays follow the same pattern under their own
        /// element names.
        /// </summary>
        [XmlArray("meta-tags"), XmlArrayItem("i")]
        [Display(Name = "PageHtml_MetaTags", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        public PageMetaTag[] MetaTags { get; set; }

        /// <summary>
        /// Kept out of XML so only the array itself round-trips. The value is the current array
        /// length, e.g. 3 after a three-element array is assigned.
        /// </summary>
        [XmlIgnore]
        public int MetaTagsCount
        {
            get { return this.MetaTags.Length; } 
        }

        /// <summary>
        /// Cast followed by ToArray builds a new IPageMetaTag array on every read. Replacing
        /// entries in the returned array leaves MetaTags unchanged, though both arrays hold the
        /// same objects.
        /// </summary>
        [XmlIgnore]
        IPageMetaTag[] IPageHtml.MetaTags
        {
            get { return this.MetaTags.Cast<IPageMetaTag>().ToArray(); }
        }

		[XmlArray ("forms"), XmlArrayItem ("i")]
		[Display (Name = "PageHtml_Forms", ResourceType = typeof (CommonResources))]
		[ExportProperty]
		public PageForm[] Forms { get; set; }

        [XmlIgnore]
        public int FormsCount
        {
            get { return this.Forms.Length; }
        }

        [XmlIgnore]
        IPageForm[] IPageHtml.Forms
        {
            get { return this.Forms.Cast<IPageForm>().ToArray(); }
        }

        [XmlArray("scripts"), XmlArrayItem("i")]
        [Display(Name = "PageHtml_Scripts", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        public PageScript[] Scripts { get; set; }

        [XmlIgnore]
        public int ScriptsCount
        {
            get { return this.Scripts.Length; }
        }

        [XmlIgnore]
        IPageScript[] IPageHtml.Scripts
        {
            get { return this.Scripts.Cast<IPageScript>().ToArray(); }
        }

        [XmlArray("styles"), XmlArrayItem("i")]
        [Display(Name = "PageHtml_Styles", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        public PageStyle[] Styles { get; set; }

        [XmlIgnore]
        public int StylesCount
        {
            get { return this.Styles.Length; }
        }

        [XmlIgnore]
        IPageStyle[] IPageHtml.Styles
        {
            get { return this.Styles.Cast<IPageStyle>().ToArray(); }
        }

        [XmlArray("resource-links"), XmlArrayItem("i")]
        [Display(Name = "PageHtml_ResourceLinks", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        public PageResourceLink[] ResourceLinks { get; set; }

        [XmlIgnore]
        public int ResourceLinksCount
        {
            get { return this.ResourceLinks.Length; }
        }

        [XmlIgnore]
        IPageResourceLink[] IPageHtml.ResourceLinks
        {
            get { return this.ResourceLinks.Cast<IPageResourceLink>().ToArray(); }
        }

        [XmlArray("embedded-content"), XmlArrayItem("i")]
        [Display(Name = "PageHtml_EmbeddedContent", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        public PageEmbeddedContent[] EmbeddedContent { get; set; }

        [XmlIgnore]
        public int EmbeddedContentCount
        {
            get { return this.EmbeddedContent.Length; }
        }

        [XmlIgnore]
        IPageEmbeddedContent[] IPageHtml.EmbeddedContent
        {
            get { return this.EmbeddedContent.Cast<IPageEmbeddedContent>().ToArray(); }
        }

		#region IPageHtml Members

		[XmlArray ("dtd"), XmlArrayItem ("i")]
		[Display (Name = "PageHtml_Dtd", ResourceType = typeof (CommonResources))]
		[ExportProperty]
		public DtdValidationResult[] Dtd { get; set; }

		[XmlIgnore]
		public int DtdCount
		{
			get { return this.Dtd.Length; }
		}

		[XmlIgnore]
		IDtdValidationResult[] IPageHtml.Dtd
		{
			get { return this.Dtd.Cast<IDtdValidationResult> ().ToArray (); }
		}

		/// <summary>
		/// Serialized as one element holding text, unlike the Dtd array beside it.
		/// </summary>
		[XmlElement ("dtd-validation-error")]
		[Display (Name = "PageHtml_DtdValidationError", ResourceType = typeof (CommonResources))]
		[ExportProperty]
		public string DtdValidationError { get; set; }

		#endregion

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion
	}
}
