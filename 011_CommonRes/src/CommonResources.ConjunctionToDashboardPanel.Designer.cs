#pragma warning disable 1591

namespace Common.Res {
    
    public partial class CommonResources {
        public static string Conjunction_To {
            get {
                return ResourceManager.GetString("Conjunction_To", resourceCulture);
            }
        }
        
        public static string ConnectionSettingsControl_Text_Domain {
            get {
                return ResourceManager.GetString("ConnectionSettingsControl_Text_Domain", resourceCulture);
            }
        }
        
        public static string ConnectionSettingsControl_Text_Host {
            get {
                return ResourceManager.GetString("ConnectionSettingsControl_Text_Host", resourceCulture);
            }
        }
        
        public static string ConnectionSettingsControl_Text_Password {
            get {
                return ResourceManager.GetString("ConnectionSettingsControl_Text_Password", resourceCulture);
            }
        }
        public static string ConnectionSettingsControl_Text_Port {
            get {
                return ResourceManager.GetString("ConnectionSettingsControl_Text_Port", resourceCulture);
            }
        }
        
        public static string ConnectionSettingsControl_Text_ProxyCredentials {
            get {
                return ResourceManager.GetString("ConnectionSettingsControl_Text_ProxyCredentials", resourceCulture);
            }
        }
        
        public static string ConnectionSettingsControl_Text_UseDefaultProxy {
            get {
                return ResourceManager.GetString("ConnectionSettingsControl_Text_UseDefaultProxy", resourceCulture);
            }
        }
        
        public static string ConnectionSettingsControl_Text_Username {
            get {
                return ResourceManager.GetString("ConnectionSettingsControl_Text_Username", resourceCulture);
            }
        }
        public static string ConnectionSettingsControl_Text_WebProxy {
            get {
                return ResourceManager.GetString("ConnectionSettingsControl_Text_WebProxy", resourceCulture);
            }
        }
        public static string ConnectionSettingsControl_Text_WebProxyBypassOnLocal {
            get {
                return ResourceManager.GetString("ConnectionSettingsControl_Text_WebProxyBypassOnLocal", resourceCulture);
            }
        }
        
        public static string ContentSizeOverview_Avg {
            get {
                return ResourceManager.GetString("ContentSizeOverview_Avg", resourceCulture);
            }
        }
        
        public static string ContentSizeOverview_Cacheable {
            get {
                return ResourceManager.GetString("ContentSizeOverview_Cacheable", resourceCulture);
            }
        }
        public static string ContentSizeOverview_Max {
            get {
                return ResourceManager.GetString("ContentSizeOverview_Max", resourceCulture);
            }
        }
        public static string ContentSizeOverview_Min {
            get {
                return ResourceManager.GetString("ContentSizeOverview_Min", resourceCulture);
            }
        }
        public static string ContentSizeOverview_Sum {
            get {
                return ResourceManager.GetString("ContentSizeOverview_Sum", resourceCulture);
            }
        }
        
        public static string ContentSizePageControl_Text_LinksCheckerDisabled {
            get {
                return ResourceManager.GetString("ContentSizePageControl_Text_LinksCheckerDisabled", resourceCulture);
            }
        }
        public static string ContentSizePageControl_Text_PendingLinksChecker {
            get {
                return ResourceManager.GetString("ContentSizePageControl_Text_PendingLinksChecker", resourceCulture);
            }
        }
        
        public static string ContentTypesFilterControl_Text_Intro {
            get {
                return ResourceManager.GetString("ContentTypesFilterControl_Text_Intro", resourceCulture);
            }
        }
        
        public static string ContentTypesHelper_Text_CantParseExcel {
            get {
                return ResourceManager.GetString("ContentTypesHelper_Text_CantParseExcel", resourceCulture);
            }
        }
        
        public static string ContentTypesHelper_Text_CantParseHtml {
            get {
                return ResourceManager.GetString("ContentTypesHelper_Text_CantParseHtml", resourceCulture);
            }
        }
        
        public static string ContentTypesHelper_Text_CantParsePdf {
            get {
                return ResourceManager.GetString("ContentTypesHelper_Text_CantParsePdf", resourceCulture);
            }
        }
        
        public static string ContentTypesHelper_Text_CantParseRss {
            get {
                return ResourceManager.GetString("ContentTypesHelper_Text_CantParseRss", resourceCulture);
            }
        }
        
        public static string ContentTypesHelper_Text_CantParseSitemap {
            get {
                return ResourceManager.GetString("ContentTypesHelper_Text_CantParseSitemap", resourceCulture);
            }
        }
        
        public static string ContentTypesHelper_Text_CantParseSitemapIndex {
            get {
                return ResourceManager.GetString("ContentTypesHelper_Text_CantParseSitemapIndex", resourceCulture);
            }
        }
        
        public static string ContentTypesHelper_Text_CantParseWord {
            get {
                return ResourceManager.GetString("ContentTypesHelper_Text_CantParseWord", resourceCulture);
            }
        }
        public static string ContentTypesHelper_Text_CantParseXml {
            get {
                return ResourceManager.GetString("ContentTypesHelper_Text_CantParseXml", resourceCulture);
            }
        }
        
        public static string ContentTypesHelper_Text_DocumentMissingHtmlTag {
            get {
                return ResourceManager.GetString("ContentTypesHelper_Text_DocumentMissingHtmlTag", resourceCulture);
            }
        }
        
        public static string ContentTypesHelper_Text_SourceEmptyOrWhiteSpace {
            get {
                return ResourceManager.GetString("ContentTypesHelper_Text_SourceEmptyOrWhiteSpace", resourceCulture);
            }
        }
        
        public static string ContentTypesSettingsPanel_Text_AllSupportedTypes {
            get {
                return ResourceManager.GetString("ContentTypesSettingsPanel_Text_AllSupportedTypes", resourceCulture);
            }
        }
        
        public static string ContentTypesSettingsPanel_Text_Analyze {
            get {
                return ResourceManager.GetString("ContentTypesSettingsPanel_Text_Analyze", resourceCulture);
            }
        }
        
        public static string ContentTypesSettingsPanel_Text_Include {
            get {
                return ResourceManager.GetString("ContentTypesSettingsPanel_Text_Include", resourceCulture);
            }
        }
        
        public static string CrawlerInputUrl_Text_UrlNotValid {
            get {
                return ResourceManager.GetString("CrawlerInputUrl_Text_UrlNotValid", resourceCulture);
            }
        }
        
        public static string CrawlerInputUrlControl_Text_ExcludeUnsupported {
            get {
                return ResourceManager.GetString("CrawlerInputUrlControl_Text_ExcludeUnsupported", resourceCulture);
            }
        }
        
        public static string CrawlerInputUrlControl_Text_IncludeSubdomains {
            get {
                return ResourceManager.GetString("CrawlerInputUrlControl_Text_IncludeSubdomains", resourceCulture);
            }
        }
        
        public static string CrawlerInputUrlControl_Text_MaxDepth {
            get {
                return ResourceManager.GetString("CrawlerInputUrlControl_Text_MaxDepth", resourceCulture);
            }
        }
        
        public static string CrawlerInputUrlControl_Text_UrlsLimit {
            get {
                return ResourceManager.GetString("CrawlerInputUrlControl_Text_UrlsLimit", resourceCulture);
            }
        }
        
        public static string CrawlerUrlSource_StartUrl {
            get {
                return ResourceManager.GetString("CrawlerUrlSource_StartUrl", resourceCulture);
            }
        }
        public static string CsvDelimiter_Comma {
            get {
                return ResourceManager.GetString("CsvDelimiter_Comma", resourceCulture);
            }
        }
        public static string CsvDelimiter_Custom {
            get {
                return ResourceManager.GetString("CsvDelimiter_Custom", resourceCulture);
            }
        }
        
        public static string CsvDelimiter_Pipe {
            get {
                return ResourceManager.GetString("CsvDelimiter_Pipe", resourceCulture);
            }
        }
        
        public static string CsvDelimiter_Semicolon {
            get {
                return ResourceManager.GetString("CsvDelimiter_Semicolon", resourceCulture);
            }
        }
        public static string CsvDelimiter_Space {
            get {
                return ResourceManager.GetString("CsvDelimiter_Space", resourceCulture);
            }
        }
        
        public static string CsvDelimiter_Tab {
            get {
                return ResourceManager.GetString("CsvDelimiter_Tab", resourceCulture);
            }
        }
        
        public static string CsvQuotation_None {
            get {
                return ResourceManager.GetString("CsvQuotation_None", resourceCulture);
            }
        }
        
        public static string CustomHeader_Error_KeyForbidden {
            get {
                return ResourceManager.GetString("CustomHeader_Error_KeyForbidden", resourceCulture);
            }
        }
        public static string CustomHeader_Error_KeyInvalid {
            get {
                return ResourceManager.GetString("CustomHeader_Error_KeyInvalid", resourceCulture);
            }
        }
        
        public static string CustomHeader_Error_KeyIsUserAgent {
            get {
                return ResourceManager.GetString("CustomHeader_Error_KeyIsUserAgent", resourceCulture);
            }
        }
        
        public static string CustomHeader_Error_ValueInvalid {
            get {
                return ResourceManager.GetString("CustomHeader_Error_ValueInvalid", resourceCulture);
            }
        }
        public static string CustomHeader_Key {
            get {
                return ResourceManager.GetString("CustomHeader_Key", resourceCulture);
            }
        }
        public static string CustomHeader_Value {
            get {
                return ResourceManager.GetString("CustomHeader_Value", resourceCulture);
            }
        }
        
        public static string DashboardPanel_Text_FeatureDisabled {
            get {
                return ResourceManager.GetString("DashboardPanel_Text_FeatureDisabled", resourceCulture);
            }
        }
        
        public static string DashboardPanel_Text_NoData {
            get {
                return ResourceManager.GetString("DashboardPanel_Text_NoData", resourceCulture);
            }
        }
        public static string DashboardPanel_Text_Others {
            get {
                return ResourceManager.GetString("DashboardPanel_Text_Others", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
