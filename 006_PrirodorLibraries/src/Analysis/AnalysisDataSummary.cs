/*
 * Holds the results of one site analysis as per-category lists and exposes them as typed views for
 * export, XML and the IDataSummary interface. Other code in the assembly fills the lists in place
 * through the internal readonly fields. Most public array properties copy their list on every read
 * and sort it by descending Count. The explicit interface properties, apart from StatusCodes,
 * return unsorted copies in list order. Errors and SkippedUrls instead hand out the live
 * collections. Count properties feed six group totals that AllCount adds up, and scalar run
 * figures use internal setters that raise PropertyChanged only on a change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Threading;

using Prirodor.API;
using Prirodor.API.Export;
using Prirodor.API.Analysis;
using Prirodor.API.Load;
using Prirodor.API.Http;
using Prirodor.API.Content;
using Prirodor.API.SEO;
using Prirodor.API.Html;
using Prirodor.API.Domains;
using Prirodor.API.Warnings;
using Prirodor.API.LinksChecking;

using Prirodor.Libraries.Http;
using Prirodor.Libraries.Load;
using Prirodor.Libraries.Html;
using Prirodor.Libraries.SEO;
using Prirodor.Libraries.Content;
using Prirodor.Libraries.Projects;
using Prirodor.Libraries.Warnings;
using Prirodor.Libraries.LinksChecking;

using Common;

using Common.Res;

namespace Prirodor.Libraries.Analysis
{
   /// <summary>
   /// Implements IDataSummary through explicit properties that return interface-typed arrays, while
   /// the same-named public properties return concrete types for export and XML.
   /// </summary>
   public class AnalysisDataSummary: IDataSummary, IExportable, INotifyPropertyChanged
   {
      /// <summary>
      /// Every collection field is readonly and set once in the constructor, so each keeps the same
      /// object for the life of the summary and is filled in place. UrlsCollection and
      /// PageLoadsCollection have no public view or count in this class and add nothing to any
      /// group total.
      /// </summary>
      internal readonly List<string> UrlsCollection;
      internal readonly ObservableCollection<double> PageLoadsCollection;
      /// <summary>
      /// Errors and skipped URLs are kept in Observable collections rather than Lists, and their
      /// public properties return these very instances.
      /// </summary>
      internal readonly Observable<SitePageError> ErrorsCollection;
      internal readonly List<SiteStatusCode> StatusCodesCollection;
      internal readonly List<AnalysisWarning> WarningsCollection;
      internal readonly List<LinkCheck> LinksCheckerCollection;
      internal readonly List<SiteContentType> ContentTypesCollection;
      internal readonly List<SiteKeyword> KeywordsCollection;
      internal readonly List<SiteLink> LinksCollection;
      internal readonly List<SiteImage> ImagesCollection;
      internal readonly List<SiteEmail> EmailsCollection;
      internal readonly List<SiteHeading> HeadingsCollection;
      internal readonly List<SiteResourceLink> ResourceLinksCollection;
      internal readonly List<SiteMetaTag> MetaTagsCollection;
      internal readonly List<SiteScript> ScriptsCollection;
      /// <summary>
      /// DuplicateContentCount counts only entries here whose Count exceeds 1, so it can be lower
      /// than this list's length.
      /// </summary>
      internal readonly List<SiteDuplicateContent> DuplicateContentCollection;
      internal readonly List<PageSeoTip> SeoTipsCollection;
      internal readonly List<SiteSpellcheck> SpellcheckCollection;
      internal readonly List<SiteStyle> StylesCollection;
      internal readonly List<SiteEmbeddedContent> EmbeddedContentCollection;
      internal readonly List<SiteDataExtraction> DataExtractionCollection;
      internal readonly List<SiteDoctype> DoctypesCollection;
      internal readonly List<SiteContentSize> ContentSizeCollection;
      internal readonly List<PageContentSize> ContentSizeByPageCollection;
      internal readonly List<SiteCertificate> CertificatesCollection;
      internal readonly List<DtdValidationResult> DtdCollection;
      internal readonly List<SiteForm> FormsCollection;
      internal readonly List<SiteHeader> HeadersCollection;
      internal readonly List<SiteCookie> CookiesCollection;
      internal readonly List<SiteDataUrl> DataUrlsCollection;
      internal readonly List<DomainInfo> DomainsInfoCollection;
      internal readonly Observable<SkippedUrl> SkippedUrlsCollection;

      /// <summary>
      /// Returns the live collection, not a copy, so anything done through this reference changes
      /// the summary itself and later additions show up in it.
      /// </summary>
      [ExportProperty]
      [XmlArray("errors")]
      [XmlArrayItem("i")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_Errors))]
      public Observable<SitePageError> Errors
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.ErrorsCollection;
         }
      }

      /// <summary>
      /// Casts each error to the interface into a new array, which is a snapshot: errors added
      /// later don't appear in it, and changing the array leaves the collection alone.
      /// </summary>
      ISitePageError[] IDataSummary.Errors
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.ErrorsCollection.Cast<ISitePageError>().ToArray();
         }
      }

      /// <summary>
      /// Warnings keep list order with no sorting, unlike most of the array views.
      /// </summary>
      [ExportProperty]
      [XmlArray("warnings")]
      [XmlArrayItem("i")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_Warnings))]
      public AnalysisWarning[] Warnings
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.WarningsCollection.ToArray();
         }
      }

      IAnalysisWarning[] IDataSummary.Warnings
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.WarningsCollection.Cast<IAnalysisWarning>().ToArray();
         }
      }

      [XmlIgnore]
      public int WarningsCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.WarningsCollection.Count;
         }
      }

      /// <summary>
      /// Each read copies and sorts the whole list. OrderByDescending is stable, so codes with
      /// equal Count keep list order; for example, counts 5, 2, 5 come out as the first 5, the
      /// second 5, then 2. Read it once into a local when indexing in a loop.
      /// </summary>
      [ExportProperty]
      [XmlArray("status-codes")]
      [XmlArrayItem("i")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_StatusCodes))]
      public SiteStatusCode[] StatusCodes
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.StatusCodesCollection
               .OrderByDescending(i => i.Count)
               .ToArray();
         }
      }

      /// <summary>
      /// Unlike the other interface views, this one goes through the sorted StatusCodes property,
      /// so it returns descending-Count order, sorted once and then copied a second time by the
      /// cast.
      /// </summary>
      ISiteStatusCode[] IDataSummary.StatusCodes
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.StatusCodes.Cast<ISiteStatusCode>().ToArray();
         }
      }

      /// <summary>
      /// Counts list entries, the same number as the length of either view.
      /// </summary>
      [XmlIgnore]
      public int StatusCodesCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.StatusCodesCollection.Count;
         }
      }

      /// <summary>
      /// This is virtual, yet the interface view, LinksCheckerCount and BrokenLinksCount all read
      /// LinksCheckerCollection directly, so an override changes only this property.
      /// </summary>
      [ExportProperty]
      [XmlArray("links-checker")]
      [XmlArrayItem("i")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_LinksChecker))]
      public virtual LinkCheck[] LinksChecker
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.LinksCheckerCollection.ToArray();
         }
      }

      ILinkCheck[] IDataSummary.LinksChecker
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.LinksCheckerCollection.Cast<ILinkCheck>().ToArray();
         }
      }

      [XmlIgnore]
      public int LinksCheckerCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.LinksCheckerCollection.Count;
         }
      }

      /// <summary>
      /// Counts checks whose Valid is false after copying the list to an array; with 10 checks of
      /// which 3 failed it returns 3, while LinksCheckerCount returns 10. It is internal and adds
      /// to no group total.
      /// </summary>
      [XmlIgnore]
      internal int BrokenLinksCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.LinksCheckerCollection.ToArray().Count(i => i.Valid == false);
         }
      }

      /// <summary>
      /// Same descending-Count, stable order as StatusCodes; the interface view below keeps plain
      /// list order.
      /// </summary>
      [ExportProperty]
      [XmlArray("content-types")]
      [XmlArrayItem("i")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_ContentTypes))]
      public SiteContentType[] ContentTypes
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.ContentTypesCollection
               .OrderByDescending(i => i.Count)
               .ToArray();
         }
      }

      ISiteContentType[] IDataSummary.ContentTypes
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.ContentTypesCollection.Cast<ISiteContentType>().ToArray();
         }
      }

      [XmlIgnore]
      public int ContentTypesCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.ContentTypesCollection.Count;
         }
      }

      /// <summary>
      /// Sorted by descending Count, while the virtual override point, the interface view and
      /// KeywordsCount all read KeywordsCollection directly.
      /// </summary>
      [ExportProperty]
      [XmlArray("keywords")]
      [XmlArrayItem("i")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_Keywords))]
      public virtual SiteKeyword[] Keywords
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.KeywordsCollection
               .OrderByDescending(i => i.Count)
               .ToArray();
         }
      }

      ISiteKeyword[] IDataSummary.Keywords
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.KeywordsCollection.Cast<ISiteKeyword>().ToArray();
         }
      }

      [XmlIgnore]
      public int KeywordsCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.KeywordsCollection.Count;
         }
      }

      /// <summary>
      /// Sorted by descending Count on every read; ties keep list order.
      /// </summary>
      [ExportProperty]
      [XmlArray("links")]
      [XmlArrayItem("i")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_Links))]
      public SiteLink[] Links
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.LinksCollection
               .OrderByDescending(i => i.Count)
               .ToArray();
         }
      }

      ISiteLink[] IDataSummary.Links
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.LinksCollection.Cast<ISiteLink>().ToArray();
         }
      }

      [XmlIgnore]
      public int LinksCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.LinksCollection.Count;
         }
      }

      /// <summary>
      /// Images are sorted by descending Count; the interface view returns them in list order.
      /// </summary>
      [ExportProperty]
      [XmlArray("images")]
      [XmlArrayItem("i")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_Images))]
      public SiteImage[] Images
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.ImagesCollection
               .OrderByDescending(i => i.Count)
               .ToArray();
         }
      }

      ISiteImage[] IDataSummary.Images
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.ImagesCollection.Cast<ISiteImage>().ToArray();
         }
      }

      [XmlIgnore]
      public int ImagesCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.ImagesCollection.Count;
         }
      }

      /// <summary>
      /// Emails sorted by descending Count, a fresh array per read.
      /// </summary>
      [ExportProperty]
      [XmlArray("emails")]
      [XmlArrayItem("i")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_Emails))]
      public SiteEmail[] Emails
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.EmailsCollection
               .OrderByDescending(i => i.Count)
               .ToArray();
         }
      }

      ISiteEmail[] IDataSummary.Emails
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.EmailsCollection.Cast<ISiteEmail>().ToArray();
         }
      }

      [XmlIgnore]
      public int EmailsCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.EmailsCollection.Count;
         }
      }

      /// <summary>
      /// Headings sorted by descending Count, a fresh array per read.
      /// </summary>
      [ExportProperty]
      [XmlArray("headings")]
      [XmlArrayItem("i")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_Headings))]
      public SiteHeading[] Headings
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.HeadingsCollection
               .OrderByDescending(i => i.Count)
               .ToArray();
         }
      }

      ISiteHeading[] IDataSummary.Headings
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.HeadingsCollection.Cast<ISiteHeading>().ToArray();
         }
      }

      [XmlIgnore]
      public int HeadingsCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.HeadingsCollection.Count;
         }
      }

      /// <summary>
      /// Resource links sorted by descending Count; the count below is the plain list length.
      /// </summary>
      [ExportProperty]
      [XmlArray("resource-links")]
      [XmlArrayItem("i")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_ResourceLinks))]
      public SiteResourceLink[] ResourceLinks
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.ResourceLinksCollection
               .OrderByDescending(i => i.Count)
               .ToArray();
         }
      }

      ISiteResourceLink[] IDataSummary.ResourceLinks
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.ResourceLinksCollection.Cast<ISiteResourceLink>().ToArray();
         }
      }

      [XmlIgnore]
      public int ResourceLinksCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.ResourceLinksCollection.Count;
         }
      }

      /// <summary>
      /// Meta tags sorted by descending Count, a fresh array per read.
      /// </summary>
      [ExportProperty]
      [XmlArray("meta-tags")]
      [XmlArrayItem("i")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_MetaTags))]
      public SiteMetaTag[] MetaTags
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.MetaTagsCollection
               .OrderByDescending(i => i.Count)
               .ToArray();
         }
      }

      ISiteMetaTag[] IDataSummary.MetaTags
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.MetaTagsCollection.Cast<ISiteMetaTag>().ToArray();
         }
      }

      [XmlIgnore]
      public int MetaTagsCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.MetaTagsCollection.Count;
         }
      }

      /// <summary>
      /// Scripts sorted by descending Count, a fresh array per read.
      /// </summary>
      [ExportProperty]
      [XmlArray("scripts")]
      [XmlArrayItem("i")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_Scripts))]
      public SiteScript[] Scripts
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.ScriptsCollection
               .OrderByDescending(i => i.Count)
               .ToArray();
         }
      }

      ISiteScript[] IDataSummary.Scripts
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.ScriptsCollection.Cast<ISiteScript>().ToArray();
         }
      }

      [XmlIgnore]
      public int ScriptsCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.ScriptsCollection.Count;
         }
      }

      /// <summary>
      /// Descending Count puts every entry with Count above 1, the ones DuplicateContentCount
      /// counts, ahead of any with Count 1 or less.
      /// </summary>
      [ExportProperty]
      [XmlArray("duplicate-content")]
      [XmlArrayItem("i")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_DuplicateContent))]
      public virtual SiteDuplicateContent[] DuplicateContent
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.DuplicateContentCollection
               .OrderByDescending(i => i.Count)
               .ToArray();
         }
      }

      ISiteDuplicateContent[] IDataSummary.DuplicateContent
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.DuplicateContentCollection.Cast<ISiteDuplicateContent>().ToArray();
         }
      }

      /// <summary>
      /// Counts only entries whose Count exceeds 1, not the list length; counts 3, 1, 2 give 2.
      /// SeoGroupCount adds this filtered figure.
      /// </summary>
      [XmlIgnore]
      public int DuplicateContentCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.DuplicateContentCollection.ToArray().Count(i => i.Count > 1);
         }
      }

      /// <summary>
      /// Virtual and unsorted; the interface view and SeoTipsCount read the list directly.
      /// </summary>
      [ExportProperty]
      [XmlArray("seo-tips")]
      [XmlArrayItem("i")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_SeoTips))]
      public virtual PageSeoTip[] SeoTips
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.SeoTipsCollection.ToArray();
         }
      }

      IPageSeoTip[] IDataSummary.SeoTips
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.SeoTipsCollection.Cast<IPageSeoTip>().ToArray();
         }
      }

      [XmlIgnore]
      public int SeoTipsCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.SeoTipsCollection.Count;
         }
      }

      /// <summary>
      /// Sorted by the size of each entry's Results, largest first, not by a Count property. Every
      /// entry's Results must be non-null, since the key selector reads Results.Count.
      /// </summary>
      [ExportProperty]
      [XmlArray("spellcheck")]
      [XmlArrayItem("i")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_Spellcheck))]
      public SiteSpellcheck[] Spellcheck
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.SpellcheckCollection
               .OrderByDescending(i => i.Results.Count)
               .ToArray();
         }
      }

      ISiteSpellcheck[] IDataSummary.Spellcheck
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.SpellcheckCollection.Cast<ISiteSpellcheck>().ToArray();
         }
      }

      [XmlIgnore]
      public int SpellcheckCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.SpellcheckCollection.Count;
         }
      }

      /// <summary>
      /// Styles keep list order with no sorting.
      /// </summary>
      [ExportProperty]
      [XmlArray("styles")]
      [XmlArrayItem("i")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_Styles))]
      public SiteStyle[] Styles
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.StylesCollection.ToArray();
         }
      }

      ISiteStyle[] IDataSummary.Styles
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.StylesCollection.Cast<ISiteStyle>().ToArray();
         }
      }

      [XmlIgnore]
      public int StylesCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.StylesCollection.Count;
         }
      }

      /// <summary>
      /// Embedded content sorted by descending Count, a fresh array per read.
      /// </summary>
      [ExportProperty]
      [XmlArray("embedded-content")]
      [XmlArrayItem("i")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_EmbeddedContent))]
      public SiteEmbeddedContent[] EmbeddedContent
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.EmbeddedContentCollection
               .OrderByDescending(i => i.Count)
               .ToArray();
         }
      }

      ISiteEmbeddedContent[] IDataSummary.EmbeddedContent
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.EmbeddedContentCollection.Cast<ISiteEmbeddedContent>().ToArray();
         }
      }

      [XmlIgnore]
      public int EmbeddedContentCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.EmbeddedContentCollection.Count;
         }
      }

      /// <summary>
      /// Sorted like Spellcheck, by Results.Count descending, so each entry's Results must be
      /// non-null.
      /// </summary>
      [ExportProperty]
      [XmlArray("data-extraction")]
      [XmlArrayItem("i")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_DataExtraction))]
      public SiteDataExtraction[] DataExtraction
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.DataExtractionCollection
               .OrderByDescending(i => i.Results.Count)
               .ToArray();
         }
      }

      ISiteDataExtraction[] IDataSummary.DataExtraction
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.DataExtractionCollection.Cast<ISiteDataExtraction>().ToArray();
         }
      }

      [XmlIgnore]
      public int DataExtractionCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.DataExtractionCollection.Count;
         }
      }

      /// <summary>
      /// Doctypes sorted by descending Count; they count toward the content group, not the HTML
      /// group.
      /// </summary>
      [ExportProperty]
      [XmlArray("doctypes")]
      [XmlArrayItem("i")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_Doctypes))]
      public SiteDoctype[] Doctypes
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.DoctypesCollection
               .OrderByDescending(i => i.Count)
               .ToArray();
         }
      }
      ISiteDoctype[] IDataSummary.Doctypes
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.DoctypesCollection.Cast<ISiteDoctype>().ToArray();
         }
      }

      [XmlIgnore]
      public int DoctypesCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.DoctypesCollection.Count;
         }
      }

      /// <summary>
      /// Kept in list order, unsorted.
      /// </summary>
      [ExportProperty]
      [XmlArray("content-size")]
      [XmlArrayItem("i")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_ContentSize))]
      public SiteContentSize[] ContentSize
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.ContentSizeCollection.ToArray();
         }
      }

      ISiteContentSize[] IDataSummary.ContentSize
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.ContentSizeCollection.Cast<ISiteContentSize>().ToArray();
         }
      }

      [XmlIgnore]
      public int ContentSizeCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.ContentSizeCollection.Count;
         }
      }

      /// <summary>
      /// Per-page sizes kept in list order, unsorted; they count toward the load group together
      /// with ContentSize.
      /// </summary>
      [ExportProperty]
      [XmlArray("content-size-by-page")]
      [XmlArrayItem("i")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_ContentSizeByPage))]
      public PageContentSize[] ContentSizeByPage
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.ContentSizeByPageCollection.ToArray();
         }
      }

      IPageContentSize[] IDataSummary.ContentSizeByPage
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.ContentSizeByPageCollection.Cast<IPageContentSize>().ToArray();
         }
      }

      [XmlIgnore]
      public int ContentSizeByPageCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.ContentSizeByPageCollection.Count;
         }
      }

      /// <summary>
      /// Certificates kept in list order, unsorted.
      /// </summary>
      [ExportProperty]
      [XmlArray("certificates")]
      [XmlArrayItem("i")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_Certificates))]
      public SiteCertificate[] Certificates
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.CertificatesCollection.ToArray();
         }
      }

      ISiteCertificate[] IDataSummary.Certificates
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.CertificatesCollection.Cast<ISiteCertificate>().ToArray();
         }
      }

      [XmlIgnore]
      public int CertificatesCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.CertificatesCollection.Count;
         }
      }

      /// <summary>
      /// DTD validation results kept in list order; they count toward the HTML group.
      /// </summary>
      [ExportProperty]
      [XmlArray("dtd")]
      [XmlArrayItem("i")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_Dtd))]
      public DtdValidationResult[] Dtd
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.DtdCollection.ToArray();
         }
      }

      IDtdValidationResult[] IDataSummary.Dtd
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.DtdCollection.Cast<IDtdValidationResult>().ToArray();
         }
      }

      [XmlIgnore]
      public int DtdCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.DtdCollection.Count;
         }
      }

      /// <summary>
      /// Forms sorted by descending Count, a fresh array per read.
      /// </summary>
      [ExportProperty]
      [XmlArray("forms")]
      [XmlArrayItem("i")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_Forms))]
      public SiteForm[] Forms
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.FormsCollection
               .OrderByDescending(i => i.Count)
               .ToArray();
         }
      }

      ISiteForm[] IDataSummary.Forms
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.FormsCollection.Cast<ISiteForm>().ToArray();
         }
      }

      [XmlIgnore]
      public int FormsCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.FormsCollection.Count;
         }
      }

      /// <summary>
      /// Headers sorted by descending Count, a fresh array per read.
      /// </summary>
      [ExportProperty]
      [XmlArray("headers")]
      [XmlArrayItem("i")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_Headers))]
      public SiteHeader[] Headers
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.HeadersCollection
               .OrderByDescending(i => i.Count)
               .ToArray();
         }
      }

      ISiteHeader[] IDataSummary.Headers
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.HeadersCollection.Cast<ISiteHeader>().ToArray();
         }
      }

      [XmlIgnore]
      public int HeadersCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.HeadersCollection.Count;
         }
      }
      
      /// <summary>
      /// Cookies sorted by descending Count, a fresh array per read.
      /// </summary>
      [ExportProperty]
      [XmlArray("cookies")]
      [XmlArrayItem("i")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_Cookies))]
      public SiteCookie[] Cookies
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.CookiesCollection
               .OrderByDescending(i => i.Count)
               .ToArray();
         }
      }

      ISiteCookie[] IDataSummary.Cookies
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.CookiesCollection.Cast<ISiteCookie>().ToArray();
         }
      }

      [XmlIgnore]
      public int CookiesCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.CookiesCollection.Count;
         }
      }

      /// <summary>
      /// Data URLs sorted by descending Count; they count toward the HTML group.
      /// </summary>
      [ExportProperty]
      [XmlArray("data-urls")]
      [XmlArrayItem("i")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_DataUrls))]
      public SiteDataUrl[] DataUrls
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.DataUrlsCollection
               .OrderByDescending(i => i.Count)
               .ToArray();
         }
      }

      ISiteDataUrl[] IDataSummary.DataUrls
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.DataUrlsCollection.Cast<ISiteDataUrl>().ToArray();
         }
      }

      [XmlIgnore]
      public int DataUrlsCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.DataUrlsCollection.Count;
         }
      }

      /// <summary>
      /// Keeps only skipped URLs whose runtime type is SiteRestriction or derives from it; of four
      /// skipped URLs with one SiteRestriction, the array has one element. There is no public
      /// property or separate count for these, so they are counted once, inside SkippedUrls.Count.
      /// </summary>
      ISiteRestriction[] IDataSummary.Restrictions
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.SkippedUrlsCollection.Where(i => i is SiteRestriction).Cast<ISiteRestriction>().ToArray();
         }
      }

      /// <summary>
      /// Returns the live collection itself; it also holds the restriction entries that the
      /// interface Restrictions view filters out of it.
      /// </summary>
      [ExportProperty]
      [XmlArray("skipped")]
      [XmlArrayItem("i")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_SkippedUrls))]
      public Observable<SkippedUrl> SkippedUrls
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.SkippedUrlsCollection;
         }
      }

      /// <summary>
      /// Snapshot of every skipped URL, restrictions included, cast to the interface in collection
      /// order.
      /// </summary>
      ISkippedUrl[] IDataSummary.SkippedUrls
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.SkippedUrlsCollection.Cast<ISkippedUrl>().ToArray();
         }
      }

      /// <summary>
      /// Sorted by Name ascending with the default string comparer rather than by Count; the
      /// interface view below keeps list order.
      /// </summary>
      [ExportProperty]
      [XmlArray("domains")]
      [XmlArrayItem("i")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_DomainsInfo))]
      public DomainInfo[] DomainsInfo
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.DomainsInfoCollection
               .OrderBy(i => i.Name)
               .ToArray();
         }
      }
      IDomainInfo[] IDataSummary.DomainsInfo
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.DomainsInfoCollection.Cast<IDomainInfo>().ToArray();
         }
      }
      [XmlIgnore]
      public int DomainsInfoCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.DomainsInfoCollection.Count;
         }
      }

      /// <summary>
      /// Lists names in list order, not the sorted order of DomainsInfo, and is left out of XML.
      /// </summary>
      [XmlIgnore]
      public virtual string[] Domains
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.DomainsInfoCollection.Select(i => i.Name).ToArray();
         }
      }

      /// <summary>
      /// Adds the six group totals, each recomputed from its lists on every read; General 4, Seo 2,
      /// Content 10, Http 5, Load 2 and Html 7 give 30. BrokenLinksCount, UrlsCollection and
      /// PageLoadsCollection contribute nothing.
      /// </summary>
      internal int AllCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return ContentGroupCount + GeneralGroupCount + HtmlGroupCount + HttpGroupCount + LoadGroupCount + SeoGroupCount;
         }
      }

      /// <summary>
      /// Stored as given through the internal setter; nothing in this class derives it from the
      /// lists.
      /// </summary>
      [ExportProperty]
      [XmlElement("avg-size-kb")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_AverageSizeKb))]
      public Double AverageSizeKb
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.averageSizeKb;
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         internal set
         {
            // Raises PropertyChanged only when the value differs, so writing the same figure again
            // stays silent. NaN never equals itself, so writing NaN again raises the event each
            // time.
            if (value != this.averageSizeKb)
            {
               this.averageSizeKb = value;
               // The property name passed comes from a helper call, not from the CallerMemberName
               // default.
               this.OnPropertyChanged(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG("paSeU"));
            }
         }
      }

      /// <summary>
      /// The Int64 total is stored independently of the Downloaded text; writing one leaves the
      /// other unchanged.
      /// </summary>
      [ExportProperty]
      [XmlElement("downloaded-bytes")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_DownloadedBytes))]
      public Int64 DownloadedBytes
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.downloadedBytes;
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         internal set
         {
            if (value != this.downloadedBytes)
            {
               this.downloadedBytes = value;
               this.OnPropertyChanged(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG("cLTek"));
            }
         }
      }

      /// <summary>
      /// Starts with the text the constructor sets and holds whatever is assigned later; nothing
      /// here derives it from DownloadedBytes.
      /// </summary>
      [ExportProperty]
      [XmlElement("downloaded")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_Downloaded))]
      public String Downloaded
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.downloaded;
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         internal set
         {
            // String inequality compares contents, so an equal string from another instance raises
            // nothing, while null and an empty string count as different.
            if (value != this.downloaded)
            {
               this.downloaded = value;
               this.OnPropertyChanged(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG("yQWh9eZ"));
            }
         }
      }

      /// <summary>
      /// A plain stored figure that nothing here ties to UrlsCollection.Count or to UrlsTotalCount.
      /// </summary>
      [ExportProperty]
      [XmlElement("urls-count")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_UrlsCount))]
      public Int32 UrlsCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.urlsCount;
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         internal set
         {
            if (value != this.urlsCount)
            {
               this.urlsCount = value;
               this.OnPropertyChanged(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG("HwX89KIa0"));
            }
         }
      }

      /// <summary>
      /// Stored independently of UrlsCount, with no check between the two.
      /// </summary>
      [ExportProperty]
      [XmlElement("urls-total-count")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_UrlsTotalCount))]
      public Int32 UrlsTotalCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.urlsTotalCount;
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         internal set
         {
            if (value != this.urlsTotalCount)
            {
               this.urlsTotalCount = value;
               this.OnPropertyChanged(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG("z0QEz6da7Ty1G"));
            }
         }
      }

      /// <summary>
      /// Stored as given; the same NaN rule as AverageSizeKb applies to the change check.
      /// </summary>
      [ExportProperty]
      [XmlElement("avg-speed")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_AverageSpeed))]
      public Double AverageSpeed
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.averageSpeed;
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         internal set
         {
            if (value != this.averageSpeed)
            {
               this.averageSpeed = value;
               this.OnPropertyChanged(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG("5awWSt0OzLfN"));
            }
         }
      }

      /// <summary>
      /// Starts null because the constructor doesn't assign it, and XmlIgnore keeps it out of the
      /// XML form.
      /// </summary>
      [XmlIgnore]
      public ProjectSettings Settings
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.settings;
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         internal set
         {
            if (value != this.settings)
            {
               this.settings = value;
               this.OnPropertyChanged(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG("8DrbdbkC8z"));
            }
         }
      }

      [XmlIgnore]
      public Stopwatch Stopwatch
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.stopwatch;
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         internal set
         {
            // Stopwatch defines no equality operator, so this is a reference check. Assigning a
            // new instance makes ElapsedTime report that instance's time from then on.
            if (value != this.stopwatch)
            {
               this.stopwatch = value;
               this.OnPropertyChanged(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG("nPb6XR4NsCW08"));
            }
         }
      }

      /// <summary>
      /// Starts at DateTime's default because the constructor leaves it unset. DateTime inequality
      /// compares ticks only, so values differing only in Kind count as equal and raise nothing.
      /// </summary>
      [XmlIgnore]
      public DateTime Created
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.created;
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         internal set
         {
            if (value != this.created)
            {
               this.created = value;
               this.OnPropertyChanged(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG("kMhe7BMm2Oa07"));
            }
         }
      }

      /// <summary>
      /// Starts true from the constructor and is not derived from the lists, so a summary that
      /// holds entries still reports true until something sets it to false.
      /// </summary>
      [XmlIgnore]
      public Boolean Empty
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.empty;
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         internal set
         {
            if (value != this.empty)
            {
               this.empty = value;
               this.OnPropertyChanged(MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG("WrzhPmMxWT"));
            }
         }
      }

      /// <summary>
      /// Exported as elapsed-time but has no setter, so it is computed on each read: a stopwatch at
      /// 2 minutes plus an ElapsedBefore of 5 minutes gives 7 minutes.
      /// </summary>
      [ExportProperty]
      [XmlElement("elapsed-time")]
      [Display(ResourceType = typeof(CommonResources), Name = nameof(CommonResources.AnalysisDataSummary_ElapsedTime))]
      public TimeSpan ElapsedTime
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            // Elapsed time comes from the stopwatch field, and the constructor never sets that
            // field. Reading this before Stopwatch is assigned throws NullReferenceException, and
            // that includes reading it during export. An imported analysis adds its saved time.
            return this.stopwatch.Elapsed + this.ElapsedBefore;
         }
      }

      /// <summary>
      /// The duration saved with an imported analysis; its own stopwatch then stays at zero.
      /// </summary>
      [XmlIgnore]
      public TimeSpan ElapsedBefore { get; internal set; }

      /// <summary>
      /// Created once in the constructor and never replaced, so every holder of the reference sees
      /// the same object; with no setter it never raises PropertyChanged.
      /// </summary>
      [XmlIgnore]
      public DashboardSummary DashboardSummary
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.dashboardSummary;
         }
      }

      /// <summary>
      /// Reads Errors.Count and SkippedUrls.Count straight from the live collections and the rest
      /// from the count properties; the domain count is the plain list length.
      /// </summary>
      [XmlIgnore]
      public Int32 GeneralGroupCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.Errors.Count +
               this.WarningsCount +
               this.LinksCheckerCount +
               this.SkippedUrls.Count +
               this.DomainsInfoCount;
         }
      }

      /// <summary>
      /// Uses the filtered DuplicateContentCount, so duplicate entries with Count 1 or less add
      /// nothing. Duplicate counts 3 and 1, with 4 keywords and 2 tips, give 1 + 4 + 2 = 7.
      /// </summary>
      [XmlIgnore]
      public Int32 SeoGroupCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.DuplicateContentCount +
               this.KeywordsCount +
               this.SeoTipsCount;
         }
      }

      /// <summary>
      /// Plain list lengths of seven content lists; doctypes are counted here.
      /// </summary>
      [XmlIgnore]
      public Int32 ContentGroupCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.DataExtractionCount +
               this.EmailsCount +
               this.HeadingsCount +
               this.ImagesCount +
               this.LinksCount +
               this.SpellcheckCount +
               this.DoctypesCount;
         }
      }

      /// <summary>
      /// Plain list lengths of the five HTTP-level lists.
      /// </summary>
      [XmlIgnore]
      public Int32 HttpGroupCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.CertificatesCount +
               this.ContentTypesCount +
               this.CookiesCount +
               this.HeadersCount +
               this.StatusCodesCount;
         }
      }

      /// <summary>
      /// Site-wide and per-page content sizes both count here, so one page can add to both terms.
      /// </summary>
      [XmlIgnore]
      public Int32 LoadGroupCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.ContentSizeCount +
               this.ContentSizeByPageCount;
         }
      }

      /// <summary>
      /// Plain list lengths of eight lists, including DTD results and data URLs.
      /// </summary>
      [XmlIgnore]
      public Int32 HtmlGroupCount
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return this.EmbeddedContentCount +
               this.FormsCount +
               this.MetaTagsCount +
               this.ResourceLinksCount +
               this.ScriptsCount +
               this.StylesCount +
               this.DtdCount +
               this.DataUrlsCount;
         }
      }

      /// <summary>
      /// Backing fields for the notifying properties; inside this class they are written directly
      /// only in the constructor, which raises no PropertyChanged.
      /// </summary>
      private ProjectSettings settings;
      private Int32 urlsCount;
      private Int32 urlsTotalCount;
      private Int64 downloadedBytes;
      private Double averageSizeKb;
      private Double averageSpeed;
      private Stopwatch stopwatch;
      private DateTime created;
      private Boolean empty;
      private String downloaded;
      /// <summary>
      /// Readonly, so the dashboard object set in the constructor is the one exposed for the
      /// summary's whole life.
      /// </summary>
      private readonly DashboardSummary dashboardSummary;
      /// <summary>
      /// Holds the whole subscriber list for PropertyChanged and is swapped as a unit by the event
      /// accessors; it is null whenever there are no subscribers.
      /// </summary>
      private PropertyChangedEventHandler propertyChanged;

      /// <summary>
      /// Creates every collection empty, marks the summary Empty and creates the dashboard object.
      /// Stopwatch, settings and the creation time stay at their defaults until assigned.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public AnalysisDataSummary()
      {
         this.UrlsCollection = new List<String>();
         this.PageLoadsCollection = new ObservableCollection<Double>();
         this.ErrorsCollection = new Observable<SitePageError>();
         this.StatusCodesCollection = new List<SiteStatusCode>();
         this.WarningsCollection = new List<AnalysisWarning>();
         this.LinksCheckerCollection = new List<LinkCheck>();
         this.ContentTypesCollection = new List<SiteContentType>();
         this.KeywordsCollection = new List<SiteKeyword>();
         this.LinksCollection = new List<SiteLink>();
         this.ImagesCollection = new List<SiteImage>();
         this.EmailsCollection = new List<SiteEmail>();
         this.HeadingsCollection = new List<SiteHeading>();
         this.ResourceLinksCollection = new List<SiteResourceLink>();
         this.MetaTagsCollection = new List<SiteMetaTag>();
         this.ScriptsCollection = new List<SiteScript>();
         this.DuplicateContentCollection = new List<SiteDuplicateContent>();
         this.SeoTipsCollection = new List<PageSeoTip>();
         this.SpellcheckCollection = new List<SiteSpellcheck>();
         this.StylesCollection = new List<SiteStyle>();
         this.EmbeddedContentCollection = new List<SiteEmbeddedContent>();
         this.DataExtractionCollection = new List<SiteDataExtraction>();
         this.DoctypesCollection = new List<SiteDoctype>();
         this.ContentSizeCollection = new List<SiteContentSize>();
         this.ContentSizeByPageCollection = new List<PageContentSize>();
         this.CertificatesCollection = new List<SiteCertificate>();
         this.DtdCollection = new List<DtdValidationResult>();
         this.FormsCollection = new List<SiteForm>();
         this.HeadersCollection = new List<SiteHeader>();
         this.CookiesCollection = new List<SiteCookie>();
         this.DataUrlsCollection = new List<SiteDataUrl>();
         this.DomainsInfoCollection = new List<DomainInfo>();
         this.SkippedUrlsCollection = new Observable<SkippedUrl>();
         this.empty = true;
         // Starting text for Downloaded comes from a helper call; it is reported until the setter
         // replaces it.
         this.downloaded = MDKNOLMJIHAOOGKIBPAGIKFJHEMIPPOMFLDL.OBFMIKMJHHLBMPKGNFOFNCICLKNEKPMBHPBE.DNAHBJHLODABAAGAOBNAGFHGEJPDNLFCAIFG("917u64E2vpo1x");
         this.dashboardSummary = new DashboardSummary();
      }

      /// <summary>
      /// The delegate field is read once, so a handler removed on another thread during the call
      /// may still run this once, and with no subscribers nothing happens. CallerMemberName fills
      /// in the caller's name only when no argument is passed.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal void OnPropertyChanged([CallerMemberName] String propertyName = null)
      {
         this.propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
      }

      /// <summary>
      /// Both accessors swap the whole delegate with Interlocked.CompareExchange in a retry loop
      /// instead of taking a lock.
      /// </summary>
      public event PropertyChangedEventHandler PropertyChanged
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         add
         {
            // Take a snapshot of the list, build the combined delegate from it, and publish it
            // only if the field still holds that snapshot.
            PropertyChangedEventHandler current = this.propertyChanged;
            PropertyChangedEventHandler previous;
            do
            {
               previous = current;
               // Combining with null yields the other delegate, so the first subscriber becomes
               // the whole list.
               PropertyChangedEventHandler combined = Delegate.Combine(previous, value) as PropertyChangedEventHandler;
               // CompareExchange returns what the field held. If another add or remove got in
               // first, that value differs from previous and the loop retries with it. When two
               // threads add A and B to an empty list at once, one publishes A; the other's
               // exchange fails, it rereads A and publishes A+B.
               current = Interlocked.CompareExchange(ref this.propertyChanged, combined, previous);
            }
            while ((object)current != (object)previous);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         remove
         {
            PropertyChangedEventHandler current = this.propertyChanged;
            PropertyChangedEventHandler previous;
            do
            {
               previous = current;
               // Delegate.Remove takes out the last occurrence of value. Removing the only handler
               // leaves null, and a handler never added leaves the list unchanged, so the exchange
               // writes back the same value and the loop ends.
               PropertyChangedEventHandler removed = Delegate.Remove(previous, value) as PropertyChangedEventHandler;
               current = Interlocked.CompareExchange(ref this.propertyChanged, removed, previous);
            }
            while ((object)current != (object)previous);
         }
      }
   }
}
