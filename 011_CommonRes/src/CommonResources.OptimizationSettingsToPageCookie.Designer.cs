namespace Common.Res {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class CommonResources {

        /// <summary>
        ///   Looks up a localized string similar to For each HTTP request method (e.g. GET or POST), the continuous summarized results show the subdomains available in results for each parent domain (e.g. *.example.com).
        /// </summary>
        public static string OptimizationSettingsControl_Text_ContinuousSummarizedResultsDesc {
            get {
                return ResourceManager.GetString("OptimizationSettingsControl_Text_ContinuousSummarizedResultsDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to See all links to this domain...
        /// </summary>
        public static string OverviewDetailedPane_Text_ShowMoreDomain {
            get {
                return ResourceManager.GetString("OverviewDetailedPane_Text_ShowMoreDomain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to See all links to this host...
        /// </summary>
        public static string OverviewDetailedPane_Text_ShowMoreHost {
            get {
                return ResourceManager.GetString("OverviewDetailedPane_Text_ShowMoreHost", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Broken Link.
        /// </summary>
        public static string OverviewDetailedPanel_Text_BrokenLink {
            get {
                return ResourceManager.GetString("OverviewDetailedPanel_Text_BrokenLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Broken Links.
        /// </summary>
        public static string OverviewDetailedPanel_Text_BrokenLinks {
            get {
                return ResourceManager.GetString("OverviewDetailedPanel_Text_BrokenLinks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Extraction.
        /// </summary>
        public static string OverviewDetailedPanel_Text_DataExtraction {
            get {
                return ResourceManager.GetString("OverviewDetailedPanel_Text_DataExtraction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Extractions.
        /// </summary>
        public static string OverviewDetailedPanel_Text_DataExtractions {
            get {
                return ResourceManager.GetString("OverviewDetailedPanel_Text_DataExtractions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string OverviewDetailedPanel_Text_Error {
            get {
                return ResourceManager.GetString("OverviewDetailedPanel_Text_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Errors.
        /// </summary>
        public static string OverviewDetailedPanel_Text_Errors {
            get {
                return ResourceManager.GetString("OverviewDetailedPanel_Text_Errors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keyword.
        /// </summary>
        public static string OverviewDetailedPanel_Text_Keyword {
            get {
                return ResourceManager.GetString("OverviewDetailedPanel_Text_Keyword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Keywords.
        /// </summary>
        public static string OverviewDetailedPanel_Text_Keywords {
            get {
                return ResourceManager.GetString("OverviewDetailedPanel_Text_Keywords", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SEO Tip.
        /// </summary>
        public static string OverviewDetailedPanel_Text_SeoTip {
            get {
                return ResourceManager.GetString("OverviewDetailedPanel_Text_SeoTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SEO Tips.
        /// </summary>
        public static string OverviewDetailedPanel_Text_SeoTips {
            get {
                return ResourceManager.GetString("OverviewDetailedPanel_Text_SeoTips", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warning.
        /// </summary>
        public static string OverviewDetailedPanel_Text_Warning {
            get {
                return ResourceManager.GetString("OverviewDetailedPanel_Text_Warning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Warnings.
        /// </summary>
        public static string OverviewDetailedPanel_Text_Warnings {
            get {
                return ResourceManager.GetString("OverviewDetailedPanel_Text_Warnings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Broken Links.
        /// </summary>
        public static string OverviewReport_Text_BrokenLinks {
            get {
                return ResourceManager.GetString("OverviewReport_Text_BrokenLinks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Overview report generation was canceled..
        /// </summary>
        public static string OverviewReport_Text_Canceled {
            get {
                return ResourceManager.GetString("OverviewReport_Text_Canceled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Content Types.
        /// </summary>
        public static string OverviewReport_Text_ContentTypes {
            get {
                return ResourceManager.GetString("OverviewReport_Text_ContentTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Errors.
        /// </summary>
        public static string OverviewReport_Text_Errors {
            get {
                return ResourceManager.GetString("OverviewReport_Text_Errors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Links Checker.
        /// </summary>
        public static string OverviewReport_Text_LinksChecker {
            get {
                return ResourceManager.GetString("OverviewReport_Text_LinksChecker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string for the message shown when no content types were collected for the site.
        /// </summary>
        public static string OverviewReport_Text_NoContentTypes {
            get {
                return ResourceManager.GetString("OverviewReport_Text_NoContentTypes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No errors encountered when crawling the site..
        /// </summary>
        public static string OverviewReport_Text_NoErrors {
            get {
                return ResourceManager.GetString("OverviewReport_Text_NoErrors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Link check was not performed for this site..
        /// </summary>
        public static string OverviewReport_Text_NoLinkCheck {
            get {
                return ResourceManager.GetString("OverviewReport_Text_NoLinkCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string for the message shown when no status code information was collected for the site.
        /// </summary>
        public static string OverviewReport_Text_NoStatusCodes {
            get {
                return ResourceManager.GetString("OverviewReport_Text_NoStatusCodes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Status Codes.
        /// </summary>
        public static string OverviewReport_Text_StatusCodes {
            get {
                return ResourceManager.GetString("OverviewReport_Text_StatusCodes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Valid Links.
        /// </summary>
        public static string OverviewReport_Text_ValidLinks {
            get {
                return ResourceManager.GetString("OverviewReport_Text_ValidLinks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area.
        /// </summary>
        public static string PageAreaContent_Area {
            get {
                return ResourceManager.GetString("PageAreaContent_Area", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Content.
        /// </summary>
        public static string PageAreaContent_Content {
            get {
                return ResourceManager.GetString("PageAreaContent_Content", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Algorithm.
        /// </summary>
        public static string PageChecksum_Algorithm {
            get {
                return ResourceManager.GetString("PageChecksum_Algorithm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Checksum.
        /// </summary>
        public static string PageChecksum_Checksum {
            get {
                return ResourceManager.GetString("PageChecksum_Checksum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Extraction.
        /// </summary>
        public static string PageContent_DataExtraction {
            get {
                return ResourceManager.GetString("PageContent_DataExtraction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Doctype.
        /// </summary>
        public static string PageContent_Doctype {
            get {
                return ResourceManager.GetString("PageContent_Doctype", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Emails.
        /// </summary>
        public static string PageContent_Emails {
            get {
                return ResourceManager.GetString("PageContent_Emails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Headings.
        /// </summary>
        public static string PageContent_Headings {
            get {
                return ResourceManager.GetString("PageContent_Headings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Images.
        /// </summary>
        public static string PageContent_Images {
            get {
                return ResourceManager.GetString("PageContent_Images", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Links.
        /// </summary>
        public static string PageContent_Links {
            get {
                return ResourceManager.GetString("PageContent_Links", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spellcheck.
        /// </summary>
        public static string PageContent_Spellcheck {
            get {
                return ResourceManager.GetString("PageContent_Spellcheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Images.
        /// </summary>
        public static string PageContentSize_Images {
            get {
                return ResourceManager.GetString("PageContentSize_Images", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resource Links.
        /// </summary>
        public static string PageContentSize_ResourceLinks {
            get {
                return ResourceManager.GetString("PageContentSize_ResourceLinks", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resources.
        /// </summary>
        public static string PageContentSize_Resources {
            get {
                return ResourceManager.GetString("PageContentSize_Resources", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resources.
        /// </summary>
        public static string PageContentSize_ResourcesCacheable {
            get {
                return ResourceManager.GetString("PageContentSize_ResourcesCacheable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Scripts.
        /// </summary>
        public static string PageContentSize_Scripts {
            get {
                return ResourceManager.GetString("PageContentSize_Scripts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source Code.
        /// </summary>
        public static string PageContentSize_SourceCode {
            get {
                return ResourceManager.GetString("PageContentSize_SourceCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to State.
        /// </summary>
        public static string PageContentSize_State {
            get {
                return ResourceManager.GetString("PageContentSize_State", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total.
        /// </summary>
        public static string PageContentSize_Total {
            get {
                return ResourceManager.GetString("PageContentSize_Total", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Comment.
        /// </summary>
        public static string PageCookie_Comment {
            get {
                return ResourceManager.GetString("PageCookie_Comment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Comment URL.
        /// </summary>
        public static string PageCookie_CommentUrl {
            get {
                return ResourceManager.GetString("PageCookie_CommentUrl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Discard.
        /// </summary>
        public static string PageCookie_Discard {
            get {
                return ResourceManager.GetString("PageCookie_Discard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Domain.
        /// </summary>
        public static string PageCookie_Domain {
            get {
                return ResourceManager.GetString("PageCookie_Domain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expired.
        /// </summary>
        public static string PageCookie_Expired {
            get {
                return ResourceManager.GetString("PageCookie_Expired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expires.
        /// </summary>
        public static string PageCookie_Expires {
            get {
                return ResourceManager.GetString("PageCookie_Expires", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HttpOnly.
        /// </summary>
        public static string PageCookie_HttpOnly {
            get {
                return ResourceManager.GetString("PageCookie_HttpOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Name.
        /// </summary>
        public static string PageCookie_Name {
            get {
                return ResourceManager.GetString("PageCookie_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Path.
        /// </summary>
        public static string PageCookie_Path {
            get {
                return ResourceManager.GetString("PageCookie_Path", resourceCulture);
            }
        }
    }
}
