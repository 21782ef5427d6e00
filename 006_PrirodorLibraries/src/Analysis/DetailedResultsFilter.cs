using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Prirodor.Base.Model;
using Prirodor.Base;
using Prirodor.Base.AnalysisBase;
using Prirodor.API.Domains;
using Prirodor.API.Export;
using Object = System.Object;
using Common;
using Prirodor.Base.Export;
using Prirodor.Libraries.Parsing;
using Prirodor.Libraries.Projects;
using Common.WPF;
using Prirodor.Base.Updates;
using Prirodor.Libraries.Interfaces;
using Prirodor.Libraries.Analysis;

namespace Prirodor.Libraries.Analysis
{
    /// <summary>
    /// Filter for the detailed results view.
    /// </summary>
    [XmlRoot("detailed-filter")]
    public class DetailedResultsFilter : AppXmlFile
    {
        #region Accessors

        /// <summary>
        /// Filter ID.
        /// </summary>
        [XmlAttribute("id")]
        public Guid Id { get; set; }

        /// <summary>
        /// Filter name.
        /// </summary>
        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// Text to filter for.
        /// </summary>
        [XmlElement("text")]
        public string FilterText { get; set; }

        /// <summary>
        /// Target of the filtering on text.
        /// </summary>
        [XmlElement("text-target")]
        public TextItemsFilterTargets Target { get; set; }

        /// <summary>
        /// Out of the item set that matched the filter on text, filter for items that match one of these content types.
        /// </summary>
        [XmlArray("content-types")]
        [XmlArrayItem("i")]
        public SupportedContentType[] ContentTypes { get; set; }

        /// <summary>
        /// Out of the item set that matched the filter on text and content-types, filter for items that match one of these detailed view values.
        /// </summary>
        [XmlArray("data-filters")]
        [XmlArrayItem("i")]
        public DetailedView[] DataFilters { get; set; }

        /// <summary>
        /// Strategy to match data filters.
        /// </summary>
        [XmlElement("data-filter-operator")]
        public FilterOperator DataFilterOperator { get; set; }

        #endregion
    }
}
