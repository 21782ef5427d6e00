/*
 * Holds size figures for one page: a state, the source code and total values, and four
 * ContentSizeOverview breakdowns for resources, images, scripts and resource links. Each setter
 * stores the new value and calls the inherited OnPropertyChanged only when that value differs from
 * the stored one under !=, so assigning the same value again raises no notification. XmlElement
 * attributes map each property to an element for serialization, and Display attributes name a
 * localized label resource. ExportProperty tags each property, and State's tag also carries a
 * converter.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Prirodor.API.Export;
using Prirodor.API.Load;
using Prirodor.Libraries.Analysis;
using Common.Res;
using Common.WPF.Converters;

namespace Prirodor.Libraries.Load
{
    /// <summary>
    /// Page content size.
    /// </summary>
    public class PageContentSize : PageItem, IPageContentSize
    {
        private long sourceCode;
        private long total;
        private ContentSizeOverview resourceLinks;
        private ContentSizeOverview resources;
        private ContentSizeOverview images;
        private ContentSizeOverview scripts;
        private ContentSizeState state;

        /// <summary>
        /// State is the only property here whose ExportProperty is given a converter,
        /// EnumLocalizationConverter.
        /// </summary>
        [Display(Name = "PageContentSize_State", ResourceType = typeof(CommonResources))]
        [XmlElement("state")]
        [ExportProperty(typeof(EnumLocalizationConverter))]
        public ContentSizeState State
        {
            get { return state; }
            set
            {
                if (value != state)
                {
                    state = value;

                    OnPropertyChanged(nameof(State));
                }
            }
        }

        [XmlElement("source")]
        [ExportProperty]
        [Display(Name = "PageContentSize_SourceCode", ResourceType = typeof(CommonResources))]
        public long SourceCode
        {
            get { return sourceCode; }
            set
            {
                if (value != sourceCode)
                {
                    sourceCode = value;

                    OnPropertyChanged(nameof(SourceCode));
                }
            }
        }

        /// <summary>
        /// Total is set on its own; nothing here keeps it in step with SourceCode or the overviews.
        /// </summary>
        [Display(Name = "PageContentSize_Total", ResourceType = typeof(CommonResources))]
        [XmlElement("total")]
        [ExportProperty]
        public long Total
        {
            get { return total; }
            set
            {
                if (value != total)
                {
                    total = value;

                    OnPropertyChanged(nameof(Total));
                }
            }
        }

        [ExportProperty]
        [XmlElement("resources")]
        [Display(Name = "PageContentSize_Resources", ResourceType = typeof(CommonResources))]
        public ContentSizeOverview Resources
        {
            get { return resources; }
            set
            {
                // Changes made inside the held overview object do not pass through this setter, so
                // they raise no notification here.
                if (value != resources)
                {
                    resources = value;

                    OnPropertyChanged(nameof(Resources));
                }
            }
        }

        /// <summary>
        /// An explicit interface implementation that returns the same object under the read-only
        /// interface type. XmlIgnore keeps it from being serialized a second time alongside
        /// Resources.
        /// </summary>
        [XmlIgnore]
        IContentSizeOverview IPageContentSize.Resources => Resources;

        [XmlElement("images")]
        [ExportProperty]
        [Display(Name = "PageContentSize_Images", ResourceType = typeof(CommonResources))]
        public ContentSizeOverview Images
        {
            get { return images; }
            set
            {
                if (value != images)
                {
                    images = value;

                    OnPropertyChanged(nameof(Images));
                }
            }
        }

        [XmlIgnore]
        IContentSizeOverview IPageContentSize.Images => Images;

        [ExportProperty]
        [XmlElement("scripts")]
        [Display(Name = "PageContentSize_Scripts", ResourceType = typeof(CommonResources))]
        public ContentSizeOverview Scripts
        {
            get { return scripts; }
            set
            {
                if (value != scripts)
                {
                    scripts = value;

                    OnPropertyChanged(nameof(Scripts));
                }
            }
        }

        [XmlIgnore]
        IContentSizeOverview IPageContentSize.Scripts => Scripts;

        [Display(Name = "PageContentSize_ResourceLinks", ResourceType = typeof(CommonResources))]
        [XmlElement("resource-links")]
        [ExportProperty]
        public ContentSizeOverview ResourceLinks
        {
            get { return resourceLinks; }
            set
            {
                if (value != resourceLinks)
                {
                    resourceLinks = value;

                    OnPropertyChanged(nameof(ResourceLinks));
                }
            }
        }

        [XmlIgnore]
        IContentSizeOverview IPageContentSize.ResourceLinks => ResourceLinks;

        /// <summary>
        /// Starts each breakdown as an empty overview, so a newly built page has non-null
        /// overviews. This includes a page that XmlSerializer creates before it reads elements. The
        /// setters can still store null afterwards. SourceCode, Total and State start at their
        /// default values.
        /// </summary>
        public PageContentSize()
        {
            resources = new ContentSizeOverview();
            images = new ContentSizeOverview();
            scripts = new ContentSizeOverview();
            resourceLinks = new ContentSizeOverview();
        }
    }
}
