/*
 * Lists the detail views of an analysis result, each with a display name looked up under a
 * DetailedView_ key in CommonResources. Most members also carry a DetailedViewSection attribute
 * that names their group with a string from DetailedViewSections, and many are marked Filterable.
 * Unlike the other view enums here, no member has an XmlEnumValue, so each value is its implicit
 * position: Overview is 0, Errors 1 and PlainText 38. Inserting or reordering a member renumbers
 * every member after it.
 */
using System.ComponentModel.DataAnnotations;
using Prirodor.API;
using Common;
using Common.Res;

namespace Prirodor.Base.AnalysisBase
{
    /// <summary>
    /// The #region blocks only fold the source; grouping comes from the DetailedViewSection
    /// attribute. Members outside any region, such as Plugins, carry no section.
    /// </summary>
    public enum DetailedView
    {
        /// <summary>
        /// Overview, like Sitemap, SitemapIndex and Rss below, has neither a section nor the
        /// Filterable mark.
        /// </summary>
        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_Overview")]
        Overview,

        /// <summary>
        /// Errors is marked Filterable but belongs to no section.
        /// </summary>
        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_Errors"),
         Filterable]
        Errors,

        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_Sitemap")]
        Sitemap,

        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_SitemapIndex")]
        SitemapIndex,

        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_Rss")]
        Rss,

        #region HTTP

        /// <summary>
        /// All four HTTP members use DetailedViewSections.Http, and all but UrlInfo are marked
        /// Filterable.
        /// </summary>
        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_Certificate"),
         DetailedViewSection(DetailedViewSections.Http),
         Filterable]
        Certificate,
        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_Cookies"),
         DetailedViewSection(DetailedViewSections.Http),
         Filterable]
        Cookies,
        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_Headers"),
         DetailedViewSection(DetailedViewSections.Http),
         Filterable]
        Headers,
        /// <summary>
        /// UrlInfo is the only HTTP member without Filterable.
        /// </summary>
        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_UrlInfo"),
         DetailedViewSection(DetailedViewSections.Http)]
        UrlInfo,

        #endregion

        #region Load

        /// <summary>
        /// In the Load group only InternalBacklinks and Minification are Filterable; Checksum,
        /// ContentSize and LoadingTime are not.
        /// </summary>
        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_Checksum"),
         DetailedViewSection(DetailedViewSections.Load)]
        Checksum,
        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_ContentSize"),
         DetailedViewSection(DetailedViewSections.Load)]
        ContentSize,
        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_InternalBacklinks"),
         DetailedViewSection(DetailedViewSections.Load),
         Filterable]
        InternalBacklinks,
        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_LoadingTime"),
         DetailedViewSection(DetailedViewSections.Load)]
        LoadingTime,
        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_Minification"),
         DetailedViewSection(DetailedViewSections.Load),
         Filterable]
        Minification,

        #endregion

        #region SEO

        /// <summary>
        /// Both SEO members are marked Filterable.
        /// </summary>
        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_Keywords"),
         DetailedViewSection(DetailedViewSections.SEO),
         Filterable]
        Keywords,
        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_SeoTips"),
         DetailedViewSection(DetailedViewSections.SEO),
         Filterable]
        SeoTips,

        #endregion

        #region Content

        /// <summary>
        /// Every Content member, from DataExtraction through Spellcheck, is marked Filterable.
        /// </summary>
        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_DataExtraction"),
         DetailedViewSection(DetailedViewSections.Content),
         Filterable]
        DataExtraction,

        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_Doctype"),
         DetailedViewSection(DetailedViewSections.Content),
         Filterable]
        Doctype,
        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_Emails"),
         DetailedViewSection(DetailedViewSections.Content),
         Filterable]
        Emails,
        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_Headings"),
         DetailedViewSection(DetailedViewSections.Content),
         Filterable]
        Headings,
        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_Images"),
         DetailedViewSection(DetailedViewSections.Content),
         Filterable]
        Images,
        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_Links"),
         DetailedViewSection(DetailedViewSections.Content),
         Filterable]
        Links,
        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_Spellcheck"),
         DetailedViewSection(DetailedViewSections.Content),
         Filterable]
        Spellcheck,

        #endregion

        #region HTML

        /// <summary>
        /// Every HTML member, from Dtd through Styles, is marked Filterable as well.
        /// </summary>
        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_Dtd"),
         DetailedViewSection(DetailedViewSections.Html),
         Filterable]
        Dtd,
        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_EmbeddedContent"),
         DetailedViewSection(DetailedViewSections.Html),
         Filterable]
        EmbeddedContent,
        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_Forms"),
         DetailedViewSection(DetailedViewSections.Html),
         Filterable]
        Forms,
        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_MetaTags"),
         DetailedViewSection(DetailedViewSections.Html),
         Filterable]
        MetaTags,
        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_ResourceLinks"),
         DetailedViewSection(DetailedViewSections.Html),
         Filterable]
        ResourceLinks,
        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_Scripts"),
         DetailedViewSection(DetailedViewSections.Html),
         Filterable]
        Scripts,
        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_Styles"),
         DetailedViewSection(DetailedViewSections.Html),
         Filterable]
        Styles,

        #endregion

        /// <summary>
        /// Plugins through LinkOccurrences sit between the HTML and Source regions without any
        /// section; LinkOccurrences alone among them is not Filterable.
        /// </summary>
        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_Plugins"),
         Filterable]
        Plugins,
        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_Warnings"),
         Filterable]
        Warnings,

        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_LinksChecker"),
         Filterable]
        LinksChecker,
        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_LinkOccurrences")]
        LinkOccurrences,

        #region Source

        /// <summary>
        /// None of the five Source members is Filterable.
        /// </summary>
        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_SourceCode"),
         DetailedViewSection(DetailedViewSections.Source)]
        SourceCode,

        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_Browser"),
         DetailedViewSection(DetailedViewSections.Source)]
        Browser,
        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_Dom"),
         DetailedViewSection(DetailedViewSections.Source)]
        Dom,
        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_Hex"),
         DetailedViewSection(DetailedViewSections.Source)]
        Hex,
        /// <summary>
        /// PlainText is the last member, with value 38; a member appended after it gets 39 and
        /// shifts no others.
        /// </summary>
        [Display(ResourceType = typeof(CommonResources), Name = "DetailedView_PlainText"),
         DetailedViewSection(DetailedViewSections.Source)]
        PlainText

        #endregion
    }

    /// <summary>
    /// Section names passed to DetailedViewSection. Because they are const, they are valid
    /// attribute arguments, and using them instead of literals keeps every member of a group on an
    /// identical string. They hold the same text as the ConstResources.DetailedView_ constants.
    /// </summary>
    public static class DetailedViewSections
    {
        /// <summary>
        /// Changing one of these values changes the group string of every member that names it.
        /// Const values are inlined at compile time, so other assemblies using them keep the old
        /// text until they are rebuilt.
        /// </summary>
        public const string Http = "HTTP";
        public const string Load = "Load";
        public const string Html = "HTML";
        public const string Content = "Content";
        public const string SEO = "SEO";
        public const string Source = "Source";
    }
}
