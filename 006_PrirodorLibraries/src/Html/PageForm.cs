/*
 * Describes one form element found on a page. Its action, target, method, enctype and name are
 * stored as strings, together with the form's position in the source and a Link for the action
 * target. All of these are XML-serialized and marked for export. The explicit interface
 * implementations expose the position and the link to generic analysis and link-checking code. The
 * aggregate arrays and the absolute URL are not stored here: they are worked out by AnalysisHelper
 * from this instance, so they always reflect the current property values.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Prirodor.API.Analysis;
using Prirodor.API.Export;
using Prirodor.API.Html;
using Prirodor.API.LinksChecking;
using Prirodor.Libraries.Analysis;
using Prirodor.Libraries.LinksChecking;
using Common.Res;


namespace Prirodor.Libraries.Html
{
    public class PageForm : PageItem, IPageForm, IHasSourcePosition, IHasSourcePositions, IHasLink, IHasLinks
    {
        #region Properties

        #region Action

        /// <summary>
        /// Holds the form's action value as it was stored, not resolved against any base address;
        /// GetAbsoluteUrl returns the resolved form.
        /// </summary>
        [XmlElement("action")]
        [ExportProperty]
        [Display(Name = "PageForm_Action", ResourceType = typeof(CommonResources))]
        public string Action { get; set; }

        #endregion

        #region Target

        [Display(Name = "PageForm_Target", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        [XmlElement("target")]
        public string Target { get; set; }

        #endregion

        #region Method

        /// <summary>
        /// Kept as a free string, so any casing or value the page used is preserved.
        /// </summary>
        [ExportProperty]
        [XmlElement("method")]
        [Display(Name = "PageForm_Method", ResourceType = typeof(CommonResources))]
        public string Method { get; set; }


        #endregion

        #region EncType

        [ExportProperty]
        [XmlElement("enctype")]
        [Display(Name = "PageForm_Enctype", ResourceType = typeof(CommonResources))]
        public string Enctype { get; set; }

        #endregion

        #region Name

        [Display(Name = "PageForm_Name", ResourceType = typeof(CommonResources))]
        [XmlElement("name")]
        [ExportProperty]
        public string Name { get; set; }

        #endregion

        #region SourcePosition

        [Display(Name = "PageForm_SourcePosition", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        [XmlElement("position")]
        public SourcePosition SourcePosition { get; set; }

        #endregion

        #region IHasSourcePosition Members

        /// <summary>
        /// XmlIgnore stops this interface view from duplicating the "position" element.
        /// </summary>
        [XmlIgnore]
        ISourcePosition IHasSourcePosition.SourcePosition
        {
            get { return SourcePosition; }
        }

        #endregion

        #region IHasSourcePositions Members

        [XmlIgnore]
        ISourcePosition[] IHasSourcePositions.SourcePositions
        {
            // Computed on each read by AnalysisHelper, so nothing is cached that could go stale
            // after SourcePosition changes.
            get { return AnalysisHelper.GetPositions(this); }
        }

        #endregion

        #region Link

        /// <summary>
        /// Carries the action target for link checking. It can be null when no link has been
        /// assigned.
        /// </summary>
        [Display(Name = "PageForm_Link", ResourceType = typeof(CommonResources))]
        [ExportProperty]
        [XmlElement("link")]
        public Link Link { get; set; }
        #endregion

        #region IHasLink Members

        [XmlIgnore]
        ILink IHasLink.Link
        {
            get { return Link; }
        }

        #endregion

        #region IHasLinks Members

        [XmlIgnore]
        ILink[] IHasLinks.Links
        {
            // AnalysisHelper collects the links from this form, so callers that handle any
            // IHasLinks item treat forms the same way.
            get { return AnalysisHelper.GetLinks(this); }
        }

        #endregion
        #endregion

        #region Methods

        /// <summary>
        /// Delegates the URL resolution to AnalysisHelper and returns its result unchanged.
        /// </summary>
        public string GetAbsoluteUrl()
        {
            return AnalysisHelper.GetAbsoluteUrl(this);
        }

        #endregion

        #region Constructors

        public PageForm()
        {
        }

        #endregion
    }
}
